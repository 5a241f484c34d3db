/*
 * Keeps one ObjectContext per web request or, outside a web request, per thread, and creates it on
 * first demand. GetObjectContext looks up the current context and, if none is stored, builds and
 * stores a new ValteRoContext. SetRepositoryContext replaces the stored context or, given null,
 * removes and disposes it. Each operation picks its storage by checking HttpContext.Current on
 * every call: the request's Items collection when it is set, otherwise a shared, locked Hashtable
 * keyed by thread name and managed thread id.
 */
using System.Data.Objects;
using System.Threading;
using System.Collections;
using System.Web;

namespace ValteRo.Infrastructure.Repository.EF
{
    public static class ObjectContextManager
    {
        /// <summary>
        /// BuildHttpContextName returns this key unchanged, so each request holds at most one
        /// context under it.
        /// </summary>
        const string OBJECT_CONTEXT_KEY = "ValteRo.Infrastructure.Repository.EF.ObjectContext";

        /// <summary>
        /// Repeated calls within one request or thread return the same instance, so its change
        /// tracking is shared until it is removed.
        /// </summary>
        public static ObjectContext GetObjectContext()
        {
            var objectContext = GetCurrentObjectContext();

            if (objectContext == null)
            {
                objectContext = new ValteRoContext();
                StoreCurrentObjectContext(objectContext);
            }

            return objectContext;
        }

        public static object GetRepositoryContext()
        {
            return GetObjectContext();
        }

        /// <summary>
        /// An ObjectContext replaces the stored one without disposing the previous one, and any
        /// other non-null object is ignored.
        /// </summary>
        public static void SetRepositoryContext(object repositoryContext)
        {
            if (repositoryContext == null)
            {
                RemoveCurrentObjectContext();
                return;
            }

            if (repositoryContext is ObjectContext)
            {
                StoreCurrentObjectContext((ObjectContext)repositoryContext);
            }
        }

        private static ObjectContext GetCurrentObjectContext()
        {
            ObjectContext objectContext = null;
            // Because this check runs on each call, code inside a request and code outside it on
            // the same thread see different contexts.
            if (HttpContext.Current == null)
                objectContext = GetCurrentThreadObjectContext();
            else
                objectContext = GetCurrentHttpContextObjectContext();

            return objectContext;
        }

        private static void StoreCurrentObjectContext(ObjectContext objectContext)
        {
            if (HttpContext.Current == null)
                StoreCurrentThreadObjectContext(objectContext);
            else
                StoreCurrentHttpContextObjectContext(objectContext);
        }
        
        private static void RemoveCurrentObjectContext()
        {
            if (HttpContext.Current == null)
                RemoveCurrentThreadObjectContext();
            else
                RemoveCurrentHttpContextObjectContext();
        }

        #region Web
        private static ObjectContext GetCurrentHttpContextObjectContext()
        {
            ObjectContext objectContext = null;

            if (HttpContext.Current.Items.Contains(BuildHttpContextName()))
                objectContext = (ObjectContext)HttpContext.Current.Items[BuildHttpContextName()];

            return objectContext;
        }

        private static void StoreCurrentHttpContextObjectContext(ObjectContext objectContext)
        {
            // The indexer is used when the key already exists because Add on a dictionary rejects
            // a duplicate key.
            if (HttpContext.Current.Items.Contains(BuildHttpContextName()))
                HttpContext.Current.Items[BuildHttpContextName()] = objectContext;
            else
                HttpContext.Current.Items.Add(BuildHttpContextName(), objectContext);
        }

        private static void RemoveCurrentHttpContextObjectContext()
        {
            var objectContext = GetCurrentHttpContextObjectContext();
            
            if (objectContext != null)
            {
                // The entry is removed before disposal, so a later GetObjectContext in this
                // request builds a new context instead of returning the disposed one.
                HttpContext.Current.Items.Remove(BuildHttpContextName());
                objectContext.Dispose();
            }
        }
        #endregion

        #region thread
        /// <summary>
        /// Shared by all threads, so every read and write locks its SyncRoot; entries stay until
        /// RemoveCurrentThreadObjectContext deletes them.
        /// </summary>
        static readonly Hashtable _threadObjectContexts = new Hashtable();
        private static ObjectContext GetCurrentThreadObjectContext()
        {
            ObjectContext objectContext = null;

            // A thread without a name gets a fresh GUID name, and no lookup is made since nothing
            // could be stored under the new name yet. The name is then also part of the storage key.
            if (Thread.CurrentThread.Name == null)
            {
                Thread.CurrentThread.Name = System.Guid.NewGuid().ToString();
            }
            /**
             * When Thread.CurrentThread.Name is null, just create a new ObjectContext because the IIS host has changed threads i.e
             *  Thread B = IIS CLIENT A 
             *  Thread D = IIS CLIENT B 
             **/
            else
            {
                lock (_threadObjectContexts.SyncRoot)
                {
                    // The Hashtable indexer yields null for a missing key, so a named thread with
                    // nothing stored also gets null here.
                    objectContext = (ObjectContext)_threadObjectContexts[BuildContextThreadName()];
                }
            }

            return objectContext;
        }
        
        private static void StoreCurrentThreadObjectContext(ObjectContext objectContext)
        {
            lock (_threadObjectContexts.SyncRoot)
            {
                if (_threadObjectContexts.Contains(BuildContextThreadName()))
                    _threadObjectContexts[BuildContextThreadName()] = objectContext;
                else
                    _threadObjectContexts.Add(BuildContextThreadName(), objectContext);
            }
        }

        private static void RemoveCurrentThreadObjectContext()
        {
            ObjectContext objContext;

            lock (_threadObjectContexts.SyncRoot)
            {
                if (_threadObjectContexts.Contains(BuildContextThreadName()))
                {
                    objContext = (ObjectContext)_threadObjectContexts[BuildContextThreadName()];
                    if (objContext != null)
                    {
                        objContext.Dispose();
                    }
                    // The key is removed even when its stored value was null.
                    _threadObjectContexts.Remove(BuildContextThreadName());
                }
            }
        }
        #endregion

        /// <summary>
        /// Names a thread that has no name yet, as GetCurrentThreadObjectContext does; the thread's id
        /// keeps two running threads of one name apart.
        /// </summary>
        private static string BuildContextThreadName()
        {
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = System.Guid.NewGuid().ToString();
            // For example, a thread given the GUID name g with managed id 7 gets the key "g#7".
            return Thread.CurrentThread.Name + "#" + Thread.CurrentThread.ManagedThreadId;
        }

        private static string BuildHttpContextName()
        {
            return OBJECT_CONTEXT_KEY;
        }

    }
}
