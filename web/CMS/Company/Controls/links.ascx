<%@ Control Language="C#" AutoEventWireup="true" ClassName="links_markup" Inherits="ASP.cms_company_controls_links_ascx, Site" %>
