<%@ Page Language="C#" Inherits="Mall.Order.Order_Login" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>结算登录</title></head><body>
<uc:Top ID="headuc" runat="server" />
<h3>会员登录</h3>
<form action="/order/order_login.aspx" method="post"><input type="hidden" name="login_type" value="1" />
用户名 <input name="email" /> 密码 <input type="password" name="pwd" /> 验证码 <input name="code" /> <b><%= r_code %></b>
<input type="submit" value="登录并结算" /></form>
<h3>不注册，直接购买</h3>
<form action="/order/order_login.aspx" method="post">
收货人 <input name="ctl00_MainPlace_txtCustomerName" /><br />
手机 <input name="ctl00_MainPlace_txtCellphone1" /> 邮编 <input name="ctl00_MainPlace_txtPostCode1" /><br />
省 <input name="ctl00_MainPlace_cmbProvince" /> 市 <input name="ctl00_MainPlace_cmbCity" /> 地址 <input name="ctl00_MainPlace_txtAddress" /><br />
<input type="submit" value="下一步" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
