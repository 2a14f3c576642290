<%@ Page Language="C#" Inherits="Mall.Order.Order_Views" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>订单详情</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<table id="items"><tr><th>商品</th><th>颜色</th><th>尺码</th><th>单价</th><th>数量</th></tr><%= member_order_view_Listall_html %></table>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
