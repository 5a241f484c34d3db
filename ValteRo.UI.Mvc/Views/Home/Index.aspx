<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<!DOCTYPE html>
<html>
<head><title>ValteRo</title></head>
<body>
    <h2><%: ViewData["Message"] %></h2>
    <table>
        <tr><th>ID</th><th>First name</th><th>Last name</th><th>Last updated on</th></tr>
        <% foreach (Customer customer in (IEnumerable<Customer>)ViewData["Customers"]) { %>
        <tr><td><%: customer.CustomerID %></td><td><%: customer.FirstName %></td><td><%: customer.LastName %></td><td><%: customer.LastUpdatedOn.ToString("o") %></td></tr>
        <% } %>
    </table>
    <p><%: Html.ActionLink("About", "About", "Home") %></p>
</body>
</html>
