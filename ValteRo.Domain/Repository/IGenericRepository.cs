/*
 * Generic repository contract for EntityBase descendants: load one entity by predicate, build a
 * query, list all, add, delete, and fill one property of an entity already loaded. In the EF
 * tests, adds and deletes reach the store only when the shared repository context saves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ValteRo.Domain.Model.Entities;

namespace ValteRo.Domain.Repository
{
    public interface IGenericRepository<T> where T : EntityBase
    {
        T Load(Expression<Func<T, bool>> whereCondition);

        IQueryable<T> GetQuery();

        void LoadProperty(T entity, Expression<Func<T, object>> selector);

        List<T> GetAll();

        void Add(T entity);

        void Delete(T entity);
    }
}
