using System.Windows.Forms;
using TorraTra.Helper;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Finds SQL servers on the network: the request goes to the discovery port at the address
    /// of the DiscoveryAddress setting, and each server that answers is added to the tree as a
    /// server to connect to, until StopDiscover.
    /// </summary>
    public class ServerDiscovery : DiscoveryClient
    {
        private ServersTree tree;

        public ServerDiscovery(Form1 form, ServersTree tree) : base(form)
        {
            this.tree = tree;
        }

        /// <summary>
        /// Sends the request to the discovery port and listens for the answers.
        /// </summary>
        public void Discover(string port)
        {
            Discover(Properties.Settings.Default.DiscoveryAddress, port);
        }

        /// <summary>
        /// Adds the server that answered, once, with no user yet: connecting to it asks for one.
        /// </summary>
        protected override void Found(string port, string host)
        {
            string id = port + "@" + host;
            foreach (Server s in tree.Servers)
            {
                if (s.ServerID == id)
                    return;
            }
            TreeNode node = tree.Nodes.Add(id);
            node.ImageIndex = node.SelectedImageIndex = (int)OBJECT.SERVER;
            Server server = new Server(node, host, port, "", "", id, "");
            server.IsBroadcastServer = true;
            tree.Servers.Add(server);
        }
    }
}
