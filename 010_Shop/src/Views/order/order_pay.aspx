<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<html><head><meta charset="utf-8" /><title>支付方式</title></head><body>
<uc:Top runat="server" />
<h3>支付方式</h3>
<form action="/order/order_check" method="post">
<input type="radio" name="payid" value="web" checked />网上支付：
<% bool first = true; foreach (System.Data.DataRow dr in ((System.Data.DataTable)ViewData["dtpay"]).Rows) { %>
<input type="radio" name="linbank" value="<%= dr["ID"] %>"<%= first ? " checked" : "" %> /><% first = false; %><%= Html.Encode(dr["Name"]) %> (<%= Html.Encode(dr["Intro"]) %>)
<% } %><br />
<input type="radio" name="payid" value="bank" />银行电汇<br />
<input type="submit" value="下一步" />
</form>
</body></html>
