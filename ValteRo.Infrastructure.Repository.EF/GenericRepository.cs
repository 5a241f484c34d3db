using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ValteRo.Domain.Model.Entities;
using ValteRo.Domain.Repository;
using System.Data.Objects;
using System.Data.Entity;

namespace ValteRo.Infrastructure.Repository.EF
{
    public class GenericRepository<T> : IGenericRepository<T> where T : EntityBase
    {
        /// <summary>
        /// Lazy loads the ObjectContext from the ObjectContextManager
        /// </summary>
        private ObjectContext ObjectContext
        {
            get
            {
                // Resolved on every access rather than cached, so each call uses whatever context
                // belongs to the current request or thread.
                return ObjectContextManager.GetObjectContext();
            }
        }

        public T Load(Expression<Func<T, bool>> whereCondition)
        {
            return GetQuery().Where(whereCondition).FirstOrDefault();
        }

        public IQueryable<T> GetQuery()
        {
            // Returns a new, unexecuted query on the shared context; it runs when enumerated, so
            // the context must still be alive then.
            return this.ObjectContext.CreateObjectSet<T>();
        }

        public void LoadProperty(T entity, Expression<Func<T, object>> selector)
        {
            this.ObjectContext.LoadProperty(entity, selector);
        }

        public List<T> GetAll()
        {
            return GetQuery().ToList();
        }

        public void Add(T entity)
        {
            // Entity sets are named after the root entity class below EntityBase, so a derived
            // type is added to its root's set rather than a set of its own name.
            this.ObjectContext.AddObject(GetBaseType(typeof(T)).Name, entity);
        }

        public void Delete(T entity)
        {
            this.ObjectContext.DeleteObject(entity);
        }

        /// <summary>
        /// Recursively finds the top most parent in the inheritance hierarchy of a type.
        /// </summary>
        /// <param name="type">The System.Type</param>
        /// <returns>The ultimate parent type in the inheritance hierarchy.</returns>
        private static Type GetBaseType(Type type)
        {
            // Walks up until the next parent would be EntityBase or there is none. With Order :
            // EntityBase the result is Order; with a type derived from Order it is still Order.
            Type baseType = type.BaseType;
            if (baseType != null && baseType != typeof(EntityBase))
            {
                return GetBaseType(type.BaseType);
            }
            return type;
        }

        /// <summary>
        /// This method is redundant for this repository because the result is the same
        /// even when the type is the result of inheritance.  But in the case of other database
        /// implementaions it could be usefull.
        /// </summary>
        /// <param name="type">The System.Type</param>
        /// <param name="baseType">Out paramenter will always contain the ultimate System.Type
        /// in the inheritance hierarchy of the type represented by the first paramter.</param>
        /// <returns>Indicates whether the type passed in was a result of inheritance.</returns>
        private static bool HasBaseType(Type type, out Type baseType)
        {
            // Returns true only when the type sits deeper than one level under EntityBase.
            baseType = GetBaseType(type);
            return baseType != type;
        }
    }
}
