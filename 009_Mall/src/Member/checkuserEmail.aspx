<%@ Page Language="C#" Inherits="Mall.Member.CheckuserEmail" %>
<%= CheckeMemberEmailJsons %>
