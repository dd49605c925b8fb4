using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// The destination of an import: creates the tables, keys, checks, indexes, foreign keys,
    /// views and synonyms read from a source server, under one owner, on this product's SQL
    /// server. With a script writer, each statement is written to the script instead of being
    /// run. A failing statement is a warning; with stop on errors it also ends the import.
    /// </summary>
    public class veltalinACEDestServer
    {
        private SqlConversionHandler handler;
        private string owner;
        private bool stopOnErrors;
        private bool toLower;
        private bool createScript;
        private StreamWriter sw;

        public veltalinACEDestServer(SqlConversionHandler handler, string owner, bool stopOnErrors, bool toLower, bool createScript, StreamWriter sw)
        {
            this.handler = handler;
            this.owner = owner;
            this.stopOnErrors = stopOnErrors;
            this.toLower = toLower;
            this.createScript = createScript;
            this.sw = sw;
        }

        /// <summary>
        /// A name as a quoted identifier, lower-cased when asked.
        /// </summary>
        private string Quote(string name)
        {
            if (toLower)
                name = name.ToLower();
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The owner's table; with "Source Owner" the table goes to the connected user.
        /// </summary>
        private string TableName(string table)
        {
            if (owner == "Source Owner")
                return Quote(table);
            return (owner.Length > 0 ? Quote(owner) + "." : "") + Quote(table);
        }

        private string ColumnList(List<string> columns)
        {
            List<string> quoted = new List<string>();
            foreach (string col in columns)
                quoted.Add(Quote(col));
            return string.Join(", ", quoted.ToArray());
        }

        /// <summary>
        /// Runs the statement (or writes it to the script). A failure is added to warnings; the
        /// result is false only when the import stops on errors.
        /// </summary>
        private bool Execute(VeltalinSqlConnection conn, string statement, StringBuilder warnings, string what)
        {
            try
            {
                Run(conn, statement);
                return true;
            }
            catch (VeltalinSqlException ex)
            {
                warnings.Append(what + " returned the following error : " + ex.ErrorNumber + " = " + ex.ErrorMessage + "\n");
                return !stopOnErrors;
            }
        }

        /// <summary>
        /// Writes the statement to the script, or runs it on the connection.
        /// </summary>
        private void Run(VeltalinSqlConnection conn, string statement)
        {
            if (createScript)
            {
                sw.WriteLine(statement + ";");
                return;
            }
            VeltalinSqlCommand cmd = conn.CreateCommand();
            cmd.CommandText = statement;
            cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The type of a column in a CREATE TABLE, with its length or precision.
        /// </summary>
        private static string ColumnType(ColumnSchema col)
        {
            string type = col.ColumnType.ToUpper();
            switch (type)
            {
                case "CHAR":
                case "VARCHAR":
                case "NCHAR":
                case "NVARCHAR":
                case "BINARY":
                case "VARBINARY":
                    return type + "(" + (col.Length > 0 ? col.Length : 1) + ")";
                case "NUMERIC":
                case "DECIMAL":
                    if (col.Precision > 0)
                        return type + "(" + col.Precision + "," + col.Scale + ")";
                    return type;
                default:
                    return type;
            }
        }

        /// <summary>
        /// Creates the table with its columns (identity columns keep their seed and increment).
        /// A table that fails is marked CreationFailed, so its rows, keys and indexes are skipped.
        /// </summary>
        public bool AddVeltalinACETable(VeltalinSqlConnection conn, TableSchema schema)
        {
            handler(HandlerType.LABEL, 0, "Creating Table " + schema.TableName);
            List<string> cols = new List<string>();
            foreach (ColumnSchema col in schema.Columns)
            {
                string def = Quote(col.ColumnName) + " " + ColumnType(col);
                if (col.IsIdentity)
                    def += " IDENTITY(" + col.IdentitySeed + "," + col.IdentityIncrement + ")";
                if (col.DefaultValue != null && col.DefaultValue.Length > 0)
                    def += " DEFAULT " + col.DefaultValue;
                if (!col.IsNullable)
                    def += " NOT NULL";
                cols.Add(def);
            }
            try
            {
                Run(conn, "CREATE TABLE " + TableName(schema.TableName) + " (" + string.Join(", ", cols.ToArray()) + ")");
                return true;
            }
            catch (VeltalinSqlException ex)
            {
                schema.CreationFailed = true;
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage + "\n\nin table : " + schema.TableName, "Create Table Error");
                return !stopOnErrors;
            }
        }

        /// <summary>
        /// The insert for the table's rows, identity columns left out. For a script its text
        /// ends at "VALUES (" and the source appends each row's values; else it takes one
        /// parameter a column, typed as the column.
        /// </summary>
        public VeltalinSqlCommand BuildInsertCommand(VeltalinSqlConnection conn, TableSchema schema, bool createScript)
        {
            List<string> cols = new List<string>();
            List<string> marks = new List<string>();
            VeltalinSqlCommand cmd = conn.CreateCommand();
            foreach (ColumnSchema col in schema.Columns)
            {
                if (col.IsIdentity)
                    continue;
                cols.Add(Quote(col.ColumnName));
                marks.Add("?");
                if (!createScript)
                    cmd.Parameters.Add(col.ColumnName, col.DbType);
            }
            cmd.CommandText = "INSERT INTO " + TableName(schema.TableName) + " (" + string.Join(", ", cols.ToArray()) + ") VALUES (";
            if (!createScript)
                cmd.CommandText += string.Join(", ", marks.ToArray()) + ")";
            return cmd;
        }

        public bool CreatePK(VeltalinSqlConnection conn, TableSchema schema, StringBuilder warnings)
        {
            if (schema.PrimaryKey == null || schema.PrimaryKey.Count == 0)
                return true;
            handler(HandlerType.LABEL, 0, "Creating Primary Key for Table " + schema.TableName);
            // MySQL names every primary key PRIMARY, a name that only one table could have here.
            string name = schema.PrimaryKeyConstraintName != null && schema.PrimaryKeyConstraintName.Length > 0 && schema.PrimaryKeyConstraintName != "PRIMARY" ? "CONSTRAINT " + Quote(schema.PrimaryKeyConstraintName) + " " : "";
            return Execute(conn, "ALTER TABLE " + TableName(schema.TableName) + " ADD " + name + "PRIMARY KEY (" + ColumnList(schema.PrimaryKey) + ")",
                           warnings, "Primary key of Table \"" + schema.TableName + "\"");
        }

        public bool CreateUK(VeltalinSqlConnection conn, TableSchema schema, StringBuilder warnings)
        {
            if (schema.UniqueKeys == null)
                return true;
            foreach (UniqueConstraint uc in schema.UniqueKeys)
            {
                handler(HandlerType.LABEL, 0, "Creating Unique Key " + uc.UniqueConstraintName);
                if (!Execute(conn, "ALTER TABLE " + TableName(schema.TableName) + " ADD CONSTRAINT " + Quote(uc.UniqueConstraintName) + " UNIQUE (" + ColumnList(uc.UniqueConstraintColumns) + ")",
                             warnings, "Unique key \"" + uc.UniqueConstraintName + "\" of Table \"" + schema.TableName + "\""))
                    return false;
            }
            return true;
        }

        public bool CreateCheck(VeltalinSqlConnection conn, TableSchema schema, StringBuilder warnings)
        {
            if (schema.CheckConstraints == null)
                return true;
            foreach (CheckConstraint cc in schema.CheckConstraints)
            {
                handler(HandlerType.LABEL, 0, "Creating Check Constraint " + cc.ConstraintName);
                if (!Execute(conn, "ALTER TABLE " + TableName(schema.TableName) + " ADD CONSTRAINT " + Quote(cc.ConstraintName) + " CHECK (" + cc.CheckClause + ")",
                             warnings, "Check constraint \"" + cc.ConstraintName + "\" of Table \"" + schema.TableName + "\""))
                    return false;
            }
            return true;
        }

        public bool CreateIndexes(VeltalinSqlConnection conn, TableSchema schema, StringBuilder warnings)
        {
            if (schema.Indexes == null)
                return true;
            foreach (IndexSchema ndx in schema.Indexes)
            {
                handler(HandlerType.LABEL, 0, "Creating Index " + ndx.IndexName);
                List<string> cols = new List<string>();
                foreach (IndexColumn ic in ndx.Columns)
                    cols.Add(Quote(ic.ColumnName) + (ic.IsAscending ? "" : " DESC"));
                if (!Execute(conn, "CREATE " + (ndx.IsUnique ? "UNIQUE " : "") + "INDEX " + Quote(ndx.IndexName) + " ON " + TableName(schema.TableName) + " (" + string.Join(", ", cols.ToArray()) + ")",
                             warnings, "Index \"" + ndx.IndexName + "\" of Table \"" + schema.TableName + "\""))
                    return false;
            }
            return true;
        }

        public bool CreateFK(VeltalinSqlConnection conn, TableSchema schema, StringBuilder warnings)
        {
            if (schema.ForeignKeys == null)
                return true;
            foreach (ForeignKey fk in schema.ForeignKeys)
            {
                handler(HandlerType.LABEL, 0, "Creating Foreign Key " + fk.ForeignConstraintName);
                if (!Execute(conn, "ALTER TABLE " + TableName(schema.TableName) + " ADD CONSTRAINT " + Quote(fk.ForeignConstraintName) + " FOREIGN KEY (" + ColumnList(fk.Columns) +
                             ") REFERENCES " + TableName(fk.RefTable) + " (" + ColumnList(fk.RefColumns) + ")",
                             warnings, "Foreign key \"" + fk.ForeignConstraintName + "\" of Table \"" + schema.TableName + "\""))
                    return false;
            }
            return true;
        }

        public bool CreateView(VeltalinSqlConnection conn, ViewSchema schema, StringBuilder warnings)
        {
            handler(HandlerType.LABEL, 0, "Creating View " + schema.ViewName);
            return Execute(conn, "CREATE VIEW " + TableName(schema.ViewName) + " AS " + schema.ViewDefinition.Trim(), warnings, "View \"" + schema.ViewName + "\"");
        }

        public bool CreateSynonym(VeltalinSqlConnection conn, SynonymSchema schema, StringBuilder warnings)
        {
            handler(HandlerType.LABEL, 0, "Creating Synonym " + schema.SynonymName);
            return Execute(conn, "CREATE SYNONYM " + Quote(schema.SynonymName) + " FOR " + TableName(schema.ReferredObject), warnings, "Synonym \"" + schema.SynonymName + "\"");
        }
    }
}
