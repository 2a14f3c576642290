<%@ Page Language="C#" Inherits="Mall.Cart.CartMod" %>
<html><body><form id="form1" runat="server"></form></body></html>
