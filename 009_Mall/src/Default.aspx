<%@ Page Language="C#" Inherits="Mall._Default" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>首页</title></head><body>
<uc:Top ID="headuc" runat="server" />
<div id="classmap"><%= str_html_class %></div>
<div id="ads"><% foreach (MODEL.MAD ad in list_mad) { %><a href="<%= ad.Adurl %>"><img src="<%= ad.Adpic %>" alt="<%= HttpUtility.HtmlEncode(ad.Adtitle) %>" /><%= HttpUtility.HtmlEncode(ad.Adtitle) %></a> <% } %></div>
<div id="ad_mid"><%= str_htm_index_ad_midhuan %></div>
<div id="ad_text"><%= str_html_index_adtext_minhua %></div>
<h3>新品</h3><ul id="product_new"><%= str_html_Product_new %></ul>
<h3>热卖</h3><ul id="product_hot"><%= str_html_product_hot %></ul>
<h3>公告</h3><ul id="gonggao"><%= str_html_index_gonggao %></ul>
<h3>新闻</h3><ul id="news"><%= str_html_index_news %></ul>
<h3>特惠</h3><ul id="tehui"><%= str_html_index_tehui %></ul>
<h3>特价</h3><ul id="tejia"><%= str_htm_purduct_tejia_button %></ul>
<div id="product_main"><%= str_htm_product_main %></div>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
