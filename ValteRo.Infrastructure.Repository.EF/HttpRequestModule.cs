/*
 * ASP.NET module that, when each request ends, resolves an IRepositoryContext through the service
 * locator and calls Terminate on it, so the per-request data context is released with the request.
 */
using System;
using System.Web;
using ValteRo.Domain.Repository;
using CommonServiceLocator;

namespace ValteRo.Infrastructure.Repository.EF
{
    public class HttpRequestModule : IHttpModule
    {
        public string ModuleName
        {
            get 
            {
                return "ValteRo.Infrastructure.Repository.EF.HttpRequestModule"; 
            }
        }

        public void Init(HttpApplication application)
        {
            // EndRequest is used so that Terminate runs after all request work that may use the
            // context.
            application.EndRequest += Application_EndRequest;
        }

        private void Application_EndRequest(object source, EventArgs e)
        {
            ServiceLocator.Current.GetInstance<IRepositoryContext>().Terminate();
        }

        public void Dispose() { }
    }
}
