// Stand-in for SQL Server Compact 4.0: the SQL generation of its Entity Framework provider. Turns the
// store command trees the Entity Framework hands to a provider (query, insert, update, delete) into
// SQLite SQL. Every value of the tree other than integers and booleans becomes a command parameter.
//
// Each relational node becomes one SELECT level ("Rel": FROM, WHERE, GROUP BY, ORDER BY, LIMIT);
// a node that cannot be added to the level below it wraps that level as a sub-query. What a binding
// variable stands for is a symbol: a column (any SQL scalar) or a record of named symbols (an entity
// row, a projected row, the pair of inputs of a join).
using System;
using System.Collections.Generic;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;

namespace System.Data.SqlServerCe
{
    internal sealed class SqlGenerator
    {
        #region Symbols and SELECT levels

        private abstract class Sym
        {
        }

        /// <summary>A scalar; IsColumn when it is a plain column of a FROM item.</summary>
        private sealed class ColumnSym : Sym
        {
            internal readonly string Sql;
            internal readonly bool IsColumn;

            internal ColumnSym(string sql, bool isColumn)
            {
                Sql = sql;
                IsColumn = isColumn;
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
            internal bool FromIsJoin;
            /// <summary>The table and alias when FROM is one table (rows then have a rowid).</summary>
            internal string BaseTable;
            internal string BaseAlias;
            internal readonly List<string> Where = new List<string>();
            internal List<string> GroupBy;
            internal string OrderBy;
            internal string Limit;
            internal string Offset;
            internal bool Distinct;
            internal Sym Output;

            internal bool IsPlainFrom
            {
                get { return From != null && Where.Count == 0 && GroupBy == null && OrderBy == null && Limit == null && Offset == null && !Distinct; }
            }

            internal bool CanFilter
            {
                get { return GroupBy == null && Limit == null && Offset == null && !Distinct; }
            }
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
            var sql = new StringBuilder("INSERT INTO ").Append(table);
            if (tree.SetClauses.Count == 0)
            {
                sql.Append(" DEFAULT VALUES");
            }
            else
            {
                var columns = new List<string>();
                var values = new List<string>();
                foreach (DbSetClause clause in tree.SetClauses)
                {
                    columns.Add(Quote(((DbPropertyExpression)clause.Property).Property.Name));
                    values.Add(generator.Scalar(clause.Value));
                }
                sql.Append(" (").Append(string.Join(", ", columns)).Append(") VALUES (").Append(string.Join(", ", values)).Append(")");
            }
            if (tree.Returning != null)
            {
                // The generated values of the new row, found by its rowid.
                var items = new List<string>();
                generator.Flatten(generator.Value(tree.Returning), null, items, "t");
                sql.Append(";\nSELECT ").Append(string.Join(", ", items)).Append(" FROM ").Append(table)
                   .Append(" WHERE rowid = last_insert_rowid()");
                command.ColumnTypes = ColumnTypesOf(tree.Returning.ResultType, items.Count);
            }
            command.CommandText = sql.ToString();
        }

        internal static void GenerateUpdate(DbUpdateCommandTree tree, SqlCeCommand command)
        {
            var generator = new SqlGenerator(command);
            var target = ((DbScanExpression)tree.Target.Expression).Target;
            string table = TableName(target);
            generator.PushTarget(tree.Target);
            var sql = new StringBuilder("UPDATE ").Append(table).Append(" SET ");
            if (tree.SetClauses.Count == 0)
            {
                // Nothing to change, but the row must still be found (rows affected tell the
                // optimistic check): a column is set to itself.
                var first = Quote(target.ElementType.Members[0].Name);
                sql.Append(first).Append(" = ").Append(first);
            }
            else
            {
                var sets = new List<string>();
                foreach (DbSetClause clause in tree.SetClauses)
                {
                    sets.Add(Quote(((DbPropertyExpression)clause.Property).Property.Name) + " = " + generator.Scalar(clause.Value));
                }
                sql.Append(string.Join(", ", sets));
            }
            sql.Append(" WHERE ").Append(generator.Scalar(tree.Predicate));
            if (tree.Returning != null)
            {
                var items = new List<string>();
                generator.Flatten(generator.Value(tree.Returning), null, items, "t");
                sql.Append(";\nSELECT ").Append(string.Join(", ", items)).Append(" FROM ").Append(table)
                   .Append(" WHERE changes() > 0 AND ").Append(generator.KeyPredicate(tree.Predicate, tree.Target.VariableName, target.ElementType));
                command.ColumnTypes = ColumnTypesOf(tree.Returning.ResultType, items.Count);
            }
            command.CommandText = sql.ToString();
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

        internal static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        internal static string TableName(EntitySetBase set)
        {
            MetadataProperty property;
            if (set.MetadataProperties.TryGetValue("DefiningQuery", false, out property) && property.Value is string && ((string)property.Value).Length > 0)
            {
                return "(" + (string)property.Value + ")";
            }
            if (set.MetadataProperties.TryGetValue("Table", false, out property) && property.Value is string && ((string)property.Value).Length > 0)
            {
                return Quote((string)property.Value);
            }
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

        private void Push(string name1, Sym value1, string name2, Sym value2)
        {
            var scope = new Dictionary<string, Sym>();
            scope[name1] = value1;
            scope[name2] = value2;
            m_Scopes.Add(scope);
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
                record.Add(member.Name, new ColumnSym(Quote(member.Name), true));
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
                return new ColumnSym(alias + "." + Quote(unique), true);
            }
            var record = (RecordSym)sym;
            var mirror = new RecordSym();
            foreach (var field in record.Fields)
            {
                mirror.Add(field.Key, Flatten(field.Value, prefix == null ? field.Key : prefix + "_" + field.Key, items, alias, names));
            }
            return mirror;
        }

        private static bool AllColumns(Sym sym)
        {
            var column = sym as ColumnSym;
            if (column != null)
            {
                return column.IsColumn;
            }
            return ((RecordSym)sym).Fields.All(f => AllColumns(f.Value));
        }

        private string RenderSelect(Rel rel, List<string> items)
        {
            var sql = new StringBuilder("SELECT ");
            if (rel.Distinct)
            {
                sql.Append("DISTINCT ");
            }
            sql.Append(items.Count > 0 ? string.Join(", ", items) : "1 AS \"C\"");
            if (rel.From != null)
            {
                sql.Append(" FROM ").Append(rel.From);
            }
            if (rel.Where.Count > 0)
            {
                sql.Append(" WHERE ").Append(string.Join(" AND ", rel.Where));
            }
            if (rel.GroupBy != null && rel.GroupBy.Count > 0)
            {
                sql.Append(" GROUP BY ").Append(string.Join(", ", rel.GroupBy));
            }
            if (rel.OrderBy != null)
            {
                sql.Append(" ORDER BY ").Append(rel.OrderBy);
            }
            if (rel.Limit != null || rel.Offset != null)
            {
                sql.Append(" LIMIT ").Append(rel.Limit ?? "-1");
                if (rel.Offset != null)
                {
                    sql.Append(" OFFSET ").Append(rel.Offset);
                }
            }
            return sql.ToString();
        }

        private Rel Wrap(Rel rel)
        {
            string alias = NextAlias();
            var items = new List<string>();
            var output = Flatten(rel.Output, null, items, alias);
            return new Rel { From = "(" + RenderSelect(rel, items) + ") AS " + alias, Output = output };
        }

        /// <summary>A key of GROUP BY / ORDER BY: SQLite reads an integer literal there as a column number.</summary>
        private static string Key(string sql)
        {
            long number;
            return long.TryParse(sql, NumberStyles.Integer, CultureInfo.InvariantCulture, out number) ? "(" + sql + " + 0)" : sql;
        }

        private string SortKeys(IList<DbSortClause> keys)
        {
            return string.Join(", ", keys.Select(k => Key(Scalar(k.Expression)) + (k.Ascending ? " ASC" : " DESC")));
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
                case DbExpressionKind.InnerJoin:
                    return Join((DbJoinExpression)e, "INNER JOIN", false, false);
                case DbExpressionKind.LeftOuterJoin:
                    return Join((DbJoinExpression)e, "LEFT OUTER JOIN", false, true);
                case DbExpressionKind.FullOuterJoin:
                    return Join((DbJoinExpression)e, "FULL OUTER JOIN", true, true);
                case DbExpressionKind.CrossJoin:
                    return CrossJoin((DbCrossJoinExpression)e);
                case DbExpressionKind.Sort:
                    return Sort((DbSortExpression)e);
                case DbExpressionKind.Skip:
                    return Skip((DbSkipExpression)e);
                case DbExpressionKind.Limit:
                    return Limit((DbLimitExpression)e);
                case DbExpressionKind.Distinct:
                    return Distinct((DbDistinctExpression)e);
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.UnionAll:
                    return SetOperation((DbBinaryExpression)e, "UNION ALL");
                case DbExpressionKind.Intersect:
                    return SetOperation((DbBinaryExpression)e, "INTERSECT");
                case DbExpressionKind.Except:
                    return SetOperation((DbBinaryExpression)e, "EXCEPT");
                case DbExpressionKind.NewInstance:
                    return NewCollection((DbNewInstanceExpression)e);
                case DbExpressionKind.CrossApply:
                    return Apply((DbApplyExpression)e, false);
                case DbExpressionKind.OuterApply:
                    return Apply((DbApplyExpression)e, true);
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
                record.Add(member.Name, new ColumnSym(alias + "." + Quote(member.Name), true));
            }
            string table = TableName(e.Target);
            bool definingQuery = table.StartsWith("(", StringComparison.Ordinal);
            return new Rel { From = table + " AS " + alias, BaseTable = definingQuery ? null : table, BaseAlias = alias, Output = record };
        }

        private Rel Filter(DbFilterExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            if (!rel.CanFilter)
            {
                rel = Wrap(rel);
            }
            Push(e.Input.VariableName, rel.Output);
            rel.Where.Add(Scalar(e.Predicate));
            Pop();
            return rel;
        }

        private Rel Project(DbProjectExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            if (rel.Distinct)
            {
                rel = Wrap(rel);
            }
            Push(e.Input.VariableName, rel.Output);
            rel.Output = Value(e.Projection);
            Pop();
            return rel;
        }

        /// <summary>A FROM item; nullable for the side an outer join may fill with NULLs.</summary>
        private Rel FromItem(DbExpression e, bool mayBeJoin, bool nullable)
        {
            var rel = VisitRel(e);
            if (rel.IsPlainFrom && (mayBeJoin || !rel.FromIsJoin) && (!nullable || AllColumns(rel.Output)))
            {
                return rel;
            }
            return Wrap(rel);
        }

        private Rel Join(DbJoinExpression e, string keyword, bool leftNullable, bool rightNullable)
        {
            var left = FromItem(e.Left.Expression, true, leftNullable);
            var right = FromItem(e.Right.Expression, false, rightNullable);
            Push(e.Left.VariableName, left.Output, e.Right.VariableName, right.Output);
            string condition = Scalar(e.JoinCondition);
            Pop();
            var record = new RecordSym();
            record.Add(e.Left.VariableName, left.Output);
            record.Add(e.Right.VariableName, right.Output);
            return new Rel
            {
                From = left.From + " " + keyword + " " + right.From + " ON " + condition,
                FromIsJoin = true,
                Output = record
            };
        }

        private Rel CrossJoin(DbCrossJoinExpression e)
        {
            var from = new StringBuilder();
            var record = new RecordSym();
            for (int i = 0; i < e.Inputs.Count; i++)
            {
                var input = FromItem(e.Inputs[i].Expression, i == 0, false);
                if (i > 0)
                {
                    from.Append(" CROSS JOIN ");
                }
                from.Append(input.From);
                record.Add(e.Inputs[i].VariableName, input.Output);
            }
            return new Rel { From = from.ToString(), FromIsJoin = true, Output = record };
        }

        /// <summary>
        /// APPLY, which SQLite lacks: the applied rows must be rows of one table, found by rowid
        /// through the correlated sub-query (table AS t ON t.rowid IN (SELECT t.rowid ...)).
        /// </summary>
        private Rel Apply(DbApplyExpression e, bool outer)
        {
            var input = FromItem(e.Input.Expression, true, false);
            Push(e.Input.VariableName, input.Output);
            var applied = VisitRel(e.Apply.Expression);
            Pop();
            if (applied.BaseTable == null)
            {
                throw new NotSupportedException("APPLY is supported over the rows of one table only (SQLite has no correlated sub-query in FROM).");
            }
            string rowid = applied.BaseAlias + ".rowid";
            string rows = RenderSelect(applied, new List<string> { rowid });
            var output = outer ? NullWhenMissing(applied.Output, rowid) : applied.Output;
            var record = new RecordSym();
            record.Add(e.Input.VariableName, input.Output);
            record.Add(e.Apply.VariableName, output);
            return new Rel
            {
                From = input.From + (outer ? " LEFT OUTER JOIN " : " INNER JOIN ") + applied.BaseTable + " AS " + applied.BaseAlias +
                       " ON " + rowid + " IN (" + rows + ")",
                FromIsJoin = true,
                Output = record
            };
        }

        private static Sym NullWhenMissing(Sym sym, string rowid)
        {
            var column = sym as ColumnSym;
            if (column != null)
            {
                return column.IsColumn ? column : new ColumnSym("(CASE WHEN " + rowid + " IS NULL THEN NULL ELSE " + column.Sql + " END)", false);
            }
            var record = new RecordSym();
            foreach (var field in ((RecordSym)sym).Fields)
            {
                record.Add(field.Key, NullWhenMissing(field.Value, rowid));
            }
            return record;
        }

        private Rel Sort(DbSortExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            if (rel.Limit != null || rel.Offset != null || rel.Distinct)
            {
                rel = Wrap(rel);
            }
            Push(e.Input.VariableName, rel.Output);
            rel.OrderBy = SortKeys(e.SortOrder);
            Pop();
            return rel;
        }

        private Rel Skip(DbSkipExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            if (rel.Limit != null || rel.Offset != null || rel.Distinct)
            {
                rel = Wrap(rel);
            }
            Push(e.Input.VariableName, rel.Output);
            rel.OrderBy = SortKeys(e.SortOrder);
            Pop();
            rel.Offset = Scalar(e.Count);
            return rel;
        }

        private Rel Limit(DbLimitExpression e)
        {
            if (e.WithTies)
            {
                throw new NotSupportedException("SQLite has no TOP ... WITH TIES.");
            }
            var rel = VisitRel(e.Argument);
            if (rel.Limit != null)
            {
                rel = Wrap(rel);
            }
            rel.Limit = Scalar(e.Limit);
            return rel;
        }

        private Rel Distinct(DbDistinctExpression e)
        {
            var rel = VisitRel(e.Argument);
            if (rel.Limit != null || rel.Offset != null)
            {
                rel = Wrap(rel);
            }
            rel.OrderBy = null;
            rel.Distinct = true;
            rel.BaseTable = null;
            return rel;
        }

        private Rel GroupBy(DbGroupByExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            if (!rel.CanFilter)
            {
                rel = Wrap(rel);
            }
            rel.OrderBy = null;
            Push(e.Input.VariableName, rel.Output, e.Input.GroupVariableName, rel.Output);
            var keys = e.Keys.Select(Scalar).ToList();
            var aggregates = e.Aggregates.Select(Aggregate).ToList();
            Pop();
            var row = (RowType)((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType;
            var record = new RecordSym();
            for (int i = 0; i < keys.Count; i++)
            {
                record.Add(row.Properties[i].Name, new ColumnSym(keys[i], false));
            }
            for (int i = 0; i < aggregates.Count; i++)
            {
                record.Add(row.Properties[keys.Count + i].Name, new ColumnSym(aggregates[i], false));
            }
            rel.GroupBy = keys.Select(Key).ToList();
            rel.BaseTable = null;
            rel.Output = record;
            return rel;
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var functionAggregate = aggregate as DbFunctionAggregate;
            if (functionAggregate == null)
            {
                throw new NotSupportedException("The aggregate " + aggregate.GetType().Name + " is not supported.");
            }
            var arguments = string.Join(", ", functionAggregate.Arguments.Select(Scalar));
            return AggregateCall(functionAggregate.Function, arguments, functionAggregate.Distinct, aggregate.ResultType);
        }

        private static string AggregateCall(EdmFunction function, string arguments, bool distinct, TypeUsage resultType)
        {
            string prefix = distinct ? "DISTINCT " : string.Empty;
            if (function.NamespaceName != "Edm")
            {
                return function.Name + "(" + prefix + arguments + ")";
            }
            switch (function.Name)
            {
                case "Count":
                case "BigCount":
                    return "COUNT(" + prefix + arguments + ")";
                case "Sum":
                    return "SUM(" + prefix + arguments + ")";
                case "Min":
                    return "MIN(" + prefix + arguments + ")";
                case "Max":
                    return "MAX(" + prefix + arguments + ")";
                case "Avg":
                    var primitive = resultType.EdmType as PrimitiveType;
                    bool integral = primitive != null && (primitive.PrimitiveTypeKind == PrimitiveTypeKind.Int32 || primitive.PrimitiveTypeKind == PrimitiveTypeKind.Int64 ||
                                                          primitive.PrimitiveTypeKind == PrimitiveTypeKind.Int16 || primitive.PrimitiveTypeKind == PrimitiveTypeKind.Byte);
                    return integral ? "CAST(AVG(" + prefix + arguments + ") AS INTEGER)" : "AVG(" + prefix + arguments + ")";
                default:
                    throw new NotSupportedException("The aggregate function Edm." + function.Name + " is not supported.");
            }
        }

        private Rel SetOperation(DbBinaryExpression e, string keyword)
        {
            var left = VisitRel(e.Left);
            var right = VisitRel(e.Right);
            string alias = NextAlias();
            var leftItems = new List<string>();
            var output = Flatten(left.Output, null, leftItems, alias);
            var rightItems = new List<string>();
            Flatten(right.Output, null, rightItems, alias);
            string sql = "SELECT * FROM (" + RenderSelect(left, leftItems) + ") " + keyword + " SELECT * FROM (" + RenderSelect(right, rightItems) + ")";
            return new Rel { From = "(" + sql + ") AS " + alias, Output = output };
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
                return new ColumnSym("NULL", false);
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
            return new ColumnSym(Scalar(e), false);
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
                case DbExpressionKind.Like:
                    var like = (DbLikeExpression)e;
                    var sql = "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern);
                    if (like.Escape.ExpressionKind != DbExpressionKind.Null)
                    {
                        sql += " ESCAPE " + Scalar(like.Escape);
                    }
                    return sql + ")";
                case DbExpressionKind.Plus:
                    return Arithmetic((DbArithmeticExpression)e, " + ");
                case DbExpressionKind.Minus:
                    return Arithmetic((DbArithmeticExpression)e, " - ");
                case DbExpressionKind.Multiply:
                    return Arithmetic((DbArithmeticExpression)e, " * ");
                case DbExpressionKind.Divide:
                    return Arithmetic((DbArithmeticExpression)e, " / ");
                case DbExpressionKind.Modulo:
                    return Arithmetic((DbArithmeticExpression)e, " % ");
                case DbExpressionKind.UnaryMinus:
                    return "(-" + Scalar(((DbArithmeticExpression)e).Arguments[0]) + ")";
                case DbExpressionKind.Case:
                    return Case((DbCaseExpression)e);
                case DbExpressionKind.Cast:
                    return Cast((DbCastExpression)e);
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                case DbExpressionKind.Element:
                    return Element((DbElementExpression)e);
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + RenderSelect(VisitRel(((DbIsEmptyExpression)e).Argument), new List<string> { "1 AS \"C\"" }) + "))";
                case DbExpressionKind.Any:
                case DbExpressionKind.All:
                    return Quantifier((DbQuantifierExpression)e);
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

        private string Arithmetic(DbArithmeticExpression e, string op)
        {
            return "(" + Scalar(e.Arguments[0]) + op + Scalar(e.Arguments[1]) + ")";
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

        private string Element(DbElementExpression e)
        {
            var rel = VisitRel(e.Argument);
            var items = new List<string>();
            Flatten(rel.Output, null, items, "t");
            if (items.Count != 1)
            {
                throw new NotSupportedException("A single value is read from a sub-query of " + items.Count + " columns.");
            }
            return "(" + RenderSelect(rel, items) + ")";
        }

        private string Quantifier(DbQuantifierExpression e)
        {
            var rel = VisitRel(e.Input.Expression);
            if (!rel.CanFilter)
            {
                rel = Wrap(rel);
            }
            Push(e.Input.VariableName, rel.Output);
            string predicate = Scalar(e.Predicate);
            Pop();
            if (e.ExpressionKind == DbExpressionKind.Any)
            {
                rel.Where.Add(predicate);
                return "(EXISTS (" + RenderSelect(rel, new List<string> { "1 AS \"C\"" }) + "))";
            }
            rel.Where.Add("(NOT COALESCE(" + predicate + ", 0))");
            return "(NOT EXISTS (" + RenderSelect(rel, new List<string> { "1 AS \"C\"" }) + "))";
        }

        /// <summary>Of an update predicate, the equalities on the key columns (else the whole predicate).</summary>
        private string KeyPredicate(DbExpression predicate, string variable, EntityTypeBase type)
        {
            var found = new Dictionary<string, DbExpression>();
            CollectKeyEqualities(predicate, variable, found);
            if (type.KeyMembers.All(k => found.ContainsKey(k.Name)))
            {
                return string.Join(" AND ", type.KeyMembers.Select(k => "(" + Quote(k.Name) + " = " + Scalar(found[k.Name]) + ")"));
            }
            return Scalar(predicate);
        }

        private static void CollectKeyEqualities(DbExpression e, string variable, Dictionary<string, DbExpression> found)
        {
            if (e.ExpressionKind == DbExpressionKind.And)
            {
                CollectKeyEqualities(((DbBinaryExpression)e).Left, variable, found);
                CollectKeyEqualities(((DbBinaryExpression)e).Right, variable, found);
            }
            else if (e.ExpressionKind == DbExpressionKind.Equals)
            {
                var equals = (DbBinaryExpression)e;
                var property = equals.Left as DbPropertyExpression;
                var reference = property != null ? property.Instance as DbVariableReferenceExpression : null;
                if (reference != null && reference.VariableName == variable)
                {
                    found[property.Property.Name] = equals.Right;
                }
            }
        }

        #endregion

        #region Functions

        private string Function(DbFunctionExpression e)
        {
            var function = e.Function;
            if (e.Arguments.Count == 1 && e.Arguments[0].ResultType.EdmType is CollectionType)
            {
                // An aggregate over a sub-query.
                var rel = VisitRel(e.Arguments[0]);
                var items = new List<string>();
                string alias = NextAlias();
                var output = Flatten(rel.Output, null, items, alias) as ColumnSym;
                if (output == null || items.Count != 1)
                {
                    throw new NotSupportedException("The aggregate " + function.Name + " needs a sub-query of one column.");
                }
                return "(SELECT " + AggregateCall(function, output.Sql, false, e.ResultType) + " FROM (" + RenderSelect(rel, items) + ") AS " + alias + ")";
            }
            if (function.NamespaceName == "Edm" && (function.Name == "Contains" || function.Name == "StartsWith" || function.Name == "EndsWith"))
            {
                return Like(Scalar(e.Arguments[0]), e.Arguments[1], function.Name != "StartsWith", function.Name != "EndsWith");
            }
            var a = e.Arguments.Select(Scalar).ToList();
            if (function.NamespaceName != "Edm")
            {
                // A function of the store, called by its name.
                return function.Name + "(" + string.Join(", ", a) + ")";
            }
            switch (function.Name)
            {
                // Strings
                case "Concat": return "(" + a[0] + " || " + a[1] + ")";
                case "IndexOf": return "instr(" + a[1] + ", " + a[0] + ")";
                case "Left": return "substr(" + a[0] + ", 1, " + a[1] + ")";
                case "Right": return "substr(" + a[0] + ", max(length(" + a[0] + ") - (" + a[1] + ") + 1, 1))";
                case "Length": return "length(" + a[0] + ")";
                case "LTrim": return "ltrim(" + a[0] + ")";
                case "RTrim": return "rtrim(" + a[0] + ")";
                case "Trim": return "trim(" + a[0] + ")";
                case "Replace": return "replace(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "Substring": return "substr(" + a[0] + ", " + a[1] + ", " + a[2] + ")";
                case "ToLower": return "lower(" + a[0] + ")";
                case "ToUpper": return "upper(" + a[0] + ")";
                // Numbers
                case "Abs": return "abs(" + a[0] + ")";
                case "Ceiling": return "ceil(" + a[0] + ")";
                case "Floor": return "floor(" + a[0] + ")";
                case "Round": return a.Count == 1 ? "round(" + a[0] + ")" : "round(" + a[0] + ", " + a[1] + ")";
                case "Truncate": return "(trunc(" + a[0] + " * pow(10, " + a[1] + ")) / pow(10, " + a[1] + "))";
                case "Power": return "pow(" + a[0] + ", " + a[1] + ")";
                case "BitwiseAnd": return "(" + a[0] + " & " + a[1] + ")";
                case "BitwiseOr": return "(" + a[0] + " | " + a[1] + ")";
                case "BitwiseXor": return "((" + a[0] + " | " + a[1] + ") & ~(" + a[0] + " & " + a[1] + "))";
                case "BitwiseNot": return "(~" + a[0] + ")";
                // Dates, kept as 'yyyy-MM-dd HH:mm:ss.fff'
                case "Year": return DatePart("%Y", a[0]);
                case "Month": return DatePart("%m", a[0]);
                case "Day": return DatePart("%d", a[0]);
                case "Hour": return DatePart("%H", a[0]);
                case "Minute": return DatePart("%M", a[0]);
                case "Second": return DatePart("%S", a[0]);
                case "DayOfYear": return DatePart("%j", a[0]);
                case "Millisecond": return "CAST(substr(strftime('%f', " + a[0] + "), 4) AS INTEGER)";
                case "CurrentDateTime": return "strftime('%Y-%m-%d %H:%M:%f', 'now', 'localtime')";
                case "CurrentUtcDateTime": return "strftime('%Y-%m-%d %H:%M:%f', 'now')";
                case "TruncateTime": return "(date(" + a[0] + ") || ' 00:00:00.000')";
                case "CreateDateTime":
                    return "printf('%04d-%02d-%02d %02d:%02d:%06.3f', " + string.Join(", ", a) + ")";
                case "AddYears": return DateAdd(a[0], a[1], "years");
                case "AddMonths": return DateAdd(a[0], a[1], "months");
                case "AddDays": return DateAdd(a[0], a[1], "days");
                case "AddHours": return DateAdd(a[0], a[1], "hours");
                case "AddMinutes": return DateAdd(a[0], a[1], "minutes");
                case "AddSeconds": return DateAdd(a[0], a[1], "seconds");
                case "AddMilliseconds": return DateAdd(a[0], "(" + a[1] + ") / 1000.0", "seconds");
                case "DiffYears": return "(" + DatePart("%Y", a[1]) + " - " + DatePart("%Y", a[0]) + ")";
                case "DiffMonths":
                    return "((" + DatePart("%Y", a[1]) + " - " + DatePart("%Y", a[0]) + ") * 12 + " + DatePart("%m", a[1]) + " - " + DatePart("%m", a[0]) + ")";
                case "DiffDays": return "CAST(julianday(date(" + a[1] + ")) - julianday(date(" + a[0] + ")) AS INTEGER)";
                case "DiffHours": return DiffUnits(a[0], a[1], "%Y-%m-%d %H:00:00", 3600);
                case "DiffMinutes": return DiffUnits(a[0], a[1], "%Y-%m-%d %H:%M:00", 60);
                case "DiffSeconds": return DiffUnits(a[0], a[1], "%Y-%m-%d %H:%M:%S", 1);
                case "NewGuid":
                    return "(SELECT lower(substr(h, 1, 8) || '-' || substr(h, 9, 4) || '-4' || substr(h, 14, 3) || '-' || " +
                           "substr('89ab', 1 + (abs(random()) % 4), 1) || substr(h, 18, 3) || '-' || substr(h, 21, 12)) FROM (SELECT hex(randomblob(16)) AS h))";
                default:
                    throw new NotSupportedException("The canonical function Edm." + function.Name + " is not supported by this provider.");
            }
        }

        /// <summary>LIKE for Contains / StartsWith / EndsWith, with the searched text escaped.</summary>
        private string Like(string target, DbExpression search, bool anyBefore, bool anyAfter)
        {
            var constant = search as DbConstantExpression;
            string pattern;
            if (constant != null && constant.Value is string)
            {
                pattern = AddParameter((anyBefore ? "%" : string.Empty) + SqlCeProviderManifest.EscapeLike((string)constant.Value) + (anyAfter ? "%" : string.Empty), DbType.String);
            }
            else
            {
                string escaped = "replace(replace(replace(" + Scalar(search) + ", '~', '~~'), '%', '~%'), '_', '~_')";
                pattern = "(" + (anyBefore ? "'%' || " : string.Empty) + escaped + (anyAfter ? " || '%'" : string.Empty) + ")";
            }
            return "(" + target + " LIKE " + pattern + " ESCAPE '" + SqlCeProviderManifest.LikeEscapeChar + "')";
        }

        private static string DatePart(string format, string argument)
        {
            return "CAST(strftime('" + format + "', " + argument + ") AS INTEGER)";
        }

        private static string DateAdd(string date, string amount, string unit)
        {
            return "strftime('%Y-%m-%d %H:%M:%f', " + date + ", (" + amount + ") || ' " + unit + "')";
        }

        private static string DiffUnits(string from, string to, string truncation, int seconds)
        {
            return "((CAST(strftime('%s', strftime('" + truncation + "', " + to + ")) AS INTEGER) - CAST(strftime('%s', strftime('" + truncation + "', " + from + ")) AS INTEGER)) / " +
                   seconds.ToString(CultureInfo.InvariantCulture) + ")";
        }

        #endregion
    }
}
