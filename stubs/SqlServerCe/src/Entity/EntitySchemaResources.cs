// Stand-in for SQL Server Compact 4.0: part of what its Entity Framework provider needs on this
// platform. Mono's System.Data.Entity carries none of the EDM schema files it validates the model and
// provider manifest against (resources System.Data.Resources.*.xsd), so no EF model loads. When that
// assembly asks for one and has none, the same resource is taken from the EntityFramework 6 package's
// assembly (EntityFramework.dll, copied beside this one), which carries these files under the same
// names. Registered by SqlCeProviderFactory: the Entity Framework resolves the provider factory of a
// connection before it loads the model.
using System;
using System.IO;
using System.Reflection;

namespace System.Data.SqlServerCe
{
    internal static class EntitySchemaResources
    {
        private const string ResourcePrefix = "System.Data.Resources.";
        private const string SchemaAssemblyName = "EntityFramework, Version=6.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089";

        private static Assembly s_SchemaAssembly;

        internal static void Register()
        {
            AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
        }

        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            var requesting = args.RequestingAssembly;
            if (args.Name == null || !args.Name.StartsWith(ResourcePrefix, StringComparison.Ordinal) ||
                requesting == null || requesting.GetName().Name != "System.Data.Entity")
            {
                return null;
            }
            var schemaAssembly = SchemaAssembly();
            if (schemaAssembly == null || schemaAssembly.GetManifestResourceInfo(args.Name) == null)
            {
                return null;
            }
            return schemaAssembly;
        }

        private static Assembly SchemaAssembly()
        {
            if (s_SchemaAssembly == null)
            {
                try
                {
                    s_SchemaAssembly = Assembly.Load(SchemaAssemblyName);
                }
                catch (IOException)
                {
                    var beside = Path.Combine(Path.GetDirectoryName(typeof(EntitySchemaResources).Assembly.Location), "EntityFramework.dll");
                    if (File.Exists(beside))
                    {
                        s_SchemaAssembly = Assembly.LoadFrom(beside);
                    }
                }
            }
            return s_SchemaAssembly;
        }
    }
}
