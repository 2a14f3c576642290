<%@ Page Language="C#" MasterPageFile="~/site.master" Inherits="Mall.Account.Register" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
<asp:CreateUserWizard ID="RegisterUser" runat="server" EnableViewState="false" OnCreatedUser="RegisterUser_CreatedUser" DuplicateUserNameErrorMessage="该用户名已被使用。">
<WizardSteps><asp:CreateUserWizardStep ID="RegisterUserWizardStep" runat="server" /><asp:CompleteWizardStep runat="server" /></WizardSteps>
</asp:CreateUserWizard>
</asp:Content>
