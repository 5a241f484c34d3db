<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>About ValteRo</title></head>
<body>
    <h2>About</h2>
    <p>ValteRo lists its customers through an MVC site, application services and a repository.</p>
    <p><%: Html.ActionLink("Home", "Index", "Home") %></p>
</body>
</html>
