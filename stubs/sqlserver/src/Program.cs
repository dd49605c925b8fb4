// Stand-in for the SQL server of 003_Veltalin: the entry point. It reads its settings
// (VeltalinSqlServer.exe.config, each one overridable as Key=Value on the command line), runs
// setup.sql against PostgreSQL, then listens on 127.0.0.1 and serves each client on its own thread.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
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
                RunSetup();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("setup failed: " + e.Message);
                return 1;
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
        /// Runs setup.sql (beside the program), one statement per ";;"-separated block.
        /// </summary>
        private static void RunSetup()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setup.sql");
            string text = File.ReadAllText(file);
            using (NpgsqlConnection conn = new NpgsqlConnection(Settings["PostgreSQL"]))
            {
                conn.Open();
                foreach (string block in text.Split(new string[] { "\n;;" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (block.Trim().Length == 0)
                        continue;
                    using (NpgsqlCommand cmd = new NpgsqlCommand(block, conn))
                        cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
