<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% MODEL.MOrder o = (MODEL.MOrder)ViewData["model_order"]; %>
<html><head><meta charset="utf-8" /><title>配送方式</title></head><body>
<uc:Top runat="server" />
<h3>配送方式</h3>
<% if (o != null) { %><p>收货人：<%= Html.Encode(o.RecName) %> <%= Html.Encode(o.RecMobile) %> <%= Html.Encode(o.RecAddress) %> <%= Html.Encode(o.RecZip) %></p><% } %>
<form action="/order/order_ship" method="post">
<% foreach (System.Data.DataRow dr in ((System.Data.DataTable)ViewData["dttempdate"]).Rows) { %>
<input type="radio" name="post" value="<%= dr["ID"] %>" /><%= Html.Encode(dr["Name"]) %> <%= dr["Price"] %>元 <%= Html.Encode(dr["Intro"]) %><br />
<% } %>
送货时间 <select name="ctl00_MainPlace_ddl_SendTime_SendTime"><option>工作日、双休日与假日均可送货</option><option>只双休日、假日送货</option><option>只工作日送货</option></select><br />
备注 <input name="memo_text" /><br />
<input type="submit" value="下一步" />
</form>
</body></html>
