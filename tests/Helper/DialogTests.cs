using System;
using System.Windows.Forms;
using TorraTra.Helper;
using Xunit;

namespace Tests.Helper
{
    public class DialogTests
    {
        /// <summary>Shows the dialog modally, runs the check while it is up, then presses its accept button.</summary>
        internal static DialogResult ShowAndAccept(Form dialog, Action<Form> whileShown)
        {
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
            return dialog.ShowDialog();
        }

        internal static bool Shows(Form dialog, string name)
        {
            return dialog.Controls.Find(name, true)[0].Visible;
        }

        [Fact]
        public void SecurityAdminLogonFieldsComeBackAfterOK()
        {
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
            bool filePassword = false, isamPort = false, serverName = true, database = true;
            DialogResult result = ShowAndAccept(sc, delegate(Form f)
            {
                filePassword = Shows(f, "filePasswordTB");
                isamPort = Shows(f, "isamPortTB");
                serverName = Shows(f, "serverNameTB");
                database = Shows(f, "databaseTB");
            });

            Assert.Equal(DialogResult.OK, result);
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
            ShowAndAccept(logon, delegate(Form f) { logonFilePassword = Shows(f, "filePasswordTB"); });
            Assert.False(logonFilePassword);

            ServerConnect sql = new ServerConnect(ServerConnect.MODE.TORRATRA_DEFAULTS);
            sql.TimeOut = "30";
            bool database = false, server = true;
            ShowAndAccept(sql, delegate(Form f)
            {
                database = Shows(f, "databaseTB");
                server = Shows(f, "serverCB");
            });
            Assert.True(database);
            Assert.False(server);
            Assert.Equal("ctreesql", sql.DatabaseName);
            Assert.Equal("6597", sql.SqlPort);
            Assert.Equal("ADMIN", sql.UserName);
            Assert.Equal("30", sql.TimeOut);
            Assert.Equal(0, sql.SslMode);
        }

        [Fact]
        public void MessageBoxExReportsTheCheckedBox()
        {
            MessageBoxEx msg = new MessageBoxEx("You are connected", "Connection Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            msg.ComboText = " Do not show me this message again";
            msg.Shown += delegate
            {
                ((CheckBox)msg.Controls.Find("checkBox1", true)[0]).Checked = true;
                msg.AcceptButton.PerformClick();
            };
            Assert.Equal(DialogResult.OK, msg.Show());
            Assert.True(msg.ComboStatus);
        }
    }
}
