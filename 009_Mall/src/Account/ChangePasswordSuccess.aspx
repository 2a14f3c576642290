<%@ Page Language="C#" MasterPageFile="~/site.master" Inherits="Mall.Account.ChangePasswordSuccess" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server"><h2>修改密码</h2><p>密码已修改。</p></asp:Content>
