<%@ WebService Language="C#" Class="VELTEVIKSsis" %>
