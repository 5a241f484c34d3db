/*
 * Builds a HomeController on in-memory test classes, calls Index, and checks that the view data
 * holds a customer list with exactly the two customers the test repository seeds. No database is
 * involved, because every read comes from the repository's own list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using ValteRo.UI.Mvc;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ValteRo.UI.Mvc.Controllers;
using ValteRo.Domain.Model.Entities;
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Repository;
using ValteRo.UI.Mvc.Tests;


namespace ValteRo.UI.Mvc.Tests.Controllers
{
    [TestClass]
    //Sample Unit test
    public class HomeControllerTest
    {
        [TestMethod]
        public void Index()
        {
            var controller = new HomeController(new UnitOfWorkFactory(),new CustomerService(new CustomerRepository()));

            // Act
            ViewResult result = controller.Index() as ViewResult;

            // Assert

            // Check type
            Assert.IsInstanceOfType(result.ViewData["Customers"], typeof(List<Customer>));

            // The expected count of 2 matches the two customers CustomerRepository adds in its
            // constructor.
            var customers = result.ViewData["Customers"] as List<Customer>;

            // Check amount of data returned
            Assert.IsTrue(customers.Count() == 2);
        }
    }    
}
