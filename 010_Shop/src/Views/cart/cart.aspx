<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% List<MODEL.MModelProductListHelper> plist = (List<MODEL.MModelProductListHelper>)ViewData["plist"]; %>
<html><head><meta charset="utf-8" /><title>购物车</title></head><body>
<uc:Top runat="server" />
<table id="cart"><tr><th>商品</th><th>颜色</th><th>尺码</th><th>单价</th><th>数量</th><th>小计</th><th>操作</th></tr>
<% foreach (MODEL.MModelProductListHelper item in plist) { %><tr><td><a href="/index/views?productid=<%= item.Priductid %>"><%= Html.Encode(item.Model_product.ProductName) %></a></td><td><%= Html.Encode(item.Yanse) %></td><td><%= Html.Encode(item.Cima) %></td><td>￥<%= item.Model_product.Price %></td><td><%= item.CountBuy %></td><td>￥<%= item.Model_product.Price * item.CountBuy %></td>
<td><a href="/cart/cartmod?id=<%= item.Priductid %>">修改</a> <a href="/cart/cartdel?id=<%= item.Priductid %>">删除</a></td></tr><% } %></table>
<% if (plist.Count == 0) { %><p id="empty">购物车是空的</p><% } else { %><a href="/order/order_address">去结算</a><% } %>
</body></html>
