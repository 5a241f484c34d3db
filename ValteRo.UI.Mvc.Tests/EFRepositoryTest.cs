/*
 * Tests the Entity Framework repositories on a SQLite file rebuilt from the ValteRo.sql script,
 * and the per-thread handling of contexts in ObjectContextManager. The first test writes through
 * the repository, saves through a separate RepositoryContext, and terminates it so that later
 * reads come from the file. The second checks that each thread gets its own context, even when two
 * threads share one name.
 */
using System;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.SQLite;
using System.IO;
using System.Threading;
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
            // The SQLite store is read out of the EF connection string named ValteRoEntities, so
            // the file deleted and rebuilt below is the one that entry names.
            string store = new EntityConnectionStringBuilder(
                ConfigurationManager.ConnectionStrings["ValteRoEntities"].ConnectionString).ProviderConnectionString;
            // File.Delete does nothing when the file is absent, so the first run and every later
            // run all start from an empty database.
            File.Delete(new SQLiteConnectionStringBuilder(store).DataSource);
            using (var connection = new SQLiteConnection(store))
            {
                connection.Open();
                // The schema script is run as one command and must be copied into the test output
                // folder.
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ValteRo.sql")), connection).ExecuteNonQuery();
            }
            var customers = new EF.CustomerRepository();
            var context = new EF.RepositoryContext();

            customers.Add(new Customer { CustomerID = 1, FirstName = "Alex", LastName = "Sample", LastUpdatedOn = DateTime.Now });
            customers.Add(new Customer { CustomerID = 2, FirstName = "Robin", LastName = "Doe", LastUpdatedOn = DateTime.Now });
            // Both staged adds are written together, so SaveChanges reports 2 entities.
            Assert.AreEqual(2, context.SaveChanges());
            // A new context after Terminate: what follows is read from the file.
            context.Terminate();

            Assert.AreEqual(1, customers.GetBestCustomer().CustomerID);
            Assert.AreEqual(2, customers.GetAll().Count);
            Customer robin = customers.Load(c => c.LastName == "Doe");
            Assert.AreEqual(2, robin.CustomerID);
            // The delete is only staged here; the next SaveChanges writes it and reports one
            // entity.
            customers.Delete(robin);
            Assert.AreEqual(1, context.SaveChanges());
            // Terminating again makes the final Load query the file, where customer 2 is gone, so
            // Load returns null.
            context.Terminate();
            Assert.IsNull(customers.Load(c => c.CustomerID == 2));
        }

        [TestMethod]
        public void EachThreadKeepsItsOwnContext()
        {
            // A thread that never fetched a context: Terminate finds none to end, and a context set is kept.
            var given = new EF.ValteRoContext();
            ObjectContext kept = null;
            Exception error = null;
            Run(new Thread(() =>
            {
                // Exceptions are captured into error so that the main thread's assert can report
                // them.
                try
                {
                    new EF.RepositoryContext().Terminate();
                    EF.ObjectContextManager.SetRepositoryContext(given);
                    kept = EF.ObjectContextManager.GetObjectContext();
                }
                catch (Exception e)
                {
                    error = e;
                }
            }));
            Assert.IsNull(error);
            Assert.AreSame(given, kept);

            // Two threads of one name: the second fetches after the first, while the first still runs.
            var fetched = new ObjectContext[2];
            // With two participants, the first wait makes the second thread fetch only after the
            // first has fetched, and the second wait keeps the first thread alive until then.
            var turn = new Barrier(2);
            Run(new Thread(() => { fetched[0] = EF.ObjectContextManager.GetObjectContext(); turn.SignalAndWait(10000); turn.SignalAndWait(10000); }) { Name = "Worker" },
                new Thread(() => { turn.SignalAndWait(10000); fetched[1] = EF.ObjectContextManager.GetObjectContext(); turn.SignalAndWait(10000); }) { Name = "Worker" });
            // Different instances show that contexts are kept per thread, not per thread name.
            Assert.AreNotSame(fetched[0], fetched[1]);
        }

        /// <summary>
        /// Starts every thread before joining any, so the threads run together; Join then waits for
        /// each one to end.
        /// </summary>
        private static void Run(params Thread[] threads)
        {
            Array.ForEach(threads, thread => thread.Start());
            Array.ForEach(threads, thread => thread.Join());
        }
    }
}
