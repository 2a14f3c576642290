<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% MODEL.MProduct p = (MODEL.MProduct)ViewData["mpurduct"]; %>
<html><head><meta charset="utf-8" /><title><%= Html.Encode(p.ProductName) %></title></head><body>
<uc:Top runat="server" />
<div id="daohang"><%= TempData["str_html_left_top_views"] %></div>
<div id="left"><ul id="allclass"><%= TempData["views_str_html_left_allclass"] %></ul>
<%= TempData["str_html_left_class_views"] %>
<h3>最近浏览</h3><dl id="his"><%= TempData["str_html_left_his_views"] %></dl></div>
<% if (p.Id == 0) { %><p id="empty">商品不存在</p><% } else { %><div id="product"><h1><%= Html.Encode(p.ProductName) %></h1><img src="<%= p.Img_Logo %>" alt="" />
<p>价格：￥<%= p.Price %> 积分：<%= p.Point %> 库存：<%= p.Stock %></p><p><%= Html.Encode(p.Intro) %></p>
<form action="/cart/buy" method="post"><input type="hidden" name="id" value="<%= p.Id %>" />
颜色尺码 <select name="yansecm"><option value='"默认""均码"'>默认 均码</option></select>
数量 <input name="count" value="1" /><input type="submit" value="购买" /></form>
<a href="/member/fav?id=<%= p.Id %>">收藏</a>
<div id="content"><%= p.Content %></div></div><% } %>
<h3>同类商品</h3><ul id="downlist"><%= TempData["str_html_down_product_list"] %></ul>
</body></html>
