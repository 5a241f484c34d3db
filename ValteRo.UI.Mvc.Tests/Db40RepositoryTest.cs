/*
 * Checks the db4o repository on a fresh temporary file: a customer is added and saved, loaded
 * back, then deactivated so its fields clear, and LoadProperty must bring FirstName back.
 */
using System.IO;
using Db4objects.Db4o;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ValteRo.Domain.Model.Entities;
using ValteRo.Infrastructure.Repository.db40;
using Db40 = ValteRo.Infrastructure.Repository.db40;

namespace ValteRo.UI.Mvc.Tests
{
    [TestClass]
    public class Db40RepositoryTest
    {
        [TestMethod]
        public void LoadPropertyActivatesADeactivatedCustomer()
        {
            string file = Path.GetTempFileName();
            // GetTempFileName leaves an empty file behind; deleting it lets OpenFile create a new
            // database under that name.
            File.Delete(file);
            var manager = new ObjectContainerManager { ObjectContainer = Db4oEmbedded.OpenFile(file) };
            var repository = new Db40.CustomerRepository(manager);
            repository.Add(new Customer { CustomerID = 7, FirstName = "Alex", LastName = "Sample" });
            Assert.AreEqual(0, new Db40.RepositoryContext(manager).SaveChanges());

            Customer customer = repository.Load(c => c.CustomerID == 7);
            // Deactivating to depth 1 nulls the loaded customer's fields in memory, which gives
            // LoadProperty something to refill.
            manager.ObjectContainer.Deactivate(customer, 1);
            Assert.IsNull(customer.FirstName);
            repository.LoadProperty(customer, c => c.FirstName);

            Assert.AreEqual("Alex", customer.FirstName);
            new Db40.RepositoryContext(manager).Terminate();
            File.Delete(file);
        }
    }
}
