<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>会员</title></head><body>
<uc:Top runat="server" />
<p><a href="/member/member_login">会员登录</a> | <a href="/member/reg_member">免费注册</a> | <a href="/member/member_center">会员中心</a></p>
</body></html>
