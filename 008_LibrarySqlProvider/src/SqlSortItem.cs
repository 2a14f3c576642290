namespace Library.SqlProvider
{
    /// <summary>
    /// 排序项
    /// </summary>
    public class SqlSortItem
    {
        /// <summary>
        /// 排序字段名称
        /// </summary>
        private string columnName;

        /// <summary>
        /// 排序标记
        /// </summary>
        private SortSign sign;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="columnName">排序字段名称</param>
        /// <param name="sign">排序符号</param>
        public SqlSortItem(string columnName, SortSign sign)
        {
            // The column name is stored as given, with no null or blank check.
            this.columnName = columnName;
            // The sort direction is fixed at construction; the properties below expose no setters.
            this.sign = sign;
        }

        /// <summary>
        /// 排序字段名称
        /// </summary>
        public string ColumnName
        {
            get { return this.columnName; }
        }

        /// <summary>
        /// 排序标记
        /// </summary>
        public SortSign SortSign
        {
            get { return this.sign; }
        }
    }
}
