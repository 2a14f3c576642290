<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>我的订单</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>我的订单</h3>
<table id="member_order" border="1">
<tr><th>订单号</th><th colspan="4">下单时间</th></tr>
<%= TempData["member_order_Listall_html"] %>
</table>
</body></html>
