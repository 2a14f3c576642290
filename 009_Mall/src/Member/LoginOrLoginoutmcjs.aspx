<%@ Page Language="C#" Inherits="Mall.Member.LoginOrLoginoutmcjs" %>
<% if (Session["MemberName"] == null) { %>document.write("<a href='/member/member_login.aspx'>登录</a> <a href='/member/reg_member.aspx'>注册</a>");<% } else { %>document.write("<%= HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlEncode(Session["MemberName"].ToString())) %> <a href='/member/member_logout.aspx'>退出</a>");<% } %>
