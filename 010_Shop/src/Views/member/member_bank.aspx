<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>银行转账信息</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>银行转账信息</h3>
<p>请通过银行电汇付款，汇款时请注明订单号。</p>
</body></html>
