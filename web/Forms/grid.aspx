<%@ Page Language="C#" Inherits="Forms_grid" %>
