<%@ Page Language="C#" Inherits="Mall.Member.CheckUserId" %>
<html><body><form id="form1" runat="server"><p id="fav">已加入收藏。<a href="/member/member_fav.aspx">我的收藏</a></p></form></body></html>
