using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;

namespace TorraTra.Helper
{
    /// <summary>
    /// Finds servers on the network for the programs' Discover button: a request goes by UDP to
    /// the discovery port at the given address, and each server that answers (its answer is its
    /// id, port@host; with no host, the address it answered from) is handed to Found on the
    /// owner's thread, until StopDiscover.
    /// </summary>
    public abstract class DiscoveryClient
    {
        private const string REQUEST = "DISCOVER";

        private Control owner;
        private UdpClient client;

        protected DiscoveryClient(Control owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// A server answered: its port and host.
        /// </summary>
        protected abstract void Found(string port, string host);

        /// <summary>
        /// Sends the request to the discovery port and listens for the answers.
        /// </summary>
        protected void Discover(string address, string port)
        {
            StopDiscover();
            client = new UdpClient(0);
            client.EnableBroadcast = true;
            byte[] request = Encoding.ASCII.GetBytes(REQUEST);
            try
            {
                client.Send(request, request.Length, address, Convert.ToInt32(port));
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
            if (at <= 0 || owner.IsDisposed)
                return;
            string port = id.Substring(0, at);
            string host = at + 1 < id.Length ? id.Substring(at + 1) : from.Address.ToString();
            owner.BeginInvoke(new Action<string, string>(Found), port, host);
        }
    }
}
