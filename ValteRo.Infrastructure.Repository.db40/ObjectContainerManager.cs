using Db4objects.Db4o;
using System.Configuration;

namespace ValteRo.Infrastructure.Repository.db40
{
    public class ObjectContainerManager : IObjectContainerManager
    {
        /// <summary>
        /// Static, so every manager instance shares one container and one open file.
        /// </summary>
        private static IObjectContainer _objectContainer;

        private static readonly object _openLock = new object();

        public ObjectContainerManager()
        {
        }

        public IObjectContainer ObjectContainer
        {
            get
            {
                // Opened lazily on first access, using the "db40.path" app setting as the file
                // path; the lock lets only one of two first requests open it.
                lock (_openLock)
                {
                    if (_objectContainer == null)
                    {
                        _objectContainer = Db4oFactory.OpenFile(ConfigurationSettings.AppSettings["db40.path"]);
                    }
                }

                return _objectContainer;
            }
            // Replaces the container for all instances, since the field is static.
            set { _objectContainer = value; }
        }

    }
}
