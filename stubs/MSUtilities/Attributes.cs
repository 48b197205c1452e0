// Stand-in for the maker's utility library: the attributes its enums carry.
using System;

namespace MSUtilities
{
    /// <summary>
    /// The text shown for an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : Attribute
    {
        public readonly string Value;
        public DescriptionAttribute(string value) { Value = value; }
    }

    /// <summary>
    /// A shorter text for an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class ShortDescriptionAttribute : Attribute
    {
        public readonly string Value;
        public ShortDescriptionAttribute(string value) { Value = value; }
    }

    /// <summary>
    /// The code an enum value is stored under in the database.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DBValueAttribute : Attribute
    {
        public readonly string Value;
        public DBValueAttribute(string value) { Value = value; }
    }

    /// <summary>
    /// False keeps an enum value out of the lists shown to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class VisibleAttribute : Attribute
    {
        public readonly bool Value;
        public VisibleAttribute(bool value) { Value = value; }
    }
}
