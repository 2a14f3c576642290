<%@ Page Language="C#" Inherits="Mall.Member.Member_Order_View" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>订单查看</title></head><body>
<uc:Top ID="headuc" runat="server" />
<p><a href="/member/member_order.aspx">我的订单</a></p>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
