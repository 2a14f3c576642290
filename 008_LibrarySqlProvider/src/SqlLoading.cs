/*
 * Collects filter conditions and sort columns, then renders them as a SQL condition fragment, an
 * order-by fragment and a matching SqlParameter array. The AddSqlParameter overloads funnel into
 * the eight-argument form, which validates names and stores a SqlParameterItem, while AddSqlSort
 * stores sort items. When text is requested, each stored item appends its own join sign and
 * bracketed condition in insertion order, followed by any raw condition text. Parameters come from
 * the same stored items, so the SQL text and the parameter array should be taken from the same
 * instance once all Add calls are done.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;

#endregion

namespace Library.SqlProvider
{
    /// <summary>
    /// Sql条件及排序组合问题
    /// </summary>
    public class SqlLoading
    {
        /// <summary>
        /// Conditions and sorts are kept in call order, and that order fixes both the generated SQL
        /// text and the order of the produced parameters.
        /// </summary>
        IList<ISqlParameterItem> parameters = new List<ISqlParameterItem>();
        IList<SqlSortItem> sorts = new List<SqlSortItem>();
        /// <summary>
        /// Raw condition text that is appended verbatim after the generated conditions and has no
        /// matching parameters.
        /// </summary>
        private string _otherCondition = string.Empty;


        #region constructors

        public SqlLoading()
        {
        }

        #endregion

        #region AddSqlParameter

        /// <summary>
        /// Each condition overload except the raw-text one ends here. Names that are empty or only
        /// whitespace are rejected before anything is stored, so a failed call leaves the
        /// collection unchanged.
        /// </summary>
        public void AddSqlParameter(string columnName, string parameterName
            , SqlDbType type, int size
            , ParameterDirection direction
            , object parameterValue
            , JoinSign joinSign
            , OperateSign operateSign)
        {
            if (columnName.Trim().Length == 0)
            {
                throw new ArgumentNullException("列名称不能为空!");
            }

            if (parameterName.Trim().Length == 0)
            {
                throw new ArgumentNullException("参数名称不能为空!");
            }

            parameters.Add(new SqlParameterItem(columnName
                , parameterName
                , type, size, direction
                , parameterValue
                , joinSign
                , operateSign));

        }

        /// <summary>
        /// Defaults the type to Int with no size, Input direction and an And join, and keeps the
        /// given parameter name as it is.
        /// </summary>
        public void AddSqlParameter(string columnName, string parameterName, object parameterValue, OperateSign operateSign)
        {
            AddSqlParameter(columnName, parameterName
                , SqlDbType.Int, 0, ParameterDirection.Input
                , parameterValue
                , JoinSign.And
                , operateSign);
        }

        /// <summary>
        /// Fixes the direction to Input, the join to And and the operator to Equal.
        /// </summary>
        public void AddSqlParameter(string columnName, string parameterName
            , SqlDbType type, int size, object parameterValue)
        {
            AddSqlParameter(columnName, parameterName, type, size
                , ParameterDirection.Input
                , parameterValue
                , JoinSign.And
                , OperateSign.Equal);
        }

        public void AddSqlParameter(string columnName, string parameterName, SqlDbType type, object parameterValue)
        {
            AddSqlParameter(columnName, parameterName, type, 0, parameterValue);
        }

        public void AddSqlParameter(string columnName, SqlDbType type, int size, object parameterValue)
        {
            AddSqlParameter(columnName, "@" + columnName, type, size, parameterValue);
        }

        public void AddSqlParameter(string columnName, SqlDbType type, object parameterValue)
        {
            AddSqlParameter(columnName, type, 0, parameterValue);
        }

        /// <summary>
        /// Uses VarChar with no explicit size, and the "@"-prefixed column name as the parameter
        /// name.
        /// </summary>
        public void AddSqlParameter(string columnName, object parameterValue
            , JoinSign joinSign, OperateSign operateSign)
        {
            AddSqlParameter(columnName, "@" + columnName
                , SqlDbType.VarChar, 0, ParameterDirection.Input
                , parameterValue, joinSign, operateSign);
        }

        public void AddSqlParameter(string columnName, object parameterValue, OperateSign operateSign)
        {
            AddSqlParameter(columnName, parameterValue, JoinSign.And, operateSign);
        }

        /// <summary>
        /// Successive calls are concatenated with no separator, so any join word or spacing must be
        /// inside the text passed in.
        /// </summary>
        public void AddSqlParameter(string otherCondition)
        {
            _otherCondition += otherCondition;
        }

        #endregion

        #region AddSqlSort

        /// <summary>
        /// Applies the same whitespace check as conditions; sorts render in the order they were
        /// added.
        /// </summary>
        public void AddSqlSort(string columnName, SortSign sign)
        {
            if (columnName.Trim().Length == 0)
            {
                throw new ArgumentNullException("需要排序的列名称不能为空!");
            }

            sorts.Add(new SqlSortItem(columnName, sign));
        }

        public void AddSqlSort(string columnName)
        {
            AddSqlSort(columnName, SortSign.Asc);
        }

        #endregion

        #region Sql及参数解析

        /// <summary>
        /// Condition text comes first, then the order clause; no WHERE keyword is added here, so a
        /// non-empty result begins with the first item's join sign or with the raw text.
        /// </summary>
        public string GetSqlString()
        {
            string where = InternalSqlWhereString();
            string order = InternalSqlOrderString();

            return where + order;
        }

        public string GetSqlWhereString()
        {
            return InternalSqlWhereString();
        }

        public string GetSqlOrderString()
        {
            return InternalSqlOrderString();
        }

        /// <summary>
        /// Caller-supplied parameters fill the front of the result and the generated ones follow,
        /// with a null array counted as empty. Example: two source parameters and three stored
        /// General conditions give a five-element array, with the generated ones at indexes 2 to 4.
        /// </summary>
        public SqlParameter[] UniteSqlParameters(SqlParameter[] sourceParameters)
        {
            IList<SqlParameter> dbParameters = GetSqlParameters();

            int totalCount = dbParameters.Count;

            if (null != sourceParameters)
            {
                totalCount += sourceParameters.Length;
            }

            SqlParameter[] params_ = new SqlParameter[totalCount];

            int index = 0;

            if (null != sourceParameters)
            {
                foreach (SqlParameter para in sourceParameters)
                {
                    params_[index] = para;
                    index++;
                }
            }

            foreach (SqlParameter para in dbParameters)
            {
                params_[index] = para;
                index++;
            }

            return params_;
        }

        public SqlParameter[] UniteSqlParameters()
        {
            return UniteSqlParameters(null);
        }

        #endregion

        #region private

        /// <summary>
        /// Each call asks every item for new SqlParameter objects; items whose operator has
        /// ParameterType None contribute nothing.
        /// </summary>
        private IList<SqlParameter> GetSqlParameters()
        {
            IList<SqlParameter> dbParams = new List<SqlParameter>();
            foreach (ISqlParameterItem dbParameter in parameters)
            {
                dbParameter.SetDbDataParameters(dbParams);
            }

            return dbParams;
        }

        private string InternalSqlWhereString()
        {
            // With no stored conditions only the raw condition text is returned, which stays the
            // empty string if AddSqlParameter(string) was never called.
            if (parameters.Count == 0)
            {
                return _otherCondition;
            }
            else
            {
                StringBuilder sqlWhere = new StringBuilder();
                foreach (ISqlParameterItem parameter in parameters)
                {
                    parameter.SetSqlWhereString(sqlWhere);
                }
                return sqlWhere.ToString() + _otherCondition;
            }

        }

        /// <summary>
        /// Example: sorts Name then Id render as " order by Name" plus Name's sign, then " , Id"
        /// plus Id's sign. With no sorts the empty string is returned, so GetSqlString appends
        /// nothing.
        /// </summary>
        private string InternalSqlOrderString()
        {
            int cnt = sorts.Count;
            if (cnt == 0)
            {
                return string.Empty;
            }

            StringBuilder sqlOrder = new StringBuilder();
            sqlOrder.Append(" order by ");
            for (int i = 0; i < cnt; i++)
            {
                SqlSortItem item = sorts[i];
                sqlOrder.Append(item.ColumnName).Append(item.SortSign.Sign);
                // The separator is skipped after the last item so the clause does not end with a
                // comma.
                if (i != cnt - 1)
                {
                    sqlOrder.Append(" , ");
                }
            }

            return sqlOrder.ToString();
        }

        #endregion
    }
}
