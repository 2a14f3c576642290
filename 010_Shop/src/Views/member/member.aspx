<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>会员页面</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
</body></html>
