<%@ Application Inherits="ObbeNo.WebApiApplication" Language="C#" %>
