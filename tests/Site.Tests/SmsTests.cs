/*
 * Walks the mobile step of registration end to end. It registers through the member form, submits
 * a name and address for a new mobile number, and reads the SMS code from the file the gateway
 * writes in the temp folder. It then checks that a wrong code sends the user back to step 2 while
 * the right one completes registration.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Site.Tests
{
    [Collection("site")]
    public class SmsTests
    {
        private readonly SiteFixture site;
        public SmsTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void RegMobile_SmsCodeConfirms_WrongCodeAsksAgain()
        {
            Client c = new Client(site);
            // 139 plus eight random digits makes an 11-digit number that earlier runs are unlikely
            // to have used.
            string mobile = "139" + new Random().Next(10000000, 99999999);
            MemberTests.RegMember(c, mobile + "@example.com", "secret1");
            Assert.Equal("/member/reg_mobile", c.Location.AbsolutePath);
            // A wrong code with a quote in the mobile value gets the error alert, and the page
            // must not contain that value with its quote doubled.
            string wrong = c.Post("/member/reg_mobile", "sep", "2", "mobile", "139'", "num", "000000");
            Assert.Contains("alert('验证码错误,请确认。')", wrong);
            Assert.DoesNotContain("mobile=139''>", wrong);
            // Province, city and street are stored joined as one address, which the query below
            // reads back as bar-separated columns.
            string html = c.Post("/member/reg_mobile", "ctl00_MainPlace_txtCustomerName", "张三", "ctl00_MainPlace_txtCellphone1", mobile,
                "ctl00_MainPlace_cmbProvince", "北京", "ctl00_MainPlace_cmbCity", "北京市", "ctl00_MainPlace_txtAddress", "长安街1号", "ctl00_MainPlace_txtPostCode1", "100000");
            Assert.Equal("/member/reg_mobile?sep=2&mobile=" + mobile, c.Location.PathAndQuery);
            Assert.Contains("document.getElementById('step2').style.display = 'block'", html);
            Assert.Equal("张三|北京北京市长安街1号|100000", site.Sql("select name, address, zipcode from tb_mc_user where mobile='" + mobile + "'"));
            // The newest line starting with this number and a tab carries the code most recently
            // sent.
            string sms = File.ReadAllLines(Path.Combine(Path.GetTempPath(), "sms-gateway.txt")).Last(l => l.StartsWith(mobile + "\t"));
            string code = Regex.Match(sms, "验证码是：(\\d{6}),").Groups[1].Value;

            // Posting 000000 gives the alert and a page refresh back to step 2 for the same
            // number.
            html = c.Post("/member/reg_mobile", "sep", "2", "mobile", mobile, "num", "000000");
            Assert.Contains("alert('验证码错误,请确认。')", html);
            Assert.Contains("URL=/member/reg_mobile?sep=2&mobile=" + mobile, html);

            c.Post("/member/reg_mobile", "sep", "2", "mobile", mobile, "num", code);
            Assert.Equal("/member/reg_mobileok", c.Location.AbsolutePath);
        }
    }
}
