/*
 * Creates units of work by resolving IUnitOfWork from the global service locator, which must be
 * configured first.
 */
using ValteRo.Application.Interfaces;
using CommonServiceLocator;

namespace ValteRo.Application.Impl
{
    public class UnitOfWorkFactory : IUnitOfWorkFactory
    {
        public IUnitOfWork Create()
        {
            return ServiceLocator.Current.GetInstance<IUnitOfWork>();
        }
    }
}
