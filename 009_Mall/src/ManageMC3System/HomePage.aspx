<%@ Page Language="C#" Inherits="Mall.ManageMC3System.HomePage" %>
<html><head><meta charset="utf-8" /><title>首页</title></head><body><p>后台首页</p></body></html>
