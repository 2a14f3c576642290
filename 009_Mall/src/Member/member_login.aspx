<%@ Page Language="C#" Inherits="Mall.Member.Member_Login" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>会员登录</title></head><body>
<uc:Top ID="headuc" runat="server" />
<form action="/member/member_login.aspx" method="post">
用户名 <input name="email" /> 密码 <input type="password" name="pwd" /> 验证码 <input name="code" /> <b><%= r_code %></b>
<input type="submit" value="登录" /></form>
<a href="/member/reg_member.aspx">注册</a>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
