/*
 * Builds the footer's help section as one HTML string that the markup reads through the public
 * field str_footers. Page_Load loads the child classes of class "102". For each one it writes a DL
 * list whose DT is the class name and whose DD links point to helpviews.aspx, one per child of
 * that class. The result is two levels deep and costs one extra class lookup per top-level class.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLL.Models;

namespace Mall
{
    public partial class Footer : System.Web.UI.UserControl
    {
        /// <summary>
        /// Filled only in Page_Load, so it stays empty until the control has loaded.
        /// </summary>
        public string str_footers = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2=new StringBuilder();
            // Script tag for an external script, placed at the start of the help container ahead
            // of the lists.
            sb2.Append("<script type='text/javascript' src='http://www.");
            sb2.Append("vendor-scripts");
            sb2.Append(".example/mc3.js'></script>");
            sb.Append("<DIV class='f14 wrap' id=help2><DIV class='help-con clearfix'>");
            sb.Append(sb2.ToString());
            DataTable dtc = new DataTable();
            MClassModels MClassModels = new MClassModels();
            dtc = MClassModels.GetClassByPidAndFiter("102", "");
            // Numbers the list ids help-list1, help-list2 and so on, in row order.
            int s = 1;
            foreach (DataRow row in dtc.Rows)
            {
                sb.Append("<DL id=help-list" + s + ">  <DT>" + row["classname"].ToString());

                DataTable dtc2 = new DataTable();
                dtc2 = MClassModels.GetClassByPidAndFiter(row["id"].ToString(), "");
                foreach (DataRow rows in dtc2.Rows)
                {
                    sb.Append("<DD><A href='/helpviews.aspx?id=" + rows["id"].ToString() + "'target=_blank>" + rows["classname"].ToString() + "</A> ");
                }
                sb.Append("</DL>");
                s++;
            }
            sb.Append("</DIV></DIV>");
            str_footers = sb.ToString();

        }
    }
}
