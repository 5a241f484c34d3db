/*
 * Base repository for entities derived from EntityBase. Every member is virtual and throws
 * NotImplementedException, so a subclass works only for the members it overrides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;
using System.Linq.Expressions;

namespace ValteRo.UI.Mvc.Tests
{
    public class GenericRepository<T> : IGenericRepository<T> where T : EntityBase
    {
        #region IGenericRepository<T> Members

        public virtual T Load(Expression<Func<T, bool>> whereCondition)
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        /// <summary>
        /// CustomerRepository overrides this and builds Load, GetAll and its own query on it.
        /// </summary>
        public virtual IQueryable<T> GetQuery()
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        /// <summary>
        /// CustomerRepository does not override this, so calls reach this throw.
        /// </summary>
        public virtual void LoadProperty(T entity, Expression<Func<T, object>> selector)
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        public virtual List<T> GetAll()
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        /// <summary>
        /// Add and Delete have no in-memory override, so CustomerService's Add and Delete end here.
        /// </summary>
        public virtual void Add(T entity)
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        public virtual void Delete(T entity)
        {
            throw new NotImplementedException("Haven't done this yet sorry!");
        }

        #endregion
    }
}
