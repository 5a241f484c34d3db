/*
 * Starts the MVC application by registering routes, building a Unity container from the "unity"
 * configuration section, publishing it through the common service locator, and then installing the
 * controller factory that resolves controllers through that locator. At shutdown the application
 * controller is resolved from the same locator and terminated, so ConfigureIoC must have run for
 * Application_End to work.
 */
namespace ValteRo.UI.Mvc
{
    using System.Configuration;
    using System.Web;
    using System.Web.Mvc;
    using System.Web.Routing;

    using CommonServiceLocator;
    using Unity;
    using Microsoft.Practices.Unity.ServiceLocatorAdapter;
    using Microsoft.Practices.Unity.Configuration;

    using ValteRo.Application.Interfaces;
    using ValteRo.UI.Mvc.Controllers;

    public partial class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            RegisterRoutes(RouteTable.Routes);

            // Configure IOC
            this.ConfigureIoC();

            // Configure the IoC Controller Factory
            ControllerBuilder.Current.SetControllerFactory(
                new IoCControllerFactory());
        }

        protected void Application_End()
        {
            // Terminate the app controller
            IApplicationController controller = ServiceLocator.Current.GetInstance<IApplicationController>();
            controller.Terminate();
        }

        private void ConfigureIoC()
        {
            IUnityContainer container = new UnityContainer();

            UnityConfigurationSection containerConfig =
                (UnityConfigurationSection)ConfigurationManager.GetSection("unity");

            // Only the container named containerOne is applied; if the section is missing,
            // containerConfig is null and this line fails at startup.
            containerConfig.Containers["containerOne"].Configure(container);

            UnityServiceLocator serviceLocator = new UnityServiceLocator(container);
            // The lambda returns this one locator, so every ServiceLocator.Current call sees the
            // same container.
            ServiceLocator.SetLocatorProvider(() => serviceLocator);
        }
    }
}
