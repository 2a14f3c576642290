<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>我的收藏</title></head><body>
<uc:Top runat="server" />
<uc:UserCenter_Left runat="server" />
<h3>我的收藏</h3>
<form action="/member/member_fav" method="post">
<input type="hidden" name="edit" value="ok" />
<table id="member_fav" border="1">
<tr><th>选择</th><th>商品</th><th>市场价</th><th>会员价</th></tr>
<%= TempData["MyFav_Html_str"] %>
</table>
<input type="submit" value="保存收藏（取消勾选的商品将被移除）" />
</form>
</body></html>
