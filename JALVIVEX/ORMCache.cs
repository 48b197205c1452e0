/*
 * Reads a model type's table name and primary-key details from its attributes by reflection, and
 * memoises both in two static dictionaries keyed by Type. GetTableName takes the class-level
 * DbClassAttribute, including DbTrackingClassAttribute, which derives from it. GetTableKeyInfo
 * scans the properties for a DbPropertyAttribute marked IsPrimaryKey. Only found results are
 * stored, and the dictionaries are never cleared.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace JALVIVEX
{
    static class ORMCache
    {
        static Dictionary<Type, string> _tablesNamesCache = new Dictionary<Type, string>();
        static Dictionary<Type, KeyInfo> _tablesKeysInfoCache = new Dictionary<Type, KeyInfo>();

        #region public methods

        /// <summary>
        /// Tries to get the table-name from objectType.
        /// The results of the inner interrogation are cached.
        /// </summary>
        /// <param name="ObjectType">the objectType to cache</param>
        /// <returns></returns>
        internal static string GetTableName(Type ObjectType)
        {
            // An empty string is returned when the type has no DbClassAttribute, and that miss is
            // not cached, so every later call repeats the reflection.
            string s = "";
            if (_tablesNamesCache.ContainsKey(ObjectType))
            {
                s = _tablesNamesCache[ObjectType];
            }
            else
            {
                // Passing true also returns attributes inherited from base classes, which
                // DbClassAttribute allows through Inherited = true.
                object[] attributes = ObjectType.GetCustomAttributes(true);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is DbClassAttribute)
                    {
                        s = (attribute as DbClassAttribute).Table;
                        _tablesNamesCache.Add(ObjectType, s);
                    }
                }
            }
            return s;
        }

        public static  KeyInfo GetTableKeyInfo(Type objectType)
        {
            // Stays null when no property is marked as primary key, and like a table-name miss,
            // that outcome is not cached.
            KeyInfo ki = null;
            if(_tablesKeysInfoCache.ContainsKey(objectType))
            {
                ki = _tablesKeysInfoCache[objectType];
            }
            else
            { 
                //now looks like it has a single key, and this will be the first encountered or the one marked as primary.
                PropertyInfo[] propertyInfos = objectType.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                // Public, non-public, instance and static properties are all searched, so the key
                // may be a private or static property. The first marked one found ends the scan.
                // Unmarked properties are never chosen.
                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    object[] propertyAttributes = propertyInfo.GetCustomAttributes(true);
                    foreach (Attribute propertyAttribute in propertyAttributes)
                    {
                        // Also matches DbTrackingPropertyAttribute, which derives from
                        // DbPropertyAttribute.
                        if (propertyAttribute is DbPropertyAttribute)
                        {
                            if ((propertyAttribute as DbPropertyAttribute).IsPrimaryKey)
                            {
                                ki = new KeyInfo();
                                ki.KeyFieldName = (propertyAttribute as DbPropertyAttribute).DbField;
                                ki.KeyFieldType = propertyInfo.PropertyType;
                                ki.KeyPropertyName = propertyInfo.Name;
                                // A failure while adding to the cache is swallowed, and the
                                // KeyInfo just built is still returned.
                                try
                                {
                                    _tablesKeysInfoCache.Add(objectType, ki);
                                }
                                catch { }
                                return ki;
                            }
                        }
                    }
                }
            }
            return ki;

        }

        #endregion
    }
}
