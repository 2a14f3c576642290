<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<html><head><meta charset="utf-8" /><title>订单查看</title></head><body>
<uc:Top runat="server" />
<p><a href="/member/member_order">我的订单</a></p>
</body></html>
