/*
 * Shows dialogs modally and checks what they display and what they return. AcceptWhenShown hooks
 * the dialog's Shown event, runs a check while the dialog is up, then clicks the accept button so
 * that ShowDialog returns. Shows and Press find controls by name anywhere in the control tree. The
 * tests cover which fields each connect mode shows, the defaults some modes fill in, and the
 * server manager saving only on OK. A final test checks the hex and text layout of the byte
 * viewer.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TorraTra.Helper;
using Xunit;

namespace Tests.Helper
{
    public class DialogTests
    {
        /// <summary>Once the dialog is up, runs the check, then presses its accept button.</summary>
        internal static void AcceptWhenShown(Form dialog, Action<Form> whileShown)
        {
            // Shown fires once, after the dialog first appears. The finally block clicks accept
            // even when the check throws, so ShowDialog never blocks the test.
            dialog.Shown += delegate
            {
                try
                {
                    whileShown(dialog);
                }
                finally
                {
                    dialog.AcceptButton.PerformClick();
                }
            };
        }

        internal static bool Shows(Form dialog, string name)
        {
            // Searches all nested controls. Indexing [0] throws when no control has that name.
            return dialog.Controls.Find(name, true)[0].Visible;
        }

        [Fact]
        public void SecurityAdminLogonFieldsComeBackAfterOK()
        {
            // Values set before the dialog opens should come back unchanged after OK in the
            // security-admin mode.
            ServerConnect sc = new ServerConnect(ServerConnect.MODE.SADMIN);
            sc.ServerName = "TORRATRAS";
            sc.MachineName = "127.0.0.1";
            sc.ComboIndex = 1;
            sc.IsamPort = "5597";
            sc.UserName = "ADMIN";
            sc.UserPassword = "pw";
            sc.FilePassword = "fpw";
            sc.SslIsamMode = 2;
            sc.SslIsamCert = "ca.pem";
            // Each flag starts at the opposite of its expected value, so a check that never ran
            // fails the asserts.
            bool filePassword = false, isamPort = false, serverName = true, database = true;
            AcceptWhenShown(sc, delegate(Form f)
            {
                filePassword = Shows(f, "filePasswordTB");
                isamPort = Shows(f, "isamPortTB");
                serverName = Shows(f, "serverNameTB");
                database = Shows(f, "databaseTB");
            });

            Assert.Equal(DialogResult.OK, sc.ShowDialog());
            Assert.True(filePassword);
            Assert.True(isamPort);
            Assert.False(serverName);
            Assert.False(database);
            Assert.Equal(1, sc.ComboIndex);
            Assert.Equal("TORRATRAS", sc.ServerName);
            Assert.Equal("5597", sc.IsamPort);
            Assert.Equal("127.0.0.1", sc.MachineName);
            Assert.Equal("ADMIN", sc.UserName);
            Assert.Equal("pw", sc.UserPassword);
            Assert.Equal("fpw", sc.FilePassword);
            Assert.Equal(2, sc.SslIsamMode);
            Assert.Equal("ca.pem", sc.SslIsamCert);
        }

        [Fact]
        public void SqlModesAskForTheDatabaseAndDefaultsFillItIn()
        {
            ServerConnect logon = new ServerConnect(ServerConnect.MODE.LOGON);
            bool logonFilePassword = true;
            // The logon mode hides the file password field.
            AcceptWhenShown(logon, delegate(Form f) { logonFilePassword = Shows(f, "filePasswordTB"); });
            logon.ShowDialog();
            Assert.False(logonFilePassword);

            ServerConnect sql = new ServerConnect(ServerConnect.MODE.TORRATRA_DEFAULTS);
            // A value set before showing survives. The database name, SQL port and user are filled
            // with defaults by the mode.
            sql.TimeOut = "30";
            bool database = false, server = true;
            AcceptWhenShown(sql, delegate(Form f)
            {
                database = Shows(f, "databaseTB");
                server = Shows(f, "serverCB");
            });
            sql.ShowDialog();
            Assert.True(database);
            Assert.False(server);
            Assert.Equal("ctreesql", sql.DatabaseName);
            Assert.Equal("6597", sql.SqlPort);
            Assert.Equal("ADMIN", sql.UserName);
            Assert.Equal("30", sql.TimeOut);
            Assert.Equal(0, sql.SslMode);
        }

        [Fact]
        public void ServerManagerSavesItsEditsOnlyOnOK()
        {
            // The list is saved into a folder that does not exist yet, and Save creates it.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "ACEServers.xml");
            veltalinACEServers list = new veltalinACEServers();
            list.Items.Add(new ACEServer { FriendlyName = "first", IsPreferred = true });
            list.Items.Add(new ACEServer { FriendlyName = "second" });
            ACEServers.Save(list, path);

            ServerManager cancelled = new ServerManager();
            // Removes a server and then cancels; the file must still hold both servers afterwards.
            cancelled.Shown += delegate
            {
                Press(cancelled, "removeButton");
                cancelled.CancelButton.PerformClick();
            };
            Assert.Equal(DialogResult.Cancel, cancelled.ShowDialog(path));
            Assert.Equal(2, ACEServers.Load(path).Items.Count);

            ServerManager manager = new ServerManager();
            // Selects the second server and makes it preferred, adds a new one and edits it
            // through the property grid, then removes the first.
            AcceptWhenShown(manager, delegate(Form f)
            {
                ListBox servers = (ListBox)f.Controls.Find("serversLB", true)[0];
                servers.SelectedIndex = 1;
                Press(f, "preferredButton");
                Press(f, "addButton");
                ACEServer added = (ACEServer)((PropertyGrid)f.Controls.Find("propertyGrid1", true)[0]).SelectedObject;
                added.FriendlyName = "added";
                added.UserPassword = "pw";
                servers.SelectedIndex = 0;
                Press(f, "removeButton");
            });

            Assert.Equal(DialogResult.OK, manager.ShowDialog(path));
            veltalinACEServers read = ACEServers.Load(path);
            // The order is second, then added: the removal closes the gap, and the new server is
            // appended.
            Assert.Equal(new[] { "second", "added" }, read.Items.ConvertAll(srv => srv.FriendlyName).ToArray());
            // Marking the second server preferred takes the mark from the first, and the added
            // server does not get it.
            Assert.True(read.GetServer("second").IsPreferred);
            Assert.False(read.GetServer("added").IsPreferred);
            Assert.Equal("pw", read.GetServer("added").UserPassword);
        }

        /// <summary>
        /// Clicks the button with this name, found anywhere in the dialog's controls.
        /// </summary>
        static void Press(Form dialog, string button)
        {
            ((Button)dialog.Controls.Find(button, true)[0]).PerformClick();
        }

        [Fact]
        public void LargeValueViewerShowsBytesAsHexAndText()
        {
            string hex = null;
            LVBViewer viewer = new LVBViewer();
            viewer.Shown += delegate
            {
                hex = viewer.Controls.Find("textBox1", true)[0].Text;
                viewer.CancelButton.PerformClick();
            };
            // 18 bytes are passed, one more than a full row of 16 plus the zero byte.
            viewer.ShowDialog(Encoding.ASCII.GetBytes("0123456789abcdef\0Z"), "Record View", LVBViewer.ViewType.GENERIC);

            string[] lines = hex.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // 16 bytes per row, so 18 bytes give two rows at offsets 0 and 0x10.
            Assert.Equal(2, lines.Length);
            Assert.Equal("00000000  30 31 32 33 34 35 36 37 38 39 61 62 63 64 65 66  |0123456789abcdef|", lines[0]);
            // Non-printable bytes show as a dot. The hex part of a full row is 47 characters wide.
            // 2 bytes take 5, so 44 spaces keep the bar in the same column.
            Assert.Equal("00000010  00 5A" + new string(' ', 44) + "|.Z|", lines[1]);
            Assert.Equal("Record View (18 bytes)", viewer.Text);
        }
    }
}
