#region

using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

#endregion

namespace Library.SqlProvider
{
    /// <summary>
    /// 查询条件具体项目接口
    /// </summary>
    public interface ISqlParameterItem
    {
        /// <summary>
        /// Appends this item's condition text to the shared builder. Items are written in the order
        /// they were added, and each fragment carries its own join sign.
        /// </summary>
        void SetSqlWhereString(StringBuilder sqlWhere);
        /// <summary>
        /// Adds zero or more parameters. Only the item decides whether its condition needs one.
        /// </summary>
        void SetDbDataParameters(IList<SqlParameter> parameters);
    }

    /// <summary>
    /// Sql参数类型
    /// </summary>
    public enum ParameterType
    {
        /// <summary>
        /// 一般形式
        /// </summary>
        General,

        /// <summary>
        /// 带有Like形式
        /// </summary>
        Like,

        /// <summary>
        /// 无参数类型
        /// </summary>
        None
    }
}
