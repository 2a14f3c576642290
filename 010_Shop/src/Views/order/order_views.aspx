<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>订单详情</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>订单详情</h3>
<table id="order_views" border="1">
<tr><th>商品</th><th>颜色</th><th>尺码</th><th>单价</th><th>数量</th></tr>
<%= TempData["member_order_view_Listall_html"] %>
</table>
</body></html>
