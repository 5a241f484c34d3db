/*
 * Exposes the db4o container that the repositories and RepositoryContext share.
 */
using Db4objects.Db4o;

namespace ValteRo.Infrastructure.Repository.db40
{
    public interface IObjectContainerManager
    {
        IObjectContainer ObjectContainer { get; set; }
    }
}
