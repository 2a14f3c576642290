<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>手机认证完成</title></head><body>
<uc:Top runat="server" />
<p>手机认证完成，注册成功。<a href="/member/member_center">进入会员中心</a> | <a href="/">继续购物</a></p>
</body></html>
