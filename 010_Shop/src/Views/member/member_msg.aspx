<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>留言</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>留言</h3>
<form action="/member/member_msg" method="post">
<textarea name="content" rows="6" cols="50"></textarea><br />
<input type="submit" value="提交留言" />
</form>
</body></html>
