// Stand-in for SQL Server Compact 4.0: the DbProviderServices of its Entity Framework provider
// (invariant name "System.Data.SqlServerCe.4.0", manifest token "4.0"). Builds the SQLite commands of
// the command trees (SqlGenerator) and, for ObjectContext.CreateDatabase / DatabaseExists /
// DeleteDatabase, creates the database file with the tables of the store model.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Text;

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

        #region Database creation

        protected override string DbCreateDatabaseScript(string providerManifestToken, StoreItemCollection storeItemCollection)
        {
            return string.Join(";\n", CreateTableStatements(storeItemCollection)) + ";\n";
        }

        protected override void DbCreateDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            var sqlCeConnection = (SqlCeConnection)connection;
            using (var creating = new SqlCeConnection(sqlCeConnection.ConnectionString))
            {
                creating.CreateAndOpen();
                using (var transaction = creating.BeginTransaction())
                {
                    foreach (var statement in CreateTableStatements(storeItemCollection))
                    {
                        using (var command = new SqlCeCommand(statement, creating, transaction))
                        {
                            if (commandTimeout.HasValue)
                            {
                                command.CommandTimeout = commandTimeout.Value;
                            }
                            command.ExecuteNonQuery();
                        }
                    }
                    transaction.Commit();
                }
            }
        }

        protected override bool DbDatabaseExists(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            return File.Exists(SqlCeConnection.ParseDataSource(connection.ConnectionString));
        }

        protected override void DbDeleteDatabase(DbConnection connection, int? commandTimeout, StoreItemCollection storeItemCollection)
        {
            File.Delete(SqlCeConnection.ParseDataSource(connection.ConnectionString));
        }

        /// <summary>One CREATE TABLE per entity set, its foreign keys inside it (SQLite adds none later).</summary>
        private static IEnumerable<string> CreateTableStatements(StoreItemCollection storeItemCollection)
        {
            var statements = new List<string>();
            foreach (var container in storeItemCollection.GetItems<EntityContainer>())
            {
                var sets = container.BaseEntitySets.OfType<EntitySet>().ToList();
                var associations = container.BaseEntitySets.OfType<AssociationSet>().ToList();
                foreach (var set in sets)
                {
                    var columns = new List<string>();
                    var keyNames = set.ElementType.KeyMembers.Select(k => k.Name).ToList();
                    bool identityKey = false;
                    foreach (var property in set.ElementType.Properties)
                    {
                        var column = new StringBuilder(SqlGenerator.Quote(property.Name)).Append(' ');
                        bool integer = property.TypeUsage.EdmType.Name == "int" || property.TypeUsage.EdmType.Name == "bigint";
                        if (IsIdentity(property) && integer && keyNames.Count == 1 && keyNames[0] == property.Name)
                        {
                            // SQLite's rowid is the identity column.
                            column.Append("INTEGER PRIMARY KEY AUTOINCREMENT");
                            identityKey = true;
                        }
                        else
                        {
                            column.Append(StoreTypeName(property.TypeUsage));
                            if (!property.Nullable)
                            {
                                column.Append(" NOT NULL");
                            }
                        }
                        columns.Add(column.ToString());
                    }
                    if (!identityKey && keyNames.Count > 0)
                    {
                        columns.Add("PRIMARY KEY (" + string.Join(", ", keyNames.Select(SqlGenerator.Quote)) + ")");
                    }
                    foreach (var association in associations)
                    {
                        foreach (var constraint in association.ElementType.ReferentialConstraints)
                        {
                            var dependent = association.AssociationSetEnds[constraint.ToRole.Name].EntitySet;
                            if (dependent != set)
                            {
                                continue;
                            }
                            var principal = association.AssociationSetEnds[constraint.FromRole.Name].EntitySet;
                            var foreignKey = "CONSTRAINT " + SqlGenerator.Quote(association.Name) +
                                             " FOREIGN KEY (" + string.Join(", ", constraint.ToProperties.Select(p => SqlGenerator.Quote(p.Name))) + ")" +
                                             " REFERENCES " + SqlGenerator.TableName(principal) +
                                             " (" + string.Join(", ", constraint.FromProperties.Select(p => SqlGenerator.Quote(p.Name))) + ")";
                            if (((AssociationEndMember)constraint.FromRole).DeleteBehavior == OperationAction.Cascade)
                            {
                                foreignKey += " ON DELETE CASCADE";
                            }
                            columns.Add(foreignKey);
                        }
                    }
                    statements.Add("CREATE TABLE " + SqlGenerator.TableName(set) + " (\n    " + string.Join(",\n    ", columns) + "\n)");
                }
            }
            return statements;
        }

        private static bool IsIdentity(EdmProperty property)
        {
            // The store model keeps StoreGeneratedPattern as a facet of the column's type.
            Facet facet;
            return property.TypeUsage.Facets.TryGetValue("StoreGeneratedPattern", false, out facet) &&
                   string.Equals(Convert.ToString(facet.Value), "Identity", StringComparison.Ordinal);
        }

        /// <summary>The SQL CE type name with its facets, kept as the declared type of the column.</summary>
        private static string StoreTypeName(TypeUsage type)
        {
            string name = type.EdmType.Name;
            Facet facet;
            switch (name.ToLowerInvariant())
            {
                case "nvarchar":
                case "nchar":
                case "varbinary":
                case "binary":
                    if (type.Facets.TryGetValue("MaxLength", false, out facet) && facet.Value != null && !facet.IsUnbounded)
                    {
                        return name + "(" + Convert.ToString(facet.Value) + ")";
                    }
                    return name;
                case "numeric":
                case "decimal":
                    Facet scale;
                    if (type.Facets.TryGetValue("Precision", false, out facet) && facet.Value != null && !facet.IsUnbounded &&
                        type.Facets.TryGetValue("Scale", false, out scale) && scale.Value != null && !scale.IsUnbounded)
                    {
                        return name + "(" + Convert.ToString(facet.Value) + ", " + Convert.ToString(scale.Value) + ")";
                    }
                    return name;
                default:
                    return name;
            }
        }

        #endregion
    }
}
