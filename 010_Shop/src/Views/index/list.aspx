<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% DataTable dt = (DataTable)TempData["listdt"]; MODEL.MAD ad = (MODEL.MAD)TempData["ListAdTop"]; string id = (string)TempData["id"], action = (string)TempData["action"], keyword = (string)TempData["keyword"]; int page = int.Parse((string)TempData["page"]), pagecount = int.Parse((string)TempData["pagecount"]); %>
<html><head><meta charset="utf-8" /><title>商品列表</title></head><body>
<uc:Top runat="server" />
<div id="daohang"><%= TempData["str_daohang_list"] %></div>
<div id="left"><ul id="allclass"><%= TempData["str_html_left_allclass"] %></ul>
<div id="classlist"><%= TempData["str_html_left_class_list"] %></div>
<h3>最近浏览</h3><dl id="his"><%= ViewData["html_str_newsmcview_left_his"] %></dl></div>
<div id="listad"><a href="<%= ad.Adurl %>"><img src="<%= ad.Adpic %>" alt="<%= Html.Encode(ad.Adtitle) %>" /><%= Html.Encode(ad.Adtitle) %></a></div>
<form action="/index/list" method="get"><input type="hidden" name="id" value="<%= Html.Encode(id) %>" /><input name="keyword" value="<%= Html.Encode(keyword) %>" /><input type="submit" value="搜索" /></form>
<div id="order"><a href="/index/list?id=<%= id %>&action=new">新品</a> <a href="/index/list?id=<%= id %>&action=hot">热卖</a> <a href="/index/list?id=<%= id %>&action=tejia">特价</a> 共<%= TempData["countt"] %>件</div>
<ul id="products"><% foreach (DataRow dr in dt.Rows) { string img = ""; foreach (string s in dr["img_big"].ToString().Split(',')) { if (s.Length >= 2) { img = s; break; } } %>
<li><a href="/index/views?productid=<%= dr["id"] %>"><img src="<%= img %>" alt="" /><%= Html.Encode(dr["productname"]) %></a> ￥<%= dr["price"] %></li><% } %></ul>
<% if (dt.Rows.Count == 0) { %><p id="empty">没有找到相关商品</p><% } %>
<div id="pager"><% for (int i = 1; i <= pagecount; i++) { %><% if (i == page) { %><b><%= i %></b> <% } else { %><a href="/index/list?id=<%= id %>&action=<%= Url.Encode(action) %>&page=<%= i %>&keyword=<%= Url.Encode(keyword) %>"><%= i %></a> <% } %><% } %></div>
</body></html>
