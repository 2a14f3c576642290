<%@ Page Language="C#" Inherits="Mall.ManageMC3System.Index" %>
<html><head id="Head1" runat="server"><meta charset="utf-8" /><title>后台管理</title></head><body>
<p>欢迎 <%= HttpUtility.HtmlEncode(Session["Msuser"]) %> | <a href="/managemc3system/logout.aspx">退出</a></p>
<ul>
<li><a href="/managemc3system/homepage.aspx">首页</a></li>
<li><a href="/managemc3system/userinfo.aspx">管理员</a></li>
<li><a href="/managemc3system/pub.aspx">发布</a></li>
<li><a href="/managemc3system/sms.aspx">短信</a></li>
<li><a href="/managemc3system/link.aspx">链接</a></li>
<li><a href="/mcscriptmanageservices/dtree.aspx">菜单</a></li>
</ul>
</body></html>
