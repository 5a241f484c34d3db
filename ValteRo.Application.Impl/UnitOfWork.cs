/*
 * Commits pending changes by calling SaveChanges on the repository context supplied at
 * construction; UnitOfWorkFactory resolves instances from the service locator.
 */
using ValteRo.Application.Interfaces;
using ValteRo.Domain.Repository;

namespace ValteRo.Application.Impl
{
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

        public void Dispose()
        {
            
        }
    }
}
