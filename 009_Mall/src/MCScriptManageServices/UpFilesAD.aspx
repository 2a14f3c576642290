<%@ Page Language="C#" Inherits="Mall.MCScriptManageServices.UpFilesAD" %>
<html><head><meta charset="utf-8" /><title>上传</title></head><body>
<form method="post" enctype="multipart/form-data" action="/content/upload/up.ashx"><input type="file" name="file1" /> <input type="submit" value="上传" /></form>
</body></html>
