/*
 * Each Create call pairs a new UnitOfWork with its own new RepositoryContext.
 */
using ValteRo.Application.Interfaces;

namespace ValteRo.UI.Mvc.Tests
{
    public class UnitOfWorkFactory : IUnitOfWorkFactory
    {
        public IUnitOfWork Create()
        {
            return new UnitOfWork(new RepositoryContext());
        }
    }
}
