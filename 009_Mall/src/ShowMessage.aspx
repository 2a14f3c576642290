<%@ Page Language="C#" Inherits="Mall.ShowMessage" %>
<%@ Register TagPrefix="uc" TagName="Top" Src="~/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="Footer" Src="~/footer.ascx" %>
<html><head><meta charset="utf-8" /><title>提示信息</title></head><body>
<uc:Top ID="headuc" runat="server" />
<p id="message">操作已完成。<a href="/default.aspx">返回首页</a></p>
<uc:Footer ID="footeruc" runat="server" />
</body></html>
