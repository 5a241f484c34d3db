/*
 * Gives each entity type basic read and write access to a db4o object container held by an
 * injected manager. Reads filter GetQuery() with LINQ, while adds and deletes act on the manager's
 * container directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Db4objects.Db4o;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;

namespace ValteRo.Infrastructure.Repository.db40
{
    public partial class GenericRepository<T> : IGenericRepository<T> where T : EntityBase
    {
        protected IObjectContainerManager _objectContainerManager;

        public GenericRepository(IObjectContainerManager objectContainerManager)
        {
            _objectContainerManager = objectContainerManager;
        }

        public T Load(Expression<Func<T, bool>> whereCondition)
        {
            // Returns default(T) (null for entity classes) when no entity matches the condition.
            return GetQuery().Where(whereCondition).FirstOrDefault();
        }


        /// <summary>
        /// db4o's explicit loading: activates the entity and the objects it refers to in the shared
        /// container, so the selected property is loaded.
        /// </summary>
        public void LoadProperty(T entity, Expression<Func<T, object>> selector)
        {
            _objectContainerManager.ObjectContainer.Activate(entity, 2);
        }


        public List<T> GetAll()
        {
            return GetQuery().ToList();
        }

        public void Add(T entity)
        {
            // Store and Delete only stage the change in the container's transaction, and
            // RepositoryContext.SaveChanges commits it.
            _objectContainerManager.ObjectContainer.Store(entity);
        }

        public void Delete(T entity)
        {
            _objectContainerManager.ObjectContainer.Delete(entity);
        }
    }
}
