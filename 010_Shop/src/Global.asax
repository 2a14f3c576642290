<%@ Application Inherits="Shop.MvcApplication" Language="C#" %>
