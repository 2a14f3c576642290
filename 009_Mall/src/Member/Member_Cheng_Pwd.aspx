<%@ Page Language="C#" Inherits="Mall.Member.Member_Cheng_Pwd" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>修改密码</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<form action="/member/member_cheng_pwd.aspx" method="post">
原密码 <input type="password" name="pwdo" /> 新密码 <input type="password" name="pwdn" />
<input type="submit" value="修改" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
