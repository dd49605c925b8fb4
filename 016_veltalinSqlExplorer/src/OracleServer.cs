/*
 * Reads schema metadata and row data from an Oracle database through a provider factory and passes
 * it to conversion code that builds tables on a VeltalinSql connection. Connect fills a tree with
 * one node per database user. The Read methods list one owner's tables, views and synonyms, and
 * the Create*Schema methods query the ALL_* dictionary views to describe a table, view or synonym.
 * CopyRows then streams the rows either into a parameterized insert on the target connection or
 * into a SQL script. The owner name in currentDb and the login credentials are shared state, so
 * GetConnection or a Read method must run before the schema and copy methods, and status and
 * progress go out through the handler delegate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
  /// <summary>
  /// Implements the ForeignServer contract for Oracle, where each database user (schema owner)
  /// plays the role of a database.
  /// </summary>
  public class OracleServer : ForeignServer
  {
    /// <summary>
    /// Read once per row by CopyRows, which stops at the next row when it is true. Nothing here
    /// resets it, so StopConversion(false) is needed before another copy can run.
    /// </summary>
    bool cancelled;
    /// <summary>
    /// Receives LABEL text and PBARSET/PBARSTEP progress events. It is invoked without a null
    /// check, so the constructor must be given a non-null delegate.
    /// </summary>
    SqlConversionHandler handler;

    /// <summary>
    /// Credentials are filled only by the extended-login dialog in Connect. GetConnectionString
    /// sends an empty string for each one that is still null.
    /// </summary>
    string userName;
    string userPassword;
    /// <summary>
    /// Owner whose dictionary rows the schema queries filter on, and whose name prefixes the table
    /// in CopyRows. It holds whatever the latest GetConnection or Read call passed in.
    /// </summary>
    string currentDb;
    bool extendedLogin = false;

    /// <summary>
    /// Sets or clears the flag that CopyRows checks before each row. Rows already inserted stay in
    /// place and are committed after the loop ends.
    /// </summary>
    public void StopConversion (bool stop)
    {
      cancelled = stop;
    }

    public OracleServer (SqlConversionHandler SqlConversionHandlerMethod)
    {
      handler = SqlConversionHandlerMethod;
    }
    
    /// <summary>
    /// Answers true whatever connection is passed. The columns built by CreateTableSchema still
    /// report IsIdentity false.
    /// </summary>
    public Boolean SupportsIdentity (IDbConnection conn)
    {
      return true;
    }

    /// <summary>
    /// Records db as the current owner for the later schema and copy calls, then returns an
    /// unopened connection. That connection is null if the provider cannot be created.
    /// </summary>
    IDbConnection ForeignServer.GetConnection (string connectionString, string db)
    {
      currentDb = db;

      string cs = GetConnectionString (connectionString, db);
      return CreateDbConnection (cs);
    }

    /// <summary>
    /// Looks up the provider by its invariant name in the registered DbProviderFactories. If the
    /// provider is missing or the connection string is rejected, it shows the error and returns
    /// null. A null connection string also gives null, with no message.
    /// </summary>
    private DbConnection CreateDbConnection(string connectionString)
    {
      DbConnection conn = null;
      string factory = "Oracle.DataAccess.Client";

      if (connectionString != null)
      {
        try
        {
          DbProviderFactory dbProviderFactory = DbProviderFactories.GetFactory(factory);
          conn = dbProviderFactory.CreateConnection();
          conn.ConnectionString = connectionString;
        }
        catch (Exception ex)
        {
          if (conn != null)
          {
            conn = null;
          }
          MessageBox.Show(ex.Message, "Error");
        }
      }
      return conn;
    }

    /// <summary>
    /// Turns a null value into DBNull.Value so the provider receives a SQL NULL. Across this class,
    /// parameters are added in the order their placeholders appear in the SQL, which keeps binding
    /// correct even when the provider binds by position rather than by name.
    /// </summary>
    private static void AddParameter (DbCommand cmd, string name, object value)
    {
      DbParameter param = cmd.CreateParameter ();
      param.ParameterName = name;
      param.Value = value ?? DBNull.Value;
      cmd.Parameters.Add (param);
    }
    
    /// <summary>
    /// Opens a connection to the server address and lists every user in all_users as a child of a
    /// root node for the server. With extended set, the credential dialog runs first, and Cancel
    /// returns before the cursor or tree is touched. Any failure, including a null connection from
    /// CreateDbConnection, ends in the "Failed To Connect" box, and the finally block restores the
    /// cursor.
    /// </summary>
    void ForeignServer.Connect (TreeView tree, string serverAddress, Boolean extended)
    {
      try
      {
        extendedLogin = extended;

        if (extendedLogin)
        {
          extendedLogin = true;
          MsSqlServerConnect msconnect = new MsSqlServerConnect();
          DialogResult result = msconnect.ShowDialog();
          if (result == DialogResult.Cancel)
            return;

          // The typed credentials stay in the fields for all later connection strings. Without the
          // extended dialog, earlier values (or empty strings) are used.
          userName = msconnect.nameTB.Text;
          userPassword = msconnect.pwdTB.Text;

        }
        Cursor.Current = Cursors.WaitCursor;

        string cs = GetConnectionString(serverAddress, "master");
        using(DbConnection conn = CreateDbConnection(cs))
        {
          // The tree is cleared before Open, so a failed open leaves it empty and not stale.
          tree.Nodes.Clear();
          conn.Open();

          // Image index 0 marks the server root and 1 marks each user node. The owner names are
          // later passed back in as db.
          TreeNode dbRoot = tree.Nodes.Add( serverAddress );
          dbRoot.ImageIndex = dbRoot.SelectedImageIndex = 0;
 
          DbCommand comm = conn.CreateCommand ();
          
          comm.CommandText = "SELECT username FROM all_users ORDER BY username";
          comm.CommandType = CommandType.Text;
          using (DbDataReader reader = comm.ExecuteReader ())
          {
            while (reader.Read ())
            {
              TreeNode dbase = dbRoot.Nodes.Add( (string) reader[0] );
              dbase.ImageIndex = dbase.SelectedImageIndex = 1;
            }
          }
        }
        // Reached only when no exception was thrown, so node 0 is the root that was just added.
        tree.Nodes[0].Expand();

      } catch (Exception ex) 
      {
        MessageBox.Show( ex.Message, "Failed To Connect", 
          MessageBoxButtons.OK, MessageBoxIcon.Error );
      } finally {
        Cursor.Current = Cursors.Default;
      }
    }
    
    /// <summary>
    /// Returns the owner's table names in alphabetical order, or an empty list if the owner has
    /// none. It also makes db the current owner.
    /// </summary>
    List<string> ForeignServer.ReadServerTables (string connectionString, string db)
    {
      currentDb = db;
      List<String> tablename = new List<String>();
      string cs = GetConnectionString(connectionString, db);
      
      using(DbConnection conn = CreateDbConnection(cs))
      {
        conn.Open ();
        DbCommand comm = conn.CreateCommand ();
        comm.CommandText = "SELECT TABLE_NAME FROM ALL_TABLES WHERE OWNER = :owner ORDER BY TABLE_NAME";
        comm.CommandType = CommandType.Text;
        AddParameter (comm, "owner", db);
        using( DbDataReader reader = comm.ExecuteReader () )
        {
          while (reader.Read ())
            tablename.Add( (string) reader["TABLE_NAME"]);
        }
      }

      return tablename;
    }
    
    /// <summary>
    /// Same pattern as ReadServerTables, but over ALL_VIEWS.
    /// </summary>
    List<String> ForeignServer.ReadServerViews (string connectionString, string db)
    {
      currentDb = db;
      List<String> viewname = new List<String>();
      string cs = GetConnectionString(connectionString, db);
      
      using(DbConnection conn = CreateDbConnection(cs))
      {
        conn.Open ();
        DbCommand comm = conn.CreateCommand ();
        comm.CommandText = "SELECT VIEW_NAME FROM ALL_VIEWS WHERE OWNER = :owner ORDER BY VIEW_NAME";
        comm.CommandType = CommandType.Text;
        AddParameter (comm, "owner", db);
        using( DbDataReader reader = comm.ExecuteReader () )
        {
          while (reader.Read ())
            viewname.Add( (string) reader["VIEW_NAME"]);
        }
      }

      return viewname;
    }

    /// <summary>
    /// Same pattern over ALL_SYNONYMS. The list is named viewname, but it holds synonym names.
    /// </summary>
    List<String> ForeignServer.ReadServerSynonyms(string connectionString, string db)
    {
      currentDb = db;
      List<String> viewname = new List<String>();

      string cs = GetConnectionString (connectionString, db);

      using (DbConnection conn = CreateDbConnection (cs))
      {
        conn.Open ();
        DbCommand comm = conn.CreateCommand ();
        comm.CommandText = "SELECT SYNONYM_NAME FROM ALL_SYNONYMS WHERE OWNER = :owner ORDER BY SYNONYM_NAME";
        comm.CommandType = CommandType.Text;
        AddParameter (comm, "owner", db);
        using (DbDataReader reader = comm.ExecuteReader ())
        {
          while (reader.Read ())
            viewname.Add ((string) reader["SYNONYM_NAME"]);
        }
      }

      return viewname;
    }

    /// <summary>
    /// Builds a TableSchema by running six dictionary queries for tableName under currentDb, one
    /// after another: columns, primary key, unique keys, foreign keys, check constraints and
    /// indexes. The uniqueness tables must be filled before the index pass, because that pass uses
    /// them to leave out indexes that back those constraints. A table with no rows in a query gets
    /// an empty list for that part, not null.
    /// </summary>
    TableSchema ForeignServer.CreateTableSchema(IDbConnection iConn, string tableName, Boolean IsUnicodeServer)
    {
      DbConnection conn = (DbConnection)iConn;
      
      TableSchema ts = new TableSchema();
      ts.TableName = tableName;
      ts.Columns = new List<ColumnSchema>();
      
      DbCommand cmd = conn.CreateCommand();
      // HACK
      PropertyInfo longInf = cmd.GetType().GetProperty("InitialLONGFetchSize");
      if(longInf != null)
      {
        longInf.SetValue(cmd, -1, null);
      }
      cmd.CommandText = "SELECT COLUMN_NAME, DATA_DEFAULT, NULLABLE, DATA_TYPE, DATA_LENGTH, DATA_PRECISION, DATA_SCALE FROM ALL_TAB_COLUMNS " + 
      "WHERE TABLE_NAME = :tableName AND OWNER = :owner ORDER BY COLUMN_ID";
      cmd.CommandType = CommandType.Text;
      AddParameter(cmd, "tableName", tableName);
      AddParameter(cmd, "owner", currentDb);

      using(DbDataReader reader = cmd.ExecuteReader())
      {
        handler.Invoke (HandlerType.LABEL, 0, "Creating Schema for Table " + tableName);
        while (reader.Read ())
        {
          // Rows without a column name are skipped, not turned into columns.
          if((object)reader["COLUMN_NAME"] == DBNull.Value)
            continue;
          string colName = (string)reader["COLUMN_NAME"];
          object tmp = reader["DATA_DEFAULT"];
          // A missing default becomes an empty string, so FixDefaultValueString can call Trim on
          // it safely.
          string colDefault = null;
          if(tmp == DBNull.Value)
            colDefault = String.Empty;
          else
            colDefault = (string)tmp;
          tmp = reader["NULLABLE"];
          // NULLABLE holds "Y" or "N", and any value other than "Y" counts as NOT NULL.
          bool nullable = (string)tmp == "Y"? true: false;
          string colType = (string)reader["DATA_TYPE"];
          // Nothing in the dictionary query marks identity columns, so each column gets IsIdentity
          // false with seed and increment 1.
          bool isIdent = false;
          int seed = 1;
          int increment = 1;
          tmp = reader["DATA_LENGTH"];
          // The provider returns dictionary NUMBER values as decimal, hence the decimal cast. A
          // null length, precision or scale becomes 0.
          int lenStr = tmp is DBNull? 0: Decimal.ToInt32((decimal)tmp);
          tmp = reader["DATA_PRECISION"];
          int prec = 0;
          if(tmp == DBNull.Value)
            prec = 0;
          else
            prec = Decimal.ToInt32((decimal)tmp);
          tmp = reader["DATA_SCALE"];
          int scale = tmp == DBNull.Value? 0: Decimal.ToInt32((decimal)tmp);
          
          // try to cast the data type to a more friendler version (uniform across different data stores)
          string columnType="";
          // Maps Oracle type names to the neutral names that SetDataTypes accepts. For example,
          // VARCHAR2 becomes NVARCHAR on a Unicode target and VARCHAR otherwise. Names not listed
          // are passed through in upper case, such as NUMBER, which SetDataTypes later maps to
          // Numeric.
          switch(colType)
          {
            case "VARCHAR2":
            case "NVARCHAR2":
              if (IsUnicodeServer)
                columnType="NVARCHAR";
              else
                columnType="VARCHAR";
              break;
            case "BLOB":
            case "LONG RAW":
              columnType = "LVARBINARY";
              break;
            case "RAW":
              columnType = "VARBINARY";
              break;
            case "CLOB":
            case "NCLOB":
            case "LONG":
              columnType = "LVARCHAR";
              break;
            case "PLS_INTEGER":
            case "BINARY_INTEGER":
              columnType = "INTEGER";
              break;
            case "INTERVAL":
              columnType = "TIME";
              break;
            case "XMLTYPE":
              columnType = "LVARCHAR";
              break;
            case "TIMESTAMP(6)":
              columnType = "TIMESTAMP";
              break;
            default:
              columnType = colType.ToUpper();
              break;
          }          

          // Trimming and paren removal run first, and AdjustDefaultValue then applies the (N'…')
          // pattern to the result. For example, "('abc')" becomes "'abc'" and "((0))" becomes "0".
          colDefault = FixDefaultValueString(colDefault);
          
          ColumnSchema cs = new ColumnSchema();
          cs.ColumnName = colName;
          cs.ColumnType = columnType;
          cs.IsNullable = nullable;
          cs.IsIdentity = isIdent;
          cs.IdentitySeed = seed;
          cs.IdentityIncrement = increment;
          cs.DefaultValue = AdjustDefaultValue(colDefault);
          cs.Length = lenStr;
          cs.Precision = prec;
          cs.Scale = scale;
          ts.Columns.Add(cs);
        }
      }
      
      // retrieving pk info
      cmd = conn.CreateCommand();
      // Rows come back in key-position order, so PrimaryKey keeps the column order of a composite
      // key.
      cmd.CommandText = "SELECT COLS.COLUMN_NAME, COLS.CONSTRAINT_NAME FROM ALL_CONSTRAINTS CONS, ALL_CONS_COLUMNS COLS " +
        "WHERE COLS.TABLE_NAME = :tableName " +
        "AND CONS.CONSTRAINT_TYPE ='P' " +
        "AND COLS.CONSTRAINT_NAME = CONS.CONSTRAINT_NAME " +
        "AND CONS.OWNER = COLS.OWNER " +
        "AND CONS.OWNER = :owner " +
        "ORDER BY COLS.POSITION";
      cmd.CommandType = CommandType.Text;
      AddParameter(cmd, "tableName", tableName);
      AddParameter(cmd, "owner", currentDb);
      using(DbDataReader reader = cmd.ExecuteReader())
      {
        ts.PrimaryKey = new List<string>();
        while(reader.Read())
        {
          String columnName = (string)reader["COLUMN_NAME"];
          String constraintName = (string)reader["CONSTRAINT_NAME"];
          ts.PrimaryKey.Add(columnName);
          // Written on every row, so it ends up as the constraint name from the last row. With no
          // primary key it stays unset and PrimaryKey stays empty.
          ts.PrimaryKeyConstraintName = constraintName;
        }
      }
      // retrieving uk info
      cmd = conn.CreateCommand();
      cmd.CommandText = "SELECT COLS.COLUMN_NAME, COLS.CONSTRAINT_NAME FROM ALL_CONSTRAINTS CONS, ALL_CONS_COLUMNS COLS "
        + "WHERE COLS.TABLE_NAME = :tableName " +
        "AND CONS.CONSTRAINT_TYPE ='U' " +
        "AND COLS.CONSTRAINT_NAME = CONS.CONSTRAINT_NAME " +
        "AND CONS.OWNER = COLS.OWNER " +
        "AND CONS.OWNER = :owner " +
        "ORDER BY COLS.POSITION";
      cmd.CommandType = CommandType.Text;
      AddParameter(cmd, "tableName", tableName);
      AddParameter(cmd, "owner", currentDb);
      using(DbDataReader reader = cmd.ExecuteReader())
      {
        UniqueConstraint cons = null;
        ts.UniqueKeys = new List<UniqueConstraint>();
        while(reader.Read())
        {
          String constraint = (string)reader["CONSTRAINT_NAME"];
          // A new UniqueConstraint starts whenever the name differs from the previous row's. Only
          // consecutive rows with the same constraint name are merged into one entry.
          if(cons == null || cons.UniqueConstraintName != constraint)
          {
            cons = new UniqueConstraint();
            cons.UniqueConstraintColumns = new List<string>();
            ts.UniqueKeys.Add(cons);
            cons.UniqueConstraintName = constraint;
          }
          string column = (string)reader["COLUMN_NAME"];
          cons.UniqueConstraintColumns.Add(column);
        } // end of while(reader.Read())
      }
      // retrieving fk info
      cmd = conn.CreateCommand();
      // ALL_CONSTRAINTS is joined once to this table's foreign-key columns (COLS) and once to the
      // columns of the constraint they reference (COLS_P). Column pairs are matched by equal
      // POSITION, and the R_CONSTRAINT_NAME filter keeps only referencing constraints.
      cmd.CommandText = "SELECT CONS.CONSTRAINT_NAME, CONS.TABLE_NAME TO_TABLE, COLS.COLUMN_NAME TO_COLUMN, COLS_P.TABLE_NAME TABLE_NAME, " +
      "COLS_P.COLUMN_NAME FROM_COLUMN " +
      " FROM ALL_CONSTRAINTS CONS " +
      " LEFT OUTER JOIN ALL_CONS_COLUMNS COLS_P ON " +
      " COLS_P.CONSTRAINT_NAME = CONS.R_CONSTRAINT_NAME, ALL_CONS_COLUMNS COLS " +
      "WHERE CONS.OWNER = :owner " +
      "AND COLS.TABLE_NAME = :tableName " +
      "AND COLS.CONSTRAINT_NAME = CONS.CONSTRAINT_NAME " +
      " AND COLS_P.POSITION = COLS.POSITION " +
      " AND CONS.R_CONSTRAINT_NAME IS NOT NULL " +
      " ORDER BY COLS.POSITION";
      cmd.CommandType = CommandType.Text;
      AddParameter(cmd, "owner", currentDb);
      AddParameter(cmd, "tableName", tableName);
      using(DbDataReader reader = cmd.ExecuteReader())
      {
        ForeignKey fk = null;
        ts.ForeignKeys = new List<ForeignKey>();
        while(reader.Read())
        {
          String fconstraint = (string)reader["CONSTRAINT_NAME"];
          // Groups consecutive rows by constraint name, the same way as the unique keys.
          if(fk == null || fk.ForeignConstraintName != fconstraint)
          {
            fk = new ForeignKey();
            fk.Columns = new List<string>();
            fk.RefColumns = new List<string>();
            ts.ForeignKeys.Add(fk);
            fk.ForeignConstraintName = fconstraint;
          }
          // FROM_COLUMN comes from the referenced side and fills RefColumns. TO_COLUMN is this
          // table's own column and fills Columns, so the two lists line up index by index.
          string fcolumn = (string)reader["FROM_COLUMN"];
          fk.RefColumns.Add(fcolumn);
          fcolumn = (string)reader["TO_COLUMN"];
          fk.Columns.Add(fcolumn);
          fcolumn = (string)reader["TABLE_NAME"];
          fk.RefTable = fcolumn;
          fcolumn = (string)reader["TO_TABLE"];
          fk.Table = fcolumn;
        }
      }
      
      // retrieving check info
      cmd = conn.CreateCommand();
      // HACK
      PropertyInfo inf = cmd.GetType().GetProperty("InitialLONGFetchSize");
      if(inf != null)
      {
        inf.SetValue(cmd, -1, null);
      }      
      cmd.CommandText = "SELECT COLS.COLUMN_NAME, COLS.CONSTRAINT_NAME, CONS.SEARCH_CONDITION FROM ALL_CONSTRAINTS CONS, ALL_CONS_COLUMNS COLS " +
        "WHERE COLS.TABLE_NAME = :tableName " +
        "AND CONS.CONSTRAINT_TYPE ='C' " +
        "AND COLS.CONSTRAINT_NAME = CONS.CONSTRAINT_NAME " +
        "AND CONS.OWNER = COLS.OWNER " +
        "AND CONS.OWNER = :owner";
      AddParameter(cmd, "tableName", tableName);
      AddParameter(cmd, "owner", currentDb);
      
      // With SequentialAccess, columns must be read in the order the SELECT lists them. The reads
      // below follow that order, and any reordering must keep it.
      using(DbDataReader reader = cmd.ExecuteReader(CommandBehavior.SequentialAccess))
      {
        ts.CheckConstraints = new List<CheckConstraint>();
        while(reader.Read())
        {
          CheckConstraint cc = new CheckConstraint();
          string col = (string)reader["COLUMN_NAME"];
          cc.ColumnName = col;
          col = (string)reader["CONSTRAINT_NAME"];
          cc.ConstraintName = col;
          col = (string)reader["SEARCH_CONDITION"];
          // Removes the outer parentheses only when they enclose the whole clause. For example,
          // "(x > 0)" becomes "x > 0", while "(a) OR (b)" stays as it is.
          if (IsWrappedInParens( col ))
          {
            col = col.Substring( 1 );
            col = col.Substring( 0, col.Length - 1 );
          }
          // Bracketed identifiers become double-quoted ones, so "[col]" turns into "\"col\"".
          col = col.Replace( '[', '"' );
          col = col.Replace( ']', '"' );
          cc.CheckClause = col;
          ts.CheckConstraints.Add( cc );
        }
      }

      // retrieving index info
      cmd = conn.CreateCommand();
      
      cmd.CommandText = "SELECT INDEX_NAME, COLUMN_NAME, COLUMN_POSITION, DESCEND FROM ALL_IND_COLUMNS WHERE TABLE_OWNER = :owner AND TABLE_NAME = :tableName ORDER BY INDEX_NAME, COLUMN_POSITION" ;
      
      cmd.CommandType = CommandType.Text;
      AddParameter(cmd, "owner", currentDb);
      AddParameter(cmd, "tableName", tableName);

      // Rows are sorted by index name and column position, so each index's columns arrive together
      // and in key order.
      IndexSchema ndx = null;
      using(DbDataReader reader = cmd.ExecuteReader())
      {
        ts.Indexes = new List<IndexSchema>();
        while(reader.Read())
        {
          string indexName = (string)reader["INDEX_NAME"];
          string desc = (string)reader["DESCEND"];
          string keyName = (string)reader["COLUMN_NAME"];
          bool shouldSkip = false;
          if(ndx == null || !ndx.IndexName.Equals(indexName))
          {
            ndx = new IndexSchema();
            ndx.IndexName = indexName;
            ndx.Columns = new List<IndexColumn>();
            // An index named like the primary key or a unique constraint is still built so its
            // columns can be collected, but it is not added to Indexes.
            if(indexName.Equals(ts.PrimaryKeyConstraintName))
            {
              shouldSkip = true; // skipping this because the index was already created during the pk process
            }
            foreach(UniqueConstraint uc in ts.UniqueKeys)
            {
              if(uc.UniqueConstraintName.Equals(indexName))
              {
                shouldSkip = true;
              }
            }
            if(!shouldSkip)
              ts.Indexes.Add(ndx);
          }
          IndexColumn column = new IndexColumn();
          column.ColumnName = keyName;
          // DESCEND holds "ASC" or "DESC", and any value other than "ASC" is taken as descending.
          // IsUnique is never set in this pass.
          column.IsAscending = desc.Equals("ASC") ? true: false;
          ndx.Columns.Add(column);
        }
      }
      return ts;
    }
    
    /// <summary>
    /// Reads the view's text from ALL_VIEWS for the current owner. The LONG fetch setting lets the
    /// whole TEXT value come back. If several rows match, the last one wins. If none match,
    /// ViewName and ViewDefinition stay unset.
    /// </summary>
    ViewSchema ForeignServer.CreateViewSchema(IDbConnection iConn, string viewName)
    {
      DbConnection conn = (DbConnection)iConn;
      
      DbCommand cmd = conn.CreateCommand();
      cmd.CommandText = "SELECT VIEW_NAME, TEXT, READ_ONLY FROM ALL_VIEWS where OWNER = :owner AND VIEW_NAME = :viewName";
      cmd.CommandType = CommandType.Text;
      AddParameter(cmd, "owner", currentDb);
      AddParameter(cmd, "viewName", viewName);
      
      // HACK
      PropertyInfo inf = cmd.GetType().GetProperty("InitialLONGFetchSize");
      if(inf != null)
      {
        inf.SetValue(cmd, -1, null);
      }      
      
      ViewSchema ts = new ViewSchema();
      using(DbDataReader reader = cmd.ExecuteReader())
      {
        ts.ViewColumns = new List<string>();
        handler.Invoke (HandlerType.LABEL, 0, "Creating Schema for Table " + viewName);
        while (reader.Read ())
        {
          String name = (string)reader["VIEW_NAME"];
          ts.ViewName = name;
          
          String txt = (string)reader["TEXT"];
          // The text is cut after the first " AS " only when it begins with CREATE. For example,
          // "CREATE VIEW v AS SELECT 1 FROM dual" becomes "SELECT 1 FROM dual".
          int index = txt.IndexOf(" AS ");
          if(index > 0 && txt.TrimStart().StartsWith("CREATE", StringComparison.OrdinalIgnoreCase))
          {
            txt = txt.Substring(index + 4);
          }
          if(IsWrappedInParens(txt))
            txt = txt.Substring(1, txt.Length - 2);
          ts.ViewDefinition = txt;
          
          String readOnly = (string)reader["READ_ONLY"];
          // READ_ONLY "N" means the view accepts updates, and any other value marks it as not
          // updatable.
          ts.IsUpdatable = readOnly.Equals("N") ? true: false;
        }
      }
      return ts;
    }

    /// <summary>
    /// Looks up the object a synonym points to. SynonymName is set only when a row is found, so an
    /// unknown synonym returns an empty SynonymSchema.
    /// </summary>
    SynonymSchema ForeignServer.CreateSynonymSchema(IDbConnection iConn, String synName)
    {
      DbConnection conn = (DbConnection)iConn;

      DbCommand cmd = conn.CreateCommand();
      cmd.CommandText = "SELECT TABLE_NAME FROM ALL_SYNONYMS WHERE OWNER = :owner AND SYNONYM_NAME = :synName";
      cmd.CommandType = CommandType.Text;
      AddParameter(cmd, "owner", currentDb);
      AddParameter(cmd, "synName", synName);

      SynonymSchema ts = new SynonymSchema();
      using (DbDataReader reader = cmd.ExecuteReader ())
      {
        handler.Invoke (HandlerType.LABEL, 0, "Creating Synonym " + synName);
        while (reader.Read ())
        {
          ts.SynonymName = synName;
          String referredTable = (string)reader["TABLE_NAME"];
          ts.ReferredObject = referredTable;
        }
      }
      return ts;
    }

    Boolean ForeignServer.CopyRows(IDbConnection iConn, VeltalinSqlConnection veltalinConn, VeltalinSqlCommand insert, TableSchema schema, Boolean IsUnicodeServer, StringBuilder warnings)
    {
      // The short form copies rows directly, with no script and no writer.
      return CopyRows (iConn, veltalinConn, insert, schema, IsUnicodeServer, warnings, false, null);
    }
    
    Boolean ForeignServer.CopyRows(IDbConnection iConn, VeltalinSqlConnection veltalinConn, VeltalinSqlCommand insert, TableSchema schema, Boolean IsUnicodeServer, StringBuilder warnings, bool createScript, StreamWriter sw)
    {
      // The unqualified call binds to the private CopyRows overload, because explicit interface
      // members are not found by simple-name lookup, so it does not recurse.
      return CopyRows (iConn, veltalinConn, insert, schema, IsUnicodeServer, warnings, createScript, sw);
    }
    
    /// <summary>
    /// Counts the rows to size the progress bar, selects all schema columns from owner.table, and
    /// for each row either appends a VALUES list to a script or fills the insert parameters and
    /// executes them. The target transaction is committed and reopened at every progress step.
    /// Errors on single rows only add to warnings, while errors outside that inner try end the
    /// copy. success becomes false only when the user answers No to the error dialog.
    /// </summary>
    private Boolean CopyRows(IDbConnection iConn, VeltalinSqlConnection veltalinConn, VeltalinSqlCommand insert, TableSchema schema, Boolean IsUnicodeServer, StringBuilder warnings, bool createScript, StreamWriter sw)
    {
      Boolean success = true;
      handler.Invoke( HandlerType.LABEL, 0, "Copying rows for Table " + schema.TableName + " ...");
      
      DbConnection conn = (DbConnection)iConn;
      DbCommand cmd = conn.CreateCommand();
      // HACK
      PropertyInfo inf = cmd.GetType().GetProperty("InitialLONGFetchSize");
      if(inf != null)
      {
        inf.SetValue(cmd, -1, null);
      }
      cmd.CommandText = "select count(*) from " + currentDb + "." + schema.TableName;
      cmd.CommandType = CommandType.Text;
      object count = cmd.ExecuteScalar();
      // The +1 keeps rows above zero. For example, a count of 999 gives rows = 1000 and
      // rowsPerStep = 1000/100 + 1 = 11, so there are about 91 steps. An empty table gives rows =
      // 1 and rowsPerStep = 1.
      int rows = Decimal.ToInt32((decimal)count) + 1; // hack, we don't want zero...
      int rowsPerStep = (rows/100) + 1;
      
      handler.Invoke (HandlerType.PBARSET, rows, "");

      // The SELECT lists the columns in schema.Columns order, which is what lets reader[x] below
      // index the schema by position.
      string cmdText = BuildSqlServerTableQuery(schema, currentDb);
      VeltalinSqlTransaction tr = null;
      try 
      {
          tr = veltalinConn.BeginTransaction ();
          cmd.CommandText = cmdText;
          using(DbDataReader reader = cmd.ExecuteReader())
          {
            int row = 0;
            int rowb = 0;
            while(reader.Read())
            {
              // Each script line starts from the insert's command text, and the values for this
              // row are appended to it.
              string script = insert.CommandText;
              if (cancelled) {
                break;
              }

              if (createScript) {
                // Identity columns are skipped. NULL is written bare, a bit column becomes '1' or
                // '0', and any other value is quoted with inner quotes doubled. For example,
                // O'Neil becomes 'O''Neil'.
                for (int x = 0; x < schema.Columns.Count; x++) {
                  if (!schema.Columns[x].IsIdentity) {
                    object o = reader[x];
                    if (o == System.DBNull.Value)
                      script += "NULL";
                    else if (schema.Columns[x].DbType == VeltalinSqlDbType.Bit) {
                      if (o.ToString().ToLower() == "true")
                        script += "'1'";
                      else
                        script += "'0'";
                    } else if (o.ToString().ToLower().Contains("'")) {
                      string value = o.ToString().Replace("'", "''");
                      script += "'" + value + "'";
                    }
                    else
                      script += "'" + o + "'";
                    
                    if (x < schema.Columns.Count - 1)
                      script += ","; else
                      script += ");";
                      
                  }
                }
                sw.WriteLine(script);
              } else {
                int x, y;
                // y advances only for non-identity columns, so the insert's parameters must be in
                // schema order with the identity columns left out.
                for (x = 0, y = 0; x < schema.Columns.Count; x++) {
                  if (!schema.Columns[x].IsIdentity) {
                    object o = reader[x];
                    insert.Parameters[y].Value = reader[x];
                    y++;
                  }
                }
                
                try
                {
                insert.ExecuteNonQuery();
                }
                catch(VeltalinSqlException cex)
                {
                  // A failed insert is logged with its 1-based row number and the loop moves on to
                  // the next row.
                  warnings.Append("Insertion of Row # " + (row + 1) + " in Table \"" + schema.TableName + "\" returned the following error : " + cex.ErrorNumber + " = " + cex.ErrorMessage + "\n");
                }
              }
              
              ++row;++rowb;
              // In script mode, a "commit;" line goes into the script after every 100 rows.
              if (createScript && rowb >= 100) {
                rowb = 0;
                sw.WriteLine("commit;");
              }
              // At each progress step, the rows so far are committed and a new transaction begins.
              // A later failure can then lose at most the rows since the last step.
              if (row % rowsPerStep == 0)
              {
                handler.Invoke(HandlerType.PBARSTEP, rows, "");

                // we could commit in batches but we want to be able to keep track of what worked and what not
                tr.Commit();
                tr = veltalinConn.BeginTransaction ();
              }
            }
          }
        
        } catch(SqlException ex)
        {
          // Either answer ends the copy, because the reader loop has already been left. The answer
          // only decides the value returned.
          if( ShowSqlException( ex ) == DialogResult.No )
            success = false;
        } catch(VeltalinSqlException ex)
        {
          if( ShowExceptionEx( ex ) == DialogResult.No )
            success = false;
        }
      // The final step and commit run after normal completion, a cancel, or a handled error, so
      // any rows already inserted are kept.
      handler.Invoke(HandlerType.PBARSTEP, rows, "");
      if (tr != null)
      // we could commit in batches but we want to be able to keep track of what worked and what not
        tr.Commit();

      return success;
    }

    /// <summary>
    /// Sets each column's VeltalinSqlDbType from its lower-cased neutral type name. Any name not
    /// listed, such as ROWID or RAW passed through unchanged, throws ApplicationException and stops
    /// the whole table.
    /// </summary>
    void ForeignServer.SetDataTypes( TableSchema schema )
    {
      foreach ( ColumnSchema col in schema.Columns )
      {
        switch ( col.ColumnType.ToLower() )
        {
          case "tinyint":
            col.DbType = VeltalinSqlDbType.TinyInt;
            break;

          case "int":
          case "integer":
            col.DbType = VeltalinSqlDbType.Integer;
            break;

          case "smallint":
            col.DbType = VeltalinSqlDbType.SmallInt;
            break;

          case "bigint":
            col.DbType = VeltalinSqlDbType.BigInt;
            break;

          case "varbinary":
            col.DbType = VeltalinSqlDbType.VarBinary;
            break;

          case "binary":
            col.DbType = VeltalinSqlDbType.VarBinary;
            break;

          case "lvarbinary":
            col.DbType = VeltalinSqlDbType.LVarBinary;
            break;

          case "bit":
            col.DbType = VeltalinSqlDbType.Bit;
            break;

          case "char":
            col.DbType = VeltalinSqlDbType.Char;
            break;

          case "nchar":
            col.DbType = VeltalinSqlDbType.NChar;
            break;

          case "ncharCS":
            col.DbType = VeltalinSqlDbType.NCharCS;
            break;

          case "varchar":
            col.DbType = VeltalinSqlDbType.VarChar;
            break;

          case "lvarchar":
            col.DbType = VeltalinSqlDbType.LVarChar;
            break;

          case "nvarchar":
            col.DbType = VeltalinSqlDbType.NVarChar;
            break;

          case "nvarcharCS":
            col.DbType = VeltalinSqlDbType.NVarCharCS;
            break;

          case "smallfloat":
            col.DbType = VeltalinSqlDbType.SmallFloat;
            break;

          case "float":
            col.DbType = VeltalinSqlDbType.Float;
            break;
          case "real":
            col.DbType = VeltalinSqlDbType.SmallFloat;
            break;

          case "blob":
            col.DbType = VeltalinSqlDbType.Blob;
            break;

          case "clob":
            col.DbType = VeltalinSqlDbType.Clob;
            break;

          case "numeric":
          case "decimal":
          case "number":
            col.DbType = VeltalinSqlDbType.Numeric;
            break;

          case "timestamp":
            col.DbType = VeltalinSqlDbType.TimeStamp;
            break;

          case "time":
            col.DbType = VeltalinSqlDbType.Time;
            break;

          case "date":
            col.DbType = VeltalinSqlDbType.Date;
            break;

          case "money":
            col.DbType = VeltalinSqlDbType.Money;
            break;

          default:
            throw new ApplicationException( "Illegal DB type found (" + col.ColumnType + ")" );
        }
      }
    }

    /// <summary>
    /// Shows a provider error with Yes/No buttons. CopyRows treats No as failure.
    /// </summary>
    private DialogResult ShowSqlException (SqlException ex)
    {
      return MessageBox.Show ("Error : " + ex.ErrorCode + "\n\nDescription : " 
        + ex.Message + "\n\nDo you want to proceed ?",
        "Foreign Server Error", 
        MessageBoxButtons.YesNo, 
        MessageBoxIcon.Error);
    }

    /// <summary>
    /// Same prompt for errors raised by the target connection, showing its error number and
    /// message.
    /// </summary>
    private DialogResult ShowExceptionEx (VeltalinSqlException ex)
    {
      return MessageBox.Show ("Error : " + ex.ErrorNumber + "\n\nDescription : " 
        + ex.ErrorMessage + "\n\nDo you want to proceed ?",
        "c-treeACE Error", 
        MessageBoxButtons.YesNo, 
        MessageBoxIcon.Error);
    }

    /// <summary>
    /// Builds the connection string from the address with port 1521 appended and the stored
    /// credentials. For example, "dbhost " becomes Data Source=dbhost:1521.
    /// </summary>
    private string GetConnectionString(string address, string db)
    {
      string cs = "";
      DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
      builder["Data Source"] = address.Trim() + ":1521";
      builder["User ID"] = userName ?? "";
      builder["Password"] = userPassword ?? "";
      cs = builder.ConnectionString;
      return cs;
    }

    /// <summary>
    /// Replaces each character that is not a letter, digit or underscore with '_', then appends '_'
    /// until the result is not in names. For example, "my-col" gives "my_col", or "my_col_" if
    /// "my_col" is already taken.
    /// </summary>
    private static string GetNormalizedName (string str, List<string> names)
    {
      StringBuilder newSB = new StringBuilder();
      for (int i = 0; i < str.Length; i++)
        if (char.IsLetterOrDigit (str[i]) || str[i] == '_')
          newSB.Append (str[i]);
        else
          newSB.Append ("_");
      
      if (names.Contains(newSB.ToString()))
        return GetNormalizedName(newSB.ToString() + "_", names);
      else
        return newSB.ToString();
    }

    /// <summary>
    /// Returns true only when the first '(' closes at the last character. For "(a) AND (b)", depth
    /// reaches 0 at index 2, which is before the end, so it returns false. Parentheses inside
    /// single-quoted text are ignored.
    /// </summary>
    private static bool IsWrappedInParens (string s)
    {
      if (s.Length < 2 || s[0] != '(' || s[s.Length - 1] != ')')
        return false;
      int depth = 0;
      bool inQuote = false;
      for (int i = 0; i < s.Length; i++)
      {
        if (s[i] == '\'')
          inQuote = !inQuote;
        else if (!inQuote && s[i] == '(')
          depth++;
        else if (!inQuote && s[i] == ')')
          depth--;
        if (!inQuote && depth == 0 && i < s.Length - 1)
          return false;
      }
      return depth == 0;
    }

    /// <summary>
    /// Produces, for example, "SELECT A, B FROM OWNER.T". The column order is the same as in
    /// ts.Columns.
    /// </summary>
    private static string BuildSqlServerTableQuery (TableSchema ts, string currentDb)
    {
      StringBuilder sb = new StringBuilder ();
      sb.Append ("SELECT ");
      for (int x = 0; x < ts.Columns.Count; x++)
      {
        sb.Append (ts.Columns[x].ColumnName);
        if (x < ts.Columns.Count - 1)
          sb.Append (", ");
      }
      sb.Append (" FROM " + currentDb + "." + ts.TableName);
      return sb.ToString ();
    }

    /// <summary>
    /// Accepts only the exact lower-case type names listed, so the check is case-sensitive. Any
    /// other name throws, with the name quoted in the message.
    /// </summary>
    private static void ValidateDataType (string dataType)
    {
      if (
        dataType == "int" ||
        dataType == "smallint" ||
        dataType == "bit" ||
        dataType == "float" ||
        dataType == "real" ||
        dataType == "nvarchar" ||
        dataType == "varchar" ||
        dataType == "timestamp" ||
        dataType == "varbinary" ||
        dataType == "image" ||
        dataType == "text" ||
        dataType == "ntext" ||
        dataType == "bigint" ||
        dataType == "char" ||
        dataType == "numeric" ||
        dataType == "binary" ||
        dataType == "smalldatetime" ||
        dataType == "smallmoney" ||
        dataType == "money" ||
        dataType == "tinyint" ||
        dataType == "xml" ||
        dataType == "sql_variant" ||
        dataType == "decimal" ||
        dataType == "nchar" ||
        dataType == "datetime" ||
        dataType == "datetime2"
        )
        return;
      
      throw new ApplicationException ("Validation failed for data type [" + dataType + "]");
    }
    
    /// <summary>
    /// After trimming, if the text holds two or more single quotes, the span from the first quote
    /// to the last is returned with the quotes. For example, "('a b')" gives "'a b'". Otherwise
    /// every parenthesis is removed, so "((0))" gives "0", and a single lone quote takes this
    /// second path.
    /// </summary>
    private static string FixDefaultValueString(string colDefault)
    {
      string str = colDefault.Trim();
      // in their wisdom microsoft sql server can put a string between parenthesis.
      int sindex = -1;
      int sindexb = -1;
      for(int i = 0; i < str.Length; i++)
      {
        if(str[i] == '\'' && sindex == -1)
          sindex = i;
        if(str[i] == '\'' && sindex != -1 && i > sindexb)
          sindexb = i;
      }
      if(sindex != -1 && sindexb > sindex)
        return str.Substring(sindex, (sindexb - sindex) + 1);
      
      StringBuilder sb = new StringBuilder();
      for(int i = 0; i < str.Length; i++)
      {
        if(str[i] != '(' && str[i] != ')')
          sb.Append(str[i]);
      }
      return sb.ToString(); 
    }
    
    /// <summary>
    /// desc is a comma list in which a "unique" entry sets IsUnique. keys is a comma list of column
    /// names, each optionally followed by "(-)" to mark it descending. For example, "col1,col2(-)"
    /// gives col1 ascending and col2 descending.
    /// </summary>
    private static IndexSchema BuildIndexSchema(string indexName, string desc, string keys)
    {
      IndexSchema ndx = new IndexSchema();
      ndx.IndexName = indexName;
      foreach(string v in desc.Split(new char[] {','}))
      {
        if(v.Trim() == "unique")
        {
          ndx.IsUnique = true;
          break;
        }
      }
      
      ndx.Columns = new List<IndexColumn>();
      foreach(string key in keys.Split(new char[] {','}))
      {
        // Match is not anchored, so surrounding spaces are tolerated. A key with no letter, digit
        // or underscore throws.
        Match mkey = _keyRx.Match(key);
        if(!mkey.Success)
          throw new ApplicationException("Illegal key name [" + key + "] in index [" + indexName  + "]");
        string name = mkey.Groups[1].Value;
        IndexColumn ic = new IndexColumn();
        ic.ColumnName = name;
        if(mkey.Groups[2].Success)
        {
          ic.IsAscending = false;
        }
        else
          ic.IsAscending = true;
        ndx.Columns.Add(ic);
      }
      return ndx;
    }
    
    /// <summary>
    /// Group 1 captures the column name and group 2 the optional "(-)" descending marker.
    /// </summary>
    private static Regex _keyRx = new Regex(@"([a-zA-Z_0-9]+)(\(\-\))?");

    // Very important. SQL Server puts defaults inside a (N'val'), the N letter means the string is codified in Encoding Unicode
    // that is of no concern for us, so we need to cut out the intermediate steps and leave just the 'val'
    private static Regex _defaultValueRx = new Regex(@"\(N(\'.*\')\)");
    
    /// <summary>
    /// Null or empty input is returned unchanged. A value such as "(N'abc')" becomes "'abc'", and
    /// anything that does not match is returned as it is.
    /// </summary>
    private static string AdjustDefaultValue(string val)
    {
      if(val == null || val == String.Empty)
        return val;
      Match defValue = _defaultValueRx.Match(val);
      if(defValue.Success)
        return defValue.Groups[1].Value;
      return val;
    }
  }

}
