<%@ Control Language="C#" Inherits="Mall.Top" %>
<div id="top"><a href="/default.aspx">首页</a> | <a href="/member/member_center.aspx">会员中心</a> | <a href="/cart/cart.aspx">购物车</a> | <a href="/allmc3classmpa.aspx">全部分类</a>
<form action="/list.aspx" method="get">搜索 <input name="keyword" /><input type="submit" value="搜索" /></form>
<%= str_html %></div>
