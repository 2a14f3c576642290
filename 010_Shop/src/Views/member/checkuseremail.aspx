<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" ContentType="text/plain" %><%= TempData["CheckeMemberEmailJsons"] %>
