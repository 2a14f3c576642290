<%@ Control Language="C#" Inherits="Shop.Views.Shared.Uc.UserCenter_Left" %>
<ul id="usercenter_left">
<li><a href="/member/member_center">会员中心</a></li>
<li><a href="/member/member_info">个人资料</a></li>
<li><a href="/member/member_pwd">密码保护</a></li>
<li><a href="/member/member_cheng_pwd">修改密码</a></li>
<li><a href="/member/member_order">我的订单</a></li>
<li><a href="/member/member_fav">我的收藏</a></li>
<li><a href="/member/member_msg">留言</a></li>
<li><a href="/member/member_bank">银行信息</a></li>
<li><a href="/member/member_logout">退出</a></li>
</ul>
