using System.Collections.Generic;
using MODEL;

namespace IDAL
{
    /// <summary>
    /// 产品分类数据访问 (SQL Server stored procedures USP_*Class*)
    /// </summary>
    public interface IClassInfo
    {
        string InsertClassInfo(MClassInfo classinfo);
        bool UpdateClassInfo(MClassInfo classinfo);
        bool DelClassinfo(int id);
        List<MClassInfo> AllClassInfo(Dictionary<string, string> Rinfo, Dictionary<string, string> fiter, ref Dictionary<string, string> OutInfo);
        List<MClassInfo> AllClassinfoByFiter(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter);
    }
}
