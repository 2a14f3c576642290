<%@ Page Language="C#" Inherits="Mall.NewsMcViews" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>新闻</title></head><body>
<uc:Top ID="headuc" runat="server" />
<% foreach (System.Data.DataRow dr in dt.Rows) { %><h1><%= HttpUtility.HtmlEncode(dr["name"].ToString()) %></h1><p><%= dr["adddate"] %></p><div id="content"><%= dr["content"] %></div><% } %>
<h3>热卖</h3><ul><%= html_str_newsmcview_left_hot %></ul><h3>新品</h3><ul><%= html_str_newsmcview_left_new %></ul><h3>最近浏览</h3><ul id="his"><%= html_str_newsmcview_left_his %></ul>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
