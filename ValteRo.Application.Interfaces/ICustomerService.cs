/*
 * Application-level customer operations: fetch the best customer, list all customers, add one.
 */
using System.Collections.Generic;
using ValteRo.Domain.Model.Entities;

namespace ValteRo.Application.Interfaces
{
    public interface ICustomerService
    {
        Customer GetBestCustomer();

        List<Customer> GetAll();

        void Add(Customer customer);
    }
}
