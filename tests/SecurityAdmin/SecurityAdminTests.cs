/*
 * Drives the security administrator's main window through its private event handlers, as a user
 * would, and checks what each job leaves in its tables, its user, group and file records and the
 * dialogs it shows. Every test starts from Start, which wipes the stored options so the window
 * behaves as on a first run. The work runs inside a Dialogs helper whose timer answers each modal
 * dialog while the calling handler blocks. The constructor and Dispose save and restore the user's
 * registry options around each test, because Start deletes them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using TorraTra.Helper;
using TorraTra.ServerAdmin;
using veltalinSecurityAdmin;
using Xunit;
using static Tests.Private;

namespace Tests.SecurityAdmin
{
    /// <summary>
    /// 002's jobs through Form1's own handlers on the engine stand-in (which keeps nothing: its
    /// lists are empty and every lookup answers 101), and the rules Form1 computes itself.
    /// </summary>
    public class SecurityAdminTests : IDisposable
    {
        /// <summary>
        /// The registry key under which the tests find the options Form1 keeps; Start and Dispose
        /// both delete it.
        /// </summary>
        private const string Key = "Software\\TorraTra\\veltalinSecurityAdmin";

        /// <summary>The user's own options, put back when a test is done.</summary>
        private readonly Dictionary<string, KeyValuePair<object, RegistryValueKind>> saved = new Dictionary<string, KeyValuePair<object, RegistryValueKind>>();

        /// <summary>
        /// xUnit builds a new instance for every test, so this snapshot is taken before each one;
        /// each value's kind is kept so Dispose writes a byte array back as binary and a number as
        /// a number.
        /// </summary>
        public SecurityAdminTests()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key))
                if (key != null)
                    foreach (string name in key.GetValueNames())
                        saved[name] = new KeyValuePair<object, RegistryValueKind>(key.GetValue(name), key.GetValueKind(name));
        }

        public void Dispose()
        {
            // The whole key goes first, so options a test created never outlive it; passing false
            // means a missing key raises no error.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            // A user who had no options gets no key back, rather than an empty one.
            if (saved.Count > 0)
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Key))
                    foreach (KeyValuePair<string, KeyValuePair<object, RegistryValueKind>> value in saved)
                        key.SetValue(value.Key, value.Value.Key, value.Value.Value);
        }

        /// <summary>
        /// Sets the first control of that name found anywhere in the form's control tree; it throws
        /// if none is found.
        /// </summary>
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
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so its Tick also runs inside a modal
            /// dialog's message loop; this is what lets a blocking handler be answered.
            /// </summary>
            private readonly Timer timer = new Timer();
            /// <summary>
            /// A first-in first-out queue: only the front entry is tried, and only against a dialog
            /// of its type, so a message box in between never uses up an answer.
            /// </summary>
            private readonly List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
            /// <summary>
            /// One title and one text are added for each dialog handled, in the order the dialogs
            /// were seen.
            /// </summary>
            public readonly List<string> Titles = new List<string>();
            public readonly List<string> Texts = new List<string>();

            public Dialogs(Form main)
            {
                // Every 50 ms the open forms are scanned again.
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        // Application.OpenForms also lists the main window and hidden forms;
                        // neither is answered.
                        if (f == main || !f.Visible)
                            continue;
                        Titles.Add(f.Text);
                        // Only a form type that declares a private msgbox_text field yields that
                        // text; every other form falls back to its title.
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        Texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
                        // IsInstanceOfType lets an answer queued for a type also match a subclass
                        // of it.
                        if (answers.Count > 0 && answers[0].Key.IsInstanceOfType(f))
                        {
                            Action<Form> answer = answers[0].Value;
                            // The entry is removed before the answer runs, so a dialog that opens
                            // while the answer is still running is matched against the next entry,
                            // not this one.
                            answers.RemoveAt(0);
                            answer(f);
                        }
                        else if (f.AcceptButton != null)
                            f.AcceptButton.PerformClick();
                        else
                            f.Close();
                        // Only one dialog is handled per tick; any other waits for the next tick,
                        // which is also when a dialog opened by this one is seen.
                        return;
                    }
                };
                timer.Start();
            }

            public void Answer<T>(Action<T> answer) where T : Form
            {
                // The cast cannot fail, because Tick only runs an answer after IsInstanceOfType
                // has matched the dialog.
                answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), delegate(Form f) { answer((T)f); }));
            }

            public void Dispose()
            {
                // Once stopped, any dialog still open or opened later is left unanswered.
                timer.Stop();
                timer.Dispose();
            }
        }

        /// <summary>
        /// The main window as the program starts it (no options kept yet), once shown.
        /// </summary>
        private static Form1 Start()
        {
            // With no options stored, the window starts as on a first run.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            Form1 form = new Form1();
            // Showing the window and pumping messages lets its load-time handlers run before a
            // test calls anything.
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
            // Pumping messages lets the tab-change handlers run; the group test relies on this to
            // load the group list.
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
                // The handler blocks inside the connection dialog until the queued answer clicks
                // its accept button.
                Call(form, "login_Click", form, EventArgs.Empty);
                Assert.True(form.IsLogged);
                Assert.Equal("#6000@127.0.0.1", form.ConnectionString);
                Assert.Contains("Connection Info", dialogs.Titles);
                // While logged on, the log-on menu item is disabled and the tabs are enabled;
                // logging off reverses both.
                Assert.False(((MenuItem)Get(form, "login")).Enabled);
                Assert.True(((TabControl)Get(form, "tabControl1")).Enabled);

                Call(form, "logoff_Click", form, EventArgs.Empty);
                Assert.False(form.IsLogged);
                Assert.True(((MenuItem)Get(form, "login")).Enabled);
                Assert.False(((TabControl)Get(form, "tabControl1")).Enabled);
            }
            form.Dispose();
        }

        /// <summary>
        /// Form1's record of the user, group or file, as the last ctsa call left it.
        /// </summary>
        private static ctsa.USRINFO Usr(Form1 form) { return (ctsa.USRINFO)Get(form, "usr"); }
        private static ctsa.GRPINFO Grp(Form1 form) { return (ctsa.GRPINFO)Get(form, "grp"); }
        private static ctsa.FILINFO Fil(Form1 form) { return (ctsa.FILINFO)Get(form, "fil"); }

        /// <summary>
        /// The messages shown since the given count: each one's text (Mono's message box keeps it
        /// in msgbox_text), else its title.
        /// </summary>
        private static string[] Since(Dialogs dialogs, int count)
        {
            // Returns the texts from index count to the end; with 5 texts and count 3 it returns
            // the last two, and with count equal to the total it returns an empty array.
            return dialogs.Texts.GetRange(count, dialogs.Texts.Count - count).ToArray();
        }

        // The engine's "nothing found" (101) for an empty list or an unknown record, as Form1 shows it.
        private const string NotFound = "Error :101\n\n";

        [Fact]
        public void UserIsAddedChangedGivenAPasswordAndDeletedOverAnEmptyList()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                Set(form, "ShowInfoCombo", false);
                // Logging on loads the user list, which comes back empty, and error 101 is shown
                // once.
                Assert.True((bool)Call(form, "Login", false));
                DataTable users = Table(form, "UserTable");
                Assert.Equal(0, users.Rows.Count);
                Assert.Equal(new string[] { NotFound }, Since(dialogs, 0));

                // Added: the values reach UserAdd, a password is asked for; the list stays empty.
                int groups = -1;
                dialogs.Answer<User>(delegate(User u)
                {
                    // The group list in the dialog is counted before any edit, and it is expected
                    // to be empty.
                    groups = ((CheckedListBox)u.Controls.Find("userGroups", true)[0]).Items.Count;
                    Text(u, "userId", "BOB");
                    Text(u, "userDesc", "Bob");
                    u.AcceptButton.PerformClick();
                });
                // Queued behind the User answer, this one is used by the password dialog that
                // follows the user dialog.
                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "pw"); Text(p, "checkBox", "pw"); p.AcceptButton.PerformClick(); });
                int shown = dialogs.Texts.Count;
                Call(form, "AddUser_Click", form, EventArgs.Empty);
                Assert.Equal(0, groups);
                // In order: the user dialog's title, the password dialog's title, then the 101
                // error.
                Assert.Equal(new string[] { "Add User", "Change Password", NotFound }, Since(dialogs, shown));
                Assert.Equal("BOB", Usr(form).usr_id);
                Assert.Equal("Bob", Usr(form).usr_desc);
                Assert.Equal("pw", Usr(form).usr_pass);
                // The record holds what was sent, yet the table gains no row.
                Assert.Equal(0, users.Rows.Count);

                // Changed: the dialog starts from the user's values; the changes reach ctsa.
                string desc = null;
                dialogs.Answer<User>(delegate(User u)
                {
                    // The description is read before it is edited, which shows the dialog is
                    // filled from the record that was added.
                    desc = u.Controls.Find("userDesc", true)[0].Text;
                    Text(u, "userDesc", "Robert");
                    Text(u, "userEndDate", "12/31/2030");
                    u.AcceptButton.PerformClick();
                });
                shown = dialogs.Texts.Count;
                Call(form, "ModifyUser_Click", form, EventArgs.Empty);
                Assert.Equal("Bob", desc);
                Assert.Equal(new string[] { "Modify User : BOB", NotFound }, Since(dialogs, shown));
                Assert.Equal("Robert", Usr(form).usr_desc);
                Assert.Equal("12/31/2030", Usr(form).usr_xenddat);

                // A password that isn't confirmed is asked for again.
                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "a"); Text(p, "checkBox", "b"); p.AcceptButton.PerformClick(); });
                // The first answer's mismatch brings up a message box, which is answered by its
                // accept button because it is not a Pwd; this second answer then serves the
                // password dialog shown again.
                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "new"); Text(p, "checkBox", "new"); p.AcceptButton.PerformClick(); });
                shown = dialogs.Texts.Count;
                Call(form, "ChangeUserPwd_Click", form, EventArgs.Empty);
                Assert.Equal(new string[] { "Change Password", "Passwords do not match", "Change Password" }, Since(dialogs, shown));
                Assert.Equal("new", Usr(form).usr_pass);

                shown = dialogs.Texts.Count;
                Call(form, "DeleteUser_Click", form, EventArgs.Empty);
                // The confirmation is answered by its accept button; its text carries the user id
                // from the record.
                Assert.Equal(new string[] { "You are going to delete user : BOB\n Confirm ?", NotFound }, Since(dialogs, shown));
            }
            form.Dispose();
        }

        [Fact]
        public void GroupIsAddedChangedAndDeletedOverAnEmptyList()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                Set(form, "ShowInfoCombo", false);
                Assert.True((bool)Call(form, "Login", false));
                int shown = dialogs.Texts.Count;
                // Selecting the groups tab loads the group list, which shows the 101 error.
                Tab(form, 1);
                Assert.Equal(new string[] { NotFound }, Since(dialogs, shown));

                // Added: no user to choose from; the list stays empty.
                int members = -1;
                dialogs.Answer<Group>(delegate(Group g)
                {
                    // The user list offered to the group is counted before any edit, and it is
                    // expected to be empty.
                    members = ((CheckedListBox)g.Controls.Find("groupUsers", true)[0]).Items.Count;
                    Text(g, "groupId", "SALES");
                    Text(g, "groupDesc", "Sales");
                    g.AcceptButton.PerformClick();
                });
                shown = dialogs.Texts.Count;
                Call(form, "AddGroup_Click", form, EventArgs.Empty);
                Assert.Equal(0, members);
                Assert.Equal(new string[] { "New Group", NotFound }, Since(dialogs, shown));
                Assert.Equal(0, Table(form, "GroupTable").Rows.Count);

                // Changed: its members are looked for first (none), then the changes reach ctsa.
                dialogs.Answer<Group>(delegate(Group g)
                {
                    Text(g, "groupDesc", "Sales team");
                    Text(g, "groupMemory", "2048");
                    g.AcceptButton.PerformClick();
                });
                shown = dialogs.Texts.Count;
                Call(form, "ModifyGroup_Click", form, EventArgs.Empty);
                // The member lookup's 101 comes before the dialog; nothing follows the colon in
                // the title here.
                Assert.Equal(new string[] { NotFound, "Modify Group : ", NotFound }, Since(dialogs, shown));
                Assert.Equal("Sales team", Grp(form).grp_desc);
                Assert.Equal("2048", Grp(form).grp_memory);

                shown = dialogs.Texts.Count;
                Call(form, "DeleteGroup_Click", form, EventArgs.Empty);
                // The confirmation text likewise has nothing where the group id goes.
                Assert.Equal(new string[] { "You are going to delete group : \n Confirm ?", NotFound }, Since(dialogs, shown));
            }
            form.Dispose();
        }

        [Fact]
        public void FileSecurityIsSavedAnUnknownFileReportedAndFilesListedThroughASession()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                Set(form, "ShowInfoCombo", false);
                Assert.True((bool)Call(form, "Login", false));
                Tab(form, 2);
                TextBox fileName = (TextBox)Get(form, "fileName");
                fileName.Text = "data\\cust.dat";
                ((ComboBox)Get(form, "fileOwner")).Text = "BOB";
                ((ComboBox)Get(form, "fileGroup")).Text = "SALES";
                // Sets the permission check boxes from the 15-character mask.
                Call(form, "FileMaskFill", "++---+---------");

                // Saved: owner, group and mask reach ctsa without an error; the file is then checked,
                // which the engine answers as unknown: the error is shown, the fields cleared.
                int shown = dialogs.Texts.Count;
                // Saving raises no error of its own; the only message is the 101 from the check
                // that follows the save, after which the fields are cleared.
                Call(form, "FileSave_Click", form, EventArgs.Empty);
                Assert.Equal(new string[] { NotFound }, Since(dialogs, shown));
                Assert.Equal("data\\cust.dat", Fil(form).fil_name);
                Assert.Equal("BOB", Fil(form).fil_owner);
                Assert.Equal("SALES", Fil(form).fil_group);
                Assert.Equal("++---+---------", Fil(form).fil_mask);
                Assert.Equal("", ((ComboBox)Get(form, "fileOwner")).Text);
                // Once the fields are cleared the mask decodes to blanks, which trim to an empty
                // string.
                Assert.Equal("", Call(form, "FileMaskDecode").ToString().Trim());

                dialogs.Answer<Pwd>(delegate(Pwd p) { Text(p, "passwordBox", "fw"); Text(p, "checkBox", "fw"); p.AcceptButton.PerformClick(); });
                shown = dialogs.Texts.Count;
                Call(form, "changefilepwd_Click", form, EventArgs.Empty);
                // Only the dialog's title appears, with no error after it.
                Assert.Equal(new string[] { "Change Password" }, Since(dialogs, shown));
                Assert.Equal("fw", Fil(form).fil_pass);

                // Every database's files through a session: the session's own files are listed
                // with the error of each (their security is unknown).
                Call(form, "ShowSession_Click", form, EventArgs.Empty);
                // The session must be shown before it is used; the files listed are the session's
                // own.
                Call(form, "UseSession_Click", form, EventArgs.Empty);
                DataTable files = Table(form, "FileTable");
                Assert.Equal("ctdbdict.fsd", files.Rows[0]["fil_name"]);
                // The error is attached to column 0 of the row rather than shown in a message box.
                Assert.StartsWith("Error :101", files.Rows[0].GetColumnError(0));
                // The file name box is disabled while files are listed through a session.
                Assert.False(fileName.Enabled);
                // A click on the sorted grid loads the file of the row shown.
                files.DefaultView.Sort = "fil_name DESC";
                DataGrid grid = (DataGrid)Get(form, "FilesdataGrid");
                // The current row index refers to the sorted view, so the handler must read the
                // row through DefaultView and not the table.
                grid.CurrentRowIndex = 0;
                Call(form, "FilesdataGrid_Click", grid, EventArgs.Empty);
                // The loaded name joins the session file and the file with "!".
                Assert.Equal("ctdbdict.fsd!ctdbdict.dat", fileName.Text);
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
                // Each option handler receives its own menu item as the sender.
                Call(form, "AutoLoginMenu_Click", Get(form, "autoLoginMenu"), EventArgs.Empty);
                Call(form, "remPassmenu_Click", Get(form, "remPassMenu"), EventArgs.Empty);
                Call(form, "keepAliveMenu_Click", Get(form, "keepAliveMenu"), EventArgs.Empty);
                // Turning keep-alive on starts the System.Timers timer.
                Assert.True(((System.Timers.Timer)Get(form, "timer1")).Enabled);
            }
            form.Dispose();

            // The password is kept scrambled, not as it is.
            RegistryKey key = Registry.CurrentUser.OpenSubKey(Key);
            Assert.Equal(1, key.GetValue("AutoConnect"));
            // The kept password (ADMIN, as read back below) is stored as bytes whose first byte is
            // not 'A'.
            Assert.NotEqual((byte)'A', ((byte[])key.GetValue("UserPassword"))[0]);

            // Start is not used here, so the options just stored stay in place for this window.
            Form1 next = new Form1();
            using (Dialogs dialogs = new Dialogs(next))
            {
                next.Show();
                Application.DoEvents();
                Assert.True((bool)Get(next, "autoConnect"));
                Assert.True((bool)Get(next, "rememberPassword"));
                // The password is read back from its stored bytes as the original text.
                Assert.Equal("ADMIN", Get(next, "userPassword").ToString());
                Assert.True(((MenuItem)Get(next, "keepAliveMenu")).Checked);
                Assert.True(((System.Timers.Timer)Get(next, "timer1")).Enabled);

                // Activated for the first time, it logs on by itself with what was kept.
                Call(next, "Form1_Activated", next, EventArgs.Empty);
                Assert.True(next.IsLogged);
                // Logging on by itself never opens the connection dialog.
                Assert.DoesNotContain("Connect to Server", dialogs.Titles);
            }
            next.Dispose();
        }

        [Fact]
        public void AboutNamesTheProductWithTheProgramsIcon()
        {
            Form1 form = Start();
            using (Dialogs dialogs = new Dialogs(form))
            {
                About shown = null;
                // The answer keeps the dialog for the checks below and closes it, so the handler
                // returns.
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
            // The mask has 15 positions, each "+" (checked) or "-" (unchecked).
            Call(form, "FileMaskFill", "+-+-+-+-+-+-+-+");
            Assert.True(((CheckBox)Get(form, "or")).Checked);
            Assert.False(((CheckBox)Get(form, "ow")).Checked);
            Assert.True(((CheckBox)Get(form, "wp")).Checked);
            // Decoding the check boxes gives back the mask exactly.
            Assert.Equal("+-+-+-+-+-+-+-+", Call(form, "FileMaskDecode"));

            // No permission at all is sent as blanks, which the save passes over.
            Call(form, "FileMaskFill", "---------------");
            // All fifteen positions come back as spaces, not as "-".
            Assert.Equal("               ", Call(form, "FileMaskDecode"));
            form.Dispose();
        }
    }
}
