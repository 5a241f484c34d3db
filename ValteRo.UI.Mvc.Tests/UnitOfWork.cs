using ValteRo.Application.Interfaces;
using ValteRo.Domain.Repository;

namespace ValteRo.UI.Mvc.Tests
{
    /// <summary>
    /// Commit passes straight to the context's SaveChanges, which for the in-memory context has
    /// nothing to flush.
    /// </summary>
    public class UnitOfWork : IUnitOfWork
    {
        private IRepositoryContext _repositoryContext;

        public UnitOfWork(IRepositoryContext repositoryContext)
        {
            _repositoryContext = repositoryContext;
        }

        public void Commit()
        {
            _repositoryContext.SaveChanges();
        }

        /// <summary>
        /// Left empty because nothing here holds resources to release.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
