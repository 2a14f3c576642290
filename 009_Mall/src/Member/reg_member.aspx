<%@ Page Language="C#" Inherits="Mall.Member.reg_member" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>注册</title></head><body>
<uc:Top ID="headuc" runat="server" />
<form action="/member/reg_member.aspx" method="post">
邮箱 <input name="email" /> 密码 <input type="password" name="pwd" /> 验证码 <input name="code" /> <b><%= r_code %></b>
<input type="submit" value="注册" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
