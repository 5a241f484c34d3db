/*
 * Saves and ends the unit of work on the context that ObjectContextManager holds for the current
 * request or thread. Calling SaveChanges when no context exists creates an empty one first.
 */
using System.Data.Objects;
using ValteRo.Domain.Repository;

namespace ValteRo.Infrastructure.Repository.EF
{
    public class RepositoryContext : IRepositoryContext
    {
        private ObjectContext ObjectContext
        {
            get
            {
                return ObjectContextManager.GetObjectContext();
            }
        }

        public int SaveChanges()
        {
            return this.ObjectContext.SaveChanges();
        }

        public void Terminate()
        {
            // Passing null makes the manager remove and dispose the current context.
            ObjectContextManager.SetRepositoryContext(null);
        }
    }
}
