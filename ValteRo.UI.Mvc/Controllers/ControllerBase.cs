using ValteRo.Application.Interfaces;

namespace ValteRo.UI.Mvc.Controllers
{
	/// <summary>
	/// ControllerBase class
	/// </summary>
	public class ControllerBase : System.Web.Mvc.Controller
	{
		#region Properties

		/// <summary>
		/// Gets or sets the UnitOfWorkFactory property.
		/// </summary>
		/// <value>The UnitOfWorkFactory property.</value>
		protected IUnitOfWorkFactory UnitOfWorkFactory { get; private set; }

		#endregion Properties

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ControllerBase" /> class.
		/// </summary>
		/// <param name="uowFactory">The UoW Factory</param>
		public ControllerBase(IUnitOfWorkFactory uowFactory)
		{
			// Stored for derived controllers to open units of work; held for the controller's
			// lifetime.
			UnitOfWorkFactory = uowFactory;
		}

		#endregion Constructor
	}
}
