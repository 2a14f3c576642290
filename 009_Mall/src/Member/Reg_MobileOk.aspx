<%@ Page Language="C#" Inherits="Mall.Member.Reg_MobileOk" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>注册成功</title></head><body>
<uc:Top ID="headuc" runat="server" />
<p id="regok">注册成功！<a href="/member/member_center.aspx">进入会员中心</a></p>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
