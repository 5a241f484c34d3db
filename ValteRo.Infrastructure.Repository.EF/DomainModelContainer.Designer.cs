#pragma warning disable 1591

namespace ValteRo.Infrastructure.Repository.EF
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class DomainModelContainer : global::System.Data.Objects.ObjectContext
    {
        #region Constructors
    
            /// <summary>
            /// Initializes a new DomainModelContainer object using the connection string found in the 'DomainModelContainer' section of the application configuration file.
            /// </summary>
            public DomainModelContainer() : 
                    base("name=DomainModelContainer", "DomainModelContainer")
            {
            }
        
            /// <summary>
            /// Initialize a new DomainModelContainer object.
            /// </summary>
            public DomainModelContainer(string connectionString) : 
                    base(connectionString, "DomainModelContainer")
            {
            }
        
            /// <summary>
            /// Initialize a new DomainModelContainer object.
            /// </summary>
            public DomainModelContainer(global::System.Data.EntityClient.EntityConnection connection) : 
                    base(connection, "DomainModelContainer")
            {
            }
        #endregion
    }
}

#pragma warning restore 1591
