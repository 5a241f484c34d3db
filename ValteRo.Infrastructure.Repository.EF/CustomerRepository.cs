/*
 * Customer repository that adds one query to the generic operations: the first customer matching a
 * fixed first and last name, or null when none does.
 */
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;
using System.Linq;

namespace ValteRo.Infrastructure.Repository.EF
{
    public class CustomerRepository : GenericRepository<Customer>, ICustomerRepository
    {
        public Customer GetBestCustomer ()
        {
            var q = from c in GetQuery()
                    where c.FirstName == "Alex" &&
                    c.LastName == "Sample"
                    select c;

            return q.FirstOrDefault();
        }
    }
}
