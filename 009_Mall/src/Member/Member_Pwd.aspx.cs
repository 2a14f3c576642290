/*
 * Lets a logged-in member replace their security question and answer. The member's row is loaded
 * by name, and a change happens only when the form supplies a new answer and the submitted old
 * question and answer both equal the stored ones. Change_result then holds "yes" or "no", and it
 * stays empty when no new answer was posted.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Shop.Models;

namespace Mall.Member
{
    public partial class Member_Pwd : System.Web.UI.Page
    {
        protected Top headuc;
        protected UserCenter_Left centerleftmenu;
        protected Footer footeruc;
        public MODEL.MMember model = new MODEL.MMember();
        public string Change_result = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            MemberModels bll = new MemberModels();
             string Memberid= bll.CheckUserId();
            System.Data.DataTable UserDT = new System.Data.DataTable();
            // Single quotes in the name are doubled so the name stays inside the quoted SQL
            // literal, and a null id becomes an empty name. Rows[0] below needs at least one
            // matching row.
            UserDT = bll.GetuserInfoByFiter("  Username='" + (Memberid ?? "").Replace("'", "''") + "' ");
            model.UserName = UserDT.Rows[0]["username"].ToString();
            model.Id = Convert.ToInt32(UserDT.Rows[0]["id"].ToString());
            // Database nulls become empty strings, so for a member with no stored question, an
            // empty submitted question and answer will match.
            model.UserPwdQuestion = Convert.IsDBNull(UserDT.Rows[0]["UserPwdQuestion"]) == true ? "" : UserDT.Rows[0]["UserPwdQuestion"].ToString();
            model.UserPwdPwd = Convert.IsDBNull(UserDT.Rows[0]["UserPwdPwd"]) == true ? "" : UserDT.Rows[0]["UserPwdPwd"].ToString();
            string qus2 = Request["UserQuestion2"] == null ? "" : Request["UserQuestion2"].ToString();
            string answer2 = Request["UserAnswer22"] == null ? "" : Request["UserAnswer22"].ToString();

            string qus1 = Request["UserQuestion12"] == null ? "" : Request["UserQuestion12"].ToString();
            string answer1 = Request["UserAnswer12"] == null ? "" : Request["UserAnswer12"].ToString();
           if (answer1 != "")
            {
                if(qus2==model.UserPwdQuestion&&answer2==model.UserPwdPwd)
                {
                    model.UserPwdQuestion = qus1;
                    model.UserPwdPwd = answer1;
                    bll.ChangePwdAnswer(model);
                    Change_result = "yes";
                }
                else
                {
                    Change_result = "no";
                }
            }
        }
    }
}
