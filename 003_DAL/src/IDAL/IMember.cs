namespace IDAL
{
    /// <summary>
    /// 会员数据访问 (SQL Server stored procedures USP_CheckUser, CreateUser); nothing calls through it.
    /// </summary>
    public interface IMember
    {
    }
}
