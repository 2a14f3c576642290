using MODEL;
using IMODELS;
using COMM;
using Library.SqlProvider;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Data.Common;
using BLL;

namespace Shop.Models
{
    /// <summary>
    /// 系统管理
    /// </summary>
    public class MSystemModels
    {
    }
}
