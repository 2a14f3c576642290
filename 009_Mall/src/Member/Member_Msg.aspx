<%@ Page Language="C#" Inherits="Mall.Member.Member_Msg" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>留言</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<form action="/member/member_msg.aspx" method="post">
<textarea name="content"></textarea>
<input type="submit" value="留言" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
