<%@ WebHandler Language="C#" Class="Shop.Content.upload.fiels.up" %>
