namespace ValteRo.UI.Mvc.Controllers
{
	using System;
	using System.Web;
	using System.Web.Mvc;

	using ValteRo.Application.Interfaces;
	using ValteRo.Domain.Model.Entities;

	/// <summary>
	/// Default controller class
	/// </summary>
	[HandleError]
	public class HomeController : ControllerBase
	{
		#region Fields

		/// <summary>
		/// Holds the service for the Customer # object
		/// </summary>
		private readonly ICustomerService _custService;

		/// <summary>
		/// Lets one request at a time look for the best customer and seed it
		/// </summary>
		private static readonly object _seedLock = new object();

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="HomeController" /> class.
		/// </summary>
		/// <param name="uowFactory">The UoW Factory</param>
		/// <param name="custService">The Service used to build Customer # data.</param>
		public HomeController(IUnitOfWorkFactory uowFactory, ICustomerService custService)
			: base(uowFactory)
		{
			_custService = custService;
		}

		#endregion Constructor

		/// <summary>
		/// Gets the main index page.
		/// </summary>
		public ActionResult Index()
		{
			this.ViewData["Message"] = "Welcome to ValteRo, powered by ASP.NET MVC and db4o";

			// Add a new customer and update last updated date; two first requests seed one customer
			lock (_seedLock)
			using (var uow = this.UnitOfWorkFactory.Create())
			{
				// The change to an existing customer and the insert of a new one are both
				// persisted only by the commit below; leaving the using block without committing
				// keeps neither.
				Customer cust = _custService.GetBestCustomer();
				if (cust != null)
				{
					cust.LastUpdatedOn = DateTime.Now;
				}
				else
				{
					// Seeds a fixed sample customer with CustomerID 1 when no best customer
					// exists, so the list is not empty on first run.
					cust = new Customer()
					{
						FirstName = "Alex",
						LastName = "Sample",
						CustomerID = 1
					};
					_custService.Add(cust);
				}
				uow.Commit();
			}

			// Get the current customers
			this.ViewData["Customers"] = _custService.GetAll();

			return View();
		}

		/// <summary>
		/// Gets the About Page.
		/// </summary>
		public ActionResult About()
		{
			return View();
		}
	}
}
