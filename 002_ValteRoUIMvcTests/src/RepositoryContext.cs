using System;
using ValteRo.Domain.Repository;
using ValteRo.Domain.Model.Entities;

namespace ValteRo.UI.Mvc.Tests
{
    /// <summary>
    /// In-memory context that cannot save, so any unit of work commit fails with
    /// NotImplementedException.
    /// </summary>
    public class RepositoryContext : IRepositoryContext
    {
        #region IRepositoryContext Members

        public int SaveChanges()
        {
            throw new NotImplementedException("Fail, need to implement SaveChanges for in memory repository");
        }

        public void Terminate()
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        #endregion
    }
}
