using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace veltalinISAMExplorer
{
    /// <summary>
    /// Finds servers on the network: a request goes by UDP to the discovery port at the address
    /// of the DiscoveryAddress setting, and each server that answers (its answer is its id,
    /// port@host) is added to the servers list, until StopDiscover.
    /// </summary>
    public class ServerDiscovery
    {
        private const string REQUEST = "DISCOVER";

        private Form1 form;
        private UdpClient client;

        public ServerDiscovery(Form1 form)
        {
            this.form = form;
        }

        /// <summary>
        /// Sends the request to the discovery port and listens for the answers.
        /// </summary>
        public void Discover()
        {
            StopDiscover();
            client = new UdpClient(0);
            client.EnableBroadcast = true;
            byte[] request = Encoding.ASCII.GetBytes(REQUEST);
            try
            {
                string address = ConfigurationManager.AppSettings["DiscoveryAddress"] ?? "127.0.0.1";
                int port = Convert.ToInt32(ConfigurationManager.AppSettings["DiscoveryPort"] ?? "5595");
                client.Send(request, request.Length, address, port);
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
            int at = id.IndexOf('@');
            if (at <= 0 || form.IsDisposed)
                return;
            string port = id.Substring(0, at);
            string host = at + 1 < id.Length ? id.Substring(at + 1) : from.Address.ToString();
            form.BeginInvoke(new Action<string, string>(form.AddDiscoveredServer), port, host);
        }
    }
}
