using System.Collections.Generic;
using MODEL;

namespace IDAL
{
    /// <summary>
    /// 产品数据访问 (SQL Server stored procedure USP_AllInfoByFiter)
    /// </summary>
    public interface IProduct
    {
        List<MProduct> AllClassinfoByFiter(Dictionary<string, string> Rinfo, Dictionary<string, string> Fiter);
    }
}
