<%@ Page Language="C#" Inherits="Mall.Cart.Cart" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>购物车</title></head><body>
<uc:Top ID="headuc" runat="server" />
<table id="cart"><tr><th>商品</th><th>颜色</th><th>尺码</th><th>单价</th><th>数量</th><th></th></tr>
<% foreach (MODEL.MModelProductListHelper p in plists) { %><tr><td><a href="/views.aspx?productid=<%= p.Priductid %>"><%= HttpUtility.HtmlEncode(p.Model_product.ProductName) %></a></td><td><%= HttpUtility.HtmlEncode(p.Yanse) %></td><td><%= HttpUtility.HtmlEncode(p.Cima) %></td><td><%= p.Model_product.Price %></td><td><%= p.CountBuy %></td><td><a href="/cart/cartdel.aspx?id=<%= p.Priductid %>">删除</a></td></tr><% } %>
</table>
<% if (plists.Count > 0) { %><a href="/order/order_login.aspx">去结算</a><% } else { %><p>购物车是空的</p><% } %>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
