using System;
using System.Collections;
using System.Data;
using Collections = System.Collections;
using Common = System.Data.Common;
using ComponentModel = System.ComponentModel;
using Drawing = System.Drawing;
using Threading = System.Threading;

namespace Veltalin.Data.SqlClient
{
  #region VeltalinSqlConnectionPoolManager
  /// <summary>
  /// Process-wide registry of connection pools, reached only through Root.
  /// </summary>
  internal sealed class VeltalinSqlConnectionPoolManager
  {
    #region Construct
    private VeltalinSqlConnectionPoolManager()
    {
    }
    #endregion
    public static VeltalinSqlConnectionPoolManager Root
    {
      get
      {
        return root;
      }
    }
    private static readonly VeltalinSqlConnectionPoolManager root
     = new VeltalinSqlConnectionPoolManager();
    private Collections.Hashtable m_ConnectionPools;
    private Collections.Hashtable ConnectionPools
    {
      get
      {
        // This lazy creation is not locked; two first callers could each build a table, and one of
        // them is lost.
        if (null == m_ConnectionPools)
          m_ConnectionPools = Collections.Hashtable.Synchronized(new Collections.Hashtable());
        return m_ConnectionPools;
      }
    }
    private Collections.Hashtable m_EventHandlers;
    private Collections.Hashtable EventHandlers
    {
      get
      {
        if (null == m_EventHandlers)
          m_EventHandlers = Collections.Hashtable.Synchronized(new Collections.Hashtable());
        return m_EventHandlers;
      }
    }
    private object m_InternalSyncObject;
    private object InternalSyncObject
    {
      get
      {
        // CompareExchange installs the lock object only when the field is still null, so racing
        // threads all end up locking the same instance.
        if (null == m_InternalSyncObject)
          Threading.Interlocked.CompareExchange(ref m_InternalSyncObject, new object(), null);
        return m_InternalSyncObject;
      }
    }
    /// <summary>
    /// Returns the pool for this connection string, creating it on first use. The FindPool check
    /// outside CreatePool is only a fast path; CreatePool checks again under the lock.
    /// </summary>
    public VeltalinSqlConnectionPool GetPool(string ConnectionString)
    {
      VeltalinSqlConnectionPool pool = FindPool(ConnectionString);
      if (null == pool)
      {
        pool = CreatePool(ConnectionString);
      }
      return pool;
    }
    public VeltalinSqlConnectionPool FindPool(string ConnectionString)
    {
      VeltalinSqlConnectionPool pool = null;
      lock (InternalSyncObject)
      {
        string key = ConnectionString;
        if (ConnectionPools.ContainsKey(key))
          pool = (VeltalinSqlConnectionPool)ConnectionPools[key];
      }
      return pool;
    }
    public VeltalinSqlConnectionPool CreatePool(string ConnectionString)
    {
      VeltalinSqlConnectionPool pool = null;
      lock (InternalSyncObject)
      {
        // The lookup is repeated under the lock so that two threads calling GetPool for the same
        // string create only one pool; FindPool takes the same monitor again, which is allowed
        // because C# locks are reentrant.
        pool = FindPool(ConnectionString);
        if (null == pool)
        {
          lock (ConnectionPools.SyncRoot)
          {
            // Pools are keyed by the connection string itself; a duplicate key makes
            // Hashtable.Add throw.
            string key = ConnectionString;
            // One handler is created per pool and stored under the same key, so the pool and its
            // handler are always added and removed together.
            EmptyPoolEventHandler handler = delegate { OnEmptyPool(key, EventArgs.Empty); };
            // The handler is added before the pool; if the pool constructor throws, the handler
            // entry stays behind under this key.
            EventHandlers.Add(key, handler);
            pool = new VeltalinSqlConnectionPool(ConnectionString, handler);
            ConnectionPools.Add(key, pool);
          }
        }
      }
      return pool;
    }
    /// <summary>
    /// The outer lock is always InternalSyncObject and the inner one SyncRoot, the same order
    /// CreatePool and ClearPool use; changing the order in one method risks a deadlock.
    /// </summary>
    public void ClearAllPools()
    {
      lock (InternalSyncObject)
        lock (ConnectionPools.SyncRoot)
        {
          foreach (VeltalinSqlConnectionPool pool in ConnectionPools.Values)
          {
            // Each pool is cleared before the tables are emptied, because after
            // ConnectionPools.Clear the pools can no longer be reached from here.
            pool.Clear();
          }
          ConnectionPools.Clear();
          EventHandlers.Clear();
        }
    }
    /// <summary>
    /// Clears and forgets one pool; a string with no pool does nothing.
    /// </summary>
    public void ClearPool(string ConnectionString)
    {
      lock (InternalSyncObject)
        lock (ConnectionPools.SyncRoot)
        {
          string key = ConnectionString;
          if (ConnectionPools.ContainsKey(key))
          {
            VeltalinSqlConnectionPool pool = (VeltalinSqlConnectionPool)ConnectionPools[key];
            pool.Clear();
            ConnectionPools.Remove(key);
            EventHandlers.Remove(key);
          }
        }
    }
    /// <summary>
    /// Called through the handler given to a pool. The sender must be the connection string key of
    /// that pool, otherwise the cast throws; an unknown key is ignored.
    /// </summary>
    private void OnEmptyPool(object sender, EventArgs e)
    {
      // Only the table's SyncRoot is taken here, not InternalSyncObject, so this can run while
      // another thread holds the outer lock without entering it.
      lock (ConnectionPools.SyncRoot)
      {
        string key = (string)sender;
        if (ConnectionPools.ContainsKey(key))
        {
          EmptyPoolEventHandler handler
            = (EmptyPoolEventHandler)EventHandlers[key];
          ConnectionPools.Remove(key);
          EventHandlers.Remove(key);
        }
      }
    }
  }
  #endregion
}
namespace Veltalin.Data.SqlClient
{
  #region VeltalinSqlConnectionStringBuilder
  /// <summary>
  /// Provides a simple way to create and manage the contents of connection strings used by the VeltalinSqlConnection class.
  /// </summary>
  public sealed class VeltalinSqlConnectionStringBuilder : Common.DbConnectionStringBuilder
  {
    #region Fields
    private bool normalize;
    private bool strict;
    /// <summary>
    /// Both tables compare keys with invariant-culture case-insensitive matching, so "Pooling" and
    /// "pooling" find the same entry.
    /// </summary>
    private static readonly Collections.Hashtable Defaults = GetDefaults();
    private static readonly Collections.Hashtable Synonyms = GetSynonyms();
    #endregion
    #region Defaults
    /// <summary>
    /// Defaults are keyed by lowercase names, while GetKey yields canonical names such as "Port
    /// Number"; the case-insensitive comparer is what makes those lookups hit.
    /// </summary>
    private static Collections.Hashtable GetDefaults()
    {
      Collections.Hashtable h = new Collections.Hashtable(StringComparer.InvariantCultureIgnoreCase);
      h.Add("data source", "localhost");
      h.Add("port number", (int)6597);
      h.Add("initial catalog", "veltalinSQL");
      h.Add("user id", "");
      h.Add("password", "");
      h.Add("pooling", true);
      h.Add("max pool size", (int)100);
      h.Add("min pool size", (int)0);
      h.Add("character set", "None");
      h.Add("connection lifetime", (int)0);
      h.Add("connection timeout", (int)15);
      h.Add("isolation level", IsolationLevel.ReadCommitted);
      h.Add("fetch size", (int)0);
      h.Add("packet size", (int)8192);
      h.Add("connection idle timeout", (int)0);
      h.Add("ssl", "");
      h.Add("sslcert", "");
      return (h);
    }
    #endregion
    #region Synonyms
    /// <summary>
    /// Returns the supported synonyms.
    /// </summary>
    public static Collections.Hashtable GetSynonyms()
    {
      Collections.Hashtable h = new Collections.Hashtable(StringComparer.InvariantCultureIgnoreCase);
      h.Add("data source", "Data Source");
      h.Add("datasource", "Data Source");
      h.Add("server", "Data Source");
      h.Add("host", "Data Source");
      h.Add("port", "Port Number");
      h.Add("service", "Port Number");
      h.Add("port number", "Port Number");
      h.Add("database", "Initial Catalog");
      h.Add("initial catalog", "Initial Catalog");
      h.Add("user id", "User ID");
      h.Add("userid", "User ID");
      h.Add("uid", "User ID");
      h.Add("user", "User ID");
      h.Add("user name", "User ID");
      h.Add("username", "User ID");
      h.Add("password", "Password");
      h.Add("pwd", "Password");
      h.Add("user password", "Password");
      h.Add("userpassword", "Password");
      h.Add("character set", "Character Set");
      h.Add("charset", "Character Set");
      h.Add("pooling", "Pooling");
      h.Add("max pool size", "Max Pool Size");
      h.Add("maxpoolsize", "Max Pool Size");
      h.Add("min pool size", "Min Pool Size");
      h.Add("minpoolsize", "Min Pool Size");
      h.Add("connection lifetime", "Connection Lifetime");
      h.Add("connectionlifetime", "Connection Lifetime");
      h.Add("load balance timeout", "Connection Lifetime");
      h.Add("timeout", "Connection Timeout");
      h.Add("connection timeout", "Connection Timeout");
      h.Add("connectiontimeout", "Connection Timeout");
      h.Add("isolation level", "Isolation Level");
      h.Add("isolationlevel", "Isolation Level");
      h.Add("fetchsize", "Fetch Size");
      h.Add("fetch size", "Fetch Size");
      h.Add("packetsize", "Packet Size");
      h.Add("packet size", "Packet Size");
      h.Add("connectionidletimeout", "Connection Idle Timeout");
      h.Add("connection idle timeout", "Connection Idle Timeout");
      h.Add("ssl", "SSL");
      h.Add("sslcert", "SSLCert");
      // The mixed-case key still matches "ssl certificate cn" because of the case-insensitive
      // comparer.
      h.Add("SSL Certificate CN", "SSLCert");
      return (h);
    }
    #endregion
    #region Construction
    public VeltalinSqlConnectionStringBuilder()
      : this("")
    {
    }
    public VeltalinSqlConnectionStringBuilder(string connectionString)
    {
      // normalize must be set before ConnectionString is assigned, because parsing the string goes
      // through the indexer, which calls GetKey.
      normalize = true;
      ConnectionString = connectionString;
    }
    #endregion
    #region Properties
    #region Credentials
    [ComponentModel.Category("Security"), ComponentModel.Description("Indicates the user ID to be used when connectiong to the data source.")]
    public string UserID
    {
      // "UserID" has no entry in Synonyms, so this getter and setter throw while normalize is
      // true; the same holds for "DataSource" and "Database".
      get { return Convert.ToString(GetProperty("UserID")); }
      set { this["UserID"] = value; }
    }
    [ComponentModel.Category("Security"), ComponentModel.Description("Indicates the password to be used when connectiong to the data source.")]
    public string Password
    {
      get { return Convert.ToString(GetProperty("Password")); }
      set { this["Password"] = value; }
    }
    #endregion
    #region Locators
    [ComponentModel.Category("Source"), ComponentModel.Description("Indicates the name of the data source to connect to (\"localhost\" or host name or IP address).")]
    public string DataSource
    {
      get { return Convert.ToString(GetProperty("DataSource")); }
      set { this["DataSource"] = value; }
    }
    [ComponentModel.Category("Source"), ComponentModel.Description("Indicates the database in the data source.")]
    public string Database
    {
      get { return Convert.ToString(GetProperty("Database")); }
      set { this["Database"] = value; }
    }
    [ComponentModel.Category("Source"), ComponentModel.Description("Indicates the TCP/IP port to use.")]
    public int Port
    {
      // Convert.ToInt32 also accepts numeric strings taken from a parsed connection string, such
      // as "6597".
      get { return Convert.ToInt32(GetProperty("Port Number")); }
      set { this["Port Number"] = value; }
    }
    #endregion
    #region Transport
    [ComponentModel.Category("Advanced"), ComponentModel.Description("The number of records to be fetched per round-trip (0 = default).")]
    public int FetchSize
    {
      get { return Convert.ToInt32(GetProperty("Fetch Size")); }
      set { this["Fetch Size"] = value; }
    }
    [ComponentModel.Category("Advanced"), ComponentModel.Description("Size in bytes of the network packets used to communicate with an instance of c-treeACE SQL.")]
    public int PacketSize
    {
      get { return Convert.ToInt32(GetProperty("Packet Size")); }
      set { this["Packet Size"] = value; }
    }
    #endregion
    [ComponentModel.Category("Advanced"), ComponentModel.Description("The character set of the database object.")]
    public string Charset
    {
      get { return Convert.ToString(GetProperty("Character Set")); }
      set { this["Character Set"] = value; }
    }
    [ComponentModel.Category("Source"), ComponentModel.Description("Indicates if SSL is enabled for this connection.")]
    public string Ssl
    {
      get { return Convert.ToString(GetProperty("SSL")); }
      set { this["SSL"] = value; }
    }
    [ComponentModel.Category("Source"), ComponentModel.Description("Indicates which SSL Certificate CN has been specified for this connection.")]
    public string SslCertCN
    {
      get { return Convert.ToString(GetProperty("SSLCert")); }
      set { this["SSLCert"] = value; }
    }
    #endregion
    #region Connection String Params
    [ComponentModel.Category("Initialization"), ComponentModel.Description("The time (in seconds) to wait for a connection.")]
    public int ConnectionTimeout
    {
      get { return Convert.ToInt32(GetProperty("Connection Timeout")); }
      set { this["Connection Timeout"] = value; }
    }
    #endregion
    #region Pooling Params
    [ComponentModel.Category("Pooling"), ComponentModel.Description("When true, the connection object is drawn from a pool."), ComponentModel.DefaultValue(true)]
    public bool Pooling
    {
      get { return Convert.ToBoolean(GetProperty("Pooling")); }
      set { this["Pooling"] = value; }
    }
    [ComponentModel.Category("Pooling"), ComponentModel.Description("Description mu be set.")]
    public int ConnectionLifetime
    {
      get { return Convert.ToInt32(GetProperty("Connection Lifetime")); }
      set { this["Connection Lifetime"] = value; }
    }
    [ComponentModel.Category("Pooling"), ComponentModel.Description("The minimum number of connections allowed in the pool.")]
    public int MinPoolSize
    {
      get { return Convert.ToInt32(GetProperty("Min Pool Size")); }
      set { this["Min Pool Size"] = value; }
    }
    [ComponentModel.Category("Pooling"), ComponentModel.Description("The maximum number of connections allowed in the pool."), ComponentModel.DefaultValue(100)]
    public int MaxPoolSize
    {
      get { return Convert.ToInt32(GetProperty("Max Pool Size")); }
      set { this["Max Pool Size"] = value; }
    }
    [ComponentModel.Category("Pooling"), ComponentModel.Description("The time (in seconds) before an idle connection is closed."), ComponentModel.DefaultValue(0)]
    public int ConnectionIdleTimeout
    {
      get { return Convert.ToInt32(GetProperty("Connection Idle Timeout")); }
      set { this["Connection Idle Timeout"] = value; }
    }
    #endregion
    #region DbConnection Params
    [ComponentModel.Browsable(false)]
    public IsolationLevel IsolationLevel
    {
      // A parsed string is converted by name; any other stored value is cast directly.
      get
      {
        object val = GetProperty("Isolation Level");
        if (val is string)
          return (IsolationLevel)Enum.Parse(typeof(IsolationLevel), (string)val, true);
        return (IsolationLevel)val;
      }
      set { this["Isolation Level"] = value; }
    }
    #endregion
    #region C#VeltalinSqlConnectionStringBuilderParams
    [ComponentModel.Browsable(false)]
    public bool StrictKeywordSyntax
    {
      get { return strict; }
      set { strict = value; }
    }
    #endregion
    public override object this[string keyword]
    {
      get
      {
        // A keyword that is set returns its stored value; otherwise the default for the canonical
        // name is returned, or null when there is none.
        string key = GetKey(keyword);
        if (ContainsKey(key))
          return base[GetKey(keyword)];
        else
          return Defaults[GetKey(key)];
      }
      set
      {
        string key = GetKey(keyword);
        base[key] = value;
      }
    }
    /// <summary>
    /// A keyword that is not supported returns false, unless StrictKeywordSyntax is set, in which
    /// case the ArgumentException is rethrown.
    /// </summary>
    public override bool Remove(string keyword)
    {
      string key = null;
      try
      {
        key = GetKey(keyword);
      }
      catch (Exception)
      {
        if (strict) throw;
      }
      if (null != key)
        return base.Remove(key);
      else
        return (false);
    }
    public override bool IsFixedSize
    {
      get
      {
        return (true);
      }
    }
    /// <summary>
    /// Defaults are treated as present, so this returns true for an unset keyword that has a
    /// default; an unsupported keyword throws instead of returning false.
    /// </summary>
    public override bool TryGetValue(string keyword, out object value)
    {
      value = this[keyword];
      return (null != value);
    }
    #region Helpers
    /// <summary>
    /// Falls back to Defaults when the stored value is null; an unset key already gets its default
    /// from the indexer.
    /// </summary>
    private object GetProperty(string key)
    {
      object val = this[key];
      if (null == val)
        return Defaults[GetKey(key)];
      return val;
    }
    /// <summary>
    /// With normalize set, any spelling listed in Synonyms maps to its canonical name, for example
    /// "uid" to "User ID"; an unlisted keyword throws ArgumentException. normalize is always true
    /// once a constructor has run.
    /// </summary>
    private string GetKey(string keyword)
    {
      if (normalize)
      {
        if (!Synonyms.ContainsKey(keyword))
          throw new ArgumentException("Keyword not supported: '" + keyword + "'.");
        return ((string)Synonyms[keyword]);
      }
      // Without normalize, the key already stored under a synonym of this keyword is reused, for
      // example "pwd" is turned into an existing "password" entry.
      string ret = keyword;
      foreach (string k in base.Keys)
      {
        if ((string)Synonyms[k] == (string)Synonyms[ret])
        {
          ret = k;
          break;
        }
      }
      return ret;
    }
    #endregion
  }
  #endregion
}
namespace Veltalin.Data.SqlClient
{
  #region VeltalinSqlDataAdapter
  /// <summary>
  /// Represents an implementation of <see cref="IDataAdapter"/> to serve as a bridge between the <see cref="DataSet"/> and the database.
  /// <para>This class cannot be inherited.</para>
  /// </summary>
  [
    ComponentModel.Description("The Data Adapter"),
    ComponentModel.DefaultProperty("ServerName"),
    ComponentModel.Designer(typeof(AdapterDesigner), typeof(ComponentModel.Design.IDesigner)),
    Drawing.ToolboxBitmap(typeof(VeltalinSqlDataAdapter), "Bitmaps.Adapter.bmp")
  ]
  public sealed class VeltalinSqlDataAdapter : Common.DbDataAdapter, ICloneable
  {
    #region Construction
    /// <summary>
    /// Initializes a new instance of the <see cref="VeltalinSqlDataAdapter"/> class.
    /// </summary>
    public VeltalinSqlDataAdapter()
    {
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="VeltalinSqlDataAdapter"/> class using the specified <see cref="VeltalinSqlCommand"/> to make the value of the <see cref="SelectCommand"/> property.
    /// </summary>
    /// <param name="selectCommand">
    /// The <see cref="VeltalinSqlCommand"/> to be used for <see cref="SelectCommand"/>.
    /// </param>
    ///   <seealso cref="Fill(DataSet)"/>
    public VeltalinSqlDataAdapter(VeltalinSqlCommand selectCommand)
    {
      SelectCommand = selectCommand;
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="VeltalinSqlDataAdapter"/> class with a <see cref="VeltalinSqlCommand"/> and a <see cref="VeltalinSqlConnection.ConnectionString"/>. The <see cref="VeltalinSqlConnection"/> object is automatically created.
    /// </summary>
    /// <param name="selectCommandText">
    /// A SELECT command string used by the <see cref="VeltalinSqlCommand"/> object for the <see cref="SelectCommand"/> property.
    /// </param>
    /// <param name="selectConnectionString">
    /// A command string that contains connection information required by the <see cref="VeltalinSqlCommand"/> object for <see cref="SelectCommand"/>.
    /// </param>
    public VeltalinSqlDataAdapter(string selectCommandText, string selectConnectionString)
    {
      // The new connection is owned by the new command; this constructor never opens it.
      SelectCommand = new VeltalinSqlCommand(
        selectCommandText, new VeltalinSqlConnection(selectConnectionString));
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="VeltalinSqlDataAdapter"/> class with an SQL command string and an <see cref="VeltalinSqlConnection"/>. The <see cref="VeltalinSqlCommand"/> object is automatically created.
    /// </summary>
    /// <param name="selectCommandText">
    /// A SELECT command string used by the <see cref="VeltalinSqlCommand"/> object for the <see cref="SelectCommand"/> property.
    /// </param>
    /// <param name="selectConnection">Specifies a <see cref="VeltalinSqlConnection"/> object when using a data adapter with VeltalinSqlConnection.</param>
    public VeltalinSqlDataAdapter(string selectCommandText, VeltalinSqlConnection selectConnection)
    {
      SelectCommand = new VeltalinSqlCommand(selectCommandText, selectConnection);
    }
    #endregion
    #region Properties
    /// <summary>
    /// Gets or sets a command string or command routine to be used by the <see cref="IDataAdapter"/> for <see cref="IDbDataAdapter.SelectCommand"/>.
    /// </summary>
    [
      ComponentModel.Category("Fill"),
      ComponentModel.Description("Used during Fill/FillSchema")
    ]
    public new VeltalinSqlCommand SelectCommand
    {
      // The cast throws if the base holds a command of another provider's type.
      get { return ((VeltalinSqlCommand)(base.SelectCommand)); }
      set { base.SelectCommand = value; }
    }
    [
      ComponentModel.Category("Update"),
      ComponentModel.Description("Used during Update for new rows in DataSet")
    ]
    public new VeltalinSqlCommand InsertCommand
    {
      get { return ((VeltalinSqlCommand)(base.InsertCommand)); }
      set { base.InsertCommand = value; }
    }
    [
      ComponentModel.Category("Update"),
      ComponentModel.Description("Used during Update for deleted rows in DataSet")
    ]
    public new VeltalinSqlCommand UpdateCommand
    {
      get { return ((VeltalinSqlCommand)(base.UpdateCommand)); }
      set { base.UpdateCommand = value; }
    }
    [
      ComponentModel.Category("Update"),
      ComponentModel.Description("Used during Update for deleted rows in DataSet")
    ]
    public new VeltalinSqlCommand DeleteCommand
    {
      get { return ((VeltalinSqlCommand)(base.DeleteCommand)); }
      set { base.DeleteCommand = value; }
    }
    #endregion
    #region Delegates
    /// <summary>
    /// Creates the event data for the <see cref="RowUpdated"/> event.
    /// </summary>
    /// <param name="dataRow">The row that was updated.</param>
    /// <param name="command">The command that was executed.</param>
    /// <param name="statementType">The kind of statement that was executed.</param>
    /// <param name="tableMapping">
    /// How to map source table to DataSet table.
    /// </param>
    /// <returns>A new <see cref="VeltalinSqlRowUpdatedEventArgs"/>.</returns>
    [
  ComponentModel.Category("Mapping"),
  ComponentModel.Description("How to map source table to DataSet table."),
ComponentModel.Editor(typeof(MappingsEditor), typeof(Drawing.Design.UITypeEditor)),
  ComponentModel.DesignerSerializationVisibility(ComponentModel.DesignerSerializationVisibility.Content)
    ]
    protected override Common.RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, Common.DataTableMapping tableMapping)
    {
      // Both factories return this provider's args types, which the OnRow* methods need before
      // they raise the typed events.
      return new VeltalinSqlRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
    }
    /// <summary>
    /// Creates the event data for the <see cref="RowUpdating"/> event.
    /// </summary>
    /// <param name="dataRow">The row to be updated.</param>
    /// <param name="command">The command to be executed.</param>
    /// <param name="statementType">The kind of statement to be executed.</param>
    /// <param name="tableMapping">How to map source table to DataSet table.</param>
    /// <returns>A new <see cref="VeltalinSqlRowUpdatingEventArgs"/>.</returns>
    protected override Common.RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, Common.DataTableMapping tableMapping)
    {
      return new VeltalinSqlRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
    }
    /// <summary>
    /// Closes every connection in the list and empties the list.
    /// </summary>
    /// <param name="connections">The connections to close.</param>
    private void CloseConnections(ArrayList connections)
    {
      foreach (IDbConnection connection in connections)
      {
        connection.Close();
      }
      connections.Clear();
    }
    /// <summary>
    /// Returns true when the value is null or <see cref="DBNull"/>.
    /// </summary>
    /// <param name="value">The value to test.</param>
    private bool IsNull(object value)
    {
      // Treats a database null the same as a missing reference.
      return ((null == value) || (DBNull.Value == value));
    }
    /// <summary>
    /// Raises the <see cref="RowUpdating"/> event.
    /// </summary>
    /// <param name="value">
    /// A <see cref="VeltalinSqlRowUpdatingEventArgs"/> that contains the event data.
    /// </param>
    protected override void OnRowUpdating(Common.RowUpdatingEventArgs value)
    {
      // Handlers are stored in the component's Events list under a private static key object; the
      // event args are passed on only when they are this provider's own type, otherwise no handler
      // runs.
      VeltalinSqlRowUpdatingEventHandler handler = (VeltalinSqlRowUpdatingEventHandler)(Events[EventRowUpdating]);
      if ((null != handler) && (value is VeltalinSqlRowUpdatingEventArgs))
        handler(this, (VeltalinSqlRowUpdatingEventArgs)value);
    }
    /// <summary>
    /// Raises the <see cref="RowUpdated"/> event.
    /// </summary>
    /// <param name="value">A <see cref="VeltalinSqlRowUpdatedEventArgs"/> that contains the event data.</param>
    protected override void OnRowUpdated(Common.RowUpdatedEventArgs value)
    {
      VeltalinSqlRowUpdatedEventHandler handler = (VeltalinSqlRowUpdatedEventHandler)(Events[EventRowUpdated]);
      if ((null != handler) && (value is VeltalinSqlRowUpdatedEventArgs))
        handler(this, (VeltalinSqlRowUpdatedEventArgs)value);
    }
    /// <summary>
    /// Occurs during <see cref="Update(DataRow[])"/> after a command is executed against the data source. The attempt to update is made, so the event fires.
    /// </summary>
    public event VeltalinSqlRowUpdatedEventHandler RowUpdated
    {
      add { Events.AddHandler(EventRowUpdated, value); }
      remove { Events.RemoveHandler(EventRowUpdated, value); }
    }
    /// <summary>
    /// Occurs during <see cref="Update(DataRow[])"/> before a command is executed against the data source. 
    /// </summary>
    public event VeltalinSqlRowUpdatingEventHandler RowUpdating
    {
      add { Events.AddHandler(EventRowUpdating, value); }
      remove { Events.RemoveHandler(EventRowUpdating, value); }
    }
    /// <summary>
    /// These objects serve only as identity keys into Events, so each event's handlers stay
    /// separate.
    /// </summary>
    private static readonly object EventRowUpdated = new object();
    private static readonly object EventRowUpdating = new object();
    #endregion
  }
  #endregion
  #region VeltalinSqlRowUpdatingEventArgs
  /// <summary>
  /// Provides data for the <see cref="VeltalinSqlDataAdapter.RowUpdating"/> event. This class cannot be inherited.
  /// </summary>
  public sealed class VeltalinSqlRowUpdatingEventArgs : Common.RowUpdatingEventArgs
  {
    #region Construction
    /// <summary>
    /// Initializes a new instance of the <see cref="VeltalinSqlRowUpdatingEventArgs"/> class.
    /// </summary>
    /// <param name="row">
    /// The <see cref="DataRow"/> to <see cref="VeltalinSqlDataAdapter.Update(System.Data.DataSet)"/>.
    /// </param>
    /// <param name="command">The command to be executed.</param>
    /// <param name="statementType">One of the <see cref="StatementType"/> values.</param>
    /// <param name="tableMapping">How to map source table to DataSet table.</param>
    public VeltalinSqlRowUpdatingEventArgs(DataRow row, IDbCommand command, StatementType statementType, Common.DataTableMapping tableMapping)
      : base(row, command, statementType, tableMapping)
    {
    }
    #endregion
    #region Properties
    /// <summary>
    /// Gets or sets the <see cref="VeltalinSqlCommand"/> to execute when performing the <see cref="DataAdapter.Update(DataSet)"/>.
    /// </summary>
    public new VeltalinSqlCommand Command
    {
      get { return ((VeltalinSqlCommand)(base.Command)); }
      set { base.Command = value; }
    }
    #endregion
  }
  #endregion
  #region VeltalinSqlRowUpdatedEventArgs
  /// <summary>
  /// Provides data for the <see cref="VeltalinSqlDataAdapter.RowUpdated"/> event. This class cannot be inherited.
  /// </summary>
  public sealed class VeltalinSqlRowUpdatedEventArgs : Common.RowUpdatedEventArgs
  {
    #region Construction
    /// <summary>
    /// Initializes a new instance of the <see cref="VeltalinSqlRowUpdatedEventArgs"/> class.
    /// </summary>
    /// <param name="row">The row that was updated.</param>
    /// <param name="command">The command that was executed.</param>
    /// <param name="statementType">One of the <see cref="StatementType"/> values.</param>
    /// <param name="tableMapping">How to map source table to DataSet table.</param>
    public VeltalinSqlRowUpdatedEventArgs(DataRow row, IDbCommand command, StatementType statementType, Common.DataTableMapping tableMapping)
      : base(row, command, statementType, tableMapping)
    {
    }
    #endregion
    #region Properties
    /// <summary>
    /// Gets the <see cref="VeltalinSqlCommand"/> executed when the <see cref="DataAdapter.Update(DataSet)"/> is called.
    /// </summary>
    public new VeltalinSqlCommand Command
    {
      // Read-only here; the updating args are the ones that allow the command to be replaced.
      get { return ((VeltalinSqlCommand)(base.Command)); }
    }
    #endregion
  }
  #endregion
}
