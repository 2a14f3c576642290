<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><meta charset="utf-8" /><title>后台管理</title></head><body>
<h3>后台管理</h3>
<ul>
<li><a href="/managemc3system/homepage">首页</a></li>
<li><a href="/mcscriptmanageservices/dtree">菜单</a></li>
<li><a href="/mcscriptmanageservices/classinfo?start=0&limit=20">分类</a></li>
<li><a href="/mcscriptmanageservices/allclassinfo?start=0&limit=20">商品</a></li>
<li><a href="/mcscriptmanageservices/allbrand?start=0&limit=20">品牌</a></li>
<li><a href="/mcscriptmanageservices/allorderinfo?start=0&limit=20">订单</a></li>
<li><a href="/mcscriptmanageservices/allpay?start=0&limit=20">支付方式</a></li>
<li><a href="/mcscriptmanageservices/allship?start=0&limit=20">配送方式</a></li>
<li><a href="/mcscriptmanageservices/allconfig?start=0&limit=20">配置</a></li>
<li><a href="/mcscriptmanageservices/allmember?start=0&limit=20">会员</a></li>
<li><a href="/mcscriptmanageservices/allarticle?start=0&limit=20">文章</a></li>
<li><a href="/mcscriptmanageservices/allmadinfo?start=0&limit=20">广告</a></li>
<li><a href="/mcscriptmanageservices/userinfo?start=0&limit=20">管理员</a></li>
<li><a href="/mcscriptmanageservices/upfiles">上传</a></li>
<li><a href="/managemc3system/pub">发布</a> <a href="/managemc3system/sms">短信</a> <a href="/managemc3system/link">链接</a> <a href="/managemc3system/userinfo">用户</a></li>
<li><a href="/managemc3system/logout">退出</a></li>
</ul>
</body></html>
