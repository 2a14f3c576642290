<%@ Page Language="C#" Inherits="Mall.ManageMC3System.Sms" %>
<html><head id="Head1" runat="server"><meta charset="utf-8" /><title>短信</title></head><body><p>短信</p></body></html>
