using System;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.SQLite;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using ValteRo.Domain.Model.Entities;
using EF = ValteRo.Infrastructure.Repository.EF;

namespace ValteRo.UI.Mvc.Tests
{
    [TestClass]
    public class EFRepositoryTest
    {
        [TestMethod]
        public void RepositoriesWorkOnAFreshSQLiteFile()
        {
            string store = new EntityConnectionStringBuilder(
                ConfigurationManager.ConnectionStrings["ValteRoEntities"].ConnectionString).ProviderConnectionString;
            File.Delete(new SQLiteConnectionStringBuilder(store).DataSource);
            using (var connection = new SQLiteConnection(store))
            {
                connection.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValteRo.sql")), connection).ExecuteNonQuery();
            }
            var customers = new EF.CustomerRepository();
            var context = new EF.RepositoryContext();

            customers.Add(new Customer { CustomerID = 1, FirstName = "Alex", LastName = "Sample", LastUpdatedOn = DateTime.Now });
            customers.Add(new Customer { CustomerID = 2, FirstName = "Robin", LastName = "Doe", LastUpdatedOn = DateTime.Now });
            Assert.AreEqual(2, context.SaveChanges());
            // A new context after Terminate: what follows is read from the file.
            context.Terminate();

            Assert.AreEqual(1, customers.GetBestCustomer().CustomerID);
            Assert.AreEqual(2, customers.GetAll().Count);
            Customer robin = customers.Load(c => c.LastName == "Doe");
            Assert.AreEqual(2, robin.CustomerID);
            customers.Delete(robin);
            Assert.AreEqual(1, context.SaveChanges());
            context.Terminate();
            Assert.IsNull(customers.Load(c => c.CustomerID == 2));
        }
    }
}
