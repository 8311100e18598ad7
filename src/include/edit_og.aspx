<%@ Page Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.edit_og" %>
