/*
 * Manages one database session for the explorer. It keeps the login details, builds a connect
 * string from them, and runs the connection attempt through a progress dialog. It then offers
 * catalog queries (database version, database list, user list) over the wrapped connection, which
 * must already be open. Connect sets Connected and SupportIdentity; ReadUsers later fills the DBA
 * and resource flags both here and on the form, and writes the status bar. Open, Close,
 * CreateCommand and BeginTransaction pass through to the wrapped connection.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Wraps one VeltalinSqlConnection. Connect and ReadUsers write to the owning Form1, so code that
    /// calls them must be built with a Form1 constructor.
    /// </summary>
    public class ServerConnection
    {
        private VeltalinSqlConnection m_sqlConn;
        private VeltalinSqlTransaction m_transaction;

        /// <summary>
        /// Login details: the full constructor seeds them and Connect may overwrite them from the
        /// dialog. m_connectString is rebuilt from them on every Connect and is not what
        /// ConnectionString reads.
        /// </summary>
        private string m_connectString = "", m_Database = "", m_LoggedUser = "", m_Password = "", m_ServerName = "", m_ServerPort = "";
        private string m_currentUser = "";
        private string m_serverID = "";
        private string m_Charset = "";

        /// <summary>
        /// Connect reads this as 1 for basic SSL and 2 for peer authentication, with m_SslCert as
        /// the certificate; any other value adds no SSL setting before connecting.
        /// </summary>
        private int m_SslMode;
        private string m_SslCert = "";

        /// <summary>
        /// Kept as an int here but passed to the dialog as text; a non-numeric entry in the dialog
        /// leaves the old value.
        /// </summary>
        private int m_QueryTimeOut;
        private bool m_UserIsDba;
        private bool m_UserHasResources;
        private bool m_SupportIdentity;
        /// <summary>
        /// Set true by Connect on a zero result, or by Open when the state is Open. Close clears it
        /// only if the connection was open.
        /// </summary>
        private bool m_Connected = false;

        /// <summary>
        /// Mode handed to each new connection dialog that Connect creates.
        /// </summary>
        TorraTra.Helper.ServerConnect.MODE m_ConnectionDialogMode = TorraTra.Helper.ServerConnect.MODE.SHOW_ONLY_WHEN_FAIL;

        TorraTra.Helper.ServerConnect m_ConnectionDialog;
        Connecting m_ConnectingForm;

        /// <summary>
        /// Null after the parameterless constructor, yet Connect (on success) and ReadUsers
        /// dereference it.
        /// </summary>
        private Form1 m_theForm;
        public bool SupportIdentity
        {
            get { return m_SupportIdentity; }
        }

        public VeltalinSqlTransaction Transaction
        {
            set { m_transaction = value; }
            get { return m_transaction; }
        }

        public string CurrentUser
        {
            set { m_currentUser = value; }
            get { return m_currentUser; }
        }

        public bool UserIsDba
        {
            set { m_UserIsDba = value; }
            get { return m_UserIsDba; }
        }

        public bool UserHasResources
        {
            set { m_UserHasResources = value; }
            get { return m_UserHasResources; }
        }

        public VeltalinSqlConnection Connection
        {
            set { m_sqlConn = value; }
            get { return m_sqlConn; }
        }

        /// <summary>
        /// Reads and writes the wrapped connection's own string, not m_connectString built in
        /// Connect.
        /// </summary>
        public string ConnectionString
        {
            set
            {
                m_sqlConn.ConnectionString = value;
            }
            get { return m_sqlConn.ConnectionString;  }
        }

        public string Database
        {
            set { m_Database = value; }
            get { return m_Database; }
        }

        public string LoggedUser
        {
            set { m_LoggedUser = value; }
            get { return m_LoggedUser; }
        }

        public string Password
        {
            set { m_Password = value; }
            get { return m_Password; }
        }
        public string ServerID
        {
            set { m_serverID = value; }
            get { return m_serverID; }
        }
        public string ServerName
        {
            set
            {
                // Text containing '@' is cut to the part after the last '@' and before the first
                // '('. The length end - begin - 2 also drops the character just before '(': for
                // "sa@host (x)", begin is 2 and end is 8, so the length is 4 and the result is
                // "host". With no '(', end becomes Length + 1, so "sa@host" also yields length 4,
                // "host".
                if (value.Contains("@"))
                {
                    int begin = value.LastIndexOf('@');
                    int end = value.IndexOf('(');
                    if (end == -1)
                        end = value.Length + 1;
                    m_ServerName = value.Substring(begin + 1, end - begin - 2);
                }
                else
                    m_ServerName = value;
            }
            get { return m_ServerName; }
        }

        public string ServerPort
        {
            set { m_ServerPort = value; }
            get { return m_ServerPort; }
        }

        public string Charset
        {
            set { m_Charset = value; }
            get { return m_Charset; }
        }

        public int QueryTimeOut
        {
            set { m_QueryTimeOut = value; }
            get { return m_QueryTimeOut; }
        }

        public bool Connected
        {
            set { m_Connected = value; }
            get { return m_Connected; }
        }

        public TorraTra.Helper.ServerConnect ConnectionDialog
        {
            set { m_ConnectionDialog = value; }
        }

        /// <summary>
        /// Delegates to the wrapped connection; Open always forces this to false.
        /// </summary>
        public bool ExclusiveDataReader
        {
            set { m_sqlConn.ExclusiveDataReader = value; }
            get { return m_sqlConn.ExclusiveDataReader; }
        }
        public bool IsUnicodeServer
        {
            get { return m_sqlConn.IsUnicodeServer; }
        }

        /// <summary>
        /// Leaves m_theForm null and the login strings empty.
        /// </summary>
        public ServerConnection()
        {
            m_sqlConn = new VeltalinSqlConnection();
        }

        public ServerConnection(Form1 theForm)
        {
            m_theForm = theForm;
            m_sqlConn = new VeltalinSqlConnection();
        }

        /// <summary>
        /// Only stores the defaults; nothing reaches the server until Connect.
        /// </summary>
        public ServerConnection(Form1 theForm, string defaultServer, string defaultServerPort, string defaultDatabase, string defaultUser, string defaultPassword, string defaultCharset, int defaultQueryTimeOut, int defaultSslMode, string defaultSslCert)
        {
            m_theForm = theForm;

            m_ServerName = defaultServer;
            m_ServerPort = defaultServerPort;
            m_Database = defaultDatabase;
            m_LoggedUser = defaultUser;
            m_Password = defaultPassword;
            m_QueryTimeOut = defaultQueryTimeOut;
            m_Charset = defaultCharset;

            m_SslMode = defaultSslMode;
            m_SslCert = defaultSslCert;

            m_sqlConn = new VeltalinSqlConnection();
        }

        /// <summary>
        /// Shows ex.ErrorMessage, whereas Connect's own catch shows ex.Message.
        /// </summary>
        private void ShowException(VeltalinSqlException ex)
        {
            MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "c-treeACE Error");
        }

        /// <summary>
        /// Returns -99 when the user cancels the login dialog and 0 on success. Otherwise it
        /// returns the Connecting dialog's result, or -1 when a VeltalinSqlException escapes. With
        /// ShowDialog false, the stored fields are used as they are.
        /// </summary>
        public int Connect(bool ShowDialog)
        {
            // A fresh dialog is built on every call, even when ShowDialog is false.
            m_ConnectionDialog = new TorraTra.Helper.ServerConnect(m_ConnectionDialogMode);

            if (ShowDialog)
            {
                m_ConnectionDialog.MachineName = m_ServerName;
                m_ConnectionDialog.UserName = m_LoggedUser;
                m_ConnectionDialog.UserPassword = m_Password;
                m_ConnectionDialog.DatabaseName = m_Database;
                m_ConnectionDialog.SqlPort = m_ServerPort;
                m_ConnectionDialog.TimeOut = m_QueryTimeOut.ToString();
                m_ConnectionDialog.SslMode = m_SslMode;
                m_ConnectionDialog.SslCert = m_SslCert;

                if (m_ConnectionDialog.ShowDialog() != DialogResult.OK)
                    return -99;

                m_ServerPort = m_ConnectionDialog.SqlPort;
                m_Database = m_ConnectionDialog.DatabaseName;
                m_ServerName = m_ConnectionDialog.MachineName;
                m_LoggedUser = m_ConnectionDialog.UserName;
                m_Password = m_ConnectionDialog.UserPassword;

                m_SslMode = m_ConnectionDialog.SslMode;
                m_SslCert = m_ConnectionDialog.SslCert;
                try
                {
                    // A timeout that doesn't parse is ignored, keeping the previous value.
                    m_QueryTimeOut = Convert.ToInt32(m_ConnectionDialog.TimeOut);
                }
                catch { }
            }

            // Port, charset and server are added only when non-empty; Database is always added.
            // Port 6597, no charset, server host, database db and SSL mode 2 with cert c.pem give
            // "Port=6597;Server=host;Database=db;ssl=peerAuthentication;sslcert=c.pem;".
            m_connectString = "";
            if (m_ServerPort.Length > 0)
                m_connectString = "Port=" + m_ServerPort + ";";

            if (m_Charset != null && m_Charset.Length > 0)
                m_connectString += "Character Set=" + m_Charset + ";";

            if (ServerName.Length > 0)
                m_connectString += "Server=" + m_ServerName + ";";

            m_connectString += "Database=" + m_Database;

            if (m_SslMode == 1)
                m_connectString += ";ssl=basic;";
            else if (m_SslMode == 2)
                m_connectString += ";ssl=peerAuthentication;sslcert=" + m_SslCert + ";";

            m_Connected = false;
            int ret = -1;
            // Any dialog left from an earlier Connect is disposed first. The new one stays in
            // m_ConnectingForm so its cursor can be reset after the try block.
            if (m_ConnectingForm != null)
            {
                m_ConnectingForm.Dispose();
                m_ConnectingForm = null;
            }
            m_ConnectingForm = new Connecting();

            try
            {
                m_ConnectingForm.Cursor = Cursors.WaitCursor;
                // The dialog receives this object plus the connect string and credentials; a
                // return of 0 is treated as connected.
                ret = m_ConnectingForm.ShowDialog(this, m_connectString, m_LoggedUser, m_Password);
                if (ret == 0)
                {
                    // On success, the form's SSL status label gets a tooltip by mode and an image
                    // from loginImageList: index 0 for basic, 1 for peer authentication, none
                    // otherwise.
                    if (m_SslMode == 0)
                    {
                        m_theForm.sslStripStatusLabel.Image = null;
                        m_theForm.sslStripStatusLabel.ToolTipText = "Connected";
                        m_connectString += ";ssl=basic;";
                    }
                    else if (m_SslMode == 1)
                    {
                        m_theForm.sslStripStatusLabel.Image = m_theForm.loginImageList.Images[0];
                        m_theForm.sslStripStatusLabel.ToolTipText = "Connected with \"Basic\" SSL protocol";
                        m_connectString += ";ssl=basic;";
                    }
                    else if (m_SslMode == 2)
                    {
                        m_theForm.sslStripStatusLabel.Image = m_theForm.loginImageList.Images[1];
                        m_theForm.sslStripStatusLabel.ToolTipText = "Connected with \"Peer Authentication\" SSL protocol";
                        m_connectString += ";ssl=peerAuthentication;sslcert=" + m_SslCert + ";";
                    }
                    m_Connected = true;
                }

                // Probes for identity support by querying admin.sysidentity. This runs whatever
                // ret is. Any failure clears SupportIdentity, and closes the connection only when
                // the connect itself failed.
                m_SupportIdentity = false;
                try
                {
                    VeltalinSqlCommand comm = new VeltalinSqlCommand("select count(*) from admin.sysidentity", m_sqlConn);
                    comm.ExecuteScalar();

                    m_SupportIdentity = true;
                }
                catch
                {
                    if (ret != 0)
                        m_sqlConn.Close();
                }
            }
            catch (VeltalinSqlException ex)
            {
                // Forces ret to -1, so callers see a failure whatever the dialog had returned.
                m_ConnectingForm.Cursor = Cursors.Default;
                MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.Message, "Error");
                ret = -1;
            }

            // Runs after every attempt, successful or not, and sends this machine's name to the
            // server. Single quotes are doubled so the name stays one SQL literal; any failure is
            // ignored.
            VeltalinSqlCommand comm1 = new VeltalinSqlCommand("call fc_set_nodename('" + Environment.MachineName.Replace("'", "''") + "')", m_sqlConn);
            try
            {
                comm1.ExecuteNonQuery();
            }
            catch { }

            m_ConnectingForm.Cursor = Cursors.Default;

            // CurrentUser is cleared on every attempt; nothing here fills it.
            m_currentUser = "";

            return ret;
        }

        /// <summary>
        /// Forces ExclusiveDataReader off before opening, and sets Connected only if the state
        /// reads Open afterwards.
        /// </summary>
        public void Open()
        {
            m_sqlConn.ExclusiveDataReader = false;
            m_sqlConn.Open();
            if (m_sqlConn.State == ConnectionState.Open)
                m_Connected = true;
        }

        public void Close()
        {
            if (m_sqlConn.State == ConnectionState.Open)
            {
                m_sqlConn.Close();
                m_Connected = false;
            }
        }

        public VeltalinSqlCommand CreateCommand()
        {
            return m_sqlConn.CreateCommand();
        }

        public VeltalinSqlCommand CreateCommand(string query)
        {
            return m_sqlConn.CreateCommand(query);
        }

        /// <summary>
        /// The started transaction is also kept in Transaction, and a second call overwrites it.
        /// </summary>
        public VeltalinSqlTransaction BeginTransaction()
        {
            m_transaction = m_sqlConn.BeginTransaction();
            return m_transaction;
        }

        /// <summary>
        /// Returns the value read from fc_db_version, or 0. Error -20122 during Prepare returns 0
        /// quietly; any other Prepare error is shown but execution still goes ahead. An execute
        /// error is shown and returns 0.
        /// </summary>
        public int GetDatabaseVersion()
        {
            VeltalinSqlCommand comm = new VeltalinSqlCommand("call fc_db_version()", m_sqlConn);
            try
            {
                comm.Prepare();
            }
            catch (VeltalinSqlException ex)
            {
                if (ex.ErrorNumber == -20122)
                    return 0;
                ShowException(ex);
            }

            VeltalinSqlDataReader reader = null;
            try
            {
                reader = comm.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowException(ex);
                return 0;
            }

            int version = 0;
            if (reader != null)
            {
                // If several rows come back, the first column of the last row wins.
                while (reader.Read())
                {
                    version = reader.GetInt32(0);
                }
                reader.Close();
            }
            return version;
        }

        /// <summary>
        /// Same error handling as GetDatabaseVersion, with an empty list in place of 0. Each row
        /// adds its first column in reader order, duplicates kept.
        /// </summary>
        public List<String> ReadDatabases()
        {
            List<String> dbs = new List<string>();

            VeltalinSqlCommand comm = new VeltalinSqlCommand("call fc_get_dbList()", m_sqlConn);
            try
            {
                comm.Prepare();
            }
            catch(VeltalinSqlException ex)
            {
                if (ex.ErrorNumber == -20122)
                    return dbs;
                ShowException(ex);
            }

            VeltalinSqlDataReader reader = null;
            try
            {
                reader = comm.ExecuteReader();
            }
            catch(VeltalinSqlException ex)
            {
                ShowException(ex);
                return dbs;
            }

            string db;
            if (reader != null)
            {
                while (reader.Read())
                {
                    db = reader.GetString(0);
                    dbs.Add(db);
                }
                reader.Close();
            }
                
            return dbs;
        }

        /// <summary>
        /// One user row with its flags kept as text; later checks count only the exact string "Yes"
        /// as true.
        /// </summary>
        struct TmpUser
        {
            public string Name;
            public string isDBA;
            public string hasResource;
        }


        /// <summary>
        /// Gathers every user from fc_get_userlist plus table owners missing from it, sets the DBA
        /// and resource flags for LoggedUser, and returns the names the form should list. Any
        /// exception inside the try abandons this path, and only a login of admin then gets a
        /// result.
        /// </summary>
        public List<String> ReadUsers()
        {
            List<String> users = new List<string>();

            List<TmpUser> tmp_users = new List<TmpUser>();

            VeltalinSqlCommand comm = new VeltalinSqlCommand("call fc_get_userlist()", m_sqlConn);

            VeltalinSqlDataReader reader = null;
            try
            {
                reader = comm.ExecuteReader();
                if (reader != null)
                {
                    TmpUser user;
                    while (reader.Read())
                    {
                        reader.GetString(0);
                        user = new TmpUser();
                        user.Name = reader.GetString(0);
                        user.isDBA = reader.GetString(1);
                        user.hasResource = reader.GetString(2);
                        tmp_users.Add(user);
                    }
                    reader.Close();

                    // Builds a SQL IN list, quoting each name and doubling inner quotes: ann and
                    // o'neil give 'ann','o''neil'. A null name becomes ''.
                    StringBuilder usersNames = new StringBuilder();

                    bool first = true;
                    foreach (TmpUser item in tmp_users)
                    {
                        if (!first)
                            usersNames.Append(",");
                        first = false;
                        usersNames.Append("'" + (item.Name ?? "").Replace("'", "''") + "'");
                    }

                    // first still true means fc_get_userlist returned no rows, so every owner is
                    // taken, without the exclusion or the ordering.
                    if (first == true)
                        comm = new VeltalinSqlCommand("select distinct owner from admin.systables", m_sqlConn);
                    else
                        comm = new VeltalinSqlCommand("select distinct owner from admin.systables where owner not in (" + usersNames + ") order by owner", m_sqlConn);
                    reader = comm.ExecuteReader();
                    TmpUser tmp;
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            reader.GetString(0);
                            tmp = new TmpUser();
                            tmp.Name = reader.GetString(0);
                            // Owners found only in admin.systables get lowercase "no" flags, which
                            // never equal "Yes".
                            tmp.isDBA = "no";
                            tmp.hasResource = "no";
                            tmp_users.Add(tmp);
                        }
                    }
                    reader.Close();

                    m_theForm.isDBA = false;
                    m_theForm.hasResource = false;

                    foreach (TmpUser item in tmp_users)
                    {
                        // Names are compared with the lowercased login, so a stored name
                        // containing capitals never matches. The first match decides both flags.
                        if (item.Name == LoggedUser.ToLower())
                        {
                            if (item.isDBA == "Yes")
                                m_theForm.isDBA = true;

                            if (item.hasResource == "Yes")
                                m_theForm.hasResource = true;

                            break;
                        }
                    }

                    // With listAllUsers or DBA rights, every name is returned. Otherwise only
                    // "admin" and the logged user's own name are returned, or nothing if that user
                    // isn't listed.
                    foreach (TmpUser item in tmp_users)
                    {
                        if (m_theForm.listAllUsers)
                            users.Add(item.Name);
                        else if (m_theForm.isDBA)
                            users.Add(item.Name);
                        else if (item.Name == LoggedUser.ToLower())
                        {
                            users.Add("admin");
                            users.Add(item.Name);
                        }
                    }
                }
            }
            catch
            {
                // A login of admin, in any case, recovers with itself as the only user and both
                // rights. For other logins, the form flags keep whatever they last held.
                if (LoggedUser.ToLower() == "admin")
                {
                    users.Add(LoggedUser.ToLower());
                    m_theForm.hasResource = true;
                    m_theForm.isDBA = true;
                }
            }

            // Runs on both paths: the form's flags are copied into this object and shown in the
            // status bar together with ServerID and Database.
            string isDBA = (m_theForm.isDBA) ? "Yes" : "No";
            string hasResources = (m_theForm.hasResource) ? "Yes" : "No";

            m_UserHasResources = m_theForm.hasResource;
            m_UserIsDba = m_theForm.isDBA;

            m_theForm.toolStripStatusLabel1.Text = "Connected to Database : " + ServerID + ":" + Database + "        ";
            m_theForm.toolStripStatusLabel2.Text = "Connected as : " + LoggedUser + " (DBA = " + isDBA + " - Resource = " + hasResources + ")";

            return users;
        }
    }
}
