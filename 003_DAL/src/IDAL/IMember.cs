using MODEL;

namespace IDAL
{
    /// <summary>
    /// 会员数据访问 (SQL Server stored procedures USP_CheckUser, CreateUser)
    /// </summary>
    public interface IMember
    {
        bool Login(string username, string userpwd, string loginip);
        string Create(MMember model);
    }
}
