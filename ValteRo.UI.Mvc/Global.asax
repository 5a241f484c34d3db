<%@ Application Inherits="ValteRo.UI.Mvc.MvcApplication" Language="C#" %>
