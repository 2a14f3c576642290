<%@ Page Language="C#" Inherits="Mall.Cart.CartDel" %>
<html><body><form id="form1" runat="server"></form></body></html>
