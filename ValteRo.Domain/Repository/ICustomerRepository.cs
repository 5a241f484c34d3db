/*
 * Customer repository contract: the generic repository operations plus a GetBestCustomer query.
 */
using ValteRo.Domain.Model.Entities;

namespace ValteRo.Domain.Repository
{
    public interface ICustomerRepository : IGenericRepository<Customer>
    {
        Customer GetBestCustomer();
    }
}
