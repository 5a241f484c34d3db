/*
 * Passes each customer operation straight to the injected repository and adds no logic of its own.
 * With the in-memory CustomerRepository, Add and Delete reach the base class and throw
 * NotImplementedException.
 */
using System.Collections.Generic;
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;

namespace ValteRo.UI.Mvc.Tests
{
    public class CustomerService: ICustomerService
    {
        private ICustomerRepository _customerRepository;

        public CustomerService(ICustomerRepository customerRepository)
        {
            // The constructor does not check for null, so a null repository fails only when a
            // method is called.
            _customerRepository = customerRepository;
        }

        public Customer GetBestCustomer()
        {
            return _customerRepository.GetBestCustomer();
        }

        public List<Customer> GetAll()
        {
            return _customerRepository.GetAll();
        }

        public void Add(Customer customer)
        {
            _customerRepository.Add(customer);
        }

        public void Delete(Customer customer)
        {
            _customerRepository.Delete(customer);
        }
    }
}
