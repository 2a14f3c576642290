<%@ Control Language="C#" Inherits="Mall.UserCenter_Left" %>
<ul id="usercenter_left">
<li><a href="/member/member_center.aspx">会员中心</a></li>
<li><a href="/member/member_info.aspx">个人资料</a></li>
<li><a href="/member/member_pwd.aspx">密码保护</a></li>
<li><a href="/member/member_cheng_pwd.aspx">修改密码</a></li>
<li><a href="/member/member_order.aspx">我的订单</a></li>
<li><a href="/member/member_fav.aspx">我的收藏</a></li>
<li><a href="/member/member_msg.aspx">留言</a></li>
<li><a href="/member/member_bank.aspx">银行信息</a></li>
<li><a href="/member/member_logout.aspx">退出</a></li>
</ul>
