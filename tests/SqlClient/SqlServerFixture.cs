/*
 * Starts the test database server as a separate process for the SqlServer collection, waits until
 * it accepts connections, and kills it once the collection is done. The constructor picks free
 * ports, launches the server under mono with them, and polls until a TCP connect succeeds.
 * ConnectionString then builds logons against that port. xUnit creates one instance for all tests
 * in the collection and disposes it after the last one.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace Tests.SqlClient
{
    /// <summary>
    /// Starts the SQL server stand-in (stubs/sqlserver, over PostgreSQL) on a free port of
    /// 127.0.0.1 for the tests of the SqlServer collection, and stops it after them.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        private readonly Process m_server;

        public int Port { get; }

        public int DiscoveryPort { get; }

        public SqlServerFixture()
        {
            // Binding to port 0 lets the system pick a free port. The listener is stopped at once
            // so the server can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // The discovery port is found the same way, over UDP.
            using (UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
                DiscoveryPort = ((IPEndPoint)udp.Client.LocalEndPoint).Port;

            // Three levels above the test output directory is the root that holds the server's
            // build output.
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
            string exe = Path.Combine(root, "stubs", "sqlserver", "bin", "Debug", "VeltalinSqlServer.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" Port=" + Port + " DiscoveryPort=" + DiscoveryPort);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            m_server = Process.Start(info);
            // These handlers drop each line, which keeps the redirected output and error pipes
            // drained so the server never blocks on a full pipe.
            m_server.OutputDataReceived += (s, e) => { };
            m_server.ErrorDataReceived += (s, e) => { };
            m_server.BeginOutputReadLine();
            m_server.BeginErrorReadLine();

            // Tries to connect every 200 ms for up to 60 seconds. A successful connect ends the
            // constructor, while an exited process or the deadline throws.
            DateTime until = DateTime.Now.AddSeconds(60);
            while (true)
            {
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, Port);
                        return;
                    }
                }
                catch (SocketException)
                {
                    if (m_server.HasExited || DateTime.Now > until)
                        throw new InvalidOperationException("The SQL server stand-in did not start (is PostgreSQL running?)");
                    Thread.Sleep(200);
                }
            }
        }

        public string ConnectionString(string password = "ADMIN", string user = "admin")
        {
            // The defaults are user admin and password ADMIN. Pooling=False gives each Open its
            // own session.
            return "Data Source=127.0.0.1;Port Number=" + Port + ";Initial Catalog=veltalin;User ID=" + user + ";Password=" +
                password + ";Pooling=False";
        }

        public void Dispose()
        {
            if (!m_server.HasExited)
                m_server.Kill();
            m_server.Dispose();
        }
    }

    /// <summary>
    /// Binds the fixture to the SqlServer collection: one server serves all its tests, and xUnit
    /// runs tests in the same collection one at a time.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public sealed class SqlServerCollection : ICollectionFixture<SqlServerFixture>
    {
    }
}
