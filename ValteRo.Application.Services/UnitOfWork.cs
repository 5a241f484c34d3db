/*
 * Lets callers save pending repository changes through the unit-of-work interface; Commit and
 * SaveChanges both reach the context's SaveChanges.
 */
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Repository;

namespace ValteRo.Application.Services
{
    public class UnitOfWork : IUnitOfWork
    {
        private IRepositoryContext _repositoryContext;

        public UnitOfWork(IRepositoryContext repositoryContext)
        {
            _repositoryContext = repositoryContext;
        }
        public int SaveChanges()
        {
            return _repositoryContext.SaveChanges();
        }

        /// <summary>
        /// Discards the count returned by SaveChanges.
        /// </summary>
        public void Commit()
        {
            SaveChanges();
        }

        /// <summary>
        /// Releases nothing, and does not dispose the repository context.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
