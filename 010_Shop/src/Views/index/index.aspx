<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/Views/Shared/uc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="UserCenter_Left" Src="~/Views/Shared/uc/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>首页</title></head><body>
<uc:Top runat="server" />
<div id="classmap"><%= TempData["str_html_index_classmap"] %></div>
<div id="ads"><% foreach (MODEL.MAD ad in (List<MODEL.MAD>)TempData["list_mad"]) { %><a href="<%= ad.Adurl %>"><img src="<%= ad.Adpic %>" alt="<%= Html.Encode(ad.Adtitle) %>" /><%= Html.Encode(ad.Adtitle) %></a> <% } %></div>
<div id="ad_mid"><%= TempData["str_htm_index_ad_midhuan"] %></div>
<div id="ad_text"><%= TempData["str_html_index_adtext_minhua"] %></div>
<h3>新品</h3><ul id="product_new"><%= TempData["str_html_index_product_new"] %></ul>
<h3>热卖</h3><ul id="product_hot"><%= TempData["str_html_index_product_hot"] %></ul>
<h3>公告</h3><ul id="gonggao"><%= TempData["str_html_index_gonggao"] %></ul>
<h3>新闻</h3><ul id="news"><%= TempData["str_html_index_news"] %></ul>
<h3>特惠</h3><ul id="tehui"><%= TempData["str_html_index_tehui"] %></ul>
<h3>特价</h3><ul id="tejia"><%= TempData["str_htm_purduct_tejia_button"] %></ul>
<div id="product_main"><%= TempData["str_htm_product_main"] %></div>
<uc:UserCenter_Left runat="server" />
</body></html>
