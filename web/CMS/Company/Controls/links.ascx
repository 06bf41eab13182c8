<%@ Control Language="C#" AutoEventWireup="true" Inherits="ASP.cms_company_controls_links_ascx, Site" %>
