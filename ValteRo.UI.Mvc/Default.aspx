<%@ Page Language="C#" Inherits="ValteRo.UI.Mvc._Default" %>
