// Stand-in for SQL Server Compact 4.0: the SQL generation of its Entity Framework provider. Turns the
// store command trees the Entity Framework hands to a provider (query, insert, update, delete) into
// SQLite SQL. Every value of the tree other than integers and booleans becomes a command parameter.
//
// Only the node kinds of the program's queries are handled: the DAOs filter one table (key and
// column equalities, id lists, a list of partial serial numbers searched with IndexOf) and the
// Entity Framework projects the rows (the CONTACT types told apart by constants or CASE); the
// model has no store-generated columns. Any other kind is refused with NotSupportedException.
//
// The relational nodes build one SELECT level ("Rel": FROM, WHERE). What a binding variable stands
// for is a symbol: a column (any SQL scalar) or a record of named symbols (an entity row, a
// projected row).
using System;
using System.Collections.Generic;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Globalization;
using System.Text;

namespace System.Data.SqlServerCe
{
    internal sealed class SqlGenerator
    {
        #region Symbols and SELECT levels

        private abstract class Sym
        {
        }

        private sealed class ColumnSym : Sym
        {
            internal readonly string Sql;

            internal ColumnSym(string sql)
            {
                Sql = sql;
            }
        }

        private sealed class RecordSym : Sym
        {
            internal readonly List<KeyValuePair<string, Sym>> Fields = new List<KeyValuePair<string, Sym>>();

            internal void Add(string name, Sym value)
            {
                Fields.Add(new KeyValuePair<string, Sym>(name, value));
            }

            internal Sym Get(string name)
            {
                foreach (var field in Fields)
                {
                    if (field.Key == name)
                    {
                        return field.Value;
                    }
                }
                throw new NotSupportedException("The record has no member '" + name + "'.");
            }
        }

        private sealed class Rel
        {
            internal string From;
            internal readonly List<string> Where = new List<string>();
            internal Sym Output;
        }

        #endregion

        private readonly SqlCeCommand m_Command;
        private readonly List<Dictionary<string, Sym>> m_Scopes = new List<Dictionary<string, Sym>>();
        private int m_AliasCount;
        private int m_ParameterCount;

        private SqlGenerator(SqlCeCommand command)
        {
            m_Command = command;
        }

        #region Entry points

        internal static void GenerateQuery(DbQueryCommandTree tree, SqlCeCommand command)
        {
            var generator = new SqlGenerator(command);
            foreach (var parameter in tree.Parameters)
            {
                command.Parameters.Add(CreateParameter(parameter.Key, parameter.Value));
            }
            var rel = generator.VisitRel(tree.Query);
            var items = new List<string>();
            generator.Flatten(rel.Output, null, items, "t");
            command.CommandText = generator.RenderSelect(rel, items);
            command.ColumnTypes = ColumnTypesOf(((CollectionType)tree.Query.ResultType.EdmType).TypeUsage, items.Count);
        }

        internal static void GenerateInsert(DbInsertCommandTree tree, SqlCeCommand command)
        {
            var generator = new SqlGenerator(command);
            string table = TableName(((DbScanExpression)tree.Target.Expression).Target);
            generator.PushTarget(tree.Target);
            var columns = new List<string>();
            var values = new List<string>();
            foreach (DbSetClause clause in tree.SetClauses)
            {
                columns.Add(Quote(((DbPropertyExpression)clause.Property).Property.Name));
                values.Add(generator.Scalar(clause.Value));
            }
            command.CommandText = "INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", values) + ")";
        }

        internal static void GenerateUpdate(DbUpdateCommandTree tree, SqlCeCommand command)
        {
            var generator = new SqlGenerator(command);
            string table = TableName(((DbScanExpression)tree.Target.Expression).Target);
            generator.PushTarget(tree.Target);
            // The Entity Framework sends an update only with values to set: the model has no
            // concurrency or store-generated columns that would make it touch an unchanged row.
            var sets = new List<string>();
            foreach (DbSetClause clause in tree.SetClauses)
            {
                sets.Add(Quote(((DbPropertyExpression)clause.Property).Property.Name) + " = " + generator.Scalar(clause.Value));
            }
            command.CommandText = "UPDATE " + table + " SET " + string.Join(", ", sets) + " WHERE " + generator.Scalar(tree.Predicate);
        }

        internal static void GenerateDelete(DbDeleteCommandTree tree, SqlCeCommand command)
        {
            var generator = new SqlGenerator(command);
            string table = TableName(((DbScanExpression)tree.Target.Expression).Target);
            generator.PushTarget(tree.Target);
            command.CommandText = "DELETE FROM " + table + " WHERE " + generator.Scalar(tree.Predicate);
        }

        #endregion

        #region Helpers

        private static string Quote(string name)
        {
            // Names are quoted with double quotes and any embedded double quote is doubled, as
            // SQLite reads them, whereas the SQL Server Compact provider writes its identifiers in
            // square brackets.
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>The store model names each table by its entity set (no Table attribute, no defining query).</summary>
        private static string TableName(EntitySetBase set)
        {
            return Quote(set.Name);
        }

        private static SqlCeParameter CreateParameter(string name, TypeUsage type)
        {
            var parameter = new SqlCeParameter();
            parameter.ParameterName = name;
            var primitive = type.EdmType as PrimitiveType;
            if (primitive != null)
            {
                parameter.DbType = DbTypeOf(primitive.PrimitiveTypeKind);
            }
            return parameter;
        }

        private static DbType DbTypeOf(PrimitiveTypeKind kind)
        {
            switch (kind)
            {
                case PrimitiveTypeKind.Binary: return DbType.Binary;
                case PrimitiveTypeKind.Boolean: return DbType.Boolean;
                case PrimitiveTypeKind.Byte: return DbType.Byte;
                case PrimitiveTypeKind.DateTime: return DbType.DateTime;
                case PrimitiveTypeKind.Decimal: return DbType.Decimal;
                case PrimitiveTypeKind.Double: return DbType.Double;
                case PrimitiveTypeKind.Guid: return DbType.Guid;
                case PrimitiveTypeKind.Single: return DbType.Single;
                case PrimitiveTypeKind.SByte: return DbType.SByte;
                case PrimitiveTypeKind.Int16: return DbType.Int16;
                case PrimitiveTypeKind.Int32: return DbType.Int32;
                case PrimitiveTypeKind.Int64: return DbType.Int64;
                case PrimitiveTypeKind.String: return DbType.String;
                default: return DbType.Object;
            }
        }

        /// <summary>The CLR types of the columns a result of this type is flattened into.</summary>
        private static Type[] ColumnTypesOf(TypeUsage type, int count)
        {
            var types = new List<Type>();
            AddColumnTypes(type, types);
            return types.Count == count ? types.ToArray() : null;
        }

        private static void AddColumnTypes(TypeUsage type, List<Type> types)
        {
            var primitive = type.EdmType as PrimitiveType;
            if (primitive != null)
            {
                types.Add(primitive.ClrEquivalentType);
                return;
            }
            var row = type.EdmType as RowType;
            if (row != null)
            {
                foreach (var property in row.Properties)
                {
                    AddColumnTypes(property.TypeUsage, types);
                }
                return;
            }
            var entity = type.EdmType as EntityType;
            if (entity != null)
            {
                foreach (var property in entity.Properties)
                {
                    AddColumnTypes(property.TypeUsage, types);
                }
                return;
            }
            types.Add(null);
        }

        private string NextAlias()
        {
            return "t" + (m_AliasCount++).ToString(CultureInfo.InvariantCulture);
        }

        private string AddParameter(object value, DbType dbType)
        {
            var parameter = new SqlCeParameter();
            parameter.ParameterName = "@c" + (m_ParameterCount++).ToString(CultureInfo.InvariantCulture);
            parameter.DbType = dbType;
            parameter.Value = value;
            m_Command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }

        private void Push(string name, Sym value)
        {
            m_Scopes.Add(new Dictionary<string, Sym> { { name, value } });
        }

        private void Pop()
        {
            m_Scopes.RemoveAt(m_Scopes.Count - 1);
        }

        private Sym Lookup(string name)
        {
            for (int i = m_Scopes.Count - 1; i >= 0; i--)
            {
                Sym value;
                if (m_Scopes[i].TryGetValue(name, out value))
                {
                    return value;
                }
            }
            throw new NotSupportedException("The variable '" + name + "' is not bound.");
        }

        /// <summary>Binds the target of a DML tree to the bare columns of its table.</summary>
        private void PushTarget(DbExpressionBinding target)
        {
            var record = new RecordSym();
            foreach (var member in ((DbScanExpression)target.Expression).Target.ElementType.Members)
            {
                record.Add(member.Name, new ColumnSym(Quote(member.Name)));
            }
            Push(target.VariableName, record);
        }

        /// <summary>
        /// Lists the SELECT items of a symbol (sql AS name) and returns the symbol as seen from a
        /// FROM item named alias that selects those items.
        /// </summary>
        private Sym Flatten(Sym sym, string prefix, List<string> items, string alias)
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            return Flatten(sym, prefix, items, alias, names);
        }

        private Sym Flatten(Sym sym, string prefix, List<string> items, string alias, HashSet<string> names)
        {
            var column = sym as ColumnSym;
            if (column != null)
            {
                string name = prefix ?? "C";
                string unique = name;
                for (int i = 1; !names.Add(unique); i++)
                {
                    unique = name + i.ToString(CultureInfo.InvariantCulture);
                }
                items.Add(column.Sql + " AS " + Quote(unique));
                return new ColumnSym(alias + "." + Quote(unique));
            }
            var record = (RecordSym)sym;
            var mirror = new RecordSym();
            foreach (var field in record.Fields)
            {
                mirror.Add(field.Key, Flatten(field.Value, prefix == null ? field.Key : prefix + "_" + field.Key, items, alias, names));
            }
            return mirror;
        }

        private string RenderSelect(Rel rel, List<string> items)
        {
            var sql = new StringBuilder("SELECT ");
            sql.Append(items.Count > 0 ? string.Join(", ", items) : "1 AS \"C\"");
            if (rel.From != null)
            {
                sql.Append(" FROM ").Append(rel.From);
            }
            if (rel.Where.Count > 0)
            {
                sql.Append(" WHERE ").Append(string.Join(" AND ", rel.Where));
            }
            return sql.ToString();
        }

        #endregion

        #region Relational nodes

        private Rel VisitRel(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    return Scan((DbScanExpression)e);
                case DbExpressionKind.Filter:
                    return Filter((DbFilterExpression)e);
                case DbExpressionKind.Project:
                    return Project((DbProjectExpression)e);
                case DbExpressionKind.NewInstance:
                    return NewCollection((DbNewInstanceExpression)e);
                default:
                    throw new NotSupportedException("The expression kind " + e.ExpressionKind + " is not supported as a set of rows.");
            }
        }

        private Rel Scan(DbScanExpression e)
        {
            string alias = NextAlias();
            var record = new RecordSym();
            foreach (var member in e.Target.ElementType.Members)
            {
                record.Add(member.Name, new ColumnSym(alias + "." + Quote(member.Name)));
            }
            return new Rel { From = TableName(e.Target) + " AS " + alias, Output = record };
        }

        private Rel Filter(DbFilterExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            Push(e.Input.VariableName, rel.Output);
            rel.Where.Add(Scalar(e.Predicate));
            Pop();
            return rel;
        }

        private Rel Project(DbProjectExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            Push(e.Input.VariableName, rel.Output);
            rel.Output = Value(e.Projection);
            Pop();
            return rel;
        }

        private Rel NewCollection(DbNewInstanceExpression e)
        {
            var collection = e.ResultType.EdmType as CollectionType;
            if (collection == null)
            {
                throw new NotSupportedException("A new instance of " + e.ResultType + " is not a set of rows.");
            }
            string alias = NextAlias();
            var selects = new List<string>();
            Sym output = null;
            foreach (var element in e.Arguments)
            {
                var items = new List<string>();
                var mirror = Flatten(Value(element), null, items, alias);
                output = output ?? mirror;
                selects.Add("SELECT " + string.Join(", ", items));
            }
            if (output == null)
            {
                // An empty set: one row of NULLs, filtered out.
                var items = new List<string>();
                output = Flatten(NullsOf(collection.TypeUsage), null, items, alias);
                selects.Add("SELECT " + string.Join(", ", items) + " WHERE 0");
            }
            return new Rel { From = "(" + string.Join(" UNION ALL ", selects) + ") AS " + alias, Output = output };
        }

        private static Sym NullsOf(TypeUsage type)
        {
            var row = type.EdmType as RowType;
            if (row == null)
            {
                return new ColumnSym("NULL");
            }
            var record = new RecordSym();
            foreach (var property in row.Properties)
            {
                record.Add(property.Name, NullsOf(property.TypeUsage));
            }
            return record;
        }

        #endregion

        #region Values and scalars

        private Sym Value(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.VariableReference:
                    return Lookup(((DbVariableReferenceExpression)e).VariableName);
                case DbExpressionKind.Property:
                    var property = (DbPropertyExpression)e;
                    var instance = Value(property.Instance) as RecordSym;
                    if (instance == null)
                    {
                        throw new NotSupportedException("The member " + property.Property.Name + " is read from a value that is not a record.");
                    }
                    return instance.Get(property.Property.Name);
                case DbExpressionKind.Null:
                    if (e.ResultType.EdmType is RowType)
                    {
                        return NullsOf(e.ResultType);
                    }
                    break;
                case DbExpressionKind.NewInstance:
                    var newInstance = (DbNewInstanceExpression)e;
                    var structural = newInstance.ResultType.EdmType as StructuralType;
                    if (structural != null)
                    {
                        var record = new RecordSym();
                        var members = structural.Members;
                        for (int i = 0; i < newInstance.Arguments.Count; i++)
                        {
                            record.Add(members[i].Name, Value(newInstance.Arguments[i]));
                        }
                        return record;
                    }
                    break;
            }
            return new ColumnSym(Scalar(e));
        }

        private string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Constant((DbConstantExpression)e);
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.VariableReference:
                case DbExpressionKind.Property:
                    var sym = Value(e);
                    var column = sym as ColumnSym;
                    if (column == null)
                    {
                        throw new NotSupportedException("A record is used where SQL needs a single value.");
                    }
                    return column.Sql;
                case DbExpressionKind.Equals:
                    return Binary((DbBinaryExpression)e, " = ");
                case DbExpressionKind.NotEquals:
                    return Binary((DbBinaryExpression)e, " <> ");
                case DbExpressionKind.LessThan:
                    return Binary((DbBinaryExpression)e, " < ");
                case DbExpressionKind.LessThanOrEquals:
                    return Binary((DbBinaryExpression)e, " <= ");
                case DbExpressionKind.GreaterThan:
                    return Binary((DbBinaryExpression)e, " > ");
                case DbExpressionKind.GreaterThanOrEquals:
                    return Binary((DbBinaryExpression)e, " >= ");
                case DbExpressionKind.And:
                    return Binary((DbBinaryExpression)e, " AND ");
                case DbExpressionKind.Or:
                    return Binary((DbBinaryExpression)e, " OR ");
                case DbExpressionKind.Not:
                    return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Case:
                    return Case((DbCaseExpression)e);
                case DbExpressionKind.Cast:
                    return Cast((DbCastExpression)e);
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + RenderSelect(VisitRel(((DbIsEmptyExpression)e).Argument), new List<string> { "1 AS \"C\"" }) + "))";
                default:
                    throw new NotSupportedException("The expression kind " + e.ExpressionKind + " is not supported in SQL Server Compact queries.");
            }
        }

        private string Constant(DbConstantExpression e)
        {
            var value = e.Value;
            if (value is bool)
            {
                return ((bool)value) ? "1" : "0";
            }
            if (value is byte || value is sbyte || value is short || value is int || value is long)
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            var primitive = e.ResultType.EdmType as PrimitiveType;
            return AddParameter(value, primitive != null ? DbTypeOf(primitive.PrimitiveTypeKind) : StoreValues.DbTypeOf(value));
        }

        private string Binary(DbBinaryExpression e, string op)
        {
            return "(" + Scalar(e.Left) + op + Scalar(e.Right) + ")";
        }

        private string Case(DbCaseExpression e)
        {
            var sql = new StringBuilder("(CASE");
            for (int i = 0; i < e.When.Count; i++)
            {
                sql.Append(" WHEN ").Append(Scalar(e.When[i])).Append(" THEN ").Append(Scalar(e.Then[i]));
            }
            if (e.Else != null && e.Else.ExpressionKind != DbExpressionKind.Null)
            {
                sql.Append(" ELSE ").Append(Scalar(e.Else));
            }
            return sql.Append(" END)").ToString();
        }

        private string Cast(DbCastExpression e)
        {
            string argument = Scalar(e.Argument);
            var primitive = e.ResultType.EdmType as PrimitiveType;
            if (primitive == null)
            {
                throw new NotSupportedException("Cast to " + e.ResultType + " is not supported.");
            }
            switch (primitive.PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.Boolean:
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Int64:
                    return "CAST(" + argument + " AS INTEGER)";
                case PrimitiveTypeKind.Single:
                case PrimitiveTypeKind.Double:
                case PrimitiveTypeKind.Decimal:
                    return "CAST(" + argument + " AS REAL)";
                case PrimitiveTypeKind.String:
                    return "CAST(" + argument + " AS TEXT)";
                case PrimitiveTypeKind.Binary:
                    return "CAST(" + argument + " AS BLOB)";
                default:
                    // Guid and DateTime are kept as text already (see StoreValues).
                    return argument;
            }
        }

        #endregion

        #region Functions

        private string Function(DbFunctionExpression e)
        {
            // The one canonical function of the DAOs' queries: String.Contains over a value that is
            // no constant (InstallationDAO's partial serial numbers) comes as IndexOf(...) > 0.
            var function = e.Function;
            if (function.NamespaceName == "Edm" && function.Name == "IndexOf")
            {
                return "instr(" + Scalar(e.Arguments[1]) + ", " + Scalar(e.Arguments[0]) + ")";
            }
            // Any function other than Edm.IndexOf throws NotSupportedException here, whereas the
            // SQL Server Compact provider translates the Entity Framework's canonical functions
            // (string, math, date and time, and others) into its own SQL.
            throw new NotSupportedException("The function " + function.NamespaceName + "." + function.Name + " is not supported by this provider.");
        }

        #endregion
    }
}
