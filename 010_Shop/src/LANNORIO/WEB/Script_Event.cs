/*
 * An ASP.NET Web Forms page whose public JSON field is reset to an empty string on every page
 * load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace LANNORIO.WEB
{
    public partial class Script_Event : System.Web.UI.Page
    {
        //json 接口
        public string JSON;  
        protected void Page_Load(object sender, EventArgs e)
        {
            JSON = "";
        }
    }
}
