<%@ WebHandler Language="C#" Class="Symevik.WebSite.include.UploadHandler" %>
