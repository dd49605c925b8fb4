/*
 * Plain holder for one server entry shown in a tree view. It pairs the TreeNode with the server's
 * name, port, login, password, ID and charset, each exposed through an unchecked get/set property.
 * The constructor fills every field except the broadcast and connected flags, which start false
 * and change only through their setters.
 */
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    class Server
    {
        /// <summary>
        /// Tree node this server is displayed under; it can be swapped later through Node.
        /// </summary>
        private TreeNode m_node;
        private string m_serverName;
        /// <summary>
        /// Port kept as text exactly as passed in; it is never parsed here.
        /// </summary>
        private string m_serverPort;
        private string m_loggedUser;
        private string m_password;
        private string m_serverID;
        private string m_charset;
        /// <summary>
        /// Neither flag is set by the constructor, so both stay false until a caller assigns them.
        /// </summary>
        private bool m_IsBroadcastServer;
        private bool m_IsConnected;

        /// <summary>
        /// Stores each argument as given, with no validation or trimming; a null string stays null.
        /// </summary>
        public Server(TreeNode Node, string ServerName, string ServerPort, string User, string Password, string ServerID, string Charset)
        {
            this.m_node = Node;
            this.m_serverName = ServerName;
            this.m_serverPort = ServerPort;
            this.m_loggedUser = User;
            this.m_password = Password;
            this.m_serverID = ServerID;
            this.m_charset = Charset;
        }

        public string ServerName
        {
            set { m_serverName = value; }
            get { return m_serverName; }
        }

        public string Port
        {
            set { m_serverPort = value; }
            get { return m_serverPort; }
        }
        public TreeNode Node
        {
            set { m_node = value; }
            get { return m_node; }
        }

        public string ServerID
        {
            set { m_serverID = value; }
            get { return m_serverID; }
        }

        public string LoggedUser
        {
            set { m_loggedUser = value; }
            get { return m_loggedUser; }
        }

        public string Password
        {
            set { m_password = value; }
            get { return m_password; }
        }
        public bool IsBroadcastServer
        {
            get { return m_IsBroadcastServer; }
            set { m_IsBroadcastServer = value; }
        }
        public bool IsConnected
        {
            set { m_IsConnected = value; }
            get { return m_IsConnected; }
        }

        public string Charset
        {
            set { m_charset = value; }
            get { return m_charset; }
        }
    }
}
