/*
 * Looks up one particular customer by a fixed first and last name. It reuses the generic db4o
 * repository's query and container handling.
 */
using System.Linq;
using System.Linq.Expressions;
using Db4objects.Db4o;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;

namespace ValteRo.Infrastructure.Repository.db40
{
    public class CustomerRepository : GenericRepository<Customer>, ICustomerRepository
    {
        public CustomerRepository(IObjectContainerManager objectContainerManager) : base(objectContainerManager) { }


        public Customer GetBestCustomer()
        {
            // Takes the first result of GetQuery() that matches both names, or null when no
            // customer has both.
            return
                GetQuery().Where(
                    c =>
                        c.FirstName == "Alex" &&
                        c.LastName == "Sample").
                    FirstOrDefault();
        }
    }
}
