using System;
using Db4objects.Db4o;
using ValteRo.Domain.Repository;

namespace ValteRo.Infrastructure.Repository.db40
{
    public class RepositoryContext : IRepositoryContext
    {
        private IObjectContainerManager _objectContainerManager;
        public RepositoryContext(IObjectContainerManager objectContainerManager)
        {
            _objectContainerManager = objectContainerManager;
        }

        /// <summary>
        /// Returns 0 when the commit succeeds; when it throws, the pending changes are rolled back and
        /// -1 is returned.
        /// </summary>
        public int SaveChanges()
        {
            try
            {
                _objectContainerManager.ObjectContainer.Commit();
                return 0;
            }
            catch (Exception)
            {
                _objectContainerManager.ObjectContainer.Rollback();
                return -1;
            }
        }

        /// <summary>
        /// Closes the shared container, which affects every repository using the same manager.
        /// </summary>
        public void Terminate()
        {
            _objectContainerManager.ObjectContainer.Close();
        }
    }
}
