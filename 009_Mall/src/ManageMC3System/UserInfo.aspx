<%@ Page Language="C#" Inherits="Mall.ManageMC3System.UserInfo" %>
<html><head id="Head1" runat="server"><meta charset="utf-8" /><title>管理员</title></head><body><p>管理员</p></body></html>
