<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><meta charset="utf-8" /><title>首页</title></head><body><h3>首页</h3><a href="/managemc3system/index">后台管理</a></body></html>
