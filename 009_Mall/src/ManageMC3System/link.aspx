<%@ Page Language="C#" Inherits="Mall.ManageMC3System.link" %>
<html><head id="Head1" runat="server"><meta charset="utf-8" /><title>链接</title></head><body><p>链接</p></body></html>
