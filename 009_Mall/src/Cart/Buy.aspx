<%@ Page Language="C#" Inherits="Mall.Cart.Buy" %>
