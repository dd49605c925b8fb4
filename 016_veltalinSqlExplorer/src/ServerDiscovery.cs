using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Finds SQL servers on the network: a request goes by UDP to the discovery port at the
    /// address of the DiscoveryAddress setting, and each server that answers (its answer is its
    /// id, port@host) is added to the tree as a server to connect to, until StopDiscover.
    /// </summary>
    public class ServerDiscovery
    {
        private const string REQUEST = "DISCOVER";

        private Form1 form;
        private ServersTree tree;
        private UdpClient client;

        public ServerDiscovery(Form1 form, ServersTree tree)
        {
            this.form = form;
            this.tree = tree;
        }

        /// <summary>
        /// Sends the request to the discovery port and listens for the answers.
        /// </summary>
        public void Discover(string port)
        {
            StopDiscover();
            client = new UdpClient(0);
            client.EnableBroadcast = true;
            byte[] request = Encoding.ASCII.GetBytes(REQUEST);
            try
            {
                client.Send(request, request.Length, Properties.Settings.Default.DiscoveryAddress, Convert.ToInt32(port));
                client.BeginReceive(new AsyncCallback(Received), client);
            }
            catch (Exception ex)
            {
                StopDiscover();
                MessageBox.Show(ex.Message, "Server Discovery");
            }
        }

        public void StopDiscover()
        {
            if (client != null)
            {
                client.Close();
                client = null;
            }
        }

        private void Received(IAsyncResult ar)
        {
            UdpClient udp = (UdpClient)ar.AsyncState;
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            byte[] answer;
            try
            {
                answer = udp.EndReceive(ar, ref from);
                udp.BeginReceive(new AsyncCallback(Received), udp);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException)
            {
                return;
            }
            string id = Encoding.ASCII.GetString(answer).Trim('\0', ' ', '\r', '\n');
            if (!form.IsDisposed)
                form.BeginInvoke(new Action<string, string>(AddServer), id, from.Address.ToString());
        }

        /// <summary>
        /// Adds the server that answered, once, with no user yet: connecting to it asks for one.
        /// </summary>
        private void AddServer(string id, string address)
        {
            int at = id.IndexOf('@');
            if (at <= 0)
                return;
            string port = id.Substring(0, at);
            string host = at + 1 < id.Length ? id.Substring(at + 1) : address;
            id = port + "@" + host;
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
