<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>会员注册</title></head><body>
<uc:Top runat="server" />
<h3>会员注册</h3>
<form action="/member/reg_member" method="post" onsubmit="return checkForm(this)">
电子邮件 <input name="email" id="email" onblur="checkEmail(this.value)" /> <span id="email_msg"></span><br />
密码 <input name="pwd" type="password" /><br />
确认密码 <input name="pwd2" type="password" /><br />
验证码 <input name="r_code" id="r_code" /> <b id="code"><%= TempData["regmember_r_code"] %></b><br />
<input type="submit" value="注册" />
</form>
<script type="text/javascript">
var emailOk = false;
function checkEmail(v) {
  var x = new XMLHttpRequest();
  x.open("GET", "/member/checkuseremail?userName=" + encodeURIComponent(v), false);
  x.send(null);
  emailOk = x.responseText.replace(/\s/g, "") == "yes";
  document.getElementById("email_msg").innerHTML = emailOk ? "可以注册" : "该邮箱已被注册";
  return emailOk;
}
function checkForm(f) {
  if (!checkEmail(f.email.value)) return false;
  if (f.pwd.value == "" || f.pwd.value != f.pwd2.value) { alert("两次密码不一致"); return false; }
  if (f.r_code.value != document.getElementById("code").innerHTML) { alert("验证码错误"); return false; }
  return true;
}
</script>
</body></html>
