<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><meta charset="utf-8" /><title>提示信息</title></head><body>
<div id="message"><%= TempData["show_message"] %></div>
<p>5秒后自动返回 <input type="button" value="返回" onclick="<%= Html.Encode(TempData["msg_back"]) %>" /></p>
<script type="text/javascript">setTimeout(function () { <%= TempData["msg_script"] %> }, 5000);</script>
</body></html>
