<%@ Page Language="C#" Inherits="Mall.Order.Order_Address" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>收货地址</title></head><body>
<uc:Top ID="headuc" runat="server" />
<form action="/order/order_address.aspx" method="post">
收货人 <input name="ctl00_MainPlace_txtCustomerName" value="<%= HttpUtility.HtmlAttributeEncode(model_order.RecName) %>" /><br />
手机 <input name="ctl00_MainPlace_txtCellphone1" value="<%= HttpUtility.HtmlAttributeEncode(model_order.RecMobile) %>" /> 邮编 <input name="ctl00_MainPlace_txtPostCode1" value="<%= HttpUtility.HtmlAttributeEncode(model_order.RecZip) %>" /><br />
省 <input name="ctl00_MainPlace_cmbProvince" /> 市 <input name="ctl00_MainPlace_cmbCity" /> 地址 <input name="ctl00_MainPlace_txtAddress" value="<%= HttpUtility.HtmlAttributeEncode(model_order.RecAddress) %>" /><br />
<input type="submit" value="下一步" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
