<%@ Page Language="C#" Inherits="Mall.ManageMC3System.Login" %>
<html><head id="Head1" runat="server"><meta charset="utf-8" /><title>后台登录</title></head><body>
<form id="Form1" runat="server" action="/mcscriptmanageservices/checklogin.aspx" method="post" onsubmit="var x=new XMLHttpRequest();x.open('POST',this.action,false);x.setRequestHeader('Content-Type','application/x-www-form-urlencoded');x.send('username='+encodeURIComponent(this.username.value)+'&amp;userpwd='+encodeURIComponent(this.userpwd.value));if(x.responseText=='1'){location='/managemc3system/index.aspx';}else{document.getElementById('msg').innerHTML='用户名或密码错误';}return false;">
用户名 <input type="text" name="username" /> 密码 <input type="password" name="userpwd" /> <input type="submit" value="登录" /> <span id="msg"></span>
</form>
</body></html>
