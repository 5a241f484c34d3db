/*
 * Registers the site's single route, which takes the controller, action and optional id from the
 * URL and defaults to Home and Index, so "/" reaches HomeController.Index.
 */
namespace ValteRo.UI.Mvc
{
    using System.Web.Mvc;
    using System.Web.Routing;

    public partial class MvcApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.MapRoute(
                "Default",
                "{controller}/{action}/{id}",
                new { controller = "Home", action = "Index", id = UrlParameter.Optional });
        }
    }
}
