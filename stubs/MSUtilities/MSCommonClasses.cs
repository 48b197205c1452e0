// Stand-in for the maker's utility library: the shared base class and the database kinds.
using System;

namespace MSCommonClasses
{
    /// <summary>
    /// Base of the data objects; it holds nothing.
    /// </summary>
    [Serializable]
    public abstract class MSObject
    {
    }

    public enum DatabaseType
    {
        MOD_ACCDB2007,
        MOD_MSSQL,
        MOD_MYSQL,
    }
}
