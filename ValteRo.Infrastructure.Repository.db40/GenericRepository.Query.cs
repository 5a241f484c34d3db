using System.Linq;
using Db4objects.Db4o.Linq;
using ValteRo.Domain.Model.Entities;

namespace ValteRo.Infrastructure.Repository.db40
{
    public partial class GenericRepository<T> where T : EntityBase
    {
        /// <summary>
        /// A db4o LINQ query over the shared container; it runs when enumerated.
        /// </summary>
        public IQueryable<T> GetQuery()
        {
            return _objectContainerManager.ObjectContainer.AsQueryable<T>();
        }
    }
}
