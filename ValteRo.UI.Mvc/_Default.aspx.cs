/*
 * Routes a request for this page into MVC, handling it as if the application root had been
 * requested.
 */
namespace ValteRo.UI.Mvc
{
	using System;
	using System.Web;
	using System.Web.Mvc;
	using System.Web.Security;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	public class _Default : Page
	{
		public void Page_Load(object sender, EventArgs e)
		{
			string url = this.Request.Path;

			// rewrite so we don't lose querystring
			HttpContext.Current.RewritePath(this.Request.ApplicationPath, false);

			IHttpHandler httpHandler = new MvcHttpHandler();
			httpHandler.ProcessRequest(HttpContext.Current);
			// Restores the requested path once MVC has handled the request.
			HttpContext.Current.RewritePath(url, false);
		}
	}
}
