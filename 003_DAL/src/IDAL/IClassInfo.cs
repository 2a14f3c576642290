namespace IDAL
{
    /// <summary>
    /// 产品分类数据访问 (SQL Server stored procedures USP_*Class*); nothing calls through it.
    /// </summary>
    public interface IClassInfo
    {
    }
}
