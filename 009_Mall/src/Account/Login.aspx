<%@ Page Language="C#" MasterPageFile="~/site.master" Inherits="Mall.Account.Login" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<h2>登录</h2>
<p>没有账户? <asp:HyperLink ID="RegisterHyperLink" runat="server" EnableViewState="false">注册</asp:HyperLink></p>
<asp:Login ID="LoginUser" runat="server" EnableViewState="false" RenderOuterTable="false" FailureText="用户名或密码不正确。" />
</asp:Content>
