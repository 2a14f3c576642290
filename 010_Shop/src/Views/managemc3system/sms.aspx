<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html><head><meta charset="utf-8" /><title>短信</title></head><body><h3>短信</h3><a href="/managemc3system/index">后台管理</a></body></html>
