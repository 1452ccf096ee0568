<%@ WebService Language="C#" Class="OITSecurity" %>
