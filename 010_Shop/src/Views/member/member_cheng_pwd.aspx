<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>修改密码</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>修改密码</h3>
<form action="/member/member_cheng_pwd" method="post" onsubmit="return this.pwdn.value != '' && this.pwdn.value == this.pwdn2.value || !alert('两次新密码不一致')">
原密码 <input name="pwdo" type="password" /><br />
新密码 <input name="pwdn" type="password" /><br />
确认新密码 <input name="pwdn2" type="password" /><br />
<input type="submit" value="修改" />
</form>
</body></html>
