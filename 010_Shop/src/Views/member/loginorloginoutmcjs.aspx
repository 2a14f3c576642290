<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" ContentType="text/javascript" %>
<% if (Session["MemberName"] == null) { %>document.write("<a href='/member/member_login'>登录</a> | <a href='/member/reg_member'>注册</a>");
<% } else { %>document.write("<%= HttpUtility.JavaScriptStringEncode(Html.Encode(Session["MemberName"])) %> <a href='/member/member_center'>会员中心</a> | <a href='/member/member_logout'>退出</a>");
<% } %>
