<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><meta charset="utf-8" /><title>后台登录</title>
<script>
function login(f) {
  var x = new XMLHttpRequest();
  x.open("POST", "/mcscriptmanageservices/checklogin", false);
  x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
  x.send("username=" + encodeURIComponent(f.username.value) + "&userpwd=" + encodeURIComponent(f.userpwd.value));
  if (x.responseText == "1") location.href = "/managemc3system/index"; else document.getElementById("msg").innerHTML = "用户名或密码错误";
  return false;
}
</script></head><body>
<form method="post" action="/mcscriptmanageservices/checklogin" onsubmit="return login(this)">
用户名 <input type="text" name="username" /> 密码 <input type="password" name="userpwd" /> <input type="submit" value="登录" />
</form><span id="msg"></span>
</body></html>
