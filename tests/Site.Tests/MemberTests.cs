/*
 * Drives member registration, login, profile, security question, password change, favourites and
 * access checks over HTTP against the shared running site, checking both page content and the rows
 * stored in the database. RegMember fetches the registration form and posts back the code shown on
 * it. Register wraps RegMember with a fresh email and checks the availability answer before and
 * after; the SMS tests also use RegMember. Each test registers its own address, so tests sharing
 * the one database do not trip over each other's users.
 */
using System;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class MemberTests
    {
        private readonly SiteFixture site;
        public MemberTests(SiteFixture site) { this.site = site; }

        /// <summary>Registers a new member through /member/reg_member; the client stays logged in.</summary>
        internal static Client Register(SiteFixture site, out string email)
        {
            email = "m" + Guid.NewGuid().ToString("N").Substring(0, 10) + "@example.com";
            Client c = new Client(site);
            // The availability check answers yes for an unused address; Trim drops whitespace
            // around the answer.
            Assert.Equal("yes", c.Get("/member/checkuseremail?userName=" + email).Trim());
            RegMember(c, email, "p1");
            // Location is the URI reached after redirects, so a successful registration ends on
            // the mobile step with the new member already signed in.
            Assert.Equal("/member/reg_mobile", c.Location.AbsolutePath);
            // The same check now answers no, showing a row was stored under this address.
            Assert.Equal("no", c.Get("/member/checkuseremail?userName=" + email).Trim());
            return c;
        }

        /// <summary>Posts the registration form with the code that the form shows.</summary>
        internal static void RegMember(Client c, string email, string pwd)
        {
            // The form must be fetched by the same client before posting, because the code to send
            // back is read from this page.
            string form = c.Get("/member/reg_member");
            Assert.Contains("/member/checkuseremail?userName=", form);
            // The digits inside the element with id code are sent as r_code. A post without them,
            // as in the bot case below, stays on the form and stores nothing.
            c.Post("/member/reg_member", "email", email, "pwd", pwd, "r_code", System.Text.RegularExpressions.Regex.Match(form, "<b id=\"code\">(\\d+)</b>").Groups[1].Value);
        }

        [Fact]
        public void Register_Logout_Login_GoodAndBadPassword()
        {
            Client bot = new Client(site);
            // No r_code field is sent, so the registration must be refused.
            bot.Post("/member/reg_member", "email", "bot@example.com", "pwd", "p1");
            Assert.Equal("/member/reg_member", bot.Location.AbsolutePath);
            // Sql returns an empty string when the query finds no row.
            Assert.Equal("", site.Sql("select id from tb_mc_user where email='bot@example.com'"));
            string email;
            Client c = Register(site, out email);
            // The stored username is the email itself and the password column holds exactly what
            // was posted, joined here with a bar so one comparison checks both.
            Assert.Equal(email + "|p1", site.Sql("select username||'|'||userpwd from tb_mc_user where email='" + email + "'"));
            // The login script shows the member's email while signed in, and a registration link
            // after logout.
            Assert.Contains(email, c.Get("/member/loginorloginoutmcjs"));
            c.Get("/member/member_logout");
            // A member page visited after logout redirects to the login page.
            c.Get("/member/member_center");
            Assert.Equal("/member/member_login", c.Location.AbsolutePath);
            Assert.Contains("/member/reg_member", c.Get("/member/loginorloginoutmcjs"));
            Assert.Contains("用户名或密码错误", c.Post("/member/member_login", "email", email, "pwd", "wrong"));
            // A failed login ends on the message page; ToLower accepts either letter case of
            // ShowMessage in the path.
            Assert.Equal("/index/showmessage", c.Location.AbsolutePath.ToLower());
            c.Post("/member/member_login", "email", email, "pwd", "p1");
            // A correct password redirects to the site root and restores access to the member
            // centre.
            Assert.Equal("/", c.Location.AbsolutePath);
            Assert.Contains("<td>" + email + "</td>", c.Get("/member/member_center"));
        }

        [Fact]
        public void Profile_SecurityAnswer_ChangePassword()
        {
            string email;
            Client c = Register(site, out email);
            string id = site.Sql("select id from tb_mc_user where email='" + email + "'");
            // The profile post needs the member's database id, read just above; the returned form
            // echoes the saved address.
            string html = c.Post("/member/member_info", "id", id, "name", "张三", "sex", "1", "email", email, "qq", "123", "msn", "m@x", "phone", "010-1", "mobile", "13800000000", "Address", "北京路1号", "ZipCode", "100000");
            Assert.Contains("value=\"北京路1号\"", html);
            // Checks every posted field in column order, with sex stored as 1.
            Assert.Equal("张三|1|123|m@x|010-1|13800000000|北京路1号|100000", site.Sql("select name||'|'||sex||'|'||qq||'|'||msn||'|'||phone||'|'||mobile||'|'||address||'|'||zipcode from tb_mc_user where id=" + id));
            Assert.Contains("<td>张三</td>", c.Get("/member/member_center"));

            // With no question set yet, an empty old question and answer are accepted and the new
            // pair is saved.
            Assert.Contains("密码保护已修改", c.Post("/member/member_pwd", "UserQuestion2", "", "UserAnswer22", "", "UserQuestion12", "宠物", "UserAnswer12", "猫"));
            // A wrong old answer is rejected, and the next query shows the stored pair is
            // unchanged.
            Assert.Contains("原问题或答案错误", c.Post("/member/member_pwd", "UserQuestion2", "宠物", "UserAnswer22", "狗", "UserQuestion12", "x", "UserAnswer12", "y"));
            Assert.Equal("宠物|猫", site.Sql("select UserPwdQuestion||'|'||UserPwdPwd from tb_mc_user where id=" + id));

            // A wrong old password must leave the stored password as p1, as the query below
            // confirms.
            c.Post("/member/member_cheng_pwd", "pwdo", "wrong", "pwdn", "p2");
            Assert.Equal("p1", site.Sql("select userpwd from tb_mc_user where id=" + id));
            c.Post("/member/member_cheng_pwd", "pwdo", "p1", "pwdn", "p2");
            // A separate client shares no cookies, so its login proves the new password works for
            // a fresh session.
            Client other = new Client(site);
            other.Post("/member/member_login", "email", email, "pwd", "p2");
            Assert.Equal("/", other.Location.AbsolutePath);
        }

        [Fact]
        public void Favourites_WithEdit_AndMessage()
        {
            string email;
            Client c = Register(site, out email);
            // Adding products 1 and then 3 redirects to the favourites page.
            c.Get("/member/fav?id=1");
            string html = c.Get("/member/fav?id=3");
            Assert.Equal("/member/member_fav", c.Location.AbsolutePath);
            // The trailing space after each id keeps ProductId=1 from matching ProductId=10 and
            // the like.
            Assert.Contains("ProductId=1 ", html);
            Assert.Contains("ProductId=3 ", html);
            // Favourites are kept as one comma-terminated id list per user, in the order they were
            // added.
            Assert.Equal("1,3,", site.Sql("select fav from tb_mc_fav f join tb_mc_user u on u.id=f.userid where u.email='" + email + "'"));
            // The model is called inside this process rather than over HTTP, so a virtual
            // application path and an HttpContext built on the fixture's site folder are set up
            // first. DelFav with 999999 must then report false.
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            System.Web.HttpContext.Current = new System.Web.HttpContext(new SiteRequest(site.SiteDir));
            Assert.False(new Shop.Models.MCartModels().DelFav("999999", "1"));
            // Posting the edit form with Id 3 leaves only product 3 in the list, as the next two
            // asserts check.
            html = c.Post("/member/member_fav", "edit", "ok", "Id", "3");
            Assert.DoesNotContain("ProductId=1 ", html);
            Assert.Contains("ProductId=3 ", html);
            // A message posted from the member message page is stored against this member.
            c.Post("/member/member_msg", "content", "留言测试");
            Assert.Equal("留言测试", site.Sql("select content from tb_mc_msg m join tb_mc_user u on u.id=m.userid where u.email='" + email + "'"));
        }

        [Fact]
        public void MemberPages_RequireLogin_StaticPagesShow()
        {
            Client c = new Client(site);
            // Each of these member pages, including adding a favourite, sends an anonymous client
            // to the login page.
            foreach (string p in new[] { "member_center", "member_order", "member_pwd", "member_info", "member_fav", "member_cheng_pwd", "fav?id=1" })
            {
                c.Get("/member/" + p);
                Assert.Equal("/member/member_login", c.Location.AbsolutePath);
            }
            Assert.Contains("name=\"email\"", c.Get("/member/member_login"));
            Assert.Contains("/member/member_login", c.Get("/member/loginorloginoutmcjs"));
            // These pages open with status 200 without signing in.
            foreach (string p in new[] { "index", "member", "member_bank", "reg_mobileok", "member_msg", "member_order_view" })
            {
                c.Get("/member/" + p);
                Assert.Equal(System.Net.HttpStatusCode.OK, c.Status);
            }
        }
    }
}
