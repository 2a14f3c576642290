<%@ Page Language="C#" Inherits="Mall.List" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>商品列表</title></head><body>
<uc:Top ID="headuc" runat="server" />
<div id="daohang"><%= str_daohang %></div>
<div id="left"><%= str_html_left_class_list %><%= str_html_left_allclass %><h3>最近浏览</h3><ul id="his"><%= html_str_newsmcview_left_his %></ul></div>
<div id="ad"><a href="<%= modelad.Adurl %>"><img src="<%= modelad.Adpic %>" alt="<%= HttpUtility.HtmlEncode(modelad.Adtitle) %>" /></a></div>
<div>排序：<a href="/list.aspx?id=<%= id %>&action=new&keyword=<%= HttpUtility.UrlEncode(keyword) %>">最新</a> <a href="/list.aspx?id=<%= id %>&action=hot&keyword=<%= HttpUtility.UrlEncode(keyword) %>">热卖</a> <a href="/list.aspx?id=<%= id %>&action=tejia&keyword=<%= HttpUtility.UrlEncode(keyword) %>">特价</a></div>
<ul id="products"><% foreach (System.Data.DataRow dr in dt.Rows) { %><li><a href="/views.aspx?productid=<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["productname"].ToString()) %></a> ￥<%= dr["price"] %></li><% } %></ul>
<div id="pager">共<%= countt %>件 第<%= page %>/<%= pagecount %>页 <% for (int p = 1; p <= Convert.ToInt32(pagecount); p++) { %><a href="/list.aspx?id=<%= id %>&action=<%= action %>&keyword=<%= HttpUtility.UrlEncode(keyword) %>&page=<%= p %>"><%= p %></a> <% } %></div>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
