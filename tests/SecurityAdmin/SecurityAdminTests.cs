using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using TorraTra.Helper;
using veltalinSecurityAdmin;
using Xunit;

namespace Tests.SecurityAdmin
{
    /// <summary>
    /// 002's jobs through Form1's own handlers on the engine stand-in (whose administration keeps
    /// what this logon gave it), and the rules Form1 computes itself.
    /// </summary>
    public class SecurityAdminTests
    {
        private const string Key = "Software\\TorraTra\\veltalinSecurityAdmin";

        private static object Get(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
        }

        private static object Call(object o, string name, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                    return m.Invoke(o, args);
            }
            throw new MissingMethodException(name);
        }

        private static void Text(Form f, string control, string text)
        {
            f.Controls.Find(control, true)[0].Text = text;
        }

        /// <summary>
        /// Answers the dialogs the main window opens: each one of a type in the queue by its
        /// answer (in turn), any other (the message boxes) by its accept button; keeps their titles.
        /// </summary>
        private class Dialogs : IDisposable
        {
            private readonly Timer timer = new Timer();
            private readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
            public readonly List<string> Titles = new List<string>();

            public Dialogs(Form main)
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        if (f == main || !f.Visible)
                            continue;
                        Titles.Add(f.Text);
                        if (answers.Count > 0 && answers[0].Key.IsInstanceOfType(f))
                        {
                            Action<Form> answer = answers[0].Value;
                            answers.RemoveAt(0);
                            answer(f);
                        }
                        else if (f.AcceptButton != null)
                            f.AcceptButton.PerformClick();
                        else
                            f.Close();
                        return;
                    }
                };
                timer.Start();
            }

            public void Answer<T>(Action<T> answer) where T : Form
            {
                answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), delegate(Form f) { answer((T)f); }));
            }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// The main window as the program starts it (no options kept yet), once shown.
        /// </summary>
        private static Form1 Start()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            Form1 form = new Form1();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static DataTable Table(Form1 form, string name)
        {
            return (DataTable)Get(form, name);
        }

        private static void Tab(Form1 form, int index)
        {
            ((TabControl)Get(form, "tabControl1")).SelectedIndex = index;
            Application.DoEvents();
        }

        [Fact]
        public void LogOnThroughTheDialogByIsamPortThenLogOff()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                dialogs.Answer<ServerConnect>(delegate(ServerConnect sc)
                {
                    sc.ComboIndex = 1;
                    sc.IsamPort = "6000";
                    sc.MachineName = "127.0.0.1";
                    sc.AcceptButton.PerformClick();
                });
                Call(form, "login_Click", form, EventArgs.Empty);
                Assert.True(form.IsLogged);
                Assert.Equal("#6000@127.0.0.1", form.ConnectionString);
                Assert.Contains("Connection Info", dialogs.Titles);
                Assert.False(((MenuItem)Get(form, "login")).Enabled);
                Assert.True(((TabControl)Get(form, "tabControl1")).Enabled);

                Call(form, "logoff_Click", form, EventArgs.Empty);
                Assert.False(form.IsLogged);
                Assert.True(((MenuItem)Get(form, "login")).Enabled);
                Assert.False(((TabControl)Get(form, "tabControl1")).Enabled);
            }
            form.Dispose();
        }

        [Fact]
        public void UserIsAddedWithItsGroupsShownChangedGivenAPasswordAndDeleted()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                Assert.True((bool)Call(form, "Login", false));
                Tab(form, 1);
                dialogs.Answer<Group>(delegate(Group g) { Text(g, "groupId", "SALES"); g.AcceptButton.PerformClick(); });
                Call(form, "AddGroup_Click", form, EventArgs.Empty);
                Tab(form, 0);

                // Added: the dialog lists the groups, then a password is asked for.
                dialogs.Answer<User>(delegate(User u)
                {
                    Text(u, "userId", "BOB");
                    Text(u, "userDesc", "Bob");
                    CheckedListBox groups = (CheckedListBox)u.Controls.Find("userGroups", true)[0];
                    Assert.Equal("SALES", groups.Items[0]);
                    groups.SetItemChecked(0, true);
                    u.AcceptButton.PerformClick();
                });
                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "pw"); Text(p, "checkBox", "pw"); p.AcceptButton.PerformClick(); });
                Call(form, "AddUser_Click", form, EventArgs.Empty);
                DataTable users = Table(form, "UserTable");
                Assert.Equal(1, users.Rows.Count);
                Assert.Equal("BOB", users.Rows[0]["usr_id"]);
                Assert.Equal("SALES", users.Rows[0]["usr_group"]);
                Assert.Equal("BOB", Table(form, "UserDetails").Rows[0]["usr_id"]);

                // Changed: description, extended information, out of its group.
                dialogs.Answer<User>(delegate(User u)
                {
                    Assert.Equal("Bob", u.Controls.Find("userDesc", true)[0].Text);
                    Text(u, "userDesc", "Robert");
                    Text(u, "userEndDate", "12/31/2030");
                    ((CheckedListBox)u.Controls.Find("userGroups", true)[0]).SetItemChecked(0, false);
                    u.AcceptButton.PerformClick();
                });
                Call(form, "ModifyUser_Click", form, EventArgs.Empty);
                Assert.Equal("Robert", users.Rows[0]["usr_desc"]);
                Assert.Equal("", users.Rows[0]["usr_group"]);
                Assert.Equal("12/31/2030", Table(form, "UserDetails").Rows[0]["xenddat"]);

                // A password that isn't confirmed is asked for again.
                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "a"); Text(p, "checkBox", "b"); p.AcceptButton.PerformClick(); });
                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "new"); Text(p, "checkBox", "new"); p.AcceptButton.PerformClick(); });
                Call(form, "ChangeUserPwd_Click", form, EventArgs.Empty);
                Assert.Contains("Error", dialogs.Titles);

                Call(form, "DeleteUser_Click", form, EventArgs.Empty);
                Assert.Contains("Delete User", dialogs.Titles);
                Assert.Equal(0, users.Rows.Count);
            }
            form.Dispose();
        }

        [Fact]
        public void GroupIsAddedWithItsMembersChangedAndDeleted()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                Assert.True((bool)Call(form, "Login", false));
                foreach (string id in new string[] { "ANN", "BOB" })
                {
                    string user = id;
                    dialogs.Answer<User>(delegate(User u) { Text(u, "userId", user); u.AcceptButton.PerformClick(); });
                    dialogs.Answer<Pwd>(delegate(Pwd p) { p.AcceptButton.PerformClick(); });
                    Call(form, "AddUser_Click", form, EventArgs.Empty);
                }
                Tab(form, 1);

                dialogs.Answer<Group>(delegate(Group g)
                {
                    Text(g, "groupId", "SALES");
                    Text(g, "groupDesc", "Sales");
                    CheckedListBox members = (CheckedListBox)g.Controls.Find("groupUsers", true)[0];
                    Assert.Equal(2, members.Items.Count);
                    members.SetItemChecked(0, true);
                    members.SetItemChecked(1, true);
                    g.AcceptButton.PerformClick();
                });
                Call(form, "AddGroup_Click", form, EventArgs.Empty);
                DataTable groups = Table(form, "GroupTable");
                Assert.Equal(1, groups.Rows.Count);
                Assert.Equal("Sales", groups.Rows[0]["grp_desc"]);
                Assert.Equal("ANN;BOB;", groups.Rows[0]["grp_users"]);

                dialogs.Answer<Group>(delegate(Group g)
                {
                    CheckedListBox members = (CheckedListBox)g.Controls.Find("groupUsers", true)[0];
                    Assert.True(members.GetItemChecked(0) && members.GetItemChecked(1));
                    members.SetItemChecked(0, false);
                    Text(g, "groupMemory", "2048");
                    g.AcceptButton.PerformClick();
                });
                Call(form, "ModifyGroup_Click", form, EventArgs.Empty);
                Assert.Equal("BOB;", groups.Rows[0]["grp_users"]);
                Assert.Equal("2048", groups.Rows[0]["grp_memory"]);

                Call(form, "DeleteGroup_Click", form, EventArgs.Empty);
                Assert.Equal(0, groups.Rows.Count);
                Tab(form, 0);
                Assert.Equal("", Table(form, "UserTable").Rows[1]["usr_group"]);
            }
            form.Dispose();
        }

        [Fact]
        public void FileSecurityIsSavedCheckedAndListedThroughASession()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                Assert.True((bool)Call(form, "Login", false));
                Tab(form, 2);
                TextBox fileName = (TextBox)Get(form, "fileName");
                fileName.Text = "data\\cust.dat";
                ((ComboBox)Get(form, "fileOwner")).Text = "BOB";
                ((ComboBox)Get(form, "fileGroup")).Text = "SALES";
                Call(form, "FileMaskFill", "++---+---------");
                Call(form, "FileSave_Click", form, EventArgs.Empty);

                // Checked again from the server: the fields come back from the file's security.
                ((ComboBox)Get(form, "fileOwner")).Text = "";
                Call(form, "FileMaskFill", "");
                Call(form, "check_Click", form, EventArgs.Empty);
                Assert.Equal("BOB", ((ComboBox)Get(form, "fileOwner")).Text);
                Assert.Equal("SALES", ((ComboBox)Get(form, "fileGroup")).Text);
                Assert.Equal("++---+---------", Call(form, "FileMaskDecode"));

                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "fw"); Text(p, "checkBox", "fw"); p.AcceptButton.PerformClick(); });
                int before = dialogs.Titles.Count;
                Call(form, "changefilepwd_Click", form, EventArgs.Empty);
                Assert.Equal(before + 1, dialogs.Titles.Count);

                // An unknown file is an error, its fields cleared.
                fileName.Text = "other.dat";
                Call(form, "check_Click", form, EventArgs.Empty);
                Assert.Equal("Error", dialogs.Titles[dialogs.Titles.Count - 1]);
                Assert.Equal("", ((ComboBox)Get(form, "fileOwner")).Text);

                // Every database's files through a session: the session's own files are listed
                // with the error of each (their security was never given).
                Call(form, "ShowSession_Click", form, EventArgs.Empty);
                Call(form, "UseSession_Click", form, EventArgs.Empty);
                DataTable files = Table(form, "FileTable");
                Assert.Equal("ctdbdict.fsd", files.Rows[0]["fil_name"]);
                Assert.StartsWith("Error :101", files.Rows[0].GetColumnError(0));
                Assert.False(fileName.Enabled);
            }
            form.Dispose();
        }

        [Fact]
        public void OptionsAreKeptAndReadBackAtTheNextStart()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                Assert.True((bool)Call(form, "Login", false));
                Call(form, "AutoLoginMenu_Click", Get(form, "autoLoginMenu"), EventArgs.Empty);
                Call(form, "remPassmenu_Click", Get(form, "remPassMenu"), EventArgs.Empty);
                Call(form, "keepAliveMenu_Click", Get(form, "keepAliveMenu"), EventArgs.Empty);
                Assert.True(((System.Timers.Timer)Get(form, "timer1")).Enabled);
            }
            form.Dispose();

            // The password is kept scrambled, not as it is.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Key);
            Assert.Equal(1, key.GetValue("AutoConnect"));
            Assert.NotEqual((byte)'A', ((byte[])key.GetValue("UserPassword"))[0]);

            Form1 next = new Form1();
            using (Dialogs dialogs = new Dialogs(next))
            {
                next.Show();
                Application.DoEvents();
                Assert.True((bool)Get(next, "autoConnect"));
                Assert.True((bool)Get(next, "rememberPassword"));
                Assert.Equal("ADMIN", Get(next, "userPassword").ToString());
                Assert.True(((MenuItem)Get(next, "keepAliveMenu")).Checked);
                Assert.True(((System.Timers.Timer)Get(next, "timer1")).Enabled);

                // Activated for the first time, it logs on by itself with what was kept.
                Call(next, "Form1_Activated", next, EventArgs.Empty);
                Assert.True(next.IsLogged);
                Assert.DoesNotContain("Connect to Server", dialogs.Titles);
            }
            next.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        }

        [Fact]
        public void AboutNamesTheProductWithTheProgramsIcon()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                About shown = null;
                dialogs.Answer<About>(delegate(About a) { shown = a; a.Close(); });
                Call(form, "about_Click", form, EventArgs.Empty);
                Assert.NotNull(shown);
                Assert.NotNull(shown.Bmp);
                Assert.EndsWith("Security Administrator", shown.Product);
            }
            form.Dispose();
        }

        [Fact]
        public void PermissionMaskFollowsTheCheckBoxesAndBack()
        {
            Form1 form = Start();
            Call(form, "FileMaskFill", "+-+-+-+-+-+-+-+");
            Assert.True(((CheckBox)Get(form, "or")).Checked);
            Assert.False(((CheckBox)Get(form, "ow")).Checked);
            Assert.True(((CheckBox)Get(form, "wp")).Checked);
            Assert.Equal("+-+-+-+-+-+-+-+", Call(form, "FileMaskDecode"));

            // No permission at all is sent as blanks, which the save passes over.
            Call(form, "FileMaskFill", "---------------");
            Assert.Equal("               ", Call(form, "FileMaskDecode"));
            form.Dispose();
        }
    }
}
