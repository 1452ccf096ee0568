<%@ WebService Language="C#" Class="VELTEVIKCmn" %>
