/*
 * The first step redirects to reg_mobileok.aspx. The remaining steps implement a two-stage mobile
 * check. When the cellphone field is posted, a six-digit code goes into Session["sms_code"] and
 * the member's mobile, zip code, address and name are updated. The code is then sent by SMS
 * through gateway settings read via MemberModels, and the browser is sent to stage two. A request
 * carrying num is compared with the session code, and sep=2 fills script to switch the page to the
 * code-entry step.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Text;
using System.Security.Cryptography;

using Shop.Models;
using MODEL;

namespace Mall.Member
{
    public partial class Reg_Mobile : System.Web.UI.Page
    {
        /// <summary>
        /// 手机验证方法
        /// 先写库
        /// 再cb短信
        /// </summary>
        public MODEL.MOrder model_order = new MODEL.MOrder();

        /// <summary>
        /// Draws four bytes from the cryptographic generator and reduces them modulo the range. The
        /// result runs from minValue up to, but not including, maxValue, so 100000 and 999999 give
        /// 100000 to 999998. Equal bounds make the range zero, and the modulo then throws
        /// DivideByZeroException.
        /// </summary>
        private static int SecureNext(int minValue, int maxValue)
        {
            byte[] buffer = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(buffer);
            uint range = (uint)(maxValue - minValue);
            return minValue + (int)(BitConverter.ToUInt32(buffer, 0) % range);
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Redirect("/member/reg_mobileok.aspx");
            MemberModels one_user = new MemberModels();
            string item_username = one_user.CheckUserId();
            DataTable dtuserinfo = new DataTable();
            dtuserinfo = one_user.GetuserInfoByFiter(" username='"+(item_username ?? string.Empty).Replace("'", "''")+"'");
            // Rows[0] throws when no member matches the current user name.
            DataRow drone = dtuserinfo.Rows[0];
            // Copies the member's stored address, mobile, name and zip code into the public
            // model_order.
            model_order.RecAddress = drone["address"].ToString();
            model_order.RecMobile = drone["mobile"].ToString();
            model_order.RecName = drone["name"].ToString();
            model_order.RecZip = drone["zipcode"].ToString();

            Random ran = new Random();
            string MobileRamd = ran.Next(1000, 9999).ToString(); //手机激活
            string CodeRamd = string.Empty; //验证码
            MMember user = new MMember();
            //解析Request
            string sep = Request["sep"] == null ? string.Empty : Request["sep"].ToString();
            string mobile = Request["mobile"] == null ? string.Empty : Request["mobile"].ToString();
            string code = Request["num"]==null? string.Empty:Request["num"].ToString();
            //下面是第二阶段，短信验证码认证
            if(!string.IsNullOrEmpty(code))
            {
                // Session["sms_code"] is set only by the send step below. If it was never set,
                // calling ToString on the null value throws.
                if(code == Session["sms_code"].ToString())
                {
                    Response.Redirect("/member/reg_mobileok.aspx");
                }
                else
                {
                    // A wrong code shows an alert, then a zero-second refresh returns to step two
                    // with the submitted mobile value.
                    Response.Write("<script language='javascript'>");
                    Response.Write("alert('验证码错误,请确认。');");
                    Response.Write("</script>");
                    Response.Write("<meta http-equiv=refresh content='0;URL=/member/reg_mobile.aspx?sep=2&mobile="+mobile+"'>");
                }
            }
            //下面是第一阶段，项目验证
            string script = string.Empty;
            StringBuilder sbScript = new StringBuilder();
            // sep=2 builds script that hides the newCustomerdiv and step1 blocks, shows step2 and
            // changes the title.
            if(sep == "2")
            {
                sbScript.Append("document.getElementById('newCustomerdiv').style.display = 'none';");
                sbScript.Append("document.getElementById('step1').style.display = 'None';");
                sbScript.Append("document.getElementById('step2').style.display = 'block';");
                sbScript.Append("document.title = '手机认证，填写手机验证码 – 示例网';");
                user.Mobile = mobile;
                script = sbScript.ToString();
            }

            // The posted keys carry the ctl00_MainPlace_ prefix, so they must match the names the
            // form actually posts.
            if(Request["ctl00_MainPlace_txtCellphone1"]!=null)
            {
                CodeRamd = SecureNext(100000, 999999).ToString();  //验证码
                // The code is kept in the session so the later num comparison can check it.
                Session["sms_code"] = CodeRamd;
                
                user.UserName = item_username;
                user.Id = Convert.ToInt32(one_user.GetUserIdByName(item_username));
                user.Mobile = Request["ctl00_MainPlace_txtCellphone1"];
                user.ZipCode = Request["ctl00_MainPlace_txtPostCode1"];
                // Province, city and street text are joined with no separator.
                user.Address = Request["ctl00_MainPlace_cmbProvince"] + Request["ctl00_MainPlace_cmbCity"] + Request["ctl00_MainPlace_txtAddress"];;
                user.Name = Request["ctl00_MainPlace_txtCustomerName"];
                // The member row is updated before any SMS is sent, so the new details stay saved
                // even if sending fails.
                one_user.UpdateSimgUser(user);
                //写库完成
                //开始短信发送
                string content = "您的短信验证码是："+CodeRamd+",示例网络科技技术支持。"; //短信验证码
                // The message is URL-encoded here, before it is handed to SendMsg.
                content = Server.UrlEncode(content);
                string Ggs_usercode = string.Empty; //短信平台 用户名
                string Ggs_password = string.Empty; //短信平台 密码
                string Ggs_sms_url = string.Empty; //短信平台 短信接口
                string return_code=string.Empty;
                // Fills the gateway user code, URL and password through ref parameters. Their
                // order differs from the user code, password, URL order that SendMsg takes.
                one_user.GetSmsPassInfo(ref Ggs_usercode,ref Ggs_sms_url,ref Ggs_password);
                one_user.SendMsg(Ggs_usercode,Ggs_password,Ggs_sms_url,user.Mobile,content,ref return_code);
                // The gateway's return code is passed to SetSmsPass.
                one_user.SetSmsPass(return_code);
                Response.Redirect("reg_mobile.aspx?sep=2&mobile=13000000000");
            }
            
        }
    }
}
