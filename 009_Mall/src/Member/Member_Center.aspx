<%@ Page Language="C#" Inherits="Mall.Member.Member_Center" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<%@ Register TagPrefix="uc" TagName="Left" Src="~/usercenter_left.ascx" %>
<html><head><meta charset="utf-8" /><title>会员中心</title></head><body>
<uc:Top ID="headuc" runat="server" />
<uc:Left ID="centerleftmenu" runat="server" />
<div id="member">欢迎 <%= HttpUtility.HtmlEncode(model.UserName) %> 积分：<%= model.Point %><br />
姓名：<%= HttpUtility.HtmlEncode(model.Name) %> 邮箱：<%= HttpUtility.HtmlEncode(model.Email) %> 手机：<%= HttpUtility.HtmlEncode(model.Mobile) %> 电话：<%= HttpUtility.HtmlEncode(model.Phone) %> QQ：<%= HttpUtility.HtmlEncode(model.Qq) %><br />
地址：<%= HttpUtility.HtmlEncode(model.Address) %> 邮编：<%= HttpUtility.HtmlEncode(model.ZipCode) %></div>
<div id="ad"><a href="<%= model_ad.Adurl %>"><img src="<%= model_ad.Adpic %>" alt="<%= HttpUtility.HtmlEncode(model_ad.Adtitle) %>" /></a></div>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
