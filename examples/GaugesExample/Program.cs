// Example of 013 veltalinGauges: hosts UserControl2 on a form over a logged-on session and
// updates its gauges and charts from the server's counters on a timer.
//   GaugesExample.exe [server] [user] [password]
using System;
using System.Windows.Forms;
using Dundas.Gauges.WinControl;
using TorraTra.ServerMonitor;
using TorraTra.VeltalinDb;
using veltalinGauges;

namespace GaugesExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string server = args.Length > 0 ? args[0] : "VELTALIN@127.0.0.1";
            string user = args.Length > 1 ? args[1] : "ADMIN";
            string password = args.Length > 2 ? args[2] : "ADMIN";

            // The panel keeps the session of its server; the counters are read through the
            // monitor's own logon to the same server.
            CTSession session = new CTSession(SESSION_TYPE.VELTALIN_SESSION);
            session.Logon(server, user, password);
            int err = ctmon.Logon(user, password, server);
            if (err != 0)
            {
                MessageBox.Show("Monitor logon error " + err, "GaugesExample");
                session.Logout();
                return;
            }

            Form form = new Form();
            form.Text = "veltalinGauges - " + server;
            form.ClientSize = new System.Drawing.Size(1000, 760);
            UserControl2 gauges = new UserControl2(session);
            gauges.Dock = DockStyle.Fill;
            form.Controls.Add(gauges);
            // Pointers take a second to move; the averages are over the last 10 seconds.
            gauges.SetDynamicValues(1, 10, DurationType.Seconds);

            Timer timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += delegate { gauges.UpdateCounters(); };
            form.Shown += delegate { gauges.UpdateCounters(); timer.Start(); };
            form.FormClosing += delegate
            {
                timer.Stop();
                ctmon.Logof();
                session.Logout();
            };
            Application.Run(form);
        }
    }
}
