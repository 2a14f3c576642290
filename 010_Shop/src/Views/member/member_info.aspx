<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<% MODEL.MMember m = (MODEL.MMember)ViewData["Member_Info_ModelMember"]; %>
<html><head><meta charset="utf-8" /><title>个人资料</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>个人资料</h3>
<form action="/member/member_info" method="post">
<input type="hidden" name="id" value="<%= m.Id %>" />
用户名 <%= Html.Encode(m.UserName) %><br />
姓名 <input name="name" value="<%= Html.Encode(m.Name) %>" /><br />
性别 <input type="radio" name="sex" value="1"<%= m.Sex == 1 ? " checked" : "" %> />男 <input type="radio" name="sex" value="0"<%= m.Sex != 1 ? " checked" : "" %> />女<br />
电子邮件 <input name="email" value="<%= Html.Encode(m.Email) %>" /><br />
QQ <input name="qq" value="<%= Html.Encode(m.Qq) %>" /><br />
MSN <input name="msn" value="<%= Html.Encode(m.Msn) %>" /><br />
电话 <input name="phone" value="<%= Html.Encode(m.Phone) %>" /><br />
手机 <input name="mobile" value="<%= Html.Encode(m.Mobile) %>" /><br />
地址 <input name="Address" value="<%= Html.Encode(m.Address) %>" /><br />
邮编 <input name="ZipCode" value="<%= Html.Encode(m.ZipCode) %>" /><br />
<input type="submit" value="保存" />
</form>
</body></html>
