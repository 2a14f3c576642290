<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% DataTable dt = (DataTable)ViewData["helpviews"]; %>
<html><head><meta charset="utf-8" /><title>帮助中心</title></head><body>
<uc:Top runat="server" />
<div id="helpclass"><%= TempData["str_helpview_left_class"] %></div>
<div id="left"><h3>热卖</h3><dl id="hot"><%= ViewData["html_str_newsmcview_left_hot"] %></dl>
<h3>新品</h3><dl id="new"><%= ViewData["html_str_newsmcview_left_new"] %></dl>
<h3>最近浏览</h3><dl id="his"><%= ViewData["html_str_newsmcview_left_his"] %></dl></div>
<% foreach (DataRow dr in dt.Rows) { %><div id="help"><h1><%= Html.Encode(dr["name"]) %></h1><div><%= dr["content"] %></div></div><% } %>
<% if (dt.Rows.Count == 0) { %><p id="empty">暂无内容</p><% } %>
</body></html>
