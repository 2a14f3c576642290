<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% DataTable dt = (DataTable)ViewData["newsmcvires"]; int page = int.Parse((string)TempData["pagenew"]), pagecount = int.Parse((string)TempData["pagecountnew"]); %>
<html><head><meta charset="utf-8" /><title>新闻中心</title></head><body>
<uc:Top runat="server" />
<div id="left"><h3>热卖</h3><dl id="hot"><%= ViewData["html_str_newsmcview_left_hot"] %></dl>
<h3>新品</h3><dl id="new"><%= ViewData["html_str_newsmcview_left_new"] %></dl>
<h3>最近浏览</h3><dl id="his"><%= ViewData["html_str_newsmcview_left_his"] %></dl></div>
<ul id="news"><% foreach (DataRow dr in dt.Rows) { %><li><a href="/index/newsmcviews?id=<%= dr["id"] %>"><%= Html.Encode(dr["name"]) %></a> <%= dr["adddate"] %></li><% } %></ul>
<div id="pager">共<%= TempData["counttnew"] %>条 <% for (int i = 1; i <= pagecount; i++) { %><% if (i == page) { %><b><%= i %></b> <% } else { %><a href="/index/newscenter?id=<%= TempData["idnew"] %>&page=<%= i %>"><%= i %></a> <% } %><% } %></div>
</body></html>
