<%@ Page Language="C#" Inherits="Mall.Member.Member_Pwd" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>密码保护</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<% if (Change_result == "yes") { %><p id="result">密码保护已修改</p><% } else if (Change_result == "no") { %><p id="result">原问题或答案不正确</p><% } %>
<form action="/member/member_pwd.aspx" method="post">
原问题 <input name="UserQuestion2" /> 原答案 <input name="UserAnswer22" /><br />
新问题 <input name="UserQuestion12" /> 新答案 <input name="UserAnswer12" /><br />
<input type="submit" value="保存" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
