using System.Collections.Generic;
using MODEL;

namespace IDAL
{
    /// <summary>
    /// 管理员数据访问 (SQL Server stored procedures USP_*Admin*)
    /// </summary>
    public interface IAdmin
    {
        string InsertAdmin(MAdmin model);
        bool UpdateAdmin(MAdmin model);
        bool DeleteAdmin(string id);
        List<MAdmin> AllAdmin(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter, ref Dictionary<string, string> OutInfo);
        List<MAdmin> AllAdminByFiter(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter);
    }
}
