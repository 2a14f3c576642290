/*
 * Admin endpoint that creates a member from request values and answers with a success flag. Each
 * field is read through Request[...], which searches the query string, form, cookies and server
 * variables in that order. Missing values fall back to "0" for numeric fields and "" for text. The
 * values are parsed into an MMember and passed to MemberModels.CreateMeber, and its boolean result
 * becomes the response body.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MODEL;
using Shop.Models;
namespace Mall.MCScriptManageServices
{
    public partial class AddMember : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Numeric defaults are "0" because Convert.ToInt32 below throws FormatException on an
            // empty string. A value that is present but not numeric still throws and ends the
            // request.
            string id = Request["id"] == null ? "0" : Request["id"].ToString();

            string UserName = Request["UserName"] == null ? "" : Request["UserName"].ToString();

            string userpwd = Request["userpwd"] == null ? "" : Request["userpwd"].ToString();
            
            string intro = Request["intro"] == null ? "" : Request["intro"].ToString();

            string userstate = Request["userstate"] == null ? "0" : Request["userstate"].ToString();

            string classid = Request["classid"] == null ? "0" : Request["classid"].ToString();
            
            string mobile = Request["mobile"] == null ? "" : Request["mobile"].ToString();

            string email = Request["email"] == null ? "" : Request["email"].ToString();

            string address = Request["address"] == null ? "" : Request["address"].ToString();

            string phone = Request["phone"] == null ? "" : Request["phone"].ToString();

            string qq = Request["qq"] == null ? "" : Request["qq"].ToString();

            string msn = Request["msn"] == null ? "" : Request["msn"].ToString();

            string sex = Request["sex"] == null ? "0" : Request["sex"].ToString();
		
            // A missing birthday becomes DateTime.MinValue formatted in the current culture, which
            // Convert.ToDateTime below parses back under the same culture.
            string BirthDay = Request["BirthDay"] == null ? DateTime.MinValue.ToString() : Request["BirthDay"].ToString();
            string fax = Request["fax"] == null ? "" : Request["fax"].ToString();
            string zipcode = Request["zipcode"] == null ? "" : Request["zipcode"].ToString();
            string name = Request["Name"] == null ? "" : Request["name"].ToString();
					
            MMember model=new MMember();
            model.Id = Convert.ToInt32(id);
            model.UserName = UserName;
            model.UserPwd = userpwd;
            model.Intro = intro;
            model.UserState = Convert.ToInt32(userstate);
            model.ClassId = Convert.ToInt32(classid);            
            model.Mobile = mobile;
            model.Email = email;
            model.Address = address;
            model.Phone = phone;
            model.Qq = qq;
            model.Msn = msn;
            model.Sex = Convert.ToInt32(sex);
            model.BirthDay = Convert.ToDateTime(BirthDay);
            model.Fax = fax;
            model.ZipCode = zipcode;
            model.Name = name;
            MemberModels bll = new MemberModels();
            bool flag=bll.CreateMeber(model);
            string jsonStr = string.Empty;
            if (flag)
            {
                jsonStr = "{success:'true'}";
            }
            else
            {
                jsonStr = "{success:'false'}";
            }
            // The body is a JavaScript object literal with an unquoted key, e.g. {success:'true'}
            // when CreateMeber returns true and {success:'false'} otherwise.
            Response.Write(jsonStr);
        }
    }
}
