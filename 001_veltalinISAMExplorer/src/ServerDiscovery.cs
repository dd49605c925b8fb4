using System.Configuration;
using TorraTra.Helper;

namespace veltalinISAMExplorer
{
    /// <summary>
    /// Finds servers on the network: the request goes to the discovery port at the address of
    /// the DiscoveryAddress and DiscoveryPort settings, and each server that answers is added to
    /// the servers list, until StopDiscover.
    /// </summary>
    public class ServerDiscovery : DiscoveryClient
    {
        private Form1 form;

        public ServerDiscovery(Form1 form) : base(form)
        {
            this.form = form;
        }

        /// <summary>
        /// Sends the request to the discovery port and listens for the answers.
        /// </summary>
        public void Discover()
        {
            Discover(ConfigurationManager.AppSettings["DiscoveryAddress"] ?? "127.0.0.1",
                ConfigurationManager.AppSettings["DiscoveryPort"] ?? "5595");
        }

        protected override void Found(string port, string host)
        {
            form.AddDiscoveredServer(port, host);
        }
    }
}
