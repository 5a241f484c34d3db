/*
 * Factory interface that hands out IUnitOfWork instances through its Create method.
 */
namespace ValteRo.Application.Interfaces
{
    public interface IUnitOfWorkFactory
    {
        IUnitOfWork Create();
    }
}
