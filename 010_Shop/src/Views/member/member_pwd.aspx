<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<% MODEL.MMember m = (MODEL.MMember)ViewData["Member_pwd_ModelMember"]; %>
<html><head><meta charset="utf-8" /><title>密码保护</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>密码保护</h3>
<% if ((string)TempData["member_pwd_result"] == "yes") { %><p id="result">密码保护已修改。</p><% } else if ((string)TempData["member_pwd_result"] == "no") { %><p id="result">原问题或答案错误，未修改。</p><% } %>
<form action="/member/member_pwd" method="post">
原问题 <input name="UserQuestion2" value="<%= Html.Encode(m.UserPwdQuestion) %>" /><br />
原答案 <input name="UserAnswer22" /><br />
新问题 <input name="UserQuestion12" /><br />
新答案 <input name="UserAnswer12" /><br />
<input type="submit" value="修改" />
</form>
</body></html>
