<%@ Page Language="C#" MasterPageFile="~/site.master" Inherits="Mall.Account.ChangePassword" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>修改密码</h2>
<asp:ChangePassword ID="ChangeUserPassword" runat="server" CancelDestinationPageUrl="~/" SuccessPageUrl="ChangePasswordSuccess.aspx" ChangePasswordFailureText="密码不正确或新密码无效。" />
</asp:Content>
