<%@ Page Language="C#" Inherits="Mall.Member.Member_Fav" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>我的收藏</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<form action="/member/member_fav.aspx" method="post"><input type="hidden" name="edit" value="ok" />
<table id="fav"><tr><th></th><th>商品</th><th>市场价</th><th>会员价</th></tr><%= str_html %></table>
<input type="submit" value="保存收藏（取消勾选的将移除）" /></form>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
