<%@ Page Language="C#" Inherits="Mall.NewsCenter" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>新闻中心</title></head><body>
<uc:Top ID="headuc" runat="server" />
<ul id="news"><% foreach (System.Data.DataRow dr in dt.Rows) { %><li><a href="/newsmcviews.aspx?id=<%= dr["id"] %>"><%= HttpUtility.HtmlEncode(dr["name"].ToString()) %></a> <%= dr["adddate"] %></li><% } %></ul>
<div id="pager">共<%= countt %>条 第<%= page %>页 <a href="/newscenter.aspx?id=<%= id %>&action=<%= action %>&page=<%= Convert.ToInt32(page) + 1 %>">下一页</a></div>
<h3>热卖</h3><ul><%= html_str_newsmcview_left_hot %></ul><h3>新品</h3><ul><%= html_str_newsmcview_left_new %></ul><h3>最近浏览</h3><ul id="his"><%= html_str_newsmcview_left_his %></ul>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
