// Stand-in for SQL Server Compact 4.0: System.Data.SqlServerCe.SqlCeProviderFactory, the ADO.NET
// provider factory registered under the invariant name "System.Data.SqlServerCe.4.0". As a service
// provider it hands the Entity Framework its DbProviderServices (SqlCeProviderServices). Its type
// initializer makes the EDM schema files available to the Entity Framework (EntitySchemaResources).
using System;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();

        static SqlCeProviderFactory()
        {
            EntitySchemaResources.Register();
        }

        public override DbCommand CreateCommand()
        {
            return new SqlCeCommand();
        }

        public override DbConnection CreateConnection()
        {
            return new SqlCeConnection();
        }

        public override DbParameter CreateParameter()
        {
            return new SqlCeParameter();
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            if (serviceType == typeof(DbProviderServices))
            {
                return SqlCeProviderServices.Instance;
            }
            return null;
        }
    }
}
