using System;
using ValteRo.Domain.Repository;
using ValteRo.Domain.Model.Entities;

namespace ValteRo.UI.Mvc.Tests
{
    /// <summary>
    /// In-memory context: the list holds every change already, so there is nothing to flush and a
    /// unit of work commit saves nothing.
    /// </summary>
    public class RepositoryContext : IRepositoryContext
    {
        #region IRepositoryContext Members

        public int SaveChanges()
        {
            return 0;
        }

        public void Terminate()
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        #endregion
    }
}
