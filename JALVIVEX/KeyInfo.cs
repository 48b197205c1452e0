/*
 * Carries one primary-key description: the database field name, the CLR type of the property and
 * the property name, built by ORMCache.GetTableKeyInfo.
 */
using System;

namespace JALVIVEX
{
    class KeyInfo
    {
        private string _keyFieldName;
        public string KeyFieldName
        {
            get { return _keyFieldName; }
            set { _keyFieldName = value; }
        }

        private Type _keyFieldType;
        public Type KeyFieldType
        {
            get { return _keyFieldType; }
            set { _keyFieldType = value; }
        }


        private string _keyPropertyName;
        public string KeyPropertyName
        {
            get { return _keyPropertyName; }
            set { _keyPropertyName = value; }
        }
    }
}
