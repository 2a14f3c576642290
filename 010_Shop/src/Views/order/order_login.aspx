<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% MODEL.MOrder o = new MODEL.MOrder(); %>
<html><head><meta charset="utf-8" /><title>结算登录</title></head><body>
<uc:Top runat="server" />
<h3>会员登录</h3>
<form action="/order/order_login" method="post">
<input type="hidden" name="login_type" value="login" />
用户名 <input name="email" /><br />
密码 <input name="pwd" type="password" /><br />
<input type="submit" value="登录并结算" /> <a href="/member/reg_member">免费注册</a>
</form>
<h3>免注册购买</h3>
<form action="/order/order_login" method="post" onsubmit="return this.r_code.value == document.getElementById('code').innerHTML || !alert('验证码错误')">
收货人 <input name="ctl00_MainPlace_txtCustomerName" value="<%= Html.Encode(o.RecName) %>" /><br />
手机 <input name="ctl00_MainPlace_txtCellphone1" value="<%= Html.Encode(o.RecMobile) %>" /><br />
邮编 <input name="ctl00_MainPlace_txtPostCode1" value="<%= Html.Encode(o.RecZip) %>" /><br />
省份 <input name="ctl00_MainPlace_cmbProvince" /> 城市 <input name="ctl00_MainPlace_cmbCity" /><br />
详细地址 <input name="ctl00_MainPlace_txtAddress" value="<%= Html.Encode(o.RecAddress) %>" /><br />
验证码 <input name="r_code" /> <b id="code"><%= TempData["order_Login_r_code"] %></b><br />
<input type="submit" value="直接购买" />
</form>
</body></html>
