<%@ Page Language="C#" Inherits="Mall.Member.Member_Info" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>个人资料</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<form action="/member/member_info.aspx" method="post"><input type="hidden" name="id" value="<%= model.Id %>" />
用户名：<%= HttpUtility.HtmlEncode(model.UserName) %><br />
姓名 <input name="name" value="<%= HttpUtility.HtmlAttributeEncode(model.Name) %>" /><br />
性别 <select name="sex"><option value="1"<%= model.Sex == 1 ? " selected" : "" %>>男</option><option value="0"<%= model.Sex == 0 ? " selected" : "" %>>女</option></select><br />
QQ <input name="qq" value="<%= HttpUtility.HtmlAttributeEncode(model.Qq) %>" /> MSN <input name="msn" value="<%= HttpUtility.HtmlAttributeEncode(model.Msn) %>" /><br />
邮箱 <input name="email" value="<%= HttpUtility.HtmlAttributeEncode(model.Email) %>" /><br />
电话 <input name="phone" value="<%= HttpUtility.HtmlAttributeEncode(model.Phone) %>" /> 手机 <input name="mobile" value="<%= HttpUtility.HtmlAttributeEncode(model.Mobile) %>" /><br />
地址 <input name="address" value="<%= HttpUtility.HtmlAttributeEncode(model.Address) %>" /> 邮编 <input name="ZipCode" value="<%= HttpUtility.HtmlAttributeEncode(model.ZipCode) %>" /><br />
<input type="submit" value="保存" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
