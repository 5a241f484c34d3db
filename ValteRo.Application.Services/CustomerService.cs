/*
 * Exposes customer queries and additions by passing each call unchanged to the customer repository
 * given at construction, which is the only state it holds.
 */
using System.Collections.Generic;
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;

namespace ValteRo.Application.Services
{


    public class CustomerService : ICustomerService
    {
        private ICustomerRepository _customerRepository;
        public CustomerService(ICustomerRepository customerRepository)
        {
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

        /// <summary>
        /// Only hands the customer to the repository; nothing in this class saves changes.
        /// </summary>
        public void Add(Customer customer)
        {
            _customerRepository.Add(customer);
        }
    }
}
