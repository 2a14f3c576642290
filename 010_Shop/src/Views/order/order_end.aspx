<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% MODEL.MOrder o = (MODEL.MOrder)TempData["model_order"]; %>
<html><head><meta charset="utf-8" /><title>订单完成</title></head><body>
<uc:Top runat="server" />
<% if (o != null) { %><p>订单已提交，订单号：<b id="ordernum"><%= Html.Encode(o.OrderNum) %></b>，总价 <%= o.Price %> 元。</p><% } %>
<p><a href="/member/member_order">查看我的订单</a> | <a href="/">继续购物</a></p>
</body></html>
