/*
 * Starts the SQL explorer window, restores its saved settings, and manages its database
 * connections. The constructor reads command-line flags, and Form1_Load reads window bounds,
 * registry options and the server list XML; Load only sets `loaded`. The first Form1_Activated
 * after that does the one-time connect. Connect(bool) loops over ServerConnection attempts, copies
 * a successful connection's values into the default* fields, and persists them through
 * SaveAutoConnect. options_Click, connectMI_Click, Disconnect and DisconnectDb all change the
 * shared `conn`, `Connections`, `autoCommit` and `multiConn` state. They keep the toolbar, the
 * tree and the registry key in step with it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Data;
using System.Data.Common;
using System.Globalization;

using Veltalin.Data.SqlClient;
using TorraTra.Helper;

namespace veltalinSqlExplorer
{
    public partial class Form1 : Form,IPlugin
    {
        /// <summary>
        /// Sets flags from the command line before the form loads, so Form1_Load and
        /// Form1_Activated can act on them.
        /// </summary>
        public Form1(string[] args)
        {
            InitializeComponent();
            if (args.Length > 0)
            {
                // "-adv" makes SetFormControls show the debug menu and "-reset" skips restoring
                // the window bounds. Any other argument is kept as the script to load on first
                // activation; with several such arguments the last one wins, and the import tab is
                // removed.
                foreach (string arg in args)
                {
                    if (arg == "-adv")
                        advancedFlag = true;
                    else if (arg == "-reset")
                        resetFlag = true;
                    else
                    {
                        this.arg = arg;
                        tabControl1.TabPages.Remove(importPage);
                    }
                }
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Window bounds are restored only when running standalone and without "-reset". Any
            // settings failure is swallowed, so the designer's location and size stay in effect.
            if (!IsPlugin && !resetFlag)
            {
                try
                {
                    Properties.Settings.Default.Reload();
                    this.Location = Properties.Settings.Default.form_Location;
                    this.Size = Properties.Settings.Default.form_Size;
                }
                catch
                {
                }
            }
            treeView1.TheForm = this;
            // The current renderer is kept so options_Click can switch back to it when the XP
            // theme is turned on again.
            defaultRenderer = ToolStripManager.Renderer;
            ss = new ScriptSupport(this,resultTB,scriptTB);
            splitterDistance = statementSplitContainer.SplitterDistance;
            zoomTS.Visible = loadTS.Visible = false;
            zoom.Text = "100 %";
            scriptProgressBar.Visible = false;
            tabControl1.Enabled = false;            // Until connected
            // The key is opened writable because the one-shot ResetGUI value is cleared below. If
            // the key is missing, every field keeps its initial value and the max-rows combos are
            // not set here.
            RegistryKey rk2 = Registry.CurrentUser.OpenSubKey(@"Software\TorraTra\veltalinSqlExplorer", true);
            if (rk2 != null)  // could have been deleted in a previeous reset
            {
                object oAutoConnect;
                // Connection defaults and the password are read only when standalone. A plugin
                // gets its connection values from the host callback in Form1_Activated instead.
                if (!IsPlugin)
                {
                oAutoConnect = rk2.GetValue("AutoConnect");
                // These hard casts expect DWORD values, which is how options_Click and
                // SaveAutoConnect write the flags.
                if (oAutoConnect != null)
                    autoConnect = (int)oAutoConnect == 1;
                oAutoConnect = rk2.GetValue("Server");
                if (oAutoConnect != null)
                    defaultServer = (string)oAutoConnect;
                oAutoConnect = rk2.GetValue("ServerPort");
                if (oAutoConnect != null)
                    defaultServerPort = (string)oAutoConnect;
                oAutoConnect = rk2.GetValue("Database");
                if (oAutoConnect != null)
                    defaultDatabase = (string)oAutoConnect;
                oAutoConnect = rk2.GetValue("UserName");
                if (oAutoConnect != null)
                    defaultUser = (string)oAutoConnect;
                oAutoConnect = rk2.GetValue("QueryTimeOut");
                if (oAutoConnect != null)
                {
                    try
                    {
                        // Convert.ToInt32 accepts either a DWORD or a numeric string. An
                        // unconvertible value is ignored, and the previous timeout stays on both
                        // the form and the ScriptSupport instance.
                        defaultQueryTimeOut = Convert.ToInt32(oAutoConnect);
                        ss.QueryTimeOut = defaultQueryTimeOut;
                    }
                    catch
                    {
                    }
                }
                // UserPassword is written as a byte array when remembered, and as an empty string
                // by options_Click otherwise. Casting a string to byte[] throws, so the catch
                // reads it as a string. In both cases the value lands in userEncPassword still in
                // its XORed form, one character per stored byte.
                try
                {
                    byte[] encPass = ((byte[])rk2.GetValue("UserPassword"));
                    if (encPass != null)
                        userEncPassword = System.Text.Encoding.ASCII.GetString(encPass);
                }
                catch
                {
                    oAutoConnect = rk2.GetValue("UserPassword");
                    if (oAutoConnect != null)
                        userEncPassword = (string)oAutoConnect;
                }
                
                oAutoConnect = rk2.GetValue("RememberPassword");
                if (oAutoConnect != null)
                    rememberPassword = (int)oAutoConnect == 1;
                }

                oAutoConnect = rk2.GetValue("ShowInfoCombo");
                if (oAutoConnect != null)
                    ShowInfoCombo = (int)oAutoConnect == 1;

                oAutoConnect = rk2.GetValue("AutoCommit");
                if (oAutoConnect != null)
                {
                    autoCommit = (int)oAutoConnect == 1;
                    // Commit and rollback buttons are enabled only in manual-commit mode. With no
                    // stored value they start disabled.
                    commitTSB.Enabled = rollbackTSB.Enabled = !autoCommit;
                }
                else
                    commitTSB.Enabled = rollbackTSB.Enabled = false;
                oAutoConnect = rk2.GetValue("IsolationLevel");
                // options_Click stores the enum as its int value. A boxed int unboxes directly to
                // an enum whose underlying type is int.
                if (oAutoConnect != null)
                    isoLevel = (IsolationLevel)oAutoConnect;
                oAutoConnect = rk2.GetValue("AskPlanOptions");
                if (oAutoConnect != null)
                    askPlanOptions = ((int)oAutoConnect) == 1;

                oAutoConnect = rk2.GetValue("UseXPTheme");
                if (oAutoConnect != null)
                    useXPTheme = ((int)oAutoConnect) == 1;
                oAutoConnect = rk2.GetValue("KeepAlive");
                if (oAutoConnect != null)
                    keepAlive = (int)oAutoConnect;
                oAutoConnect = rk2.GetValue("InputStyleCombo");
                if (oAutoConnect != null)
                    inputStyleCombo = ((int)oAutoConnect) == 1;
                // ResetGUI is one-shot: options_Click sets it to 1, the next start reads it here,
                // and it is cleared at once so later starts do not see it.
                oAutoConnect = rk2.GetValue("ResetGUI");
                if (oAutoConnect != null)
                    resetGUI = ((int)oAutoConnect) == 1;
                if (resetGUI)
                    rk2.SetValue("ResetGUI", 0);
                oAutoConnect = rk2.GetValue("MultiConnection");
                if (oAutoConnect != null)
                    multiConn = ((int)oAutoConnect) == 1;
                oAutoConnect = rk2.GetValue("BroadCastPort");
                if (oAutoConnect != null)
                    broadCastPort = (string)oAutoConnect;
                oAutoConnect = rk2.GetValue("UseEnglishLocale");
                if (oAutoConnect != null)
                    useEnglishLocale = ((int)oAutoConnect) == 1;
                // The culture is applied only here at startup. Changing the option in
                // options_Click only stores it for the next launch.
                if (useEnglishLocale)
                    Application.CurrentCulture = new CultureInfo("en-US");

                oAutoConnect = rk2.GetValue("ListAllUsers");
                if (oAutoConnect != null)
                    listAllUsers = ((int)oAutoConnect) == 1;

                // -1 means no row limit and is shown as "All". A missing value falls back to 100,
                // so both combos show "100".
                oAutoConnect = rk2.GetValue("DefaultMaxRows");
                if (oAutoConnect != null)
                    defaultMaxRows = (int)oAutoConnect;
                else
                    defaultMaxRows = 100; // default startup

                if (defaultMaxRows == -1)
                {
                    stmtMaxRowsCB.Text = "All";
                    scriptsMaxRowsCB.Text = "All";
                }
                else
                {
                    stmtMaxRowsCB.Text = defaultMaxRows.ToString();
                    scriptsMaxRowsCB.Text = defaultMaxRows.ToString();
                }
             }
            if( (!resetFlag) && (!resetGUI))
            {
            }
            bindingNavigator1.Visible = true;
            // The multi-line toggle is checked when the single-line combo input style is off.
            multiTSB.Checked = !inputStyleCombo;
            if (!useXPTheme)
            {
                // With the XP theme off, toolstrips use the custom color table. options_Click
                // restores the saved defaultRenderer when the theme is turned back on.
                ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new CustomColorTable());
            }
            string appPath = Application.ExecutablePath;
            appPath = Path.GetDirectoryName(appPath);
            // The default import script is "import.sql" in the executable's folder.
            scriptNameTB.Text = appPath + Path.DirectorySeparatorChar + "import.sql";
            string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            string appDir = @"\TorraTra\Tools\";
            // The server list lives in a folder under the user's application data. The folder is
            // created first so the Save call below has somewhere to write.
            xmlFilename = appDataFolder + appDir + "ACEServers.xml";
            if (!Directory.Exists(appDataFolder + appDir))
            {
                Directory.CreateDirectory(appDataFolder + appDir);
            }
            servers = ACEServers.Load(xmlFilename);
            bool doOnce = true;
            loadingServers = true;
            // The first server is always selected. After that every preferred server overrides the
            // choice, so with servers A, B(preferred), C(preferred) the combo ends on C.
            // loadingServers stays true only while the combo is being filled.
            if (servers.Items.Count > 0)
            {

                foreach (ACEServer acesrv in servers.Items)
                {
                    serversCB.Items.Add(acesrv.FriendlyName);
                    if (doOnce || acesrv.IsPreferred)
                    {
                        doOnce = false;
                        serversCB.Text = acesrv.FriendlyName;
                        SetCurrentServer(acesrv);
                    }
                }
            }
            else
            {
                // With no saved servers, one "Default Server" entry is built from the registry
                // defaults and saved at once, so the file has an entry on the next start. Here
                // currentServer is assigned directly rather than through SetCurrentServer.
                ACEServer acesrv = new ACEServer();
                acesrv.FriendlyName = "Default Server";
                acesrv.HostOrIP = defaultServer;
                acesrv.SqlPortNumber = defaultServerPort;
                acesrv.Database = defaultDatabase;
                acesrv.UserName = defaultUser;
                acesrv.UserPassword = defaultPassword;
                acesrv.Timeout = defaultQueryTimeOut;
                acesrv.SslMode = defaultSslMode;
                acesrv.SslCert = defaultSslCert;
                servers.Items.Add(acesrv);
                serversCB.Items.Add(acesrv.FriendlyName);
                serversCB.Text = acesrv.FriendlyName;
                ACEServers.Save(servers, xmlFilename);
                currentServer = acesrv;
            }
            loadingServers = false;
            // Form1_Activated does nothing until this is true, so its one-time connect runs only
            // after loading has finished.
            loaded = true;
        }

        /// <summary>
        /// The open reader is closed before its connection. Toolstrip layout and window bounds are
        /// saved only when the window is not minimized, so the bounds of a minimized window are
        /// never stored. Any failure while saving is swallowed so closing continues.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (commonReader != null)
                commonReader.Close();
            if (conn != null)
                conn.Close();
            if (this.WindowState != FormWindowState.Minimized)
            {
                try
                {
                    ToolStripManager.SaveSettings(this);
                    if (!IsPlugin)
                    {
                        Properties.Settings.Default.form_Location = this.Location;
                        Properties.Settings.Default.form_Size = this.Size;
                        Properties.Settings.Default.Save();
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Fills the tools menu through ExternalTools and wires every item to newTool_Click. It
        /// runs once from the first activation, so handlers are not attached twice.
        /// </summary>
        private void SetToolsMenu()
        {
            ExternalTools et = new ExternalTools();
            et.SetMenu(toolsToolStripMenuItem);
            foreach (ToolStripMenuItem tsmi in toolsToolStripMenuItem.DropDownItems)
            {
                tsmi.Click += new EventHandler(newTool_Click);
            }
        }

        /// <summary>
        /// Runs the executable named after the clicked item; an item "Backup" starts "Backup.exe"
        /// resolved by Process.Start. On failure the message names the command, or "unknown" if the
        /// sender was not a menu item.
        /// </summary>
        private void newTool_Click(object sender, EventArgs e)
        {
            string cmdName = "unknown";
            try
            {
                ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
                cmdName = tsmi.Text + ".exe";
                Process.Start(cmdName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot Start " + cmdName + "\n\n" + ex.Message, "Error");
            }
        }

        /// <summary>
        /// Runs only on the first activation after Form1_Load has completed, guarded by
        /// `activated`.
        /// </summary>
        private void Form1_Activated(object sender, EventArgs e)
        {
            if (!activated && loaded)
            {
                activated = true;
                SetToolsMenu();
                statementCombo.Text = "";
                if (keepAlive > 0)
                {
                    // keepAlive is in minutes; 5 gives 5 * 60 * 1000 = 300000 ms for the timer.
                    timer1.Interval = keepAlive * 60 * 1000;
                    timer1.Enabled = true;
                }
                if (IsPlugin && beforeConnection != null)
                {
                    exitMI.Text = "&Close";
                    // In plugin mode the host supplies the connection values through this
                    // callback, and the exit item becomes "Close".
                    connectValues = beforeConnection(); // invoke callback
                }
                // With a common connection from the host, the info message and all
                // connect/disconnect controls are hidden, and the host's values become the
                // defaults. Abort skips connecting entirely.
                if (connectValues != null && connectValues.CommonConnect)
                {
                    ShowInfoCombo = false;
                    connectMI.Visible = connectTSB.Visible = disconnectTSB.Visible = toolStripSep.Visible = false;
                    defaultUser = connectValues.UserName;
                    defaultPassword = connectValues.UserPassword;
                    defaultServer = connectValues.MachineName;
                    defaultServerPort = connectValues.SqlPort;
                    defaultDatabase = connectValues.DatabaseName;
                    if (!connectValues.Abort)
                    {
                        Connect(false);
                    }
                }
                else if (autoConnect)
                {
                    // With a stored password, auto-connect goes straight to the server without the
                    // login dialog. Otherwise the dialog is shown.
                    if (defaultPassword.Length > 0)
                        Connect(false);
                    else
                        Connect(true);
                }
                else
                {
                    if (!Connect(true))
                        connectMI.Text = "&Connect";
                }
                // The tree is filled and its first node selected only if the attempt left `conn`
                // connected.
                if (conn.Connected)
                {
                    treeView1.UpdateMainTree();
                    treeView1.SelectedNode = treeView1.Nodes[0];
                }
                // A script named on the command line is opened on the script tab once the
                // connection step is done.
                if (arg != null)
                {
                    tabControl1.SelectedTab = scriptPage;
                    LoadScript(arg);
                }
                activePage = itemsPage;
                connectToSourceServerBT.Visible = false;  // don;t show until actually connected
            }
        }
        /// <summary>
        /// False puts the toolbar in its state at the start of a connect attempt: zoom and load
        /// strips hidden, debug items shown only with "-adv", and commit/rollback following
        /// autoCommit. True switches the menu to "Disconnect All" and enables the tabs.
        /// </summary>
        private void SetFormControls(bool Enable)
        {
            if (!Enable)
            {
                zoomTS.Visible = false;
                loadTS.Visible = false;
                if (advancedFlag)
                {
                    debugToolStripMenuItem.Enabled = true;
                    toolStripSeparator7.Visible = debugToolStripMenuItem.Visible = true;
                }
                else
                    toolStripSeparator7.Visible = debugToolStripMenuItem.Visible = false;

                hideTreeTSB.Enabled = true;
                refreshTSB.Enabled = true;
                changeDbTSB.Enabled = true;
                
                commitTSB.Enabled = rollbackTSB.Enabled = !autoCommit;
            }
            else
            {
                connectMI.Text = "&Disconnect All";
                connectMI.Image = veltalinSqlExplorer.Properties.Resources.Disconnect;
                disconnectTSB.Enabled = true;
                connectTSB.Enabled = false;
                tabControl1.Enabled = true;
            }
        }
        /// <summary>
        /// Tries to connect with the current default* values and returns whether the last attempt
        /// succeeded. With showDialog false there is always exactly one attempt.
        /// </summary>
        bool Connect(bool showDialog)
        {
            bool res = true;
            // DBA and resource flags are cleared before each attempt, so they never carry over
            // from a previous connection.
            isDBA = hasResource = false;
            SetFormControls(false);
            ServerConnection theConn = new ServerConnection(this, defaultServer,
                                                                defaultServerPort,
                                                                defaultDatabase,
                                                                defaultUser,
                                                                defaultPassword,
                                                                defaultCharset,
                                                                defaultQueryTimeOut,
                                                                defaultSslMode,
                                                                defaultSslCert);
            int resultFlag = -1;
            itemsDataGridView.Rows.Clear();
            do
            {
                res = true;
                // `res` is reset to true each pass, so the returned value reflects only the final
                // attempt.
                resultFlag = theConn.Connect(showDialog);
                conn = theConn;  // to open a non-closed connection
                if (resultFlag == 0)   // worked fine!
                {
                    treeView1.SqlConn = theConn;
                    Connections.Add(theConn);
                    // The values actually used, possibly edited in the login dialog, become the
                    // new defaults for later reconnects and for SaveAutoConnect.
                    defaultDatabase = theConn.Database;
                    defaultPassword = theConn.Password;
                    defaultServer = theConn.ServerName;
                    defaultServerPort = theConn.ServerPort;
                    defaultUser = theConn.LoggedUser;
                    defaultQueryTimeOut = theConn.QueryTimeOut;
                    if (!autoCommit)   // start a tranasaction depending on isolation level
                    {
                        // The transaction is begun first and then given the isolation level chosen
                        // in Options.
                        conn.Transaction = conn.BeginTransaction();
                        conn.Transaction.SetIsolationLevel(isoLevel);
                    }
                    loggedUser = theConn.LoggedUser;
                    SetFormControls(true);
                    // Probes for the procedure. hasSpecialSP becomes true only if the call
                    // succeeds; a SQL error is swallowed and leaves hasSpecialSP as it was.
                    VeltalinSqlCommand cmd = conn.CreateCommand("call fc_get_fcproclist()");
                    try
                    {
                        cmd.ExecuteNonQuery();
                        hasSpecialSP = true;
                    }
                    catch(VeltalinSqlException)
                    {}
                    if (ShowInfoCombo)
                    {
                        string msgText = "You are connected to : " + theConn.ConnectionString;
                        MessageBoxEx messageWithCheckbox = new MessageBoxEx(msgText, "Connection Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        messageWithCheckbox.ComboText = " Do not show me this message again";
                        messageWithCheckbox.Show();
                        // Ticking the checkbox turns the message off now and writes ShowInfoCombo
                        // = 0, which Form1_Load reads on later starts.
                        ShowInfoCombo = !messageWithCheckbox.ComboStatus;
                        if (!ShowInfoCombo)  // user chose to NOT get this anymore
                        {
                            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                            RegistryKey rk2 = rk.OpenSubKey(@"Software\TorraTra\veltalinSqlExplorer", true);
                            if (rk2 == null)
                                rk2 = rk.CreateSubKey(@"Software\TorraTra\veltalinSqlExplorer");
                            rk2.SetValue("ShowInfoCombo", 0);
                        }
                    }
                }
                else
                {
                    // For these three codes the connection is closed and MessageBoxEx builds the
                    // message from the code. With the dialog enabled the loop then retries.
                    if ((resultFlag == 133)
                     || (resultFlag == 450)
                     || (resultFlag == 451))
                    {
                        theConn.Close();
                        MessageBoxEx mbx = new MessageBoxEx(resultFlag, "Connection Error");
                        mbx.Show();
                        res = false;
                    }
                    else if (resultFlag == -133)
                    {
                        // This code gets a fixed certificate message, and the connection is not
                        // closed here.
                        MessageBox.Show("Invalid Certificate", "Connection Error");
                        res = false;
                    }
                    else
                    {
                        // Without a dialog, the code is forced to 0 so the loop cannot repeat.
                        // With a dialog, -1 stays -1 and the loop shows the dialog again, while
                        // -99 ends the loop.
                        if (resultFlag == -1 || resultFlag == -99)  // user cancelled
                        {
                            if( !showDialog)
                                resultFlag = 0;
                            res = false;
                        }
                        else   // some other login exception (not -1)
                        {
                            ShowError(resultFlag);
                            if (!showDialog)
                                resultFlag = 0;  // don?t loop
                            res = false;
                        }
                    }
                }
                // The loop repeats only while a dialog is in use and the code is neither 0 nor
                // -99. For example, showDialog true with code 133 retries, code -99 stops, and
                // showDialog false always stops after one pass.
                this.Cursor = Cursors.Default;
            } while (resultFlag != 0 && resultFlag != -99 && showDialog != false);
                        
            // The settings are written even after a failed attempt, using whatever `conn` holds
            // from the last pass.
            if (!IsPlugin)
                SaveAutoConnect();
            return res;
        }

        /// <summary>
        /// Writes the current connection's server, port, user, database and timeout under the
        /// current user's application key. The key is created if it is missing.
        /// </summary>
        internal void SaveAutoConnect()
        {
            RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            RegistryKey rk2 = rk.OpenSubKey(@"Software\TorraTra\veltalinSqlExplorer", true);
            if (rk2 == null)
                rk2 = rk.CreateSubKey(@"Software\TorraTra\veltalinSqlExplorer");
            rk2.SetValue("AutoConnect", autoConnect ? 1 : 0);
            rk2.SetValue("Server", conn.ServerName);
            rk2.SetValue("ServerPort", conn.ServerPort);
            rk2.SetValue("UserName", conn.LoggedUser);
            rk2.SetValue("Database", conn.Database);
            rk2.SetValue("QueryTimeOut", conn.QueryTimeOut);
            // Each password character is XORed with 102 and cast to a byte, so only the low 8 bits
            // remain; 'A' (65) ^ 102 = 39. When rememberPassword is false nothing about the
            // password is written here, so earlier stored values remain.
            if (rememberPassword)
            {
                int len = conn.Password.Length;
                byte[] encPassword = new byte[len];
                rk2.SetValue("RememberPassword", 1);
                for (int i = 0; i < conn.Password.Length; i++)
                    encPassword[i] = (byte)((int)conn.Password[i] ^ 102);
                rk2.SetValue("UserPassword", encPassword);   // pwd is still readable
            }
        }
        /// <summary>
        /// Shows only the numeric code; the description part of the text is left empty.
        /// </summary>
        public void ShowError(int err)
        {
            MessageBox.Show("Error : " + err.ToString() + "\n\nDescription : ", "Error");
        }
        internal void ShowException(VeltalinSqlException ex)
        {
            MessageBox.Show("Error : " + ex.ErrorNumber +
                "\n\nDescription : " + ex.ErrorMessage, "c-treeACE Error");
        }
        /// <summary>
        /// Same message as the one-argument overload, then ShowErrorPos receives the error number,
        /// position and statement text.
        /// </summary>
        internal void ShowException(VeltalinSqlException ex, string s)
        {
            MessageBox.Show("Error : " + ex.ErrorNumber +
                "\n\nDescription : " + ex.ErrorMessage, "c-treeACE Error");
            ShowErrorPos(ex.ErrorNumber, ex.ErrorPosition, s);
        }
        /// <summary>
        /// Adds the name of the database object involved to the error text.
        /// </summary>
        internal void ShowExceptionWithObject(VeltalinSqlException ex, string s)
        {
            MessageBox.Show("Error : " + ex.ErrorNumber +
                "\n\nDescription : " + ex.ErrorMessage +
                "\n\n Database Object = " + s, "c-treeACE Error");

        }

        /// <summary>
        /// The tab control is repainted when the splitter moves.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            tabControl1.Invalidate();
        }

        /// <summary>
        /// Shows the options dialog prefilled from the current fields. On OK it applies the changes
        /// to the open connections and the UI, then writes them to the registry.
        /// </summary>
        private void options_Click(object sender, EventArgs e)
        {
            Options dlg = new Options();
            dlg.IsPlugin = IsPlugin;
            dlg.autoConnect.Checked = autoConnect;
            dlg.autoCommit.Checked = autoCommit;
            dlg.manualCommit.Checked = !autoCommit;
            dlg.MultiConnection = multiConn;
            dlg.broadCastPort.Text = broadCastPort;
            
            // Maps the four supported isolation levels to dialog indexes 0–3 and back. Any other
            // level leaves the dialog's index at its own default.
            switch(isoLevel)
            {
                case IsolationLevel.ReadUncommitted: dlg.isoLevel = 0;
                    break;
                case IsolationLevel.ReadCommitted: dlg.isoLevel = 1;
                    break;
                case IsolationLevel.RepeatableRead: dlg.isoLevel = 2;
                    break;
                case IsolationLevel.Serializable: dlg.isoLevel = 3;
                    break;
            }
            dlg.askPlanOptions.Checked = askPlanOptions;
            dlg.remPasswd.Checked = rememberPassword;
            dlg.UseXPTheme = useXPTheme;
            dlg.keepAlive.Value = keepAlive;
            dlg.singleLine.Checked = inputStyleCombo;
            dlg.multiLine.Checked = !inputStyleCombo;
            dlg.UseEnglishLocale = useEnglishLocale;
            dlg.ListAllUsers = listAllUsers;
            dlg.defaultMaxRows = defaultMaxRows;
            if (dlg.defaultMaxRows == -1)
                dlg.dfltMaxRowsCB.Text = "All";
            else
                dlg.dfltMaxRowsCB.Text = defaultMaxRows.ToString();
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                rememberPassword = dlg.remPasswd.Checked;
                switch(dlg.isoLevel)
                {
                    case 0: isoLevel = IsolationLevel.ReadUncommitted;
                        break;
                    case 1: isoLevel = IsolationLevel.ReadCommitted;
                        break;
                    case 2: isoLevel = IsolationLevel.RepeatableRead;
                        break;
                    case 3: isoLevel = IsolationLevel.Serializable;
                        break;
                }
                // The shared reader is closed before transactions on the connections are rolled
                // back or restarted.
                if (commonReader != null)
                    commonReader.Close();
                // Changing the commit mode rolls back any open transaction on every connection, so
                // uncommitted work is discarded either way. Manual mode then starts a fresh
                // transaction with the chosen isolation level; auto mode clears it.
                if (autoCommit != dlg.autoCommit.Checked)
                {
                    autoCommit = dlg.autoCommit.Checked;
                    
                    foreach (ServerConnection conn in Connections)
                    {
                        if (!autoCommit)
                        {
                            if (conn.Transaction != null)
                                conn.Transaction.Rollback();  // get out some old locks first
                            conn.Transaction = conn.BeginTransaction();
                            conn.Transaction.SetIsolationLevel(isoLevel);
                        }
                        else
                        {
                            if (conn.Transaction != null)
                                conn.Transaction.Rollback();
                            conn.Transaction = null;
                        }
                    }
                }
                if (multiConn != dlg.MultiConnection)
                {
                    multiConn = dlg.MultiConnection;
                    // Turning multiple connections off closes and forgets every connection and
                    // clears the status labels.
                    if (!multiConn)
                    {
                        foreach (ServerConnection sc in Connections)
                        {
                            sc.Close();
                        }
                        Connections.Clear();
                        toolStripStatusLabel1.Text = "Connected to Database : ";
                        toolStripStatusLabel2.Text = "Connected as : ";
                    }
                }
                commitTSB.Enabled = rollbackTSB.Enabled = !autoCommit;
                askPlanOptions = dlg.askPlanOptions.Checked;
                rememberPassword = dlg.remPasswd.Checked;
                autoConnect = dlg.autoConnect.Checked;
                useXPTheme = dlg.UseXPTheme;
                keepAlive = (int)dlg.keepAlive.Value;
                inputStyleCombo = dlg.singleLine.Checked;
                multiTSB.Checked = !inputStyleCombo;
                multiConn = dlg.MultiConnection;
                useEnglishLocale = dlg.UseEnglishLocale;
                if (broadCastPort != dlg.broadCastPort.Text)
                {
                    broadCastPort = dlg.broadCastPort.Text;
                }
                listAllUsers = dlg.ListAllUsers;
                // "All" or any unparsable text gives -1; "250" gives 250, "abc" gives -1. TryParse
                // writes 0 on failure, which is then replaced with -1.
                if (dlg.dfltMaxRowsCB.Text == "All")
                    defaultMaxRows = -1;
                else if (!int.TryParse(dlg.dfltMaxRowsCB.Text, out defaultMaxRows))
                    defaultMaxRows = -1;
                if (defaultMaxRows == -1)
                {
                    stmtMaxRowsCB.Text = "All";
                    scriptsMaxRowsCB.Text = "All";
                }
                else
                {
                    stmtMaxRowsCB.Text = defaultMaxRows.ToString();
                    scriptsMaxRowsCB.Text = defaultMaxRows.ToString();
                }
                RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
                RegistryKey rk2 = rk.OpenSubKey(@"Software\TorraTra\veltalinSqlExplorer", true);
                if (rk2 == null)
                    rk2 = rk.CreateSubKey(@"Software\TorraTra\veltalinSqlExplorer");
                // Connection values and password are stored only when auto-connect is on.
                // Otherwise the stored password is replaced by an empty string, which Form1_Load's
                // fallback reads.
                if (autoConnect)
                {
                    rk2.SetValue("AutoConnect", 1);
                    rk2.SetValue("Server", defaultServer);
                    rk2.SetValue("ServerPort",defaultServerPort);
                    rk2.SetValue("UserName", defaultUser);
                    rk2.SetValue("Database", defaultDatabase);
                    rk2.SetValue("QueryTimeOut", defaultQueryTimeOut);
                    if (rememberPassword)
                    {
                        int len = defaultPassword.Length;
                        byte[] encPassword = new byte[len];
                        rk2.SetValue("RememberPassword", 1);
                        for (int i = 0; i < defaultPassword.Length; i++)
                            encPassword[i] = (byte)((int)defaultPassword[i] ^ 102);
                        rk2.SetValue("UserPassword", encPassword);
                    }
                    else
                    {
                        rk2.SetValue("RememberPassword", 0);
                        rk2.SetValue("UserPassword", "");
                    }
                }
                else
                {
                    rk2.SetValue("AutoConnect", 0);
                    rk2.SetValue("RememberPassword", 0);
                    rk2.SetValue("UserPassword", "");
                }
                rk2.SetValue("AutoCommit", autoCommit ? 1 : 0);
                rk2.SetValue("IsolationLevel", (int)isoLevel);
                rk2.SetValue("AskPlanOptions", askPlanOptions ? 1 : 0);
                rk2.SetValue("InputStyleCombo", inputStyleCombo ? 1 : 0);
                rk2.SetValue("KeepAlive", keepAlive);
                // A keep-alive of 0 stops the timer. Otherwise the timer is restarted with the new
                // interval in minutes.
                if (keepAlive > 0)
                {
                    timer1.Interval = keepAlive * 60 * 1000;
                    timer1.Enabled = true;
                }
                else
                    timer1.Enabled = false;
                rk2.SetValue("UseXPTheme", useXPTheme ? 1 : 0);
                if (useXPTheme)
                {
                    ToolStripManager.Renderer = defaultRenderer;
                }
                else
                {
                    ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new CustomColorTable());
                }
                // Only requests a GUI reset; Form1_Load acts on it at the next start and clears
                // it.
                if (dlg.resetGUICB.Checked)
                    rk2.SetValue("ResetGUI", 1);      //reset on next start

                rk2.SetValue("MultiConnection", multiConn ? 1 : 0);
                rk2.SetValue("BroadCastPort", broadCastPort);
                rk2.SetValue("UseEnglishLocale", useEnglishLocale ? 1 : 0);
                rk2.SetValue("ListAllUsers", listAllUsers ? 1 : 0);
                rk2.SetValue("DefaultMaxRows", defaultMaxRows);
            }
        }

        /// <summary>
        /// Changes to the database of the selected tree node. On success it marks the server whose
        /// ID equals the node text as connected.
        /// </summary>
        private void Connect(object sender, EventArgs e)
        {
            if (ChangeDb(treeView1.CurrentTreeNode, true))
            {
                foreach (Server s in treeView1.Servers)
                {
                    if (s.ServerID == treeView1.CurrentTreeNode.Text)
                    {
                        s.IsConnected = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Removes the current connection's server from the tree's server list. In multi-connection
        /// mode it also closes every connection to that server.
        /// </summary>
        private void Disconnect(object sender, EventArgs e)
        {
            string servID = conn.ServerID;
            foreach (Server s in treeView1.Servers)
            {
                if (s.ServerID == servID)
                {
                    treeView1.Servers.Remove(s);
                    break;
                }
            }
            {
                // Matches are collected first and removed afterwards, because removing from
                // Connections while enumerating it would throw.
                List<ServerConnection> connection2remove = new List<ServerConnection>();
                if (multiConn)
                {
                    foreach (ServerConnection c in Connections)
                    {
                        if (c.ServerID == servID)   // remove all of the same server
                        {
                            c.Close();
                            connection2remove.Add(c);
                        }
                    }
                }
                if (multiConn)
                {
                    foreach (ServerConnection c in connection2remove)
                    {
                        Connections.Remove(c);
                    }
                }
                treeView1.Remove(conn);    // Route of connection removals to tree and back to Connection list already handled above
                // When no tree nodes are left, connectMI_Click runs. Depending on the menu text it
                // either resets to the disconnected state or starts a new connection.
                if (treeView1.Nodes.Count == 0)
                {
                    connectMI_Click(sender, e);
                }
                // The servers combo is refreshed after the removals.
                SetServersCB();
            }        
        }

        private void DisconnectDb(object sender, EventArgs e)
        {
            // Only in multi-connection mode: closes and removes the current connection.
            if (multiConn)   // remove this database connection -- within same server?
            {
                foreach (ServerConnection c in Connections)
                {
                    // The loop breaks right after removing, so the modified collection is never
                    // enumerated further.
                    if (c == conn)
                    {
                        c.Close();
                        Connections.Remove(c);
                        toolStripStatusLabel1.Text = "Connected to Database : ";
                        toolStripStatusLabel2.Text = "Connected as : ";
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Toggles on the menu text. "&amp;Disconnect All" closes everything; any other text
        /// connects.
        /// </summary>
        private void connectMI_Click(object sender, EventArgs e)
        {
            bool res;
            if (connectMI.Text == "&Disconnect All")  
            {
                try
                {
                    try
                    {
                        // SQL errors while closing are swallowed so the remaining cleanup still
                        // runs.
                        foreach (ServerConnection c in Connections)
                        {
                            c.Close();      // close "all" server connections
                        }
                        Connections.Clear();
                    }
                    catch (VeltalinSqlException)
                    {}
                }
                finally
                {
                    // The finally block returns the whole UI to the disconnected state even if
                    // closing threw something else.
                    toolStripStatusLabel1.Text = "Disconnected                              ";
                    sslStripStatusLabel.Image = null;
                    sslStripStatusLabel.ToolTipText = "Disconnected";
                    toolStripStatusLabel2.Text = "";
                    Text = "c-treeACE SQL Explorer";
                    treeView1.Nodes.Clear();
                    itemsDataGridView.Rows.Clear();
                    connectMI.Text = "&Connect";
                    connectMI.Image = veltalinSqlExplorer.Properties.Resources.Connect;
                    connectTSB.Enabled = true;
                    disconnectTSB.Enabled = false;
                    debugToolStripMenuItem.Enabled = false;
                    hideTreeTSB.Enabled = false;
                    refreshTSB.Enabled = false;
                    changeDbTSB.Enabled = false;
                    commitTSB.Enabled = rollbackTSB.Enabled = false;
                    actions.DropDownItems.Clear();
                    tabControl1.Enabled = false;
                    zoomTS.Visible = false;
                    loadTS.Visible = false;
                    toolTip1.SetToolTip(treeView1, "");
                    // The user and database are cleared on the last connection object, which stays
                    // assigned to `conn`.
                    conn.CurrentUser = "";
                    conn.Database = "";
                    treeView1.Servers.Clear();
                    connectToAdditionalServerToolStripMenuItem.Enabled = false;
                }
            }
            else  // make a (new)  connection with some default or last  returned values
            {
                res = false;
                // A null sender means a call from code. With a stored password it connects without
                // the dialog. A menu click always shows the dialog.
                if (sender == null)
                {
                    if (defaultPassword.Length > 0)
                        res = Connect(false);
                    else
                        res = Connect(true);
                }
                else
                {
                    res = Connect(true);
                }
                if (res)
                {
                    connectMI.Text = "&Disconnect All";
                    connectMI.Image = veltalinSqlExplorer.Properties.Resources.Disconnect;
                    disconnectTSB.Enabled = true;
                    connectTSB.Enabled = false;
                    tabControl1.Enabled = true;
                    treeView1.SqlConn = conn;
                    treeView1.UpdateMainTree();
                    hideTreeTSB.Enabled = true;
                    refreshTSB.Enabled = true;
                    changeDbTSB.Enabled = true;
                    commitTSB.Enabled = rollbackTSB.Enabled = !autoCommit;

                    connectToAdditionalServerToolStripMenuItem.Enabled = true;
                    // The current tab's handler is called directly with null arguments so its
                    // content is reloaded for the new connection.
                    tabControl1_SelectedIndexChanged(null, null);            // refresh the current tab
                }
            }
        }

        private void connectToAdditionalServerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            treeView1.AddServer();
        }

        /// <summary>
        /// Closes the current connection before the form; Form1_FormClosing then closes it again
        /// along with the reader.
        /// </summary>
        private void exitMI_Click(object sender, EventArgs e)
        {
            conn.Close();
            this.Close();
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
        }
    }
}
