namespace IDAL
{
    /// <summary>
    /// 产品数据访问 (SQL Server stored procedure USP_AllInfoByFiter); nothing calls through it.
    /// </summary>
    public interface IProduct
    {
    }
}
