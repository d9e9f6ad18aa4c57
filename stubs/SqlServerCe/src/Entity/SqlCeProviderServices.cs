// Stand-in for SQL Server Compact 4.0: the DbProviderServices of its Entity Framework provider
// (invariant name "System.Data.SqlServerCe.4.0", manifest token "4.0"). Builds the SQLite commands of
// the command trees (SqlGenerator).
using System;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;

namespace System.Data.SqlServerCe
{
    internal sealed class SqlCeProviderServices : DbProviderServices
    {
        internal static readonly SqlCeProviderServices Instance = new SqlCeProviderServices();

        private const string ManifestToken = "4.0";

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return ManifestToken;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            if (manifestToken != ManifestToken)
            {
                throw new ProviderIncompatibleException("The provider manifest token '" + manifestToken + "' is not known; use '" + ManifestToken + "'.");
            }
            return new SqlCeProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            return CreateCommandDefinition(CreateCommand(commandTree));
        }

        private static SqlCeCommand CreateCommand(DbCommandTree commandTree)
        {
            var command = new SqlCeCommand();
            if (commandTree is DbQueryCommandTree)
            {
                SqlGenerator.GenerateQuery((DbQueryCommandTree)commandTree, command);
            }
            else if (commandTree is DbInsertCommandTree)
            {
                SqlGenerator.GenerateInsert((DbInsertCommandTree)commandTree, command);
            }
            else if (commandTree is DbUpdateCommandTree)
            {
                SqlGenerator.GenerateUpdate((DbUpdateCommandTree)commandTree, command);
            }
            else if (commandTree is DbDeleteCommandTree)
            {
                SqlGenerator.GenerateDelete((DbDeleteCommandTree)commandTree, command);
            }
            else
            {
                // DbFunctionCommandTree: SQL CE has no stored procedures.
                throw new NotSupportedException("SQL Server Compact has no stored procedures: " + commandTree.GetType().Name + " is not supported.");
            }
            return command;
        }
    }
}
