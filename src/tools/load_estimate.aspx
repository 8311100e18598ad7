<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.tools.load_estimate" %>
