/*
 * Serves customers from a list that is filled with two fixed entries at construction. It overrides
 * the base repository's read methods so they work without storage. GetQuery wraps the list as an
 * IQueryable, and Load, GetAll and GetBestCustomer all build on it. Add, Delete and LoadProperty
 * stay inherited and throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;
using System.Linq.Expressions;

namespace ValteRo.UI.Mvc.Tests
{
    // Sample in memory repository for Testing
    public class CustomerRepository : GenericRepository<Customer>, ICustomerRepository
    {
        private List<Customer> _customers;

        public CustomerRepository()
        {
            _customers = new List<Customer>();
            _customers.Add(new Customer { FirstName = "Jamie", LastName = "Doe", CustomerID = 1, LastUpdatedOn = DateTime.Now });
            _customers.Add(new Customer { FirstName = "Robin", LastName = "Doe", CustomerID = 2, LastUpdatedOn = DateTime.Now });
        }

        public override Customer Load(Expression<Func<Customer, bool>> whereCondition)
        {
            // Returns the first match, or null when none matches; LINQ to Objects evaluates the
            // condition in memory.
            return GetQuery().Where(whereCondition).FirstOrDefault();
        }
 
        public override IQueryable<Customer> GetQuery()
        {
            return _customers.AsQueryable<Customer>();
        }

        public override List<Customer> GetAll()
        {
            return GetQuery().ToList<Customer>(); 
        }

        #region ICustomerRepository Members

        public Customer GetBestCustomer()
        {
            // Of the seeded entries, only the customer with ID 1 matches these names.
            return GetQuery().Where(c => c.FirstName == "Jamie" && c.LastName == "Doe").FirstOrDefault();
        }

        #endregion
    }
}
