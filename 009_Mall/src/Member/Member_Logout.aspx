<%@ Page Language="C#" Inherits="Mall.Member.member_Logout" %>
<html><body><form id="form1" runat="server"></form></body></html>
