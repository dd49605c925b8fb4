/*
 * Turns an entity command tree into one SQL text plus the parameters that text needs. GenerateSql
 * builds a new generator for each call, so the alias counter, the column-name table and the
 * variable bindings last for one statement only. Relational expressions are folded bottom-up into
 * SqlSelectStatement objects: each clause joins its input's statement when it can, and otherwise
 * the input is first wrapped as a derived table. Scalar expressions reach columns through variable
 * bindings, which Bind sets before a clause's inner expressions are read and Unbind clears
 * afterward. The fragment tree becomes text only at the end, when WriteSql runs against a
 * SqlWriter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Common.CommandTrees.ExpressionBuilder;
using System.Data.Metadata.Edm;
using System.Globalization;
using System.Text;

namespace Veltalin.Data.SqlClient.Entity
{
    /// <summary>
    /// Writes the server's SQL for the command trees that System.Data.Entity hands the provider:
    /// queries (scan, filter, project, join, sort, skip and top, distinct, group by and aggregates,
    /// set operations, functions), insert, update and delete with their returning columns, and
    /// stored procedure calls. The values that insert, update and delete write go out as
    /// parameters; the constants of a query are written into its text.
    /// </summary>
    internal sealed class SqlGenerator
    {
        /// <summary>
        /// Used for every number written into SQL text or into an alias name, so the output does
        /// not depend on the machine's culture.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// Every column name used in the statement, with the last suffix a renamed column took.
        /// </summary>
        private readonly Dictionary<string, int> allColumnNames = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// WithAliases enters each output name here with 0, and nothing in this class changes that
        /// count later. The generator is passed to WriteSql, so the fragments can read this table
        /// while they write. Names compare without case, so "Id" and "ID" share one entry.
        /// </summary>
        internal Dictionary<string, int> AllColumnNames
        {
            get { return allColumnNames; }
        }

        // The columns each bound variable of the tree stands for.
        private readonly Dictionary<string, List<SqlColumn>> variables = new Dictionary<string, List<SqlColumn>>(StringComparer.Ordinal);
        /// <summary>
        /// One counter serves every prefix, so no two aliases in a statement match: the first
        /// NewAlias("Extent") gives Extent1, and a later NewAlias("T") gives T2, never T1.
        /// </summary>
        private int aliasCount;
        // Set for insert, update and delete: their constants become parameters.
        private List<DbParameter> parameters;

        /// <summary>
        /// Instances come only from GenerateSql, one for each command tree.
        /// </summary>
        private SqlGenerator()
        {
        }

        /// <summary>
        /// Picks the builder by the tree's runtime type. Queries keep their constants as literals
        /// and leave parameters null. Insert, update and delete first get an empty list, so that
        /// Constant turns each of their constants into a parameter. A function tree yields only the
        /// procedure name, schema-qualified when a schema is given. Any other tree type throws
        /// NotSupportedException before anything is written.
        /// </summary>
        internal static string GenerateSql(DbCommandTree tree, out List<DbParameter> parameters, out CommandType commandType)
        {
            commandType = CommandType.Text;
            parameters = null;
            SqlGenerator generator = new SqlGenerator();
            ISqlFragment sql;
            if (tree is DbQueryCommandTree)
            {
                sql = generator.Relation(((DbQueryCommandTree)tree).Query);
            }
            else if (tree is DbInsertCommandTree)
            {
                // The list must exist before Insert runs, because Constant checks it while the
                // tree is read.
                generator.parameters = new List<DbParameter>();
                sql = generator.Insert((DbInsertCommandTree)tree);
            }
            else if (tree is DbUpdateCommandTree)
            {
                generator.parameters = new List<DbParameter>();
                sql = generator.Update((DbUpdateCommandTree)tree);
            }
            else if (tree is DbDeleteCommandTree)
            {
                generator.parameters = new List<DbParameter>();
                sql = generator.Delete((DbDeleteCommandTree)tree);
            }
            else if (tree is DbFunctionCommandTree)
            {
                // The command calls the procedure with one marker a parameter.
                commandType = CommandType.StoredProcedure;
                EdmFunction function = ((DbFunctionCommandTree)tree).EdmFunction;
                sql = QualifiedName(Metadata(function, "Schema"), Metadata(function, "StoreFunctionNameAttribute") ?? function.Name);
            }
            else
            {
                throw new NotSupportedException("Unknown command tree: " + tree.GetType().Name);
            }
            // This stays null for a query or a procedure call; for a modification it holds p0, p1,
            // … in the order Constant met the constants.
            parameters = generator.parameters;
            StringBuilder text = new StringBuilder();
            // The fragments write into text through the writer and receive this generator; text is
            // read only after the using block ends.
            using (SqlWriter writer = new SqlWriter(text))
            {
                sql.WriteSql(writer, generator);
            }
            return text.ToString();
        }

        internal static string QuoteIdentifier(string name)
        {
            // Double quotes inside the name are doubled, so a"b is written as "a""b" with quotes
            // around it.
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        #region Metadata

        private static string Metadata(MetadataItem item, string name)
        {
            // The property is looked up by exact name. An empty string, a null value or a
            // non-string value all give null, so callers can fall back with ??, as TableName uses
            // set.Name when Table is empty.
            MetadataProperty property;
            if (item.MetadataProperties.TryGetValue(name, false, out property) && property.Value != null)
            {
                string value = property.Value as string;
                return value != null && value.Length == 0 ? null : value;
            }
            return null;
        }

        private static bool MetadataFlag(MetadataItem item, string name)
        {
            MetadataProperty property;
            // True only when the property exists and holds the bool true; a missing property, or
            // the string "true", gives false.
            return item.MetadataProperties.TryGetValue(name, false, out property) && property.Value is bool && (bool)property.Value;
        }

        private static ISqlFragment QualifiedName(string schema, string name)
        {
            // Without a schema only the quoted name is written: schema main with name Orders gives
            // "main"."Orders", and no schema gives "Orders".
            return new SqlBuilder().Append(schema != null ? QuoteIdentifier(schema) + "." : "").Append(QuoteIdentifier(name));
        }

        /// <summary>
        /// The table of an entity set ("schema"."table"), or its defining query as a derived table.
        /// </summary>
        private static ISqlFragment TableName(EntitySetBase set)
        {
            string definingQuery = Metadata(set, "DefiningQuery");
            if (definingQuery != null)
            {
                // The defining query's text goes in as it stands, inside parentheses, with no
                // quoting.
                return new SqlBuilder().Append("(").Append(definingQuery).Append(")");
            }
            return QualifiedName(Metadata(set, "Schema"), Metadata(set, "Table") ?? set.Name);
        }

        /// <summary>
        /// The properties of a row or entity type, or of the element type of a collection of them.
        /// </summary>
        private static IList<EdmProperty> Properties(TypeUsage type)
        {
            EdmType edmType = type.EdmType;
            CollectionType collection = edmType as CollectionType;
            if (collection != null)
            {
                // A collection stands for its element type, so the result type of a query yields
                // the columns of one row.
                edmType = collection.TypeUsage.EdmType;
            }
            List<EdmProperty> result = new List<EdmProperty>();
            // A primitive or other non-structural type yields an empty list; members that are not
            // EdmProperty, such as navigation members, are skipped.
            StructuralType structural = edmType as StructuralType;
            if (structural != null)
            {
                foreach (EdmMember member in structural.Members)
                {
                    EdmProperty property = member as EdmProperty;
                    if (property != null)
                    {
                        result.Add(property);
                    }
                }
            }
            return result;
        }

        #endregion

        #region Columns and variables

        private Symbol NewAlias(string prefix)
        {
            aliasCount++;
            return new Symbol(prefix + aliasCount.ToString(Inv), null);
        }

        /// <summary>
        /// Output names for a new column list: the last property name of each path, a repeated one
        /// renamed when written.
        /// </summary>
        private List<SqlColumn> WithAliases(List<KeyValuePair<string[], ISqlFragment>> values)
        {
            List<SqlColumn> columns = new List<SqlColumn>();
            // used covers only this one list, so a name counts as repeated only within the list,
            // while allColumnNames gathers names across the whole statement. For example, paths
            // ["a","Id"], ["b","Id"] and [] give the aliases Id, Id (the second flagged
            // NeedsRenaming) and C.
            HashSet<string> used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (KeyValuePair<string[], ISqlFragment> value in values)
            {
                string name = value.Key.Length > 0 ? value.Key[value.Key.Length - 1] : "C";
                Symbol alias = new Symbol(name, null);
                if (!allColumnNames.ContainsKey(name))
                {
                    allColumnNames[name] = 0;
                }
                if (!used.Add(name))
                {
                    alias.NeedsRenaming = true;
                }
                columns.Add(new SqlColumn(value.Key, value.Value, alias));
            }
            return columns;
        }

        private void Bind(string variable, List<SqlColumn> columns)
        {
            // Bind replaces any list already bound to the same name; Unbind removes the name
            // entirely.
            variables[variable] = columns;
        }

        private void Unbind(string variable)
        {
            variables.Remove(variable);
        }

        /// <summary>
        /// A variable reference with the properties taken from it: the variable and the path.
        /// </summary>
        private static bool TryGetPath(DbExpression e, List<string> path, out string variable)
        {
            // The recursion reaches the variable first and adds property names on the way back
            // out, so x.a.Id gives variable x and the path ["a","Id"]. Any other kind of
            // expression in the chain gives false.
            DbVariableReferenceExpression reference = e as DbVariableReferenceExpression;
            if (reference != null)
            {
                variable = reference.VariableName;
                return true;
            }
            DbPropertyExpression property = e as DbPropertyExpression;
            if (property != null && TryGetPath(property.Instance, path, out variable))
            {
                path.Add(property.Property.Name);
                return true;
            }
            variable = null;
            return false;
        }

        private static bool StartsWith(string[] path, List<string> prefix)
        {
            // An empty prefix matches every path; names are compared with case kept.
            if (path.Length < prefix.Count)
            {
                return false;
            }
            for (int i = 0; i < prefix.Count; i++)
            {
                if (path[i] != prefix[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The columns that a value of the expression's type takes, each with its path under
        /// prefix: one for a primitive value, one a property for a row.
        /// </summary>
        private void Expand(DbExpression e, string[] prefix, List<KeyValuePair<string[], ISqlFragment>> result)
        {
            // A primitive value is always a single column at the prefix, even when the prefix is
            // empty.
            if (e.ResultType.EdmType is PrimitiveType)
            {
                result.Add(new KeyValuePair<string[], ISqlFragment>(prefix, Scalar(e)));
                return;
            }
            DbNewInstanceExpression instance = e as DbNewInstanceExpression;
            IList<EdmProperty> properties = Properties(e.ResultType);
            // The arguments of a new row line up by index with the row type's properties, so
            // argument i is expanded under the name of property i.
            if (instance != null && !(e.ResultType.EdmType is CollectionType))
            {
                for (int i = 0; i < instance.Arguments.Count; i++)
                {
                    Expand(instance.Arguments[i], Append(prefix, properties[i].Name), result);
                }
                return;
            }
            // A null row becomes one NULL for each property, each typed with that property's type,
            // so the column list keeps the row's shape.
            if (e.ExpressionKind == DbExpressionKind.Null)
            {
                foreach (EdmProperty property in properties)
                {
                    Expand(DbExpressionBuilder.Null(property.TypeUsage), Append(prefix, property.Name), result);
                }
                return;
            }
            List<string> path = new List<string>();
            string variable;
            List<SqlColumn> columns;
            // Example: with x bound to the columns ["a","Id"], ["a","Name"] and ["b","Id"],
            // expanding x.a under the prefix ["r"] gives the path ["a"]. That matches the first
            // two columns and adds ["r","Id"] and ["r","Name"] with their bound SQL values.
            if (TryGetPath(e, path, out variable) && variables.TryGetValue(variable, out columns))
            {
                foreach (SqlColumn column in columns)
                {
                    if (StartsWith(column.Path, path))
                    {
                        string[] rest = new string[column.Path.Length - path.Count];
                        Array.Copy(column.Path, path.Count, rest, 0, rest.Length);
                        string[] full = new string[prefix.Length + rest.Length];
                        prefix.CopyTo(full, 0);
                        rest.CopyTo(full, prefix.Length);
                        result.Add(new KeyValuePair<string[], ISqlFragment>(full, column.Value));
                    }
                }
                return;
            }
            // Anything else, such as an unbound variable or a value that is neither a row nor a
            // reference, throws.
            throw new NotSupportedException("The server can't select a value of type " + e.ResultType.EdmType.Name + " (" + e.ExpressionKind + ").");
        }

        private static string[] Append(string[] path, string name)
        {
            // The input array is left as it is; column paths are shared between statements, since
            // Wrap reuses them.
            string[] result = new string[path.Length + 1];
            path.CopyTo(result, 0);
            result[path.Length] = name;
            return result;
        }

        #endregion

        #region Relational expressions

        /// <summary>
        /// Selects from the statement as a derived table, whose columns are then its output names.
        /// </summary>
        private SqlSelectStatement Wrap(SqlSelectStatement inner)
        {
            // The outer columns keep the inner paths, so later bindings find the same property
            // paths. Their values, however, now read alias.name from the derived table instead of
            // the inner expressions.
            SqlSelectStatement outer = new SqlSelectStatement();
            Symbol alias = NewAlias("T");
            outer.From.Append("(").Append(inner).Append(") AS ").Append(alias);
            foreach (SqlColumn column in inner.Columns)
            {
                outer.Columns.Add(new SqlColumn(column.Path, new SqlBuilder().Append(alias).Append(".").Append(column.Alias), column.Alias));
            }
            return outer;
        }

        private SqlSelectStatement Relation(DbExpression e)
        {
            SqlSelectStatement s;
            // Each case first builds its input's statement, then decides whether its own clause
            // can join that statement or needs a derived table around it.
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    {
                        EntitySetBase set = ((DbScanExpression)e).Target;
                        s = new SqlSelectStatement();
                        Symbol extent = NewAlias("Extent");
                        // Each property becomes a one-step path whose value is the extent alias, a
                        // dot and the quoted property name.
                        s.From.Append(TableName(set)).Append(" AS ").Append(extent);
                        List<KeyValuePair<string[], ISqlFragment>> values = new List<KeyValuePair<string[], ISqlFragment>>();
                        foreach (EdmProperty property in Properties(e.ResultType))
                        {
                            values.Add(new KeyValuePair<string[], ISqlFragment>(new string[] { property.Name },
                                new SqlBuilder().Append(extent).Append(".").Append(QuoteIdentifier(property.Name))));
                        }
                        s.Columns = WithAliases(values);
                        return s;
                    }
                case DbExpressionKind.Filter:
                    {
                        DbFilterExpression filter = (DbFilterExpression)e;
                        s = Relation(filter.Input.Expression);
                        // The predicate must hold before distinct, grouping, top or skip take
                        // effect, so such a statement is wrapped first. A projection needs no
                        // wrap, because its bound column values are the expressions themselves,
                        // which the WHERE repeats.
                        if (s.IsDistinct || s.IsAggregated || s.Top != null || s.Skip != null)
                        {
                            s = Wrap(s);
                        }
                        Bind(filter.Input.VariableName, s.Columns);
                        ISqlFragment predicate = Predicate(filter.Predicate);
                        Unbind(filter.Input.VariableName);
                        // A second filter on the same statement is joined to the first as (first)
                        // AND (second).
                        s.Where = s.Where == null ? new SqlBuilder().Append(predicate) :
                            new SqlBuilder().Append("(").Append(s.Where).Append(") AND (").Append(predicate).Append(")");
                        return s;
                    }
                case DbExpressionKind.Project:
                    {
                        DbProjectExpression project = (DbProjectExpression)e;
                        s = Relation(project.Input.Expression);
                        // Distinct and GroupBy also set IsProjected, so a projection over them
                        // selects from a derived table rather than replacing their column list.
                        if (s.IsProjected)
                        {
                            s = Wrap(s);
                        }
                        Bind(project.Input.VariableName, s.Columns);
                        List<KeyValuePair<string[], ISqlFragment>> values = new List<KeyValuePair<string[], ISqlFragment>>();
                        Expand(project.Projection, new string[0], values);
                        Unbind(project.Input.VariableName);
                        s.Columns = WithAliases(values);
                        s.IsProjected = true;
                        return s;
                    }
                case DbExpressionKind.Sort:
                    {
                        DbSortExpression sort = (DbSortExpression)e;
                        s = Relation(sort.Input.Expression);
                        // When there is no distinct, top or skip, the sort joins the statement and
                        // replaces any ORDER BY it already had.
                        if (s.IsDistinct || s.Top != null || s.Skip != null)
                        {
                            s = Wrap(s);
                        }
                        s.OrderBy = SortKeys(sort.Input.VariableName, s.Columns, sort.SortOrder);
                        return s;
                    }
                case DbExpressionKind.Skip:
                    {
                        DbSkipExpression skip = (DbSkipExpression)e;
                        s = Relation(skip.Input.Expression);
                        if (s.IsDistinct || s.Top != null || s.Skip != null)
                        {
                            s = Wrap(s);
                        }
                        // A skip carries its own sort order, which becomes the ORDER BY that the
                        // skip counts along.
                        s.OrderBy = SortKeys(skip.Input.VariableName, s.Columns, skip.SortOrder);
                        s.Skip = Scalar(skip.Count);
                        return s;
                    }
                case DbExpressionKind.Limit:
                    {
                        DbLimitExpression limit = (DbLimitExpression)e;
                        s = Relation(limit.Argument);
                        // A limit over a skip stays in the same statement, so both are written
                        // together; only a second limit needs a derived table.
                        if (s.Top != null)
                        {
                            s = Wrap(s);
                        }
                        s.Top = Scalar(limit.Limit);
                        return s;
                    }
                case DbExpressionKind.Distinct:
                    s = Relation(((DbDistinctExpression)e).Argument);
                    // Distinct over a statement with paging or ordering must select from it as a
                    // derived table, so that the rows picked by top or skip come first.
                    if (s.Top != null || s.Skip != null || s.OrderBy != null)
                    {
                        s = Wrap(s);
                    }
                    s.IsDistinct = true;
                    s.IsProjected = true;
                    return s;
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.CrossJoin:
                    {
                        DbCrossJoinExpression join = (DbCrossJoinExpression)e;
                        return Join(join.Inputs, " CROSS JOIN ", null);
                    }
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                    {
                        DbJoinExpression join = (DbJoinExpression)e;
                        // Any other kind that reaches this case is written as FULL OUTER JOIN.
                        string keyword = e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " :
                            e.ExpressionKind == DbExpressionKind.LeftOuterJoin ? " LEFT OUTER JOIN " : " FULL OUTER JOIN ";
                        return Join(new DbExpressionBinding[] { join.Left, join.Right }, keyword, join.JoinCondition);
                    }
                case DbExpressionKind.NewInstance:
                    return Rows((DbNewInstanceExpression)e);
                case DbExpressionKind.UnionAll:
                    return SetOperation((DbBinaryExpression)e, " UNION ALL ");
                case DbExpressionKind.Except:
                    return SetOperation((DbBinaryExpression)e, " EXCEPT ");
                case DbExpressionKind.Intersect:
                    return SetOperation((DbBinaryExpression)e, " INTERSECT ");
                default:
                    throw new NotSupportedException("The server has no SQL for the query expression " + e.ExpressionKind + ".");
            }
        }

        private SqlBuilder SortKeys(string variable, List<SqlColumn> columns, IList<DbSortClause> keys)
        {
            // The keys are resolved against the input's columns and written in order, e.g. (Name
            // ascending, Id descending) becomes the Name value ASC, then the Id value DESC.
            Bind(variable, columns);
            SqlBuilder orderBy = new SqlBuilder();
            for (int i = 0; i < keys.Count; i++)
            {
                orderBy.Append(i > 0 ? ", " : "").Append(Scalar(keys[i].Expression)).Append(keys[i].Ascending ? " ASC" : " DESC");
            }
            Unbind(variable);
            return orderBy;
        }

        /// <summary>
        /// The inputs joined one after another; a join's columns are its inputs' columns under the
        /// inputs' variable names.
        /// </summary>
        private SqlSelectStatement Join(IList<DbExpressionBinding> inputs, string keyword, DbExpression condition)
        {
            SqlSelectStatement s = new SqlSelectStatement();
            List<KeyValuePair<string[], ISqlFragment>> values = new List<KeyValuePair<string[], ISqlFragment>>();
            for (int i = 0; i < inputs.Count; i++)
            {
                // Every input is built and joined left to right, each after the keyword except the
                // first.
                SqlSelectStatement input = Relation(inputs[i].Expression);
                // A join on the right keeps its own parentheses; any other input with clauses
                // of its own is joined as a derived table.
                bool nested = i > 0 && input.IsPlain && IsJoin(inputs[i].Expression);
                if (!input.IsPlain)
                {
                    input = Wrap(input);
                }
                if (i > 0)
                {
                    s.From.Append(keyword);
                }
                s.From.Append(nested ? "(" : "").Append(input.From).Append(nested ? ")" : "");
                foreach (SqlColumn column in input.Columns)
                {
                    // Each column path gains the input's variable name in front, so column ["Id"]
                    // of input a becomes ["a","Id"]; this is how a later projection reaches a.Id.
                    values.Add(new KeyValuePair<string[], ISqlFragment>(Prepend(inputs[i].VariableName, column.Path), column.Value));
                }
                // The bindings stay in place until every input is read, so the ON condition can
                // refer to any input.
                Bind(inputs[i].VariableName, input.Columns);
            }
            if (condition != null)
            {
                s.From.Append(" ON ").Append(Predicate(condition));
            }
            foreach (DbExpressionBinding input in inputs)
            {
                Unbind(input.VariableName);
            }
            // Equal last names from different inputs, such as a.Id and b.Id, are flagged for
            // renaming here.
            s.Columns = WithAliases(values);
            return s;
        }

        private static bool IsJoin(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.CrossJoin:
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                case DbExpressionKind.FullOuterJoin:
                    return true;
                default:
                    return false;
            }
        }

        private static string[] Prepend(string name, string[] path)
        {
            string[] result = new string[path.Length + 1];
            result[0] = name;
            path.CopyTo(result, 1);
            return result;
        }

        private SqlSelectStatement GroupBy(DbGroupByExpression e)
        {
            SqlSelectStatement s = Relation(e.Input.Expression);
            // Grouping needs plain rows, so any earlier projection, aggregation, distinct, paging
            // or ordering first goes into a derived table.
            if (s.IsProjected || s.IsAggregated || s.IsDistinct || s.Top != null || s.Skip != null || s.OrderBy != null)
            {
                s = Wrap(s);
            }
            Bind(e.Input.VariableName, s.Columns);
            // Both variables are bound to the same columns, so keys written over the input
            // variable and aggregate arguments written over the group variable resolve alike.
            Bind(e.Input.GroupVariableName, s.Columns);
            IList<EdmProperty> properties = Properties(e.ResultType);
            List<KeyValuePair<string[], ISqlFragment>> values = new List<KeyValuePair<string[], ISqlFragment>>();
            SqlBuilder groupBy = new SqlBuilder();
            for (int i = 0; i < e.Keys.Count; i++)
            {
                ISqlFragment key = Scalar(e.Keys[i]);
                groupBy.Append(i > 0 ? ", " : "").Append(key);
                // The result type lists the keys first and the aggregates after them, so key i
                // takes the name of property i, and aggregate i takes property Keys.Count + i.
                values.Add(new KeyValuePair<string[], ISqlFragment>(new string[] { properties[i].Name }, key));
            }
            for (int i = 0; i < e.Aggregates.Count; i++)
            {
                DbFunctionAggregate aggregate = e.Aggregates[i] as DbFunctionAggregate;
                if (aggregate == null)
                {
                    throw new NotSupportedException("The server has no SQL for a group aggregate.");
                }
                SqlBuilder call = new SqlBuilder().Append(AggregateName(aggregate.Function)).Append("(");
                if (aggregate.Distinct)
                {
                    call.Append("DISTINCT ");
                }
                // An aggregate without arguments counts rows, as COUNT(*).
                call.Append(aggregate.Arguments.Count > 0 ? Scalar(aggregate.Arguments[0]) : (ISqlFragment)new SqlBuilder().Append("*")).Append(")");
                values.Add(new KeyValuePair<string[], ISqlFragment>(new string[] { properties[e.Keys.Count + i].Name }, call));
            }
            Unbind(e.Input.VariableName);
            Unbind(e.Input.GroupVariableName);
            s.Columns = WithAliases(values);
            // With no keys there is no GROUP BY, and the aggregates cover all rows in one result
            // row.
            s.GroupBy = e.Keys.Count > 0 ? groupBy : null;
            s.IsAggregated = true;
            s.IsProjected = true;
            return s;
        }

        private static string AggregateName(EdmFunction function)
        {
            // Count and BigCount both become COUNT; any aggregate outside Edm is written by its
            // store name, unquoted and without a schema.
            if (function.NamespaceName == "Edm")
            {
                switch (function.Name)
                {
                    case "Count":
                    case "BigCount":
                        return "COUNT";
                    case "Sum":
                        return "SUM";
                    case "Avg":
                        return "AVG";
                    case "Min":
                        return "MIN";
                    case "Max":
                        return "MAX";
                    default:
                        throw new NotSupportedException("The server has no aggregate " + function.Name + ".");
                }
            }
            return Metadata(function, "StoreFunctionNameAttribute") ?? function.Name;
        }

        /// <summary>
        /// A collection written out element by element (such as the single row that a query of
        /// one value selects from): a select without FROM for each, joined by UNION ALL.
        /// </summary>
        private SqlSelectStatement Rows(DbNewInstanceExpression e)
        {
            // Only a collection can be a query source; a single row throws.
            if (!(e.ResultType.EdmType is CollectionType))
            {
                throw new NotSupportedException("The server has no SQL for a row as a query.");
            }
            SqlSelectStatement s = null;
            foreach (DbExpression element in e.Arguments)
            {
                SqlSelectStatement row = new SqlSelectStatement();
                List<KeyValuePair<string[], ISqlFragment>> values = new List<KeyValuePair<string[], ISqlFragment>>();
                // A primitive element gets the path ["X"], so its column is named X; a row element
                // takes its property names.
                Expand(element, element.ResultType.EdmType is PrimitiveType ? new string[] { "X" } : new string[0], values);
                row.Columns = WithAliases(values);
                row.IsProjected = true;
                if (s == null)
                {
                    s = row;
                    continue;
                }
                SqlSelectStatement union = new SqlSelectStatement();
                Symbol alias = NewAlias("T");
                // For elements 1, 2 and 3, the second step gives ((row1) UNION ALL (row2)) AS Tn,
                // and the third wraps that result again under a new Tn.
                union.From.Append("((").Append(s).Append(") UNION ALL (").Append(row).Append(")) AS ").Append(alias);
                // Columns follow the accumulated left side, so every element must give the same
                // columns in the same order.
                foreach (SqlColumn column in s.Columns)
                {
                    union.Columns.Add(new SqlColumn(column.Path, new SqlBuilder().Append(alias).Append(".").Append(column.Alias), column.Alias));
                }
                s = union;
            }
            if (s == null)
            {
                throw new NotSupportedException("The server has no SQL for an empty collection.");
            }
            return s;
        }

        private SqlSelectStatement SetOperation(DbBinaryExpression e, string keyword)
        {
            // The left input is built first, so its aliases take the lower numbers; the output
            // columns take the left side's paths and aliases.
            SqlSelectStatement left = Relation(e.Left);
            SqlSelectStatement right = Relation(e.Right);
            SqlSelectStatement s = new SqlSelectStatement();
            Symbol alias = NewAlias("T");
            s.From.Append("((").Append(left).Append(")").Append(keyword).Append("(").Append(right).Append(")) AS ").Append(alias);
            foreach (SqlColumn column in left.Columns)
            {
                s.Columns.Add(new SqlColumn(column.Path, new SqlBuilder().Append(alias).Append(".").Append(column.Alias), column.Alias));
            }
            return s;
        }

        #endregion

        #region Scalar expressions

        /// <summary>
        /// Whether the expression is written as a condition (true, false or unknown) rather than a
        /// value.
        /// </summary>
        private static bool IsCondition(DbExpression e)
        {
            // Among functions, only the Edm Contains, StartsWith and EndsWith are written as
            // comparisons; every other function is a value.
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                case DbExpressionKind.And:
                case DbExpressionKind.Or:
                case DbExpressionKind.Not:
                case DbExpressionKind.IsNull:
                case DbExpressionKind.IsEmpty:
                case DbExpressionKind.Like:
                    return true;
                case DbExpressionKind.Function:
                    EdmFunction function = ((DbFunctionExpression)e).Function;
                    return function.NamespaceName == "Edm" &&
                        (function.Name == "Contains" || function.Name == "StartsWith" || function.Name == "EndsWith");
                default:
                    return false;
            }
        }

        /// <summary>
        /// The expression as a condition: a boolean value is compared with 1.
        /// </summary>
        private ISqlFragment Predicate(DbExpression e)
        {
            if (IsCondition(e))
            {
                return Condition(e);
            }
            // A boolean value x becomes (x = 1), which matches how Scalar writes a condition as 1
            // or 0 and how Constant writes true as 1.
            return new SqlBuilder().Append("(").Append(Scalar(e)).Append(" = 1)");
        }

        private ISqlFragment Condition(DbExpression e)
        {
            SqlBuilder sql = new SqlBuilder();
            switch (e.ExpressionKind)
            {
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
                case DbExpressionKind.Or:
                    {
                        DbBinaryExpression b = (DbBinaryExpression)e;
                        // Each side goes through Predicate, so a boolean column used as an operand
                        // becomes (column = 1) before AND or OR.
                        return sql.Append("(").Append(Predicate(b.Left)).Append(e.ExpressionKind == DbExpressionKind.And ? " AND " : " OR ")
                            .Append(Predicate(b.Right)).Append(")");
                    }
                case DbExpressionKind.Not:
                    return sql.Append("(NOT ").Append(Predicate(((DbNotExpression)e).Argument)).Append(")");
                case DbExpressionKind.IsNull:
                    return sql.Append("(").Append(Scalar(((DbIsNullExpression)e).Argument)).Append(" IS NULL)");
                case DbExpressionKind.IsEmpty:
                    // The whole argument query is written inside NOT EXISTS.
                    return sql.Append("(NOT EXISTS (").Append(Relation(((DbIsEmptyExpression)e).Argument)).Append("))");
                case DbExpressionKind.Like:
                    {
                        DbLikeExpression like = (DbLikeExpression)e;
                        sql.Append("(").Append(Scalar(like.Argument)).Append(" LIKE ").Append(Scalar(like.Pattern));
                        // An escape of kind Null leaves the ESCAPE clause out.
                        if (like.Escape.ExpressionKind != DbExpressionKind.Null)
                        {
                            sql.Append(" ESCAPE ").Append(Scalar(like.Escape));
                        }
                        return sql.Append(")");
                    }
                default:
                    // Given IsCondition, the only expressions that reach this point are the
                    // Contains, StartsWith and EndsWith functions.
                    return Function((DbFunctionExpression)e);
            }
        }

        private ISqlFragment Binary(DbBinaryExpression e, string op)
        {
            return new SqlBuilder().Append("(").Append(Scalar(e.Left)).Append(op).Append(Scalar(e.Right)).Append(")");
        }

        private ISqlFragment Arithmetic(DbArithmeticExpression e, string op)
        {
            return new SqlBuilder().Append("(").Append(Scalar(e.Arguments[0])).Append(op).Append(Scalar(e.Arguments[1])).Append(")");
        }

        private ISqlFragment Scalar(DbExpression e)
        {
            if (IsCondition(e))
            {
                // A condition where a value stands: 1 when it holds, else 0.
                return new SqlBuilder().Append("CASE WHEN ").Append(Condition(e)).Append(" THEN 1 ELSE 0 END");
            }
            SqlBuilder sql = new SqlBuilder();
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    return Constant((DbConstantExpression)e);
                case DbExpressionKind.Null:
                    return sql.Append("NULL");
                case DbExpressionKind.ParameterReference:
                    // A parameter reference is written with a colon before its name, the same
                    // marker form Constant gives p0, p1.
                    return sql.Append(":" + ((DbParameterReferenceExpression)e).ParameterName);
                case DbExpressionKind.Property:
                case DbExpressionKind.VariableReference:
                    {
                        List<string> path = new List<string>();
                        string variable;
                        List<SqlColumn> columns;
                        if (TryGetPath(e, path, out variable) && variables.TryGetValue(variable, out columns))
                        {
                            foreach (SqlColumn column in columns)
                            {
                                // Only a column whose path equals the property path exactly is
                                // taken; a path that names a whole row rather than one value finds
                                // no column and throws.
                                if (column.Path.Length == path.Count && StartsWith(column.Path, path))
                                {
                                    return column.Value;
                                }
                            }
                        }
                        throw new NotSupportedException("The server has no column for " + e + ".");
                    }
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
                    return sql.Append("(-").Append(Scalar(((DbArithmeticExpression)e).Arguments[0])).Append(")");
                case DbExpressionKind.Case:
                    {
                        DbCaseExpression c = (DbCaseExpression)e;
                        sql.Append("CASE");
                        for (int i = 0; i < c.When.Count; i++)
                        {
                            // Each WHEN test goes through Predicate, so a boolean value is
                            // compared with 1.
                            sql.Append(" WHEN ").Append(Predicate(c.When[i])).Append(" THEN ").Append(Scalar(c.Then[i]));
                        }
                        return sql.Append(" ELSE ").Append(Scalar(c.Else)).Append(" END");
                    }
                case DbExpressionKind.Cast:
                    // The target type comes from StoreTypeName, e.g. a cast to a String with
                    // MaxLength 20 writes CAST(x AS varchar(20)).
                    return sql.Append("CAST(").Append(Scalar(((DbCastExpression)e).Argument)).Append(" AS ").Append(StoreTypeName(e.ResultType)).Append(")");
                case DbExpressionKind.Function:
                    return Function((DbFunctionExpression)e);
                case DbExpressionKind.Element:
                    // The argument query is written in parentheses as a value that takes a single
                    // element.
                    return sql.Append("(").Append(Relation(((DbElementExpression)e).Argument)).Append(")");
                default:
                    throw new NotSupportedException("The server has no SQL for the expression " + e.ExpressionKind + ".");
            }
        }

        /// <summary>
        /// A constant of insert, update or delete is a parameter; one of a query is written as a
        /// literal.
        /// </summary>
        private ISqlFragment Constant(DbConstantExpression e)
        {
            SqlBuilder sql = new SqlBuilder();
            if (parameters != null)
            {
                // Names follow the list's count, so the first constant becomes p0 and the next p1.
                string name = "p" + parameters.Count.ToString(Inv);
                parameters.Add(VeltalinSqlProviderServices.CreateSqlParameter(name, e.ResultType, ParameterMode.In, e.Value));
                return sql.Append(":" + name);
            }
            object value = e.Value;
            if (value is string)
            {
                // Single quotes are doubled: O'Brien becomes 'O''Brien'.
                return sql.Append("'" + ((string)value).Replace("'", "''") + "'");
            }
            if (value is bool)
            {
                return sql.Append((bool)value ? "1" : "0");
            }
            if (value is DateTime)
            {
                // Written down to the millisecond, e.g. TIMESTAMP '2000-01-02 03:04:05.006'.
                return sql.Append("TIMESTAMP '" + ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", Inv) + "'");
            }
            if (value is TimeSpan)
            {
                // "hh" writes only the hours part, 0 to 23, so days and fractions of a second are
                // not written: 1 day 2 hours 30 minutes gives TIME '02:30:00'.
                return sql.Append("TIME '" + ((TimeSpan)value).ToString("hh\\:mm\\:ss", Inv) + "'");
            }
            if (value is Guid)
            {
                return sql.Append("'" + value + "'");
            }
            if (value is byte[])
            {
                // The bytes go out as hex with the dashes removed: {0x01, 0xAB} gives X'01AB'.
                return sql.Append("X'" + BitConverter.ToString((byte[])value).Replace("-", "") + "'");
            }
            if (value is double)
            {
                // "R" writes enough digits to read back the same double.
                return sql.Append(((double)value).ToString("R", Inv));
            }
            if (value is float)
            {
                return sql.Append(((float)value).ToString("R", Inv));
            }
            // Other values, such as integers and decimals, use invariant formatting, so 1.5m is
            // written as 1.5.
            return sql.Append(Convert.ToString(value, Inv));
        }

        private static string StoreTypeName(TypeUsage type)
        {
            // GetPrimitiveTypeKind throws for a type that is not primitive.
            switch (MetadataHelpers.GetPrimitiveTypeKind(type))
            {
                case PrimitiveTypeKind.Boolean:
                    return "bit";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.SByte:
                    return "tinyint";
                case PrimitiveTypeKind.Int16:
                    return "smallint";
                case PrimitiveTypeKind.Int32:
                    return "integer";
                case PrimitiveTypeKind.Int64:
                    return "bigint";
                case PrimitiveTypeKind.Single:
                    return "real";
                case PrimitiveTypeKind.Double:
                    return "float";
                case PrimitiveTypeKind.Decimal:
                    {
                        Facet precision;
                        Facet scale;
                        if (type.Facets.TryGetValue("Precision", false, out precision) && precision.Value != null &&
                            type.Facets.TryGetValue("Scale", false, out scale) && scale.Value != null)
                        {
                            // Both facets are needed: precision 18 with scale 2 gives
                            // numeric(18,2), and if either is missing the result is a plain
                            // numeric.
                            return "numeric(" + precision.Value + "," + scale.Value + ")";
                        }
                        return "numeric";
                    }
                case PrimitiveTypeKind.String:
                    {
                        int maxLength;
                        return MetadataHelpers.TryGetMaxLength(type, out maxLength) ? "varchar(" + maxLength.ToString(Inv) + ")" : "varchar";
                    }
                case PrimitiveTypeKind.DateTime:
                    return "timestamp";
                case PrimitiveTypeKind.Time:
                    return "time";
                case PrimitiveTypeKind.Binary:
                    return "varbinary";
                case PrimitiveTypeKind.Guid:
                    return "uniqueidentifier";
                default:
                    throw new NotSupportedException("The server has no type for " + type.EdmType.Name + ".");
            }
        }

        private ISqlFragment Function(DbFunctionExpression e)
        {
            EdmFunction function = e.Function;
            if (function.NamespaceName == "Edm")
            {
                return CanonicalFunction(function.Name, e.Arguments);
            }
            // An Edm function is mapped by CanonicalFunction; any other function uses its store
            // name when one is given.
            string name = Metadata(function, "StoreFunctionNameAttribute") ?? function.Name;
            SqlBuilder sql = new SqlBuilder();
            if (MetadataFlag(function, "BuiltInAttribute"))
            {
                sql.Append(name);
                // A niladic built-in is written as its bare name, with no parentheses.
                if (MetadataFlag(function, "NiladicFunctionAttribute"))
                {
                    return sql;
                }
            }
            else
            {
                // A function that is not built in is quoted and schema-qualified, as tables are.
                sql.Append(QualifiedName(Metadata(function, "Schema"), name));
            }
            return Arguments(sql, e.Arguments);
        }

        private SqlBuilder Arguments(SqlBuilder sql, IList<DbExpression> arguments)
        {
            // An empty argument list gives ().
            sql.Append("(");
            for (int i = 0; i < arguments.Count; i++)
            {
                sql.Append(i > 0 ? ", " : "").Append(Scalar(arguments[i]));
            }
            return sql.Append(")");
        }

        /// <summary>
        /// The canonical functions (namespace Edm) in the server's SQL.
        /// </summary>
        private ISqlFragment CanonicalFunction(string name, IList<DbExpression> a)
        {
            SqlBuilder sql = new SqlBuilder();
            switch (name)
            {
                case "ToLower":
                    return Arguments(sql.Append("LOWER"), a);
                case "ToUpper":
                    return Arguments(sql.Append("UPPER"), a);
                case "Trim":
                    return Arguments(sql.Append("TRIM"), a);
                case "LTrim":
                    return Arguments(sql.Append("LTRIM"), a);
                case "RTrim":
                    return Arguments(sql.Append("RTRIM"), a);
                case "Length":
                    return Arguments(sql.Append("LENGTH"), a);
                case "Substring":
                    return Arguments(sql.Append("SUBSTRING"), a);
                case "Replace":
                    return Arguments(sql.Append("REPLACE"), a);
                case "Left":
                    return Arguments(sql.Append("LEFT"), a);
                case "Right":
                    return Arguments(sql.Append("RIGHT"), a);
                case "Reverse":
                    return Arguments(sql.Append("REVERSE"), a);
                case "Abs":
                    return Arguments(sql.Append("ABS"), a);
                case "Ceiling":
                    return Arguments(sql.Append("CEILING"), a);
                case "Floor":
                    return Arguments(sql.Append("FLOOR"), a);
                case "Round":
                    return Arguments(sql.Append("ROUND"), a);
                case "Concat":
                    // Concat joins its two arguments with ||.
                    return sql.Append("(").Append(Scalar(a[0])).Append(" || ").Append(Scalar(a[1])).Append(")");
                case "IndexOf":
                    // The position (from 1) of the first argument in the second, 0 when absent.
                    return sql.Append("POSITION(").Append(Scalar(a[0])).Append(" IN ").Append(Scalar(a[1])).Append(")");
                case "Contains":
                    // Contains(a, b) looks for b in a, and holds when b is found at any position.
                    return sql.Append("(POSITION(").Append(Scalar(a[1])).Append(" IN ").Append(Scalar(a[0])).Append(") > 0)");
                case "StartsWith":
                    // StartsWith holds when the first occurrence of the second argument is at
                    // position 1.
                    return sql.Append("(POSITION(").Append(Scalar(a[1])).Append(" IN ").Append(Scalar(a[0])).Append(") = 1)");
                case "EndsWith":
                    // EndsWith compares the last LENGTH(b) characters of a with b.
                    return sql.Append("(RIGHT(").Append(Scalar(a[0])).Append(", LENGTH(").Append(Scalar(a[1])).Append(")) = ")
                        .Append(Scalar(a[1])).Append(")");
                case "Year":
                case "Month":
                case "Day":
                case "Hour":
                case "Minute":
                case "Second":
                    // The function's name becomes the EXTRACT field: Year gives CAST(EXTRACT(YEAR
                    // FROM x) AS integer).
                    return sql.Append("CAST(EXTRACT(" + name.ToUpperInvariant() + " FROM ").Append(Scalar(a[0])).Append(") AS integer)");
                case "CurrentDateTime":
                    return sql.Append("CURRENT_TIMESTAMP");
                default:
                    throw new NotSupportedException("The server has no SQL for the function Edm." + name + ".");
            }
        }

        #endregion

        #region Insert, update and delete

        /// <summary>
        /// Binds the target of a modification to its table's columns, written by name alone.
        /// </summary>
        private ISqlFragment Target(DbExpressionBinding target)
        {
            // A modification names its table without an alias, so each column is bound as its
            // quoted name alone. The target must be a scan of an entity set, or the cast below
            // throws. The caller removes the binding.
            List<KeyValuePair<string[], ISqlFragment>> values = new List<KeyValuePair<string[], ISqlFragment>>();
            foreach (EdmProperty property in Properties(target.VariableType))
            {
                values.Add(new KeyValuePair<string[], ISqlFragment>(new string[] { property.Name },
                    new SqlBuilder().Append(QuoteIdentifier(property.Name))));
            }
            Bind(target.VariableName, WithAliases(values));
            return TableName(((DbScanExpression)target.Expression).Target);
        }

        /// <summary>
        /// A modification that hands back columns (the values the server made) as a query, the
        /// only statement whose rows the client reads: WITH "T" AS (modification RETURNING
        /// columns) SELECT columns FROM "T".
        /// </summary>
        private ISqlFragment Returning(SqlBuilder modification, DbExpression returning)
        {
            // Without a returning expression the modification is returned as it is.
            if (returning == null)
            {
                return modification;
            }
            List<KeyValuePair<string[], ISqlFragment>> values = new List<KeyValuePair<string[], ISqlFragment>>();
            Expand(returning, new string[0], values);
            SqlBuilder columns = new SqlBuilder();
            // The same column list is written twice: once after RETURNING inside the WITH, and
            // once in the outer SELECT.
            for (int i = 0; i < values.Count; i++)
            {
                columns.Append(i > 0 ? ", " : "").Append(values[i].Value);
            }
            Symbol alias = NewAlias("T");
            // The result takes the form WITH Tn AS (INSERT INTO … RETURNING "Id") SELECT "Id" FROM
            // Tn.
            return new SqlBuilder().Append("WITH ").Append(alias).Append(" AS (").Append(modification).Append(" RETURNING ")
                .Append(columns).Append(") SELECT ").Append(columns).Append(" FROM ").Append(alias);
        }

        private ISqlFragment Insert(DbInsertCommandTree tree)
        {
            // Target binds the columns before the set clauses are read, so Scalar(set.Property)
            // resolves to the quoted column name.
            SqlBuilder sql = new SqlBuilder().Append("INSERT INTO ").Append(Target(tree.Target));
            if (tree.SetClauses.Count == 0)
            {
                // With no set clauses, every column takes its default.
                sql.Append(" DEFAULT VALUES");
            }
            else
            {
                SqlBuilder values = new SqlBuilder();
                sql.Append(" (");
                for (int i = 0; i < tree.SetClauses.Count; i++)
                {
                    DbSetClause set = (DbSetClause)tree.SetClauses[i];
                    sql.Append(i > 0 ? ", " : "").Append(Scalar(set.Property));
                    values.Append(i > 0 ? ", " : "").Append(Scalar(set.Value));
                }
                sql.Append(") VALUES (").Append(values).Append(")");
            }
            ISqlFragment result = Returning(sql, tree.Returning);
            // The binding is removed only after Returning, because the returning expression refers
            // to the target variable.
            Unbind(tree.Target.VariableName);
            return result;
        }

        private ISqlFragment Update(DbUpdateCommandTree tree)
        {
            SqlBuilder sql = new SqlBuilder().Append("UPDATE ").Append(Target(tree.Target)).Append(" SET ");
            if (tree.SetClauses.Count == 0)
            {
                // Nothing to change (the update only checks the row or reads back its values):
                // the first column is set to itself.
                string column = QuoteIdentifier(Properties(tree.Target.VariableType)[0].Name);
                sql.Append(column + " = " + column);
            }
            for (int i = 0; i < tree.SetClauses.Count; i++)
            {
                DbSetClause set = (DbSetClause)tree.SetClauses[i];
                sql.Append(i > 0 ? ", " : "").Append(Scalar(set.Property)).Append(" = ").Append(Scalar(set.Value));
            }
            // The predicate is resolved against the bare column names that Target bound.
            sql.Append(" WHERE ").Append(Predicate(tree.Predicate));
            ISqlFragment result = Returning(sql, tree.Returning);
            Unbind(tree.Target.VariableName);
            return result;
        }

        private ISqlFragment Delete(DbDeleteCommandTree tree)
        {
            // Delete has no returning clause, so its statement always stands alone.
            SqlBuilder sql = new SqlBuilder().Append("DELETE FROM ").Append(Target(tree.Target));
            sql.Append(" WHERE ").Append(Predicate(tree.Predicate));
            Unbind(tree.Target.VariableName);
            return sql;
        }

        #endregion
    }
}
