<%@ Page Language="C#" Inherits="Mall.Order.Order_End" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>订单完成</title></head><body>
<uc:Top ID="headuc" runat="server" />
<p id="done">订单已提交，谢谢惠顾！<a href="/member/member_order.aspx">查看我的订单</a></p>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
