<%@ Control Language="C#" Inherits="Shop.Views.Shared.Uc.Top" %>
<div id="top"><a href="/">首页</a> | <a href="/member/member_center">会员中心</a> | <a href="/cart/cart">购物车</a> | <a href="/index/allmc3classmpa">全部分类</a>
<form action="/index/list" method="get">搜索 <input name="keyword" /><input type="submit" value="搜索" /></form>
<%= str_html %></div>
