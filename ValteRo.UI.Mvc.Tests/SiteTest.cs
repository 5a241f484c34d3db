/*
 * Drives the MVC site outside a web host. The Unity container is configured from containerOne in
 * Site.config, the service locator serves it, and a db4o file is opened through
 * ObjectContainerManager. HomeController is then built through the IoC controller factory for a
 * routed request. PathContext and PathRequest fake a request by overriding only the path members
 * that routing reads. The first test runs four Index calls in parallel, then a fifth, and ends by
 * terminating the application; the second expects a 404 for an unknown controller name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using CommonServiceLocator;
using Db4objects.Db4o;
using Microsoft.Practices.Unity.Configuration;
using Microsoft.Practices.Unity.ServiceLocatorAdapter;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Unity;
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Model.Entities;
using ValteRo.Infrastructure.Repository.db40;
using ValteRo.UI.Mvc.Controllers;

namespace ValteRo.UI.Mvc.Tests
{
    /// <summary>
    /// The site as Global.asax joins it: routes, the container from the site's Web.config
    /// ("unity" section, copied beside the tests as Site.config), the IoC controller factory, on db4o.
    /// </summary>
    [TestClass]
    public class SiteTest
    {
        [TestMethod]
        public void HomeIndexOnDb40SeedsAlexSampleOnceThenUpdatesIt()
        {
            var config = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = "Site.config" }, ConfigurationUserLevel.None);
            // Every type mapping of containerOne is registered in this container; a type name that
            // fails to load throws.
            IUnityContainer container = new UnityContainer();
            ((UnityConfigurationSection)config.GetSection("unity")).Containers["containerOne"].Configure(container);
            // CommonServiceLocator now answers from this container, which is how
            // IApplicationController is resolved at the end.
            ServiceLocator.SetLocatorProvider(() => new UnityServiceLocator(container));
            string file = Path.GetTempFileName();
            File.Delete(file);
            // The check at the end reads the container back through another new manager, so the
            // opened container outlives this instance.
            new ObjectContainerManager().ObjectContainer = Db4oEmbedded.OpenFile(file);
            var factory = new ControllerFactory();

            // Four first visits at once: one seeds the customer, the others update it.
            var first = new List<Customer>[4];
            Parallel.For(0, 4, i => first[i] = Index(factory));
            // Single throws unless each visit saw exactly one customer; the latest of the four
            // timestamps is the bar that the fifth visit must pass.
            DateTime seeded = first.Max(visit => visit.Single().LastUpdatedOn);
            List<Customer> second = Index(factory);

            Assert.AreEqual("Alex Sample", second.Single().FirstName + " " + second.Single().LastName);
            // Strictly greater: the fifth visit must have updated the customer again, not merely
            // read it.
            Assert.IsTrue(second.Single().LastUpdatedOn > seeded);

            // Application_End: the application controller closes the db4o file.
            ServiceLocator.Current.GetInstance<IApplicationController>().Terminate();
            // IsClosed confirms that Terminate closed the container held by the manager.
            Assert.IsTrue(new ObjectContainerManager().ObjectContainer.Ext().IsClosed());
            File.Delete(file);
        }

        [TestMethod]
        public void UnknownControllerIsNotFound()
        {
            // The factory must throw an HttpException with code 404 for a name that maps to no
            // controller type.
            var exception = Assert.ThrowsException<HttpException>(
                () => new IoCControllerFactory().CreateController(Request("/Nope"), "Nope"));
            Assert.AreEqual(404, exception.GetHttpCode());
        }

        private static List<Customer> Index(ControllerFactory factory)
        {
            RequestContext request = Request("/");
            // The root path must fall through to the route defaults, Home and Index.
            Assert.AreEqual("Home/Index", request.RouteData.GetRequiredString("controller") + "/" + request.RouteData.GetRequiredString("action"));
            var controller = (HomeController)factory.Instance(request, typeof(HomeController));
            // Index must return a ViewResult whose ViewData holds the customer list under the key
            // Customers; otherwise the casts throw.
            return (List<Customer>)((ViewResult)controller.Index()).ViewData["Customers"];
        }

        private static RequestContext Request(string path)
        {
            var routes = new RouteCollection();
            // Each request gets a new route collection filled the same way the application fills
            // its own.
            MvcApplication.RegisterRoutes(routes);
            var httpContext = new PathContext(path);
            return new RequestContext(httpContext, routes.GetRouteData(httpContext));
        }

        /// <summary>
        /// Outside a web host MVC finds no controller types, so the test hands the type to the factory.
        /// </summary>
        private class ControllerFactory : IoCControllerFactory
        {
            /// <summary>
            /// Exposes the protected GetControllerInstance so that the test can pass the controller
            /// type in directly.
            /// </summary>
            public IController Instance(RequestContext requestContext, Type controllerType)
            {
                return GetControllerInstance(requestContext, controllerType);
            }
        }

        /// <summary>
        /// Only Request is overridden; any other member falls to HttpContextBase, which throws
        /// NotImplementedException.
        /// </summary>
        private class PathContext : HttpContextBase
        {
            private readonly HttpRequestBase _request;

            public PathContext(string path)
            {
                _request = new PathRequest(path);
            }

            public override HttpRequestBase Request => _request;
        }

        private class PathRequest : HttpRequestBase
        {
            private readonly string _path;

            public PathRequest(string path)
            {
                _path = path;
            }

            public override string Path => _path;

            /// <summary>
            /// For "/", this yields "~/"; routing strips the "~/" and matches an empty URL, which
            /// the default route fills with Home and Index.
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath => "~" + _path;

            /// <summary>
            /// Empty, so that the app-relative path alone is matched against the route URLs.
            /// </summary>
            public override string PathInfo => "";
        }
    }
}
