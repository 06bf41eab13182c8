<%@ WebService Class="wsExcelImport" %>
