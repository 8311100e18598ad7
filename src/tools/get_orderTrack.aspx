<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.tools.get_orderTrack" %>
