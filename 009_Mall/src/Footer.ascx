<%@ Control Language="C#" Inherits="Mall.Footer" %>
<div id="footer"><%= str_footers %></div>
