<%@ Page Language="C#" Inherits="Mall.Member.Reg_Mobile" %>
<html><body><p><a href="/member/reg_mobileok.aspx">继续</a></p></body></html>
