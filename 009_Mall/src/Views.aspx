<%@ Page Language="C#" Inherits="Mall.Views" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>商品详情</title></head><body>
<uc:Top ID="headuc" runat="server" />
<div id="path"><%= str_html_left_top_views %></div>
<div id="left"><%= str_html_left_allclass %><%= str_html_left_class_views %><h3>最近浏览</h3><ul id="his"><%= str_html_left_his_views %></ul></div>
<h1><%= HttpUtility.HtmlEncode(mpurduct.ProductName) %></h1>
<img src="<%= mpurduct.Img_Logo %>" alt="" />
<p>价格：￥<%= mpurduct.Price %> 积分：<%= mpurduct.Point %></p>
<form action="/cart/buy.aspx" method="post">
<input type="hidden" name="id" value="<%= mpurduct.Id %>" />
数量 <input name="count" value="1" />
规格 <select name="yansecm"><option value='"红色" "L"'>红色 L</option><option value='"黑色" "XL"'>黑色 XL</option></select>
<input type="submit" value="加入购物车" /></form>
<a href="/member/checkuserid.aspx?id=<%= mpurduct.Id %>">收藏</a>
<div id="intro"><%= mpurduct.Content %></div>
<ul id="down"><%= str_html_down_product_list %></ul>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
