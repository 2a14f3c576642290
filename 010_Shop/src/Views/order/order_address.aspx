<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% MODEL.MOrder o = (MODEL.MOrder)TempData["model_order"]; %>
<html><head><meta charset="utf-8" /><title>收货地址</title></head><body>
<uc:Top runat="server" />
<h3>收货地址</h3>
<form action="/order/order_address" method="post">
收货人 <input name="ctl00_MainPlace_txtCustomerName" value="<%= Html.Encode(o.RecName) %>" /><br />
手机 <input name="ctl00_MainPlace_txtCellphone1" value="<%= Html.Encode(o.RecMobile) %>" /><br />
邮编 <input name="ctl00_MainPlace_txtPostCode1" value="<%= Html.Encode(o.RecZip) %>" /><br />
省份 <input name="ctl00_MainPlace_cmbProvince" /> 城市 <input name="ctl00_MainPlace_cmbCity" /><br />
详细地址 <input name="ctl00_MainPlace_txtAddress" value="<%= Html.Encode(o.RecAddress) %>" /><br />
<input type="submit" value="下一步" />
</form>
</body></html>
