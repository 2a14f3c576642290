<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% MODEL.MOrder o = (MODEL.MOrder)TempData.Peek("model_order"); %>
<html><head><meta charset="utf-8" /><title>确认订单</title></head><body>
<uc:Top runat="server" />
<h3>确认订单</h3>
<table id="order_check" border="1">
<tr><th>商品</th><th>颜色</th><th>尺码</th><th>单价</th><th>积分</th><th>数量</th></tr>
<% foreach (MODEL.MModelProductListHelper p in (List<MODEL.MModelProductListHelper>)ViewData["plistorder"]) { %>
<tr><td><a href="/index/views?productid=<%= p.Priductid %>"><%= Html.Encode(p.Model_product.ProductName) %></a></td><td><%= Html.Encode(p.Yanse) %></td><td><%= Html.Encode(p.Cima) %></td><td><%= p.Model_product.Price %></td><td><%= p.Model_product.Point %></td><td><%= p.CountBuy %></td></tr>
<% } %>
</table>
<p>收货人：<%= Html.Encode(o.RecName) %> <%= Html.Encode(o.RecMobile) %> <%= Html.Encode(o.RecAddress) %> <%= Html.Encode(o.RecZip) %></p>
<p>配送方式：<%= Html.Encode(o.EmsInfo) %> 运费 <%= Html.Encode(o.EmsPrice) %> <%= Html.Encode(o.EmsIntro) %></p>
<p>支付方式：<%= Html.Encode(o.PayInfo) %></p>
<p>商品总价：<b id="price"><%= o.Price %></b> 元，积分：<b id="point"><%= o.Point %></b></p>
<p><a href="/order/order_end">提交订单</a></p>
</body></html>
