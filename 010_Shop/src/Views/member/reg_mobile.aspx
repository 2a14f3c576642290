<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<% MODEL.MOrder order = (MODEL.MOrder)TempData["regmobilemodel_order"]; %>
<html><head><meta charset="utf-8" /><title>手机认证 – 示例商城</title></head><body>
<uc:Top runat="server" />
<div id="newCustomerdiv"><h3>手机认证</h3><p>第一步：填写收货信息和手机号码，我们将发送短信验证码到您的手机。</p></div>
<div id="step1"><form method="post" action="/member/reg_mobile">
<p>姓名：<input name="ctl00_MainPlace_txtCustomerName" value="<%= Html.Encode(order.RecName) %>" /></p>
<p>手机：<input name="ctl00_MainPlace_txtCellphone1" value="<%= Html.Encode(order.RecMobile) %>" /></p>
<p>省份：<input name="ctl00_MainPlace_cmbProvince" /> 城市：<input name="ctl00_MainPlace_cmbCity" /></p>
<p>地址：<input name="ctl00_MainPlace_txtAddress" value="<%= Html.Encode(order.RecAddress) %>" /></p>
<p>邮编：<input name="ctl00_MainPlace_txtPostCode1" value="<%= Html.Encode(order.RecZip) %>" /></p>
<p><input type="submit" value="发送验证码" /></p>
</form></div>
<div id="step2" style="display:none"><form method="post" action="/member/reg_mobile">
<p>第二步：验证码已发送到手机 <%= Html.Encode(TempData["regmobile_mobile"]) %>，请输入短信中的6位验证码。</p>
<input type="hidden" name="sep" value="2" /><input type="hidden" name="mobile" value="<%= Html.Encode(TempData["regmobile_mobile"]) %>" />
<p>验证码：<input name="num" maxlength="6" /> <input type="submit" value="确认" /></p>
</form></div>
<script type="text/javascript"><%= TempData["str_script_int"] %></script>
</body></html>
