<%@ Page Language="C#" Inherits="Mall.Order.Order_Check" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>确认订单</title></head><body>
<uc:Top ID="headuc" runat="server" />
<% MODEL.MOrder o = (MODEL.MOrder)Session["model_order"]; %>
<table id="items"><tr><th>商品</th><th>颜色</th><th>尺码</th><th>单价</th><th>数量</th></tr>
<% foreach (MODEL.MModelProductListHelper p in plists) { %><tr><td><%= HttpUtility.HtmlEncode(p.Model_product.ProductName) %></td><td><%= HttpUtility.HtmlEncode(p.Yanse) %></td><td><%= HttpUtility.HtmlEncode(p.Cima) %></td><td><%= p.Model_product.Price %></td><td><%= p.CountBuy %></td></tr><% } %>
</table>
<p id="order">收货人：<%= HttpUtility.HtmlEncode(o.RecName) %> <%= HttpUtility.HtmlEncode(o.RecAddress) %> <%= HttpUtility.HtmlEncode(o.RecZip) %> <%= HttpUtility.HtmlEncode(o.RecMobile) %><br />
配送：<%= HttpUtility.HtmlEncode(o.EmsInfo) %> ￥<%= o.EmsPrice %> 支付：<%= HttpUtility.HtmlEncode(o.PayInfo) %><br />
商品金额：￥<%= o.Price %> 积分：<%= o.Point %></p>
<form action="/order/order_end.aspx" method="post"><input type="submit" value="提交订单" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
