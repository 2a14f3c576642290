<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<html><head><meta charset="utf-8" /><title>全部分类</title></head><body>
<uc:Top runat="server" />
<div id="left"><h3>热卖</h3><dl id="hot"><%= ViewData["html_str_newsmcview_left_hot"] %></dl>
<h3>新品</h3><dl id="new"><%= ViewData["html_str_newsmcview_left_new"] %></dl>
<h3>最近浏览</h3><dl id="his"><%= ViewData["html_str_newsmcview_left_his"] %></dl></div>
<div id="classmap"><%= TempData["ClassMapStrHtml"] %></div>
</body></html>
