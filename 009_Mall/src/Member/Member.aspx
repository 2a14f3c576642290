<%@ Page Language="C#" Inherits="Mall.Member.Member" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>会员</title></head><body>
<uc:Top ID="headuc" runat="server" />
<p><a href="/member/member_login.aspx">登录</a> <a href="/member/reg_member.aspx">注册</a> <a href="/member/member_center.aspx">会员中心</a></p>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
