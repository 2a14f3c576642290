<%@ Page Language="C#" Inherits="Mall.Member.Member_Bank" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>银行信息</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<p>银行电汇：请汇款后留言告知订单号。</p>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
