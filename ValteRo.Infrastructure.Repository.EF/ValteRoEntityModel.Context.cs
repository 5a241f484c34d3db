/*
 * Entity Framework ObjectContext built from the connection string named ValteRoEntities with that
 * default container name. It exposes customers and orders as object sets that the constructor
 * creates once.
 */
namespace ValteRo.Infrastructure.Repository.EF
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    using ValteRo.Domain.Model.Entities;
    
    public partial class ValteRoContext : ObjectContext
    {
        #region Constructors
    	private ObjectSet<Customer> _customers;
        private ObjectSet<Order> _orders;
    
        public ValteRoContext()
            : base("name=ValteRoEntities", "ValteRoEntities")
        {
            _customers = base.CreateObjectSet<Customer>();
            _orders = base.CreateObjectSet<Order>();
            // With lazy loading on, navigation properties load on first access, which needs this
            // context to still be undisposed.
            base.ContextOptions.LazyLoadingEnabled = true;
        }
    
        #endregion

		public ObjectSet<Customer> Customers
        {
            get { return _customers; }
        }

        public ObjectSet<Order> Orders
        {
            get { return _orders; }
        }
    }
}
