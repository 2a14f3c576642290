<%@ Page Language="C#" Inherits="Mall.ManageMC3System.Logout" %>
<html><body><form id="form1" runat="server"></form></body></html>
