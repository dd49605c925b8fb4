// Stand-in for the SQL server of 003_Veltalin: the entry point. It reads its settings
// (VeltalinSqlServer.exe.config, each one overridable as Key=Value on the command line), runs
// setup.sql against PostgreSQL, then listens on 127.0.0.1 and serves each client on its own thread;
// it also answers the clients' discovery requests.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;

namespace Veltalin.SqlServer
{
    internal static class Program
    {
        internal static Dictionary<string, string> Settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private static int Main(string[] args)
        {
            foreach (string key in ConfigurationManager.AppSettings.AllKeys)
                Settings[key] = ConfigurationManager.AppSettings[key];
            foreach (string arg in args)
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                    Settings[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }

            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(Settings["PostgreSQL"]))
                {
                    conn.Open();
                    SetUp(conn);
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("setup failed: " + e.Message);
                return 1;
            }

            string discoveryPort;
            if (Settings.TryGetValue("DiscoveryPort", out discoveryPort) && discoveryPort != "0")
            {
                Thread discovery = new Thread(() => AnswerDiscovery(int.Parse(discoveryPort)));
                discovery.IsBackground = true;
                discovery.Start();
            }

            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(Settings["Port"]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + Settings["Port"]);
            while (true)
            {
                Socket socket = listener.AcceptSocket();
                Thread thread = new Thread(() => new Session(socket).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Answers each discovery request (UDP, on 127.0.0.1 at the DiscoveryPort setting) with
        /// the server's id, port@host.
        /// </summary>
        private static void AnswerDiscovery(int port)
        {
            UdpClient udp;
            try
            {
                udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            }
            catch (SocketException e)
            {
                Console.Error.WriteLine("discovery port " + port + ": " + e.Message);
                return;
            }
            byte[] answer = Encoding.ASCII.GetBytes(Settings["Port"] + "@127.0.0.1");
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                try
                {
                    if (Encoding.ASCII.GetString(udp.Receive(ref from)) == "DISCOVER")
                        udp.Send(answer, answer.Length, from);
                }
                catch (SocketException)
                {
                    // A client that went away before the answer.
                }
            }
        }

        private static readonly HashSet<string> s_setUp = new HashSet<string>();

        /// <summary>
        /// Runs setup.sql (beside the program), one statement per ";;"-separated block, once in
        /// each database the program works in.
        /// </summary>
        internal static void SetUp(NpgsqlConnection conn)
        {
            lock (s_setUp)
            {
                if (s_setUp.Contains(conn.Database))
                    return;
                string text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup.sql"));
                foreach (string block in text.Split(new string[] { "\n;;" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (block.Trim().Length == 0)
                        continue;
                    using (NpgsqlCommand cmd = new NpgsqlCommand(block, conn))
                        cmd.ExecuteNonQuery();
                }
                s_setUp.Add(conn.Database);
            }
        }
    }
}
