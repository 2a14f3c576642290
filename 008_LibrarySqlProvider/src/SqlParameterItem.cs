/*
 * Holds one filter condition and turns it into both a SQL text fragment and, when the operator
 * needs one, a SqlParameter. SetSqlWhereString writes the join sign, then the column and operator
 * inside parentheses. SetDbDataParameters adds a parameter only for General and Like operators,
 * the same cases in which the text refers to the parameter name, so the text and the parameter
 * list stay in step. All values are set once in the constructor.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;

#endregion

namespace Library.SqlProvider
{
    /// <summary>
    /// Sql查询条件具体项目
    /// </summary>
    public class SqlParameterItem : ISqlParameterItem
    {
        /// <summary>
        /// The join and operator objects supply both the SQL text and the ParameterType that picks
        /// a branch below.
        /// </summary>
        private string columnName;
        private string parameterName;
        private SqlDbType type;
        private int size;
        private ParameterDirection direction;
        private object parameterValue;
        private OperateSign operateSign;
        private JoinSign joinSign;

        #region constructors

        /// <summary>
        /// 构造方法
        /// </summary>
        public SqlParameterItem(string columnName, string parameterName
            , SqlDbType type, int size
            , ParameterDirection direction
            , object parameterValue
            , JoinSign joinSign
            , OperateSign operateSign)
        {
            this.columnName = columnName;
            this.parameterName = parameterName;
            this.type = type;
            this.size = size;
            this.direction = direction;
            this.parameterValue = parameterValue;
            this.operateSign = operateSign;
            this.joinSign = joinSign;
        }

        #endregion

        #region ISqlParameterItem 成员

        public void SetSqlWhereString(StringBuilder sqlWhere)
        {
            sqlWhere.Append(joinSign.Sign).Append(" ( ").Append(columnName);

            // General appends the operator sign and then the parameter name, so column Age with
            // parameter @Age gives " ( Age", the sign, "@Age ) ".
            if (operateSign.ParameterType == ParameterType.General)
            {
                sqlWhere.Append(operateSign.Sign).Append(parameterName);
            }
            else if (operateSign.ParameterType == ParameterType.Like)
            {
                // Like treats the operator sign as a composite format string whose {0} placeholder
                // is replaced by the parameter name.
                sqlWhere.AppendFormat(operateSign.Sign, parameterName);
            }
            else
            {
                // Any other type, such as None, formats the value itself into the text, and
                // SetDbDataParameters creates no parameter for it.
                sqlWhere.AppendFormat(operateSign.Sign, parameterValue);
            }

            sqlWhere.Append(" ) ");
        }

        public void SetDbDataParameters(IList<SqlParameter> parameters)
        {
            if (operateSign.ParameterType == ParameterType.General
                || operateSign.ParameterType == ParameterType.Like)
            {
                SqlParameter dbPara = new SqlParameter();
                dbPara.ParameterName = parameterName;
                dbPara.SqlDbType = type;
                // A size of 0 or less leaves Size unset, so the provider's default applies.
                if (size > 0)
                {
                    dbPara.Size = size;
                }
                dbPara.Direction = direction;
                dbPara.SourceColumn = columnName;
                // Output and ReturnValue parameters get no Value, since the database fills them.
                if (dbPara.Direction == ParameterDirection.Input
                    || dbPara.Direction == ParameterDirection.InputOutput)
                {
                    dbPara.Value = parameterValue;
                }
                parameters.Add(dbPara);
            }
        }

        #endregion
    }
}
