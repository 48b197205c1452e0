/*
 * Builds the pieces of a parameterised SQL filter and ordering. QueryComposer collects ORMCriteria
 * through Add, numbering them from one, and also keeps an order-by clause, a top count and a
 * count-only flag. Each criterion renders itself through SqlDescr as field, operator and a
 * parameter named after the field and its number, joined to the previous criterion by AND or OR.
 * Callers read the criteria through Items and the ordering text through OrderByClause.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JALVIVEX
{
    public class ORMCriteria
    {
        internal ORMCriteriLogici Criterio;
        internal ORMTipoOperatore Operatore;       
        internal string fieldName;
        internal object fieldValue;
        // Numbers the criterion within its composer, so each one names its own parameter.
        internal int id;

        /// <summary>
        /// Maps the operator to its SQL text; any value not in the switch yields an empty string.
        /// </summary>
        public string OperatoreSql
        {
            get
            {
                string operatoreSql = "";
                switch (this.Operatore)
                {
                    case ORMTipoOperatore.EQUAL:
                        operatoreSql = "=";
                        break;

                    case ORMTipoOperatore.LESS:
                        operatoreSql = "<";
                        break;

                    case ORMTipoOperatore.LESSEQUAL:
                        operatoreSql = "<=";
                        break;

                    case ORMTipoOperatore.MORE:
                        operatoreSql = ">";
                        break;

                    case ORMTipoOperatore.MOREEQUAL:
                        operatoreSql = ">=";
                        break;

                    case ORMTipoOperatore.NOTEQUAL:
                        operatoreSql = "<>";
                        break;

                    case ORMTipoOperatore.LIKE:
                        operatoreSql = "LIKE";
                        break;

                    case ORMTipoOperatore.OPEN:
                        operatoreSql = "(";
                        break;

                    case ORMTipoOperatore.CLOSE:
                        operatoreSql = ")";
                        break;
                    case ORMTipoOperatore.IN:
                        operatoreSql = "IN";
                        break;
                }
                return operatoreSql;
            }
        }
        /// <summary>
        /// AND and OR come with spaces on both sides so they can be appended directly; any other
        /// value gives an empty string.
        /// </summary>
        public string CriterioLogicoSql
        {
            get
            {
                string criterioLogicoSql = "";
                switch (this.Criterio)
                {
                    case ORMCriteriLogici.AND:
                        criterioLogicoSql = " AND ";
                        break;

                    case ORMCriteriLogici.OR:
                        criterioLogicoSql = " OR ";
                        break;

                }
                return criterioLogicoSql;
            }
        }

        public string SqlDescr(bool IsFirst)
        {
            string result = "";

            if (!IsFirst) result += this.CriterioLogicoSql;
            result += " " + this.fieldName + " " + this.OperatoreSql + " @" + this.fieldName + "_" + this.id;

            return result;
        }

    }

    public class QueryComposer
    {
        private List<ORMCriteria> _criteria = null;
        private string _orderByClause;
        private int _topRecords;
        private bool _onlyCount;
        public QueryComposer()
        {
            _criteria = new List<ORMCriteria>();
            _orderByClause = "";
        }



        #region proprietà

        public int TopRecords
        {
            get { return _topRecords; }
            set { _topRecords = value; }
        }


        public bool OnlyCount
        {
            get { return _onlyCount; }
            set { _onlyCount = value; }
        }



        #endregion



        /// <summary>
        /// Empties only the criteria, so the order-by clause, TopRecords and OnlyCount keep their
        /// values. Because ids come from the list count, numbering restarts at 1 afterwards.
        /// </summary>
        public void Clear()
        {
            _criteria.Clear();
        }

        public void Add(ORMCriteriLogici Criterio, ORMTipoOperatore Operatore, string FieldName, object FieldValue)
        {
            ORMCriteria item = new ORMCriteria();
            item.Criterio = Criterio;
            item.fieldName = FieldName;
            item.fieldValue = FieldValue;
            item.Operatore = Operatore;
            // Ids run 1, 2, 3 in the order criteria are added, and SqlDescr builds parameter names
            // from them.
            item.id = _criteria.Count + 1;

            _criteria.Add(item);

        }



        /// <summary>
        /// Replaces any earlier clause, and a null or empty argument leaves it empty. Example:
        /// ("CodiceCatalogo", "Descrizione") gives " order by CodiceCatalogo,Descrizione" once the
        /// trailing comma is cut.
        /// </summary>
        public void AddOrderBy(params string[] fields)
        {
            _orderByClause = "";
            if (fields != null && fields.Count() > 0)
            {
                _orderByClause = " order by ";

                foreach (string f in fields)
                {
                    _orderByClause += f + ",";
                }
                _orderByClause = _orderByClause.Substring(0, _orderByClause.Length - 1);
            }
        }

        public string OrderByClause
        {
            get
            {
                return _orderByClause;
            }

        }

        /// <summary>
        /// Returns the composer's own list, so a caller that changes it changes the composer's
        /// criteria.
        /// </summary>
        public List<ORMCriteria> Items
        {
            get
            {
                return _criteria;
            }
        }


    }
}
