namespace ValteRo.UI.Mvc.Controllers
{
	using System;
	using System.Web;
	using System.Web.Mvc;
	using System.Web.Routing;

	using CommonServiceLocator;
	
	/// <summary>
	/// IoCControllerFactory class
	/// </summary>
	public class IoCControllerFactory : DefaultControllerFactory
	{
		/// <summary>
		/// Returns the controller instance for the specified controller type.
		/// </summary>
		/// <param name="requestContext">The context of the request, handed on to the default factory.</param>
		/// <param name="controllerType">The controller type.</param>
		/// <returns>A reference to an object that implements
		/// the <see cref="T:System.Web.Mvc.IController" /> interface.</returns>
		/// <exception cref="T:System.Web.HttpException">
		/// <paramref name="controllerType" /> is null.
		/// </exception>
		/// <exception cref="T:System.ArgumentException">
		/// <paramref name="controllerType" /> cannot be assigned.
		/// </exception>
		protected override IController GetControllerInstance(RequestContext requestContext, Type controllerType)
		{
			// Any failure here, including the argument checks and a container that cannot resolve
			// the type, falls back to the default factory's reflection-based creation.
			try
			{
				if (controllerType == null)
				{
					throw new ArgumentNullException("controllerType");
				}

				if (!typeof(IController).IsAssignableFrom(controllerType))
				{
					throw new ArgumentException(string.Format("Type requested is not a controller: {0}", controllerType.Name), "controllerType");
				}

				// Resolving through the locator lets the container supply constructor arguments
				// such as the unit-of-work factory and customer service.
				return ServiceLocator.Current.GetInstance(controllerType) as IController;
			}
			catch (Exception)
			{
				return base.GetControllerInstance(requestContext, controllerType);
			}
		}
	}
}
