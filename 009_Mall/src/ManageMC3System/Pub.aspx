<%@ Page Language="C#" Inherits="Mall.ManageMC3System.Pub" %>
<html><head id="Head1" runat="server"><meta charset="utf-8" /><title>发布</title></head><body><p>发布</p></body></html>
