<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<html><head><meta charset="utf-8" /><title>购物车</title></head><body>
<uc:Top runat="server" />
<p><a href="/cart/cart">查看购物车</a></p>
</body></html>
