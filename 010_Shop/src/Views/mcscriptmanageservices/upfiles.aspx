<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><meta charset="utf-8" /><title>上传</title>
<script>function Finish(msg, names) { document.getElementById("msg").innerHTML = msg; document.getElementById("names").value = names; }</script>
</head><body>
<form action="/content/upload/up.ashx" method="post" enctype="multipart/form-data" target="upframe">
<input type="file" name="file1" /> <input type="file" name="file2" /> <input type="file" name="file3" />
<input type="submit" value="上传" />
</form>
<span id="msg"></span> <input type="text" id="names" name="names" size="80" />
<iframe name="upframe" style="display:none"></iframe>
</body></html>
