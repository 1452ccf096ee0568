<%@ WebService Language="C#" Class="OITAdm" %>
