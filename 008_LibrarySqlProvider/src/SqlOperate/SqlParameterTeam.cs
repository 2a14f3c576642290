using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Library.SqlProvider.SqlOperate
{
    /// <summary>
    /// 参数组内部组建
    /// </summary>
    public class SqlParameterTeam : ISqlParameterItem
    {
        /// <summary>
        /// 参数对象集合
        /// </summary>
        private IList<ISqlParameterItem> parameters = new List<ISqlParameterItem>();

        /// <summary>
        /// 构造
        /// </summary>
        public SqlParameterTeam() { }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">参数列名称</param>
        /// <param name="parameterName">参数名称</param>
        /// <param name="type">参数类型</param>
        /// <param name="size">参数字段宽度</param>
        /// <param name="direction">参数方向</param>
        /// <param name="parameterValue">参数值</param>
        /// <param name="joinSign">并列符号</param>
        /// <param name="operateSign">操作方式</param>
        public void AddSqlParameter(string columnName, string parameterName, SqlDbType type, int size, ParameterDirection direction, object parameterValue, JoinSign joinSign, OperateSign operateSign)
        {
            // Only whitespace-only names are rejected here; a null column name fails on Trim with
            // a NullReferenceException before this check.
            if(columnName.Trim().Length == 0)
                throw new ArgumentNullException("列名称不能为空!");
            // Same rule for the parameter name, which is checked after the column name, so a call
            // with both blank reports the column first.
            if (parameterName.Trim().Length == 0)
                throw new ArgumentNullException("参数名称不能为空!");
            // Items are kept in insertion order, and duplicate column or parameter names are not
            // detected.
            parameters.Add(new SqlParameterItem(columnName, parameterName, type, size, direction, parameterValue, joinSign, operateSign));
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">参数列名称</param>
        /// <param name="parameterName">参数名称</param>
        /// <param name="type">参数类型</param>
        /// <param name="size">参数宽度</param>        
        /// <param name="parameterValue">参数值</param>
        public void AddSqlParameter(string columnName, string parameterName, SqlDbType type, int size, object parameterValue)
        {
            // The short forms always produce an input parameter joined with And and compared with
            // Equal.
            AddSqlParameter(columnName, parameterName, type, size, ParameterDirection.Input, parameterValue,
                JoinSign.And, OperateSign.Equal);
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">参数列名称</param>
        /// <param name="parameterName">参数名称</param>
        /// <param name="type">参数类型</param>        
        /// <param name="parameterValue">参数值</param>
        public void AddSqlParameter(string columnName, string parameterName, SqlDbType type, object parameterValue)
        {
            // Size 0 is passed when no width is given; the item receives it unchanged.
            AddSqlParameter(columnName, parameterName, type, 0, parameterValue);
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">参数列名称,同时也是参数名称(同参数名称比列名称多一个@)</param>
        /// <param name="type">参数类型</param>
        /// <param name="size">参数宽度</param>
        /// <param name="parameterValue">参数值</param>
        public void AddSqlParameter(string columnName, SqlDbType type, int size, object parameterValue)
        {
            // The parameter name is derived by prefixing "@", so column "Name" becomes "@Name"; a
            // blank column still fails the check above.
            AddSqlParameter(columnName, "@" + columnName, type, size, parameterValue);
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">参数列名称,同时也是参数名称(同参数名称比列名称多一个@).</param>
        /// <param name="type">参数类型</param>
        /// <param name="parameterValue">参数值</param>
        public void AddSqlParameter(string columnName, SqlDbType type, object parameterValue)
        {
            // Same derivation as above with size 0, for example column "Id" gives parameter "@Id"
            // with width 0.
            AddSqlParameter(columnName, type, 0, parameterValue);
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">参数列名称,同时也是参数名称(同参数名称比列名称多一个@).且类型默认为varchar</param>
        /// <param name="parameterValue">参数值</param>
        /// <param name="joinSign">并列符号</param>
        /// <param name="operateSign">操作方式</param>
        public void AddSqlParameter(string columnName, object parameterValue, JoinSign joinSign, OperateSign operateSign)
        {
            // These overloads fix the type to VarChar and width to 0 whatever the value's runtime
            // type, while keeping the caller's join and compare signs.
            AddSqlParameter(columnName, "@" + columnName, SqlDbType.VarChar, 0, ParameterDirection.Input, parameterValue, joinSign, operateSign);
        }

        /// <summary>
        /// 添加参数
        /// </summary>
        /// <param name="columnName">参数列名称,同时也是参数名称(同参数名称比列名称多一个@).且类型默认为varchar</param>
        /// <param name="parameterValue">参数值</param>
        /// <param name="operateSign">操作方式</param>
        public void AddSqlParameter(string columnName, object parameterValue, OperateSign operateSign)
        {
            // Omitting the join sign means And.
            AddSqlParameter(columnName, parameterValue, JoinSign.And, operateSign);
        }

        #region ISqlParameterItem 成员

        /// <summary>
        /// 设置Where字符串
        /// </summary>
        /// <param name="sqlWhere">Where字符串</param>
        public void SetSqlWhereString(StringBuilder sqlWhere)
        {
            // A group cannot render its conditions into a Where clause; any caller passing a group
            // here gets an exception.
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="parameters">参数</param>
        public void SetDbDataParameters(IList<SqlParameter> parameters)
        {
            // Likewise a group cannot supply SQL parameters, so its collected items never reach a
            // command through this member.
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
