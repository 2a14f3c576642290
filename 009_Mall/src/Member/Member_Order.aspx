<%@ Page Language="C#" Inherits="Mall.Member.Member_Order" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>我的订单</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<table id="orders"><tr><th>订单号</th><th colspan="4">下单时间</th></tr><%= str_html %></table>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
