// Stand-in for the maker's utility library: reads the attributes of enum values.
using System;
using System.Reflection;

namespace MSUtilities
{
    public static class EnumUtils
    {
        /// <summary>
        /// The Description text of an enum value.
        /// </summary>
        public static string GetDescription(object enumValue)
        {
            return GetAttribute<DescriptionAttribute>(enumValue).Value;
        }

        /// <summary>
        /// The DBValue text of an enum value: what is written to the database.
        /// </summary>
        public static string GetDBValueValue(object enumValue)
        {
            return GetAttribute<DBValueAttribute>(enumValue).Value;
        }

        /// <summary>
        /// The first value of the enum whose DBValue is the given text.
        /// </summary>
        public static object GetEnumValueFromDB(Type enumType, string dbValue)
        {
            foreach (object value in Enum.GetValues(enumType))
            {
                if (GetDBValueValue(value) == dbValue)
                    return value;
            }
            throw new ArgumentException("No value of " + enumType.Name + " is stored as '" + dbValue + "'");
        }

        internal static T GetAttribute<T>(object enumValue) where T : Attribute
        {
            FieldInfo field = enumValue.GetType().GetField(enumValue.ToString());
            return (T)Attribute.GetCustomAttribute(field, typeof(T));
        }
    }
}
