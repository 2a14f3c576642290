<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>会员登录</title></head><body>
<uc:Top runat="server" />
<h3>会员登录</h3>
<form action="/member/member_login" method="post" onsubmit="return this.r_code.value == document.getElementById('code').innerHTML || !alert('验证码错误')">
用户名 <input name="email" /><br />
密码 <input name="pwd" type="password" /><br />
验证码 <input name="r_code" /> <b id="code"><%= TempData["member_Login_r_code"] %></b><br />
<input type="submit" value="登录" /> <a href="/member/reg_member">免费注册</a>
</form>
</body></html>
