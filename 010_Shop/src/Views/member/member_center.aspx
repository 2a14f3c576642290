<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<% MODEL.MMember m = (MODEL.MMember)ViewData["Member_Center_ModelMember"]; MODEL.MAD ad = (MODEL.MAD)TempData["member_center_mad"]; %>
<html><head><meta charset="utf-8" /><title>会员中心</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>会员中心</h3>
<table id="member_center">
<tr><td>用户名</td><td><%= Html.Encode(m.UserName) %></td></tr>
<tr><td>积分</td><td><%= m.Point %></td></tr>
<tr><td>姓名</td><td><%= Html.Encode(m.Name) %></td></tr>
<tr><td>性别</td><td><%= m.Sex == 1 ? "男" : "女" %></td></tr>
<tr><td>电子邮件</td><td><%= Html.Encode(m.Email) %></td></tr>
<tr><td>QQ</td><td><%= Html.Encode(m.Qq) %></td></tr>
<tr><td>电话</td><td><%= Html.Encode(m.Phone) %></td></tr>
<tr><td>手机</td><td><%= Html.Encode(m.Mobile) %></td></tr>
<tr><td>地址</td><td><%= Html.Encode(m.Address) %></td></tr>
<tr><td>邮编</td><td><%= Html.Encode(m.ZipCode) %></td></tr>
</table>
<% if (ad != null) { %><a href="<%= ad.Adurl %>"><img src="<%= ad.Adpic %>" alt="<%= Html.Encode(ad.Adtitle) %>" /></a><% } %>
</body></html>
