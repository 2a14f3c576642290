namespace IDAL
{
    /// <summary>
    /// 管理员数据访问 (SQL Server stored procedures USP_*Admin*); nothing calls through it.
    /// </summary>
    public interface IAdmin
    {
    }
}
