<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<html><head><meta charset="utf-8" /><title>订单</title></head><body>
<uc:Top runat="server" />
<p>购物流程：<a href="/cart/cart">购物车</a> → <a href="/order/order_login">登录</a> → <a href="/order/order_address">收货地址</a> → 配送方式 → 支付方式 → 确认订单 → 完成</p>
</body></html>
