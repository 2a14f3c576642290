<%@ Page Language="C#" Inherits="Mall.Order.Order_Pay" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>支付方式</title></head><body>
<uc:Top ID="headuc" runat="server" />
<form action="/order/order_check.aspx" method="post">
<label><input type="radio" name="payid" value="web" checked />网上支付</label>
<select name="linbank"><% foreach (System.Data.DataRow dr in dt.Rows) { %><option value="<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["name"].ToString()) %></option><% } %></select><br />
<label><input type="radio" name="payid" value="bank" />银行电汇</label><br />
<input type="submit" value="下一步" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
