using System;
using System.Text;
using TorraTra.VeltalinDb;

namespace veltalinISAMExplorer
{
    /// <summary>
    /// The session of the explorer: the server it logs on to, the database browsed in it and the
    /// table open in that database.
    /// </summary>
    public class Connection : CTSession
    {
        public string ServerName = "";
        public string IsamPort = "";
        public string MachineName = "";
        public bool UseIsamPort = false;
        public string UserName = "";
        public StringBuilder UserPassword = new StringBuilder();
        public int SslIsamMode = 0;
        public string SslIsamCert = "";

        public CTDatabase Database;
        public CTTableEx Table;

        public Connection(SESSION_TYPE type)
            : base(type)
        {
            Database = new CTDatabase(this);
        }

        /// <summary>
        /// The server as the engine names it: the server name or #port, then @machine when one
        /// is given.
        /// </summary>
        public string DbEngine
        {
            get
            {
                string dbEngine = UseIsamPort ? "#" + IsamPort : ServerName;
                if (MachineName != null && MachineName.Length > 0)
                    dbEngine += "@" + MachineName;
                return dbEngine;
            }
        }

        public override void Logon()
        {
            Logon(DbEngine, UserName, UserPassword.ToString(), SslIsamMode, SslIsamCert);
        }
    }
}
