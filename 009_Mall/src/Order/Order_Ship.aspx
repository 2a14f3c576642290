<%@ Page Language="C#" Inherits="Mall.Order.Order_Ship" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>配送方式</title></head><body>
<uc:Top ID="headuc" runat="server" />
<form action="/order/order_ship.aspx" method="post">
<% foreach (System.Data.DataRow dr in dt.Rows) { %><label><input type="radio" name="post" value="<%= dr["id"] %>" /><%= HttpUtility.HtmlEncode(dr["name"].ToString()) %> ￥<%= dr["price"] %> <%= HttpUtility.HtmlEncode(dr["intro"].ToString()) %></label><br /><% } %>
送货时间 <select name="ctl00_MainPlace_ddl_SendTime_SendTime"><option>不限</option><option>工作日</option><option>双休日</option></select><br />
备注 <textarea name="memo_text"></textarea><br />
<input type="submit" value="下一步" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
