/*
 * Gives the application layer customer queries and changes by forwarding each call unchanged to
 * the repository supplied at construction, so results, nulls and exceptions come straight from
 * that repository.
 */
using System.Collections.Generic;
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;

namespace ValteRo.Application.Impl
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
        /// No save is issued here; in this layer, saving happens through UnitOfWork.Commit, which
        /// calls SaveChanges on the repository context.
        /// </summary>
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
