<%@ WebService Language="C#" Class="OITDms" %>
