/*
 * Windows Forms window that logs on to a database server's security layer to list, add, change and
 * delete users and groups, and to read or change file owners, groups, permission masks and
 * passwords. Login builds an engine string from stored or dialog settings, registers the CtId
 * instance with mVeltalin, then calls ctsa.Logon. Every later ctsa call is preceded by
 * SwitchVeltalin with that id, and any non-zero return is treated as an error code. Clicking a
 * grid row loads that entry into the shared usr, grp and fil structures, and the add, modify,
 * delete and password handlers act on whatever those hold. Connection settings, options and
 * XOR-masked passwords persist under a per-user registry key. When the form runs as a plugin, its
 * host can supply connection values through BeforeConnection.
 */
namespace veltalinSecurityAdmin
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
    using Microsoft.Win32;
    using TorraTra.Isam;
	using TorraTra.ServerMonitor;
	using TorraTra.ServerAdmin;
	using TorraTra.VeltalinDb;
	using TorraTra.Helper;
	using System.IO;
	using System.Reflection;
    using System.Text;

	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form, IPlugin
	{
		/// <summary>
		/// Values stored in activePane so that the refresh button reloads the tab the user is on.
		/// </summary>
		const int USERS  = 0;
		const int GROUPS = 1;
		const int FILES  = 2;
		
		/// <summary>
		/// Mode values passed to UpdateUserRow; the row layout it fills is the same for both.
		/// </summary>
		const int MASTER = 0;
		const int DETAIL = 1;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.DataGrid UsersdataGrid;
		private System.Data.DataTable UserTable;
		private System.Data.DataColumn dataColumn1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
		private System.Data.DataColumn dataColumn2;
		private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn2;
		private System.Windows.Forms.ToolBar MainToolBar;
		private System.Windows.Forms.ImageList MainImageList;
		private System.Windows.Forms.ToolBarButton loginButton;
		private System.Windows.Forms.ToolBarButton refreshButton;
		private System.ComponentModel.IContainer components;
		private bool			logged;
		/// <summary>
		/// Shared cursor structures. Grid clicks load the selected user, group or file into them,
		/// and the action handlers read them afterwards. ListUsers also uses usr as its enumeration
		/// cursor, so usr is left on the last user it visited.
		/// </summary>
		private ctsa.USRINFO			usr = new ctsa.USRINFO();
		private ctsa.GRPINFO			grp = new ctsa.GRPINFO();
		private ctsa.FILINFO			fil = new ctsa.FILINFO();
		/// <summary>
		/// Connection defaults, used until Form1_Load reads the registry or the connect dialog
		/// replaces them.
		/// </summary>
		private string			serverName = "TORRATRAS";
		private string			userName = "ADMIN";
		private string			isamPort = "5597";
		private string			machineName = "localhost";
		/// <summary>
		/// Instance id passed to Register, Switch and UnRegisterVeltalin. It is set once in the
		/// constructor from the time of day.
		/// </summary>
		private string			CtId;
		private StringBuilder    userPassword = new StringBuilder("ADMIN");
		private StringBuilder    filePassword = new StringBuilder("");
		private bool			useIsamPort = false;
		/// <summary>
		/// Connection target built by Login, for example "#5597@localhost" or
		/// "TORRATRAS@localhost". It is reused for session logons and exposed as ConnectionString.
		/// </summary>
		private string			dbEngine;
		private MenuItem login;
		private MenuItem logoff;
		private ToolBarButton logoffButton;
		private ToolBarButton toolBarButton2;
		private ToolBarButton toolBarButton3;
		/// <summary>
		/// True until DisplayFiles has run once, so the Files tab loads its grid only on first
		/// visit and later relies on the refresh button.
		/// </summary>
		private bool			isFilesEmpty = true;
		private DataColumn dataColumn3;
		private DataColumn dataColumn4;
		private DataColumn dataColumn5;
		private DataColumn dataColumn6;
		private DataGridTextBoxColumn dataGridTextBoxColumn6;
		private DataTable UserDetails;
		private DataColumn dataColumn7;
		private DataColumn dataColumn8;
		private DataColumn dataColumn9;
		private DataColumn dataColumn10;
		private DataColumn dataColumn11;
		private DataGridTableStyle dataGridTableStyle2;
		private DataGridTextBoxColumn dataGridTextBoxColumn7;
		private DataGridTextBoxColumn dataGridTextBoxColumn8;
		private DataGridTextBoxColumn dataGridTextBoxColumn9;
		private DataGridTextBoxColumn dataGridTextBoxColumn10;
		private DataGridTextBoxColumn dataGridTextBoxColumn11;
		private string			sslIsamCert = "";
		private int sslIsamMode = 0; // 0 -> SSL off; 1 -> SSL basic; 2 -> Peer

		private int activePane = USERS;
		private DataGrid DetailsdataGrid;
		private DataColumn dataColumn12;
		private DataGridTextBoxColumn dataGridTextBoxColumn12;
		private System.Resources.ResourceManager rm;
		private System.Timers.Timer timer1;
		private System.Windows.Forms.StatusBarPanel Time;
		private System.Windows.Forms.ToolBar UserToolBar;
		private System.Windows.Forms.ToolBar GroupToolBar;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ContextMenu contextUserMenu;
		private System.Windows.Forms.MenuItem AddUser;
		private System.Windows.Forms.MenuItem DeleteUser;
		private System.Windows.Forms.MenuItem ModifyUser;
		private System.Windows.Forms.MenuItem ChangePwd;
		private System.Windows.Forms.MenuItem add;
		private System.Windows.Forms.MenuItem delete;
		private System.Windows.Forms.MenuItem modify;
		private System.Windows.Forms.MenuItem changepass;
		private MenuItem menuItem8;
		private ToolBarButton toolBarButton5;
		private ToolBarButton toolBarButton6;
		private ToolBarButton toolBarButton7;
		private DataGrid GroupdataGrid;
		private DataTable GroupTable;
		private DataColumn dataColumn13;
		private DataColumn dataColumn14;
		private DataColumn dataColumn15;
		private DataColumn dataColumn16;
		private DataGridTableStyle dataGridTableStyle3;
		private DataGridTextBoxColumn grp_id;
		private DataGridTextBoxColumn grp_desc;
		private DataGridTextBoxColumn grp_memory;
		private DataGridTextBoxColumn grp_memrule;
		private DataGridTextBoxColumn grp_users;
		private DataColumn dataColumn17;
		private ImageList UserimageList;
		private ImageList GroupimageList;
		private ToolBarButton toolBarButton8;
		private ToolBarButton toolBarButton9;
		private ContextMenu contextGroupMenu;
		private MenuItem AddGroup;
		private MenuItem ModifyGroup;
		private MenuItem DeleteGroup;
		private MenuItem menuItem4;
		private MenuItem menuItem5;
		private MenuItem menuItem6;
		private TabPage tabPage3;
		private Label label1;
		private Label label2;
		private Label label4;
		private Label label5;
		private Label label7;
		private Label label8;
		private Label label9;
		private Button save;
		private DataTable FileTable;
		private DataColumn dataColumn18;
		private DataColumn dataColumn19;
		private DataColumn dataColumn20;
		private DataColumn dataColumn21;
		private DataColumn dataColumn22;
		private DataGridTableStyle dataGridTableStyle4;
		private ImageList FileimageList;
		private DataGrid FilesdataGrid;
		private ToolBar FileToolBar;
		private DataColumn dataColumn23;
		private DataGridTextBoxColumn db_name;
		private DataGridTextBoxColumn fil_name;
		private DataGridTextBoxColumn fil_owner;
		private DataGridTextBoxColumn fil_group;
		private DataGridTextBoxColumn fil_mask;
		private TextBox fileName;
		private ComboBox fileOwner;
		private ComboBox fileGroup;
		private CheckBox or;
		private CheckBox ow;
		private CheckBox wr;
		private CheckBox ww;
		private CheckBox wf;
		private CheckBox wd;
		private CheckBox wp;
		private CheckBox gr;
		private CheckBox gw;
		private CheckBox gf;
		private CheckBox gd;
		private CheckBox gp;
		private CheckBox of;
		private CheckBox od;
		private CheckBox op;
		private Button check;
		private Button changefilepwd;
		private MenuItem menuItem7;
		private MenuItem serverMenu;
		private MenuItem usersMenu;
		private MenuItem groupsMenu;
		private MenuItem filesMenu;
		private bool useSession = false;
		private bool showSession = false;
		private Splitter splitter1;
		private MenuItem optionsMenu;
		/// <summary>
		/// Set in the constructor, and checked in Dispose so that logoff is only tried when the
		/// library loaded.
		/// </summary>
		private bool dllOK = false;
		private MenuItem remPassMenu;
		private MenuItem autoLoginMenu;
		private bool rememberPassword = false;
		/// <summary>
		/// Form1_Activated waits for this flag so the first login starts only after Form1_Load has
		/// applied the registry settings.
		/// </summary>
		private bool loaded = false;
		private StatusBarPanel FilesNo;
		private bool autoConnect = false;
		private System.Windows.Forms.GroupBox filePermsGB;
		private System.Windows.Forms.ToolTip toolTip1;
		private MenuItem actionsMenu;
		private ToolBarButton useSessionButton;
		private ToolBarButton showSessionButton;
		/// <summary>
		/// Makes the login logic in Form1_Activated run once per form, because Activated fires
		/// every time the window regains focus.
		/// </summary>
		private bool activated = false;
		private bool IsPlugin = false;
		private ConnectValues connectValues = null;
		private StatusBarPanel Connected;
		private MenuItem keepAliveMenu;
		private bool ShowAdvanced = false;
		private bool KeepAlive = false;
		private MenuItem useSessionMenuItem;
		private MenuItem showSessionMenuItem;
		private MenuItem checkFile;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.HelpProvider helpProvider;
        private MenuItem menuItem1;
        private MenuItem menuItem3;
        private MenuItem menuItem9;
        private MenuItem menuItem10;
        private MenuItem menuItem2;
        private CheckBox showIndexesCB;
		private bool ShowInfoCombo = true;
		private System.Windows.Forms.ImageList loginImageList;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			logged = false;
			CtId = DateTime.Now.ToLongTimeString();
			dllOK = true;
			// Asks the loaded library which features it was built with. The process exits when the
			// SADMIN flag is missing, because every action here depends on it.
			LIB_TYPE bits = ctdb.GetLibType(System.IntPtr.Zero);
			if( !(dllOK && ((bits & LIB_TYPE.SADMIN) != 0)) )
			{
				MessageBox.Show
					("The loaded TorraTra.VeltalinDb.dll \n\ndoes not support" + 
					" sa Administrative Functions\n\n or does not have HUGE " + 
					"support","Dll Load Error");
				System.Environment.Exit(1);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			// Stops keep-alive ticks before the session is closed. When still logged on, the
			// session is then logged off and the instance id released.
			timer1.Enabled = false;
			if(dllOK && logged)
			{
				TorraTra.ServerAdmin.ctsa.Logof();
				mVeltalin.UnRegisterVeltalin(CtId);
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.serverMenu = new System.Windows.Forms.MenuItem();
            this.login = new System.Windows.Forms.MenuItem();
            this.logoff = new System.Windows.Forms.MenuItem();
            this.usersMenu = new System.Windows.Forms.MenuItem();
            this.add = new System.Windows.Forms.MenuItem();
            this.modify = new System.Windows.Forms.MenuItem();
            this.delete = new System.Windows.Forms.MenuItem();
            this.changepass = new System.Windows.Forms.MenuItem();
            this.groupsMenu = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.filesMenu = new System.Windows.Forms.MenuItem();
            this.useSessionMenuItem = new System.Windows.Forms.MenuItem();
            this.showSessionMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.checkFile = new System.Windows.Forms.MenuItem();
            this.optionsMenu = new System.Windows.Forms.MenuItem();
            this.autoLoginMenu = new System.Windows.Forms.MenuItem();
            this.remPassMenu = new System.Windows.Forms.MenuItem();
            this.keepAliveMenu = new System.Windows.Forms.MenuItem();
            this.actionsMenu = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.Connected = new System.Windows.Forms.StatusBarPanel();
            this.FilesNo = new System.Windows.Forms.StatusBarPanel();
            this.Time = new System.Windows.Forms.StatusBarPanel();
            this.MainToolBar = new System.Windows.Forms.ToolBar();
            this.loginButton = new System.Windows.Forms.ToolBarButton();
            this.logoffButton = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
            this.refreshButton = new System.Windows.Forms.ToolBarButton();
            this.MainImageList = new System.Windows.Forms.ImageList(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.UsersdataGrid = new System.Windows.Forms.DataGrid();
            this.contextUserMenu = new System.Windows.Forms.ContextMenu();
            this.AddUser = new System.Windows.Forms.MenuItem();
            this.DeleteUser = new System.Windows.Forms.MenuItem();
            this.ModifyUser = new System.Windows.Forms.MenuItem();
            this.ChangePwd = new System.Windows.Forms.MenuItem();
            this.UserTable = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn2 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn6 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.DetailsdataGrid = new System.Windows.Forms.DataGrid();
            this.UserDetails = new System.Data.DataTable();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dataColumn10 = new System.Data.DataColumn();
            this.dataColumn11 = new System.Data.DataColumn();
            this.dataColumn12 = new System.Data.DataColumn();
            this.dataGridTableStyle2 = new System.Windows.Forms.DataGridTableStyle();
            this.dataGridTextBoxColumn12 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn7 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn8 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn9 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn10 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.dataGridTextBoxColumn11 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.UserToolBar = new System.Windows.Forms.ToolBar();
            this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton6 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton7 = new System.Windows.Forms.ToolBarButton();
            this.UserimageList = new System.Windows.Forms.ImageList(this.components);
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.GroupdataGrid = new System.Windows.Forms.DataGrid();
            this.contextGroupMenu = new System.Windows.Forms.ContextMenu();
            this.AddGroup = new System.Windows.Forms.MenuItem();
            this.ModifyGroup = new System.Windows.Forms.MenuItem();
            this.DeleteGroup = new System.Windows.Forms.MenuItem();
            this.GroupTable = new System.Data.DataTable();
            this.dataColumn13 = new System.Data.DataColumn();
            this.dataColumn14 = new System.Data.DataColumn();
            this.dataColumn15 = new System.Data.DataColumn();
            this.dataColumn16 = new System.Data.DataColumn();
            this.dataColumn17 = new System.Data.DataColumn();
            this.dataGridTableStyle3 = new System.Windows.Forms.DataGridTableStyle();
            this.grp_id = new System.Windows.Forms.DataGridTextBoxColumn();
            this.grp_desc = new System.Windows.Forms.DataGridTextBoxColumn();
            this.grp_memory = new System.Windows.Forms.DataGridTextBoxColumn();
            this.grp_memrule = new System.Windows.Forms.DataGridTextBoxColumn();
            this.grp_users = new System.Windows.Forms.DataGridTextBoxColumn();
            this.GroupToolBar = new System.Windows.Forms.ToolBar();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton8 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton9 = new System.Windows.Forms.ToolBarButton();
            this.GroupimageList = new System.Windows.Forms.ImageList(this.components);
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.showIndexesCB = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FilesdataGrid = new System.Windows.Forms.DataGrid();
            this.FileTable = new System.Data.DataTable();
            this.dataColumn18 = new System.Data.DataColumn();
            this.dataColumn19 = new System.Data.DataColumn();
            this.dataColumn20 = new System.Data.DataColumn();
            this.dataColumn21 = new System.Data.DataColumn();
            this.dataColumn22 = new System.Data.DataColumn();
            this.dataColumn23 = new System.Data.DataColumn();
            this.dataGridTableStyle4 = new System.Windows.Forms.DataGridTableStyle();
            this.db_name = new System.Windows.Forms.DataGridTextBoxColumn();
            this.fil_name = new System.Windows.Forms.DataGridTextBoxColumn();
            this.fil_owner = new System.Windows.Forms.DataGridTextBoxColumn();
            this.fil_group = new System.Windows.Forms.DataGridTextBoxColumn();
            this.fil_mask = new System.Windows.Forms.DataGridTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.save = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.fileOwner = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.fileGroup = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.filePermsGB = new System.Windows.Forms.GroupBox();
            this.wr = new System.Windows.Forms.CheckBox();
            this.ww = new System.Windows.Forms.CheckBox();
            this.wf = new System.Windows.Forms.CheckBox();
            this.wd = new System.Windows.Forms.CheckBox();
            this.wp = new System.Windows.Forms.CheckBox();
            this.gr = new System.Windows.Forms.CheckBox();
            this.gw = new System.Windows.Forms.CheckBox();
            this.gf = new System.Windows.Forms.CheckBox();
            this.gd = new System.Windows.Forms.CheckBox();
            this.gp = new System.Windows.Forms.CheckBox();
            this.or = new System.Windows.Forms.CheckBox();
            this.ow = new System.Windows.Forms.CheckBox();
            this.of = new System.Windows.Forms.CheckBox();
            this.od = new System.Windows.Forms.CheckBox();
            this.op = new System.Windows.Forms.CheckBox();
            this.changefilepwd = new System.Windows.Forms.Button();
            this.check = new System.Windows.Forms.Button();
            this.fileName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.FileToolBar = new System.Windows.Forms.ToolBar();
            this.useSessionButton = new System.Windows.Forms.ToolBarButton();
            this.showSessionButton = new System.Windows.Forms.ToolBarButton();
            this.FileimageList = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Timers.Timer();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.helpProvider = new System.Windows.Forms.HelpProvider();
            this.loginImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.Connected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilesNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Time)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsersdataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsdataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserDetails)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupdataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTable)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FilesdataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileTable)).BeginInit();
            this.panel2.SuspendLayout();
            this.filePermsGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.serverMenu,
            this.usersMenu,
            this.groupsMenu,
            this.filesMenu,
            this.optionsMenu,
            this.actionsMenu,
            this.menuItem1});
            // 
            // serverMenu
            // 
            this.serverMenu.Index = 0;
            this.serverMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.login,
            this.logoff});
            this.serverMenu.Text = "&Server";
            // 
            // login
            // 
            this.login.Index = 0;
            this.login.Text = "&Connect";
            this.login.Click += new System.EventHandler(this.login_Click);
            // 
            // logoff
            // 
            this.logoff.Enabled = false;
            this.logoff.Index = 1;
            this.logoff.Text = "&Disconnect";
            this.logoff.Click += new System.EventHandler(this.logoff_Click);
            // 
            // usersMenu
            // 
            this.usersMenu.Index = 1;
            this.usersMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.add,
            this.modify,
            this.delete,
            this.changepass});
            this.usersMenu.Text = "&Action";
            // 
            // add
            // 
            this.add.Index = 0;
            this.add.Text = "&Add User";
            this.add.Click += new System.EventHandler(this.AddUser_Click);
            // 
            // modify
            // 
            this.modify.Index = 1;
            this.modify.Text = "&Modify User";
            this.modify.Click += new System.EventHandler(this.ModifyUser_Click);
            // 
            // delete
            // 
            this.delete.Index = 2;
            this.delete.Text = "&Delete User";
            this.delete.Click += new System.EventHandler(this.DeleteUser_Click);
            // 
            // changepass
            // 
            this.changepass.Index = 3;
            this.changepass.Text = "Change User &Password";
            this.changepass.Click += new System.EventHandler(this.ChangeUserPwd_Click);
            // 
            // groupsMenu
            // 
            this.groupsMenu.Index = 2;
            this.groupsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem4,
            this.menuItem5,
            this.menuItem6});
            this.groupsMenu.Text = "&Action";
            this.groupsMenu.Visible = false;
            // 
            // menuItem4
            // 
            this.menuItem4.Index = 0;
            this.menuItem4.Text = "&New Group";
            this.menuItem4.Click += new System.EventHandler(this.AddGroup_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Index = 1;
            this.menuItem5.Text = "&Modify Group";
            this.menuItem5.Click += new System.EventHandler(this.ModifyGroup_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 2;
            this.menuItem6.Text = "&Delete Group";
            this.menuItem6.Click += new System.EventHandler(this.DeleteGroup_Click);
            // 
            // filesMenu
            // 
            this.filesMenu.Index = 3;
            this.filesMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.useSessionMenuItem,
            this.showSessionMenuItem,
            this.menuItem7,
            this.menuItem8,
            this.checkFile});
            this.filesMenu.Text = "&Action";
            this.filesMenu.Visible = false;
            // 
            // useSessionMenuItem
            // 
            this.useSessionMenuItem.Index = 0;
            this.useSessionMenuItem.Text = "&Use Session / Database";
            this.useSessionMenuItem.Click += new System.EventHandler(this.UseSession_Click);
            // 
            // showSessionMenuItem
            // 
            this.showSessionMenuItem.Index = 1;
            this.showSessionMenuItem.Text = "&Show Session / Database Files";
            this.showSessionMenuItem.Click += new System.EventHandler(this.ShowSession_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Index = 2;
            this.menuItem7.Text = "Files(s) Sa&ve";
            this.menuItem7.Click += new System.EventHandler(this.FileSave_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 3;
            this.menuItem8.Text = "Change File &Password";
            this.menuItem8.Click += new System.EventHandler(this.changefilepwd_Click);
            // 
            // checkFile
            // 
            this.checkFile.Index = 4;
            this.checkFile.Text = "&Check File";
            this.checkFile.Click += new System.EventHandler(this.check_Click);
            // 
            // optionsMenu
            // 
            this.optionsMenu.Index = 4;
            this.optionsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.autoLoginMenu,
            this.remPassMenu,
            this.keepAliveMenu});
            this.optionsMenu.Text = "&Options";
            // 
            // autoLoginMenu
            // 
            this.autoLoginMenu.Index = 0;
            this.autoLoginMenu.Text = "Auto&Connect";
            this.autoLoginMenu.Click += new System.EventHandler(this.AutoLoginMenu_Click);
            // 
            // remPassMenu
            // 
            this.remPassMenu.Index = 1;
            this.remPassMenu.Text = "Remember&Password";
            this.remPassMenu.Click += new System.EventHandler(this.remPassmenu_Click);
            // 
            // keepAliveMenu
            // 
            this.keepAliveMenu.Index = 2;
            this.keepAliveMenu.Text = "Keep-Alive";
            this.keepAliveMenu.Click += new System.EventHandler(this.keepAliveMenu_Click);
            // 
            // actionsMenu
            // 
            this.actionsMenu.Index = 5;
            this.actionsMenu.Text = "Ac&tions";
            this.actionsMenu.Visible = false;
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 6;
            this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem3,
            this.menuItem9,
            this.menuItem10,
            this.menuItem2});
            this.menuItem1.Text = "&Help";
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 0;
            this.menuItem3.Text = "Help &Contents";
            this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Index = 1;
            this.menuItem9.Text = "Help &Index";
            this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 2;
            this.menuItem10.Text = "Help &Search";
            this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "&About...";
            this.menuItem2.Click += new System.EventHandler(this.about_Click);
            // 
            // statusBar1
            // 
            this.statusBar1.Location = new System.Drawing.Point(0, 431);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.Connected,
            this.FilesNo,
            this.Time});
            this.statusBar1.ShowPanels = true;
            this.statusBar1.Size = new System.Drawing.Size(728, 22);
            this.statusBar1.TabIndex = 1;
            this.statusBar1.Text = "Ready";
            // 
            // Connected
            // 
            this.Connected.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.Connected.Name = "Connected";
            this.Connected.Text = "Disconnected";
            this.Connected.Width = 200;
            // 
            // FilesNo
            // 
            this.FilesNo.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.FilesNo.Name = "FilesNo";
            this.FilesNo.Text = "Total Files :";
            this.FilesNo.Width = 150;
            // 
            // Time
            // 
            this.Time.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
            this.Time.Name = "Time";
            this.Time.Text = "Last Update Time :";
            this.Time.Width = 356;
            // 
            // MainToolBar
            // 
            this.MainToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.loginButton,
            this.logoffButton,
            this.toolBarButton2,
            this.toolBarButton3,
            this.refreshButton});
            this.MainToolBar.DropDownArrows = true;
            this.MainToolBar.ImageList = this.MainImageList;
            this.MainToolBar.Location = new System.Drawing.Point(0, 0);
            this.MainToolBar.Name = "MainToolBar";
            this.MainToolBar.ShowToolTips = true;
            this.MainToolBar.Size = new System.Drawing.Size(728, 28);
            this.MainToolBar.TabIndex = 2;
            this.MainToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.MainToolBar_ButtonClick);
            // 
            // loginButton
            // 
            this.loginButton.ImageIndex = 0;
            this.loginButton.Name = "loginButton";
            this.loginButton.ToolTipText = "Connect";
            // 
            // logoffButton
            // 
            this.logoffButton.Enabled = false;
            this.logoffButton.ImageIndex = 1;
            this.logoffButton.Name = "logoffButton";
            this.logoffButton.ToolTipText = "Disconnect";
            // 
            // toolBarButton2
            // 
            this.toolBarButton2.Name = "toolBarButton2";
            this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButton3
            // 
            this.toolBarButton3.Name = "toolBarButton3";
            this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // refreshButton
            // 
            this.refreshButton.ImageIndex = 2;
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.ToolTipText = "Refresh";
            // 
            // MainImageList
            // 
            this.MainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("MainImageList.ImageStream")));
            this.MainImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.MainImageList.Images.SetKeyName(0, "Connect.ico");
            this.MainImageList.Images.SetKeyName(1, "Disconnect.ico");
            this.MainImageList.Images.SetKeyName(2, "refresh.ico");
            this.MainImageList.Images.SetKeyName(3, "");
            this.MainImageList.Images.SetKeyName(4, "");
            this.MainImageList.Images.SetKeyName(5, "");
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 28);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(728, 403);
            this.tabControl1.TabIndex = 3;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.UsersdataGrid);
            this.tabPage1.Controls.Add(this.splitter1);
            this.tabPage1.Controls.Add(this.DetailsdataGrid);
            this.tabPage1.Controls.Add(this.UserToolBar);
            this.helpProvider.SetHelpKeyword(this.tabPage1, "User Tab Page");
            this.helpProvider.SetHelpNavigator(this.tabPage1, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.helpProvider.SetShowHelp(this.tabPage1, true);
            this.tabPage1.Size = new System.Drawing.Size(720, 377);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Users";
            // 
            // UsersdataGrid
            // 
            this.UsersdataGrid.AllowNavigation = false;
            this.UsersdataGrid.AlternatingBackColor = System.Drawing.SystemColors.ControlDark;
            this.UsersdataGrid.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.UsersdataGrid.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.UsersdataGrid.CaptionText = "Users Details";
            this.UsersdataGrid.ContextMenu = this.contextUserMenu;
            this.UsersdataGrid.DataMember = "";
            this.UsersdataGrid.DataSource = this.UserTable;
            this.UsersdataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UsersdataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.UsersdataGrid.Location = new System.Drawing.Point(0, 28);
            this.UsersdataGrid.Name = "UsersdataGrid";
            this.UsersdataGrid.ParentRowsVisible = false;
            this.UsersdataGrid.ReadOnly = true;
            this.UsersdataGrid.RowHeadersVisible = false;
            this.UsersdataGrid.Size = new System.Drawing.Size(720, 280);
            this.UsersdataGrid.TabIndex = 1;
            this.UsersdataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            this.UsersdataGrid.Click += new System.EventHandler(this.UsersdataGrid_Click);
            this.UsersdataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UsersdataGrid_Click);
            // 
            // contextUserMenu
            // 
            this.contextUserMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AddUser,
            this.DeleteUser,
            this.ModifyUser,
            this.ChangePwd});
            // 
            // AddUser
            // 
            this.AddUser.Index = 0;
            this.AddUser.Text = "Add User";
            this.AddUser.Click += new System.EventHandler(this.AddUser_Click);
            // 
            // DeleteUser
            // 
            this.DeleteUser.Index = 1;
            this.DeleteUser.Text = "Delete User";
            this.DeleteUser.Click += new System.EventHandler(this.DeleteUser_Click);
            // 
            // ModifyUser
            // 
            this.ModifyUser.Index = 2;
            this.ModifyUser.Text = "Modify User";
            this.ModifyUser.Click += new System.EventHandler(this.ModifyUser_Click);
            // 
            // ChangePwd
            // 
            this.ChangePwd.Index = 3;
            this.ChangePwd.Text = "Change User Password";
            this.ChangePwd.Click += new System.EventHandler(this.ChangeUserPwd_Click);
            // 
            // UserTable
            // 
            this.UserTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6});
            this.UserTable.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "usr_id"}, true)});
            this.UserTable.PrimaryKey = new System.Data.DataColumn[] {
        this.dataColumn1};
            this.UserTable.TableName = "UserTable";
            // 
            // dataColumn1
            // 
            this.dataColumn1.AllowDBNull = false;
            this.dataColumn1.Caption = "Id";
            this.dataColumn1.ColumnName = "usr_id";
            // 
            // dataColumn2
            // 
            this.dataColumn2.Caption = "Description";
            this.dataColumn2.ColumnName = "usr_desc";
            // 
            // dataColumn3
            // 
            this.dataColumn3.Caption = "Password";
            this.dataColumn3.ColumnName = "usr_pass";
            // 
            // dataColumn4
            // 
            this.dataColumn4.Caption = "Memory";
            this.dataColumn4.ColumnName = "usr_memory";
            // 
            // dataColumn5
            // 
            this.dataColumn5.Caption = "Memory Rule";
            this.dataColumn5.ColumnName = "usr_memrule";
            // 
            // dataColumn6
            // 
            this.dataColumn6.Caption = "Group";
            this.dataColumn6.ColumnName = "usr_group";
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.SystemColors.Control;
            this.dataGridTableStyle1.DataGrid = this.UsersdataGrid;
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn1,
            this.dataGridTextBoxColumn2,
            this.dataGridTextBoxColumn6});
            this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle1.MappingName = "UserTable";
            this.dataGridTableStyle1.ReadOnly = true;
            // 
            // dataGridTextBoxColumn1
            // 
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Id";
            this.dataGridTextBoxColumn1.MappingName = "usr_id";
            this.dataGridTextBoxColumn1.ReadOnly = true;
            this.dataGridTextBoxColumn1.Width = 120;
            // 
            // dataGridTextBoxColumn2
            // 
            this.dataGridTextBoxColumn2.Format = "";
            this.dataGridTextBoxColumn2.FormatInfo = null;
            this.dataGridTextBoxColumn2.HeaderText = "Description";
            this.dataGridTextBoxColumn2.MappingName = "usr_desc";
            this.dataGridTextBoxColumn2.Width = 210;
            // 
            // dataGridTextBoxColumn6
            // 
            this.dataGridTextBoxColumn6.Format = "";
            this.dataGridTextBoxColumn6.FormatInfo = null;
            this.dataGridTextBoxColumn6.HeaderText = "Groups";
            this.dataGridTextBoxColumn6.MappingName = "usr_group";
            this.dataGridTextBoxColumn6.Width = 345;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 308);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(720, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // DetailsdataGrid
            // 
            this.DetailsdataGrid.AllowNavigation = false;
            this.DetailsdataGrid.AllowSorting = false;
            this.DetailsdataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.DetailsdataGrid.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.DetailsdataGrid.CaptionText = "User Extended Details  (Dates are in mm/dd/yyyy format)";
            this.DetailsdataGrid.DataMember = "";
            this.DetailsdataGrid.DataSource = this.UserDetails;
            this.DetailsdataGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.DetailsdataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.DetailsdataGrid.Location = new System.Drawing.Point(0, 311);
            this.DetailsdataGrid.Name = "DetailsdataGrid";
            this.DetailsdataGrid.ReadOnly = true;
            this.DetailsdataGrid.Size = new System.Drawing.Size(720, 66);
            this.DetailsdataGrid.TabIndex = 2;
            this.DetailsdataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle2});
            // 
            // UserDetails
            // 
            this.UserDetails.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9,
            this.dataColumn10,
            this.dataColumn11,
            this.dataColumn12});
            this.UserDetails.TableName = "UserDetails";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "xbegdat";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "xenddat";
            // 
            // dataColumn9
            // 
            this.dataColumn9.ColumnName = "xlgnlmt";
            // 
            // dataColumn10
            // 
            this.dataColumn10.ColumnName = "xmstlgn";
            // 
            // dataColumn11
            // 
            this.dataColumn11.ColumnName = "xlgnrsm";
            // 
            // dataColumn12
            // 
            this.dataColumn12.Caption = "Id";
            this.dataColumn12.ColumnName = "usr_id";
            // 
            // dataGridTableStyle2
            // 
            this.dataGridTableStyle2.DataGrid = this.DetailsdataGrid;
            this.dataGridTableStyle2.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.dataGridTextBoxColumn12,
            this.dataGridTextBoxColumn7,
            this.dataGridTextBoxColumn8,
            this.dataGridTextBoxColumn9,
            this.dataGridTextBoxColumn10,
            this.dataGridTextBoxColumn11});
            this.dataGridTableStyle2.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle2.MappingName = "UserDetails";
            this.dataGridTableStyle2.ReadOnly = true;
            this.dataGridTableStyle2.RowHeadersVisible = false;
            // 
            // dataGridTextBoxColumn12
            // 
            this.dataGridTextBoxColumn12.Format = "";
            this.dataGridTextBoxColumn12.FormatInfo = null;
            this.dataGridTextBoxColumn12.HeaderText = "Id";
            this.dataGridTextBoxColumn12.MappingName = "usr_id";
            this.dataGridTextBoxColumn12.Width = 80;
            // 
            // dataGridTextBoxColumn7
            // 
            this.dataGridTextBoxColumn7.Format = "";
            this.dataGridTextBoxColumn7.FormatInfo = null;
            this.dataGridTextBoxColumn7.HeaderText = "First Valid Date";
            this.dataGridTextBoxColumn7.MappingName = "xbegdat";
            this.dataGridTextBoxColumn7.Width = 120;
            // 
            // dataGridTextBoxColumn8
            // 
            this.dataGridTextBoxColumn8.Format = "";
            this.dataGridTextBoxColumn8.FormatInfo = null;
            this.dataGridTextBoxColumn8.HeaderText = "Last Valid Date";
            this.dataGridTextBoxColumn8.MappingName = "xenddat";
            this.dataGridTextBoxColumn8.Width = 120;
            // 
            // dataGridTextBoxColumn9
            // 
            this.dataGridTextBoxColumn9.Format = "";
            this.dataGridTextBoxColumn9.FormatInfo = null;
            this.dataGridTextBoxColumn9.HeaderText = "Invalid Logon Limit";
            this.dataGridTextBoxColumn9.MappingName = "xlgnlmt";
            this.dataGridTextBoxColumn9.Width = 115;
            // 
            // dataGridTextBoxColumn10
            // 
            this.dataGridTextBoxColumn10.Format = "";
            this.dataGridTextBoxColumn10.FormatInfo = null;
            this.dataGridTextBoxColumn10.HeaderText = "Must Logon Limit";
            this.dataGridTextBoxColumn10.MappingName = "xmstlgn";
            this.dataGridTextBoxColumn10.Width = 115;
            // 
            // dataGridTextBoxColumn11
            // 
            this.dataGridTextBoxColumn11.Format = "";
            this.dataGridTextBoxColumn11.FormatInfo = null;
            this.dataGridTextBoxColumn11.HeaderText = "Logon Blocked Until";
            this.dataGridTextBoxColumn11.MappingName = "xlgnrsm";
            this.dataGridTextBoxColumn11.Width = 160;
            // 
            // UserToolBar
            // 
            this.UserToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton1,
            this.toolBarButton5,
            this.toolBarButton6,
            this.toolBarButton7});
            this.UserToolBar.DropDownArrows = true;
            this.UserToolBar.ImageList = this.UserimageList;
            this.UserToolBar.Location = new System.Drawing.Point(0, 0);
            this.UserToolBar.Name = "UserToolBar";
            this.UserToolBar.ShowToolTips = true;
            this.UserToolBar.Size = new System.Drawing.Size(720, 28);
            this.UserToolBar.TabIndex = 0;
            this.UserToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.UserToolBar_ButtonClick);
            // 
            // toolBarButton1
            // 
            this.toolBarButton1.ImageIndex = 1;
            this.toolBarButton1.Name = "toolBarButton1";
            this.toolBarButton1.ToolTipText = "New User";
            // 
            // toolBarButton5
            // 
            this.toolBarButton5.ImageIndex = 0;
            this.toolBarButton5.Name = "toolBarButton5";
            this.toolBarButton5.ToolTipText = "Modify User";
            // 
            // toolBarButton6
            // 
            this.toolBarButton6.ImageIndex = 2;
            this.toolBarButton6.Name = "toolBarButton6";
            this.toolBarButton6.ToolTipText = "Delete User";
            // 
            // toolBarButton7
            // 
            this.toolBarButton7.ImageIndex = 3;
            this.toolBarButton7.Name = "toolBarButton7";
            this.toolBarButton7.ToolTipText = "Change Password";
            // 
            // UserimageList
            // 
            this.UserimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("UserimageList.ImageStream")));
            this.UserimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.UserimageList.Images.SetKeyName(0, "");
            this.UserimageList.Images.SetKeyName(1, "");
            this.UserimageList.Images.SetKeyName(2, "");
            this.UserimageList.Images.SetKeyName(3, "");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.GroupdataGrid);
            this.tabPage2.Controls.Add(this.GroupToolBar);
            this.helpProvider.SetHelpKeyword(this.tabPage2, "Group Tab Page");
            this.helpProvider.SetHelpNavigator(this.tabPage2, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.helpProvider.SetShowHelp(this.tabPage2, true);
            this.tabPage2.Size = new System.Drawing.Size(720, 377);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Groups";
            // 
            // GroupdataGrid
            // 
            this.GroupdataGrid.AllowNavigation = false;
            this.GroupdataGrid.AlternatingBackColor = System.Drawing.SystemColors.ControlDark;
            this.GroupdataGrid.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.GroupdataGrid.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.GroupdataGrid.CaptionText = "Groups Details";
            this.GroupdataGrid.ContextMenu = this.contextGroupMenu;
            this.GroupdataGrid.DataMember = "";
            this.GroupdataGrid.DataSource = this.GroupTable;
            this.GroupdataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupdataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.GroupdataGrid.Location = new System.Drawing.Point(0, 28);
            this.GroupdataGrid.Name = "GroupdataGrid";
            this.GroupdataGrid.ParentRowsVisible = false;
            this.GroupdataGrid.ReadOnly = true;
            this.GroupdataGrid.RowHeadersVisible = false;
            this.GroupdataGrid.Size = new System.Drawing.Size(720, 349);
            this.GroupdataGrid.TabIndex = 1;
            this.GroupdataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle3});
            this.GroupdataGrid.Click += new System.EventHandler(this.GroupdataGrid_Click);
            this.GroupdataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GroupdataGrid_MouseDown);
            // 
            // contextGroupMenu
            // 
            this.contextGroupMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.AddGroup,
            this.ModifyGroup,
            this.DeleteGroup});
            // 
            // AddGroup
            // 
            this.AddGroup.Index = 0;
            this.AddGroup.Text = "Add Group";
            this.AddGroup.Click += new System.EventHandler(this.AddGroup_Click);
            // 
            // ModifyGroup
            // 
            this.ModifyGroup.Index = 1;
            this.ModifyGroup.Text = "Modify Group";
            this.ModifyGroup.Click += new System.EventHandler(this.ModifyGroup_Click);
            // 
            // DeleteGroup
            // 
            this.DeleteGroup.Index = 2;
            this.DeleteGroup.Text = "Delete Group";
            this.DeleteGroup.Click += new System.EventHandler(this.DeleteGroup_Click);
            // 
            // GroupTable
            // 
            this.GroupTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn13,
            this.dataColumn14,
            this.dataColumn15,
            this.dataColumn16,
            this.dataColumn17});
            this.GroupTable.TableName = "GroupTable";
            // 
            // dataColumn13
            // 
            this.dataColumn13.ColumnName = "grp_id";
            // 
            // dataColumn14
            // 
            this.dataColumn14.ColumnName = "grp_desc";
            // 
            // dataColumn15
            // 
            this.dataColumn15.ColumnName = "grp_memory";
            // 
            // dataColumn16
            // 
            this.dataColumn16.ColumnName = "grp_memrule";
            // 
            // dataColumn17
            // 
            this.dataColumn17.ColumnName = "grp_users";
            // 
            // dataGridTableStyle3
            // 
            this.dataGridTableStyle3.AlternatingBackColor = System.Drawing.SystemColors.Control;
            this.dataGridTableStyle3.DataGrid = this.GroupdataGrid;
            this.dataGridTableStyle3.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.grp_id,
            this.grp_desc,
            this.grp_memory,
            this.grp_memrule,
            this.grp_users});
            this.dataGridTableStyle3.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle3.MappingName = "GroupTable";
            this.dataGridTableStyle3.ReadOnly = true;
            // 
            // grp_id
            // 
            this.grp_id.Format = "";
            this.grp_id.FormatInfo = null;
            this.grp_id.HeaderText = "Id";
            this.grp_id.MappingName = "grp_id";
            this.grp_id.ReadOnly = true;
            this.grp_id.Width = 75;
            // 
            // grp_desc
            // 
            this.grp_desc.Format = "";
            this.grp_desc.FormatInfo = null;
            this.grp_desc.HeaderText = "Description";
            this.grp_desc.MappingName = "grp_desc";
            this.grp_desc.ReadOnly = true;
            this.grp_desc.Width = 200;
            // 
            // grp_memory
            // 
            this.grp_memory.Format = "";
            this.grp_memory.FormatInfo = null;
            this.grp_memory.HeaderText = "Memory";
            this.grp_memory.MappingName = "grp_memory";
            this.grp_memory.ReadOnly = true;
            this.grp_memory.Width = 60;
            // 
            // grp_memrule
            // 
            this.grp_memrule.Format = "";
            this.grp_memrule.FormatInfo = null;
            this.grp_memrule.HeaderText = "Mem. Rule";
            this.grp_memrule.MappingName = "grp_memrule";
            this.grp_memrule.ReadOnly = true;
            this.grp_memrule.Width = 60;
            // 
            // grp_users
            // 
            this.grp_users.Format = "";
            this.grp_users.FormatInfo = null;
            this.grp_users.HeaderText = "Users";
            this.grp_users.MappingName = "grp_users";
            this.grp_users.Width = 280;
            // 
            // GroupToolBar
            // 
            this.GroupToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButton4,
            this.toolBarButton8,
            this.toolBarButton9});
            this.GroupToolBar.DropDownArrows = true;
            this.GroupToolBar.ImageList = this.GroupimageList;
            this.GroupToolBar.Location = new System.Drawing.Point(0, 0);
            this.GroupToolBar.Name = "GroupToolBar";
            this.GroupToolBar.ShowToolTips = true;
            this.GroupToolBar.Size = new System.Drawing.Size(720, 28);
            this.GroupToolBar.TabIndex = 0;
            this.GroupToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.GroupToolBar_ButtonClick);
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.ImageIndex = 1;
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.ToolTipText = "New Group";
            // 
            // toolBarButton8
            // 
            this.toolBarButton8.ImageIndex = 0;
            this.toolBarButton8.Name = "toolBarButton8";
            this.toolBarButton8.ToolTipText = "Modify Group";
            // 
            // toolBarButton9
            // 
            this.toolBarButton9.ImageIndex = 2;
            this.toolBarButton9.Name = "toolBarButton9";
            this.toolBarButton9.ToolTipText = "Delete Group";
            // 
            // GroupimageList
            // 
            this.GroupimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("GroupimageList.ImageStream")));
            this.GroupimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.GroupimageList.Images.SetKeyName(0, "");
            this.GroupimageList.Images.SetKeyName(1, "");
            this.GroupimageList.Images.SetKeyName(2, "");
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.showIndexesCB);
            this.tabPage3.Controls.Add(this.panel1);
            this.tabPage3.Controls.Add(this.panel2);
            this.tabPage3.Controls.Add(this.FileToolBar);
            this.helpProvider.SetHelpKeyword(this.tabPage3, "File Tab Page");
            this.helpProvider.SetHelpNavigator(this.tabPage3, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.helpProvider.SetShowHelp(this.tabPage3, true);
            this.tabPage3.Size = new System.Drawing.Size(720, 377);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Files";
            // 
            // showIndexesCB
            // 
            this.showIndexesCB.AutoSize = true;
            this.showIndexesCB.Checked = true;
            this.showIndexesCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showIndexesCB.Location = new System.Drawing.Point(413, 6);
            this.showIndexesCB.Name = "showIndexesCB";
            this.showIndexesCB.Size = new System.Drawing.Size(106, 17);
            this.showIndexesCB.TabIndex = 22;
            this.showIndexesCB.Text = "Show Index Files";
            this.showIndexesCB.UseVisualStyleBackColor = true;
            this.showIndexesCB.CheckedChanged += new System.EventHandler(this.showIndexesCB_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.FilesdataGrid);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 28);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(720, 205);
            this.panel1.TabIndex = 20;
            // 
            // FilesdataGrid
            // 
            this.FilesdataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FilesdataGrid.BackgroundColor = System.Drawing.SystemColors.ActiveBorder;
            this.FilesdataGrid.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 7.8F);
            this.FilesdataGrid.CaptionText = "Files Permissions";
            this.FilesdataGrid.DataMember = "";
            this.FilesdataGrid.DataSource = this.FileTable;
            this.FilesdataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.FilesdataGrid.Location = new System.Drawing.Point(0, 0);
            this.FilesdataGrid.Name = "FilesdataGrid";
            this.FilesdataGrid.ReadOnly = true;
            this.FilesdataGrid.Size = new System.Drawing.Size(720, 205);
            this.FilesdataGrid.TabIndex = 15;
            this.FilesdataGrid.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle4});
            this.FilesdataGrid.Click += new System.EventHandler(this.FilesdataGrid_Click);
            this.FilesdataGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FilesdataGrid_MouseDown);
            // 
            // FileTable
            // 
            this.FileTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn18,
            this.dataColumn19,
            this.dataColumn20,
            this.dataColumn21,
            this.dataColumn22,
            this.dataColumn23});
            this.FileTable.TableName = "FileTable";
            // 
            // dataColumn18
            // 
            this.dataColumn18.ColumnName = "fil_name";
            // 
            // dataColumn19
            // 
            this.dataColumn19.ColumnName = "fil_group";
            // 
            // dataColumn20
            // 
            this.dataColumn20.ColumnName = "fil_owner";
            // 
            // dataColumn21
            // 
            this.dataColumn21.ColumnName = "fil_pass";
            // 
            // dataColumn22
            // 
            this.dataColumn22.ColumnName = "fil_mask";
            // 
            // dataColumn23
            // 
            this.dataColumn23.ColumnName = "db_name";
            // 
            // dataGridTableStyle4
            // 
            this.dataGridTableStyle4.AlternatingBackColor = System.Drawing.SystemColors.Control;
            this.dataGridTableStyle4.DataGrid = this.FilesdataGrid;
            this.dataGridTableStyle4.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.db_name,
            this.fil_name,
            this.fil_owner,
            this.fil_group,
            this.fil_mask});
            this.dataGridTableStyle4.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTableStyle4.MappingName = "FileTable";
            // 
            // db_name
            // 
            this.db_name.Format = "";
            this.db_name.FormatInfo = null;
            this.db_name.HeaderText = "Database Name";
            this.db_name.MappingName = "db_name";
            this.db_name.Width = 125;
            // 
            // fil_name
            // 
            this.fil_name.Format = "";
            this.fil_name.FormatInfo = null;
            this.fil_name.HeaderText = "File Name";
            this.fil_name.MappingName = "fil_name";
            this.fil_name.Width = 300;
            // 
            // fil_owner
            // 
            this.fil_owner.Format = "";
            this.fil_owner.FormatInfo = null;
            this.fil_owner.HeaderText = "Owner";
            this.fil_owner.MappingName = "fil_owner";
            this.fil_owner.Width = 70;
            // 
            // fil_group
            // 
            this.fil_group.Format = "";
            this.fil_group.FormatInfo = null;
            this.fil_group.HeaderText = "Group";
            this.fil_group.MappingName = "fil_group";
            this.fil_group.Width = 70;
            // 
            // fil_mask
            // 
            this.fil_mask.Format = "";
            this.fil_mask.FormatInfo = null;
            this.fil_mask.HeaderText = "Mask";
            this.fil_mask.MappingName = "fil_mask";
            this.fil_mask.Width = 105;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.save);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.fileOwner);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.fileGroup);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.filePermsGB);
            this.panel2.Controls.Add(this.changefilepwd);
            this.panel2.Controls.Add(this.check);
            this.panel2.Controls.Add(this.fileName);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 233);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(720, 144);
            this.panel2.TabIndex = 21;
            // 
            // save
            // 
            this.save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.save.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.save.Location = new System.Drawing.Point(632, 56);
            this.save.Name = "save";
            this.save.Size = new System.Drawing.Size(73, 68);
            this.save.TabIndex = 7;
            this.save.Text = "Sa&ve";
            this.save.Click += new System.EventHandler(this.FileSave_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.Location = new System.Drawing.Point(16, 112);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 22);
            this.label4.TabIndex = 18;
            this.label4.Text = "File Group";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // fileOwner
            // 
            this.fileOwner.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fileOwner.Location = new System.Drawing.Point(96, 64);
            this.fileOwner.Name = "fileOwner";
            this.fileOwner.Size = new System.Drawing.Size(110, 21);
            this.fileOwner.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.Location = new System.Drawing.Point(16, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(73, 21);
            this.label2.TabIndex = 3;
            this.label2.Text = "File Name";
            // 
            // fileGroup
            // 
            this.fileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fileGroup.Location = new System.Drawing.Point(96, 112);
            this.fileGroup.Name = "fileGroup";
            this.fileGroup.Size = new System.Drawing.Size(110, 21);
            this.fileGroup.TabIndex = 4;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.Location = new System.Drawing.Point(16, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 21);
            this.label5.TabIndex = 17;
            this.label5.Text = "File Owner";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.Location = new System.Drawing.Point(264, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(58, 16);
            this.label7.TabIndex = 13;
            this.label7.Text = "Owner";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.Location = new System.Drawing.Point(400, 70);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(51, 16);
            this.label8.TabIndex = 16;
            this.label8.Text = "Group";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label9.Location = new System.Drawing.Point(528, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(59, 16);
            this.label9.TabIndex = 17;
            this.label9.Text = "World";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // filePermsGB
            // 
            this.filePermsGB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.filePermsGB.Controls.Add(this.wr);
            this.filePermsGB.Controls.Add(this.ww);
            this.filePermsGB.Controls.Add(this.wf);
            this.filePermsGB.Controls.Add(this.wd);
            this.filePermsGB.Controls.Add(this.wp);
            this.filePermsGB.Controls.Add(this.gr);
            this.filePermsGB.Controls.Add(this.gw);
            this.filePermsGB.Controls.Add(this.gf);
            this.filePermsGB.Controls.Add(this.gd);
            this.filePermsGB.Controls.Add(this.gp);
            this.filePermsGB.Controls.Add(this.or);
            this.filePermsGB.Controls.Add(this.ow);
            this.filePermsGB.Controls.Add(this.of);
            this.filePermsGB.Controls.Add(this.od);
            this.filePermsGB.Controls.Add(this.op);
            this.filePermsGB.Location = new System.Drawing.Point(216, 48);
            this.filePermsGB.Name = "filePermsGB";
            this.filePermsGB.Size = new System.Drawing.Size(402, 84);
            this.filePermsGB.TabIndex = 5;
            this.filePermsGB.TabStop = false;
            this.filePermsGB.Text = " File Permissions ";
            this.toolTip1.SetToolTip(this.filePermsGB, "toolTip1");
            // 
            // wr
            // 
            this.wr.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wr.Location = new System.Drawing.Point(285, 38);
            this.wr.Name = "wr";
            this.wr.Size = new System.Drawing.Size(15, 38);
            this.wr.TabIndex = 10;
            this.wr.Text = "r";
            this.wr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ww
            // 
            this.ww.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ww.Location = new System.Drawing.Point(307, 38);
            this.ww.Name = "ww";
            this.ww.Size = new System.Drawing.Size(14, 38);
            this.ww.TabIndex = 11;
            this.ww.Text = "w";
            this.ww.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // wf
            // 
            this.wf.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wf.Location = new System.Drawing.Point(329, 38);
            this.wf.Name = "wf";
            this.wf.Size = new System.Drawing.Size(14, 38);
            this.wf.TabIndex = 12;
            this.wf.Text = "f";
            this.wf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // wd
            // 
            this.wd.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wd.Location = new System.Drawing.Point(351, 38);
            this.wd.Name = "wd";
            this.wd.Size = new System.Drawing.Size(14, 38);
            this.wd.TabIndex = 13;
            this.wd.Text = "d";
            this.wd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // wp
            // 
            this.wp.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.wp.Location = new System.Drawing.Point(373, 38);
            this.wp.Name = "wp";
            this.wp.Size = new System.Drawing.Size(14, 38);
            this.wp.TabIndex = 14;
            this.wp.Text = "p";
            this.wp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gr
            // 
            this.gr.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gr.Location = new System.Drawing.Point(153, 38);
            this.gr.Name = "gr";
            this.gr.Size = new System.Drawing.Size(15, 38);
            this.gr.TabIndex = 5;
            this.gr.Text = "r";
            this.gr.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gw
            // 
            this.gw.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gw.Location = new System.Drawing.Point(175, 38);
            this.gw.Name = "gw";
            this.gw.Size = new System.Drawing.Size(15, 38);
            this.gw.TabIndex = 6;
            this.gw.Text = "w";
            this.gw.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gf
            // 
            this.gf.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gf.Location = new System.Drawing.Point(197, 38);
            this.gf.Name = "gf";
            this.gf.Size = new System.Drawing.Size(15, 38);
            this.gf.TabIndex = 7;
            this.gf.Text = "f";
            this.gf.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gd
            // 
            this.gd.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gd.Location = new System.Drawing.Point(219, 38);
            this.gd.Name = "gd";
            this.gd.Size = new System.Drawing.Size(15, 38);
            this.gd.TabIndex = 8;
            this.gd.Text = "d";
            this.gd.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // gp
            // 
            this.gp.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.gp.Location = new System.Drawing.Point(241, 38);
            this.gp.Name = "gp";
            this.gp.Size = new System.Drawing.Size(15, 38);
            this.gp.TabIndex = 9;
            this.gp.Text = "p";
            this.gp.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // or
            // 
            this.or.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.or.Location = new System.Drawing.Point(22, 38);
            this.or.Name = "or";
            this.or.Size = new System.Drawing.Size(15, 38);
            this.or.TabIndex = 0;
            this.or.Text = "r";
            this.or.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ow
            // 
            this.ow.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ow.Location = new System.Drawing.Point(44, 38);
            this.ow.Name = "ow";
            this.ow.Size = new System.Drawing.Size(14, 38);
            this.ow.TabIndex = 1;
            this.ow.Text = "w";
            this.ow.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // of
            // 
            this.of.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.of.Location = new System.Drawing.Point(66, 38);
            this.of.Name = "of";
            this.of.Size = new System.Drawing.Size(14, 38);
            this.of.TabIndex = 2;
            this.of.Text = "f";
            this.of.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // od
            // 
            this.od.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.od.Location = new System.Drawing.Point(88, 38);
            this.od.Name = "od";
            this.od.Size = new System.Drawing.Size(14, 38);
            this.od.TabIndex = 3;
            this.od.Text = "d";
            this.od.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // op
            // 
            this.op.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.op.Location = new System.Drawing.Point(110, 38);
            this.op.Name = "op";
            this.op.Size = new System.Drawing.Size(14, 38);
            this.op.TabIndex = 4;
            this.op.Text = "p";
            this.op.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // changefilepwd
            // 
            this.changefilepwd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.changefilepwd.Location = new System.Drawing.Point(496, 16);
            this.changefilepwd.Name = "changefilepwd";
            this.changefilepwd.Size = new System.Drawing.Size(153, 21);
            this.changefilepwd.TabIndex = 19;
            this.changefilepwd.Text = "Change File &Password";
            this.changefilepwd.Click += new System.EventHandler(this.changefilepwd_Click);
            // 
            // check
            // 
            this.check.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.check.Location = new System.Drawing.Point(416, 16);
            this.check.Name = "check";
            this.check.Size = new System.Drawing.Size(51, 21);
            this.check.TabIndex = 1;
            this.check.Text = "&Check";
            this.check.Click += new System.EventHandler(this.check_Click);
            // 
            // fileName
            // 
            this.fileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.fileName.Location = new System.Drawing.Point(96, 16);
            this.fileName.Name = "fileName";
            this.fileName.Size = new System.Drawing.Size(314, 20);
            this.fileName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 21);
            this.label1.TabIndex = 16;
            this.label1.Text = "File Name";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FileToolBar
            // 
            this.FileToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.useSessionButton,
            this.showSessionButton});
            this.FileToolBar.DropDownArrows = true;
            this.FileToolBar.ImageList = this.FileimageList;
            this.FileToolBar.Location = new System.Drawing.Point(0, 0);
            this.FileToolBar.Name = "FileToolBar";
            this.FileToolBar.ShowToolTips = true;
            this.FileToolBar.Size = new System.Drawing.Size(720, 28);
            this.FileToolBar.TabIndex = 13;
            this.FileToolBar.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
            this.FileToolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.FileToolBar_ButtonClick);
            // 
            // useSessionButton
            // 
            this.useSessionButton.ImageIndex = 0;
            this.useSessionButton.Name = "useSessionButton";
            this.useSessionButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.useSessionButton.Text = "Use Session / Database";
            this.useSessionButton.ToolTipText = "Use Session / Database";
            // 
            // showSessionButton
            // 
            this.showSessionButton.Name = "showSessionButton";
            this.showSessionButton.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.showSessionButton.Text = "Show Session / Database Files";
            // 
            // FileimageList
            // 
            this.FileimageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("FileimageList.ImageStream")));
            this.FileimageList.TransparentColor = System.Drawing.Color.Transparent;
            this.FileimageList.Images.SetKeyName(0, "");
            // 
            // timer1
            // 
            this.timer1.Interval = 300000;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // helpProvider
            // 
            this.helpProvider.HelpNamespace = ".\\help\\c-treeSecurityAdmin.chm";
            // 
            // loginImageList
            // 
            this.loginImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("loginImageList.ImageStream")));
            this.loginImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.loginImageList.Images.SetKeyName(0, "ssl_green.png");
            this.loginImageList.Images.SetKeyName(1, "ssl_blue.png");
            this.loginImageList.Images.SetKeyName(2, "ssl_grey.png");
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(728, 453);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.MainToolBar);
            this.Controls.Add(this.statusBar1);
            this.helpProvider.SetHelpKeyword(this, "Introduction");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.helpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "c-treeACE Security Administrator";
            this.Activated += new System.EventHandler(this.Form1_Activated);
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Connected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FilesNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Time)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UsersdataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsdataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UserDetails)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GroupdataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupTable)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FilesdataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FileTable)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.filePermsGB.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		private void Form1_Load(object sender, System.EventArgs e)
		{
			// A plugin host positions the form itself, so centring is done only in standalone use.
			if (!IsPlugin)
			CenterToScreen();
			// Resource table used by DisplayError and DisplayFile to look up message text under
			// keys "SA" followed by the error number.
			rm =  
				new System.Resources.ResourceManager("veltalinSecurityAdmin.Strings", 
				System.Reflection.Assembly.GetExecutingAssembly());
			timer1.Enabled = false;
			this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(FilesNo)].Text = "";
			string tooltipstring = "Permission flags:\nr = Read\nw = Write\nf = deFine\nd = Delete\np = noPass";
			toolTip1.SetToolTip(filePermsGB,tooltipstring);
			toolTip1.SetToolTip(od,tooltipstring);
			toolTip1.SetToolTip(of,tooltipstring);
			toolTip1.SetToolTip(op,tooltipstring);
			toolTip1.SetToolTip(or,tooltipstring);
			toolTip1.SetToolTip(ow,tooltipstring);
			toolTip1.SetToolTip(gd,tooltipstring);
			toolTip1.SetToolTip(gf,tooltipstring);
			toolTip1.SetToolTip(gp,tooltipstring);
			toolTip1.SetToolTip(gr,tooltipstring);
			toolTip1.SetToolTip(gw,tooltipstring);
			toolTip1.SetToolTip(wd,tooltipstring);
			toolTip1.SetToolTip(wf,tooltipstring);
			toolTip1.SetToolTip(wp,tooltipstring);
			toolTip1.SetToolTip(wr,tooltipstring);
			toolTip1.SetToolTip(ww,tooltipstring);
			// Thread initialisation for the database library, done before any session or admin
			// call.
			ctdb.ThrdInit(5,0);
			// Every setting below is optional. A missing value keeps the field default, and the
			// flag values are stored as DWORDs where 1 means on.
			RegistryKey myKey = 
				Registry.CurrentUser.OpenSubKey("Software\\TorraTra\\" + 
				"veltalinSecurityAdmin");
			if(myKey!=null)
			{
				object a=myKey.GetValue("AutoConnect");
				if(a!=null)
					autoConnect = ((int)a==1);
				a=myKey.GetValue("ServerName");
				if(a!=null)
					serverName =(string)a;
				a=myKey.GetValue("IsamPort");
				if(a!=null)
					isamPort = (string)a;
				a=myKey.GetValue("UseIsamPort");
				if(a!=null)
					useIsamPort =((int)a==1);
				a=myKey.GetValue("MachineName");
				if(a!=null)
					machineName = (string)a;
				a = myKey.GetValue("UserName");
				if(a!=null)
					userName = (string)a;
				a = myKey.GetValue("RememberPassword");
				if(a!=null)
					rememberPassword = ((int)a==1);
				a = myKey.GetValue("ShowInfoCombo");
				if(a!=null)
					ShowInfoCombo = ((int)a==1);
				a = myKey.GetValue("KeepAlive");
				// Keep-alive sets the field and starts the five-minute timer in one assignment.
				if(a!=null)
					KeepAlive = timer1.Enabled = ((int)a==1);
                a = myKey.GetValue("SslIsamCert");
                if (a != null)
                    sslIsamCert = (string)a;
                a = myKey.GetValue("SslIsamMode");
                if (a != null)
                    sslIsamMode = (int)a;
			// Saved passwords are read only when both AutoConnect and RememberPassword are set;
			// otherwise both passwords start empty and the connect dialog must supply them.
			if(autoConnect)
			{
				if (rememberPassword)
				{
					try
					{
						// Passwords are stored as bytes with every character XORed with 102. XOR
						// with the same value restores the text, so "AB" is stored as bytes 39,36
						// and read back as "AB".
						byte[] up = (byte[])myKey.GetValue("UserPassword");
						if (up != null)
							userPassword = 
								new StringBuilder(System.Text.Encoding.ASCII.GetString(up));
						for(int i=0;i<userPassword.Length;i++)
							userPassword[i]^=(char)102;
					}
					catch
					{
#pragma warning disable 618
						// Runs when the value is a string rather than a byte array and the cast
						// throws. The string is read with the same XOR unmasking.
						userPassword = new StringBuilder((string)myKey.GetValue("UserPassword"));
#pragma warning restore 618
						for(int i=0;i<userPassword.Length;i++)
							userPassword[i]^=(char)102;
					}
					try
					{
						byte[] fp = (byte[])myKey.GetValue("FilePassword");
						if (fp != null)
							filePassword = 
								new StringBuilder(System.Text.Encoding.ASCII.GetString(fp));
						for(int i=0;i<filePassword.Length;i++)
							filePassword[i]^=(char)102;
					}
					catch
					{
#pragma warning disable 618
						filePassword = new StringBuilder((string)myKey.GetValue("FilePassword"));
#pragma warning restore 618
						for(int i=0;i<filePassword.Length;i++)
							filePassword[i]^=(char)102;
					}
				}
				else
				{
					userPassword = new StringBuilder("");
					filePassword = new StringBuilder("");
				}

                // Mirrors the loaded options into the check marks of the Options menu, so that the
                // menu toggles start from the stored state.
                int menuIndex = mainMenu1.MenuItems.IndexOf(optionsMenu);
                MenuItem optMenu = mainMenu1.MenuItems[menuIndex];
                menuIndex = optMenu.MenuItems.IndexOf(autoLoginMenu);
                optMenu.MenuItems[menuIndex].Checked = true;
                menuIndex = optMenu.MenuItems.IndexOf(remPassMenu);
                optMenu.MenuItems[menuIndex].Checked = rememberPassword;
                menuIndex = optMenu.MenuItems.IndexOf(keepAliveMenu);
                optMenu.MenuItems[menuIndex].Checked = KeepAlive;
			}
			}
			loaded=true;
		}

		private void Form1_Activated(object sender, System.EventArgs e)
		{
			if (!activated && loaded)
			{
				// Tabs and the user menu stay disabled until a successful Login enables them.
				tabControl1.Enabled = false;
				usersMenu.Enabled = false;
				this.Refresh();
				activated = true;

				//IPlugin override connection
				if (IsPlugin && BeforeConnection!=null)
				{
					// When hosted, the host decides the connection, so the auto-connect and
					// remember-password options are switched off.
					autoLoginMenu.Enabled = remPassMenu.Enabled = false;
					connectValues = BeforeConnection();
				}
				// With CommonConnect the host's server, user and passwords replace local settings,
				// the server menu and connect buttons are hidden, and login runs without a dialog
				// unless the host set Abort.
				if (connectValues!=null && connectValues.CommonConnect)
				{
					ShowInfoCombo = false;
					serverMenu.Visible = false;
					loginButton.Visible = logoffButton.Visible = false;
					serverName = connectValues.ServerName;
					machineName = connectValues.MachineName;
					isamPort = connectValues.IsamPort;
					userName = connectValues.UserName;
					userPassword = new StringBuilder(connectValues.UserPassword);
					filePassword = new StringBuilder(connectValues.FilePassword);
					if (!connectValues.Abort)
						Login(false);
				}
				else
				{
					// A silent login happens only when the password was remembered. Otherwise the
					// connect dialog opens so that a password can be typed.
					if(autoConnect)
					{
						if(rememberPassword)
						{
							Login(false);
						}
						else
							Login(true);
					}
					else
						Login(true);
				}
				// Login already calls DisplayUsers on success, so this loads the user list a
				// second time.
				if(logged)
				{
					DisplayUsers();
				}
			}
		}
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A one-pixel resize and back makes the form lay out again after the tab change.
			this.Width += 1;
			this.Width -= 1;
			if(!logged)
			{
				LoginMessage();
				return;
			}
			this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(FilesNo)].Text = "";
			System.Windows.Forms.TabControl tc = 
				(System.Windows.Forms.TabControl)sender;
			// Dispatches on the tab caption, so renaming a tab's Text breaks this switch. Each
			// case reloads data, shows only the matching Action menu, and records activePane for
			// the refresh button.
			switch(tc.SelectedTab.Text)
			{
				case "Users": //Users Tab clicked
					DisplayUsers();
					this.SuspendLayout();
					usersMenu.Visible = true;
					groupsMenu.Visible = false;
					filesMenu.Visible  = false;
					this.ResumeLayout();
					activePane=USERS;
					break;
				case "Groups": //Groups Tab clicked
					DisplayGroups();
					this.SuspendLayout();
					usersMenu.Visible  = false;
					groupsMenu.Visible = true;
					filesMenu.Visible  = false;
					this.ResumeLayout();
					activePane=GROUPS;
					break;
				case "Files":
					// Files are listed only on the first visit to the tab. Later visits keep the
					// cached grid until refresh or an option toggle calls DisplayFiles.
					if(isFilesEmpty)
						DisplayFiles();
					this.SuspendLayout();
					usersMenu.Visible  = false;
					groupsMenu.Visible = false;
					filesMenu.Visible  = true;
					this.ResumeLayout();
					activePane=FILES;
					this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(FilesNo)].Text = 
						"Total Files : " + FileTable.Rows.Count.ToString();
					break;
				default:
					break;
			}	
		}
		private void MainToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Button indexes follow MainToolBar order: 0 connect, 1 disconnect, 2 and 3
			// separators, 4 refresh.
			switch(MainToolBar.Buttons.IndexOf(e.Button))
			{
				case 0: //Login
					Login(true);
					break;
				case 1: //Logoff
					Logoff();
					break;
				case 2:
				case 3:
					break;
				case 4:
					if(!logged)
					{
						LoginMessage();
						break;
					}
					if(activePane==USERS)
						DisplayUsers();
					else if (activePane==GROUPS)
						DisplayGroups();
					else if (activePane==FILES)
						DisplayFiles();
					break;
			}			
		}
		private void DisplayFiles()
		{
			int cnt = 0;
			// Remembers the selected row so that it can be selected again after the table is
			// rebuilt. A value of -1 (no selection) is clamped to 0.
			int selIndex = FilesdataGrid.CurrentRowIndex;
			if (selIndex<0) selIndex=0;
			FileTable.Clear();
			FilesdataGrid.Refresh();
			// Session mode enumerates every database and table through a separate RDBMS session
			// logon. Otherwise the single name typed in the fileName box is checked with
			// check_Click.
			if (useSession)
			{
				fileName.Enabled = false;
				check.Enabled = false;
				CTSession mySession=null;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				try
				{
					StringBuilder dbName= new StringBuilder(128);
					StringBuilder tableName= new StringBuilder(128);
					StringBuilder indexName= new StringBuilder(128);
					StringBuilder table2Name= new StringBuilder(128);
					mySession=new CTSession(SESSION_TYPE.RDBMS);
					// Opens a second logon with the same engine and credentials, used only to walk
					// the catalogue. It is logged out in the finally block.
					mySession.Logon	(dbEngine,userName,userPassword.ToString());
					mySession.SetCurrentNodeName(System.Environment.MachineName);
					// Show-session mode adds the session and database dictionary files as extra
					// rows before the data files.
					if(showSession)
					{
						cnt+=DisplayFile("(Session file)","ctdbdict.fsd");
						cnt+=DisplayFile("(Session dictionary)","ctdbdict.fsd!ctdbdict.dat");
					}
					CTDatabase myDB=new CTDatabase(mySession);
					// FirstDatabase fills dbName and tableName (the database's own file), and the
					// do loops continue while NextDatabase or NextTable report more. The loops
					// assume at least one database and one table exist.
					mySession.FirstDatabase(dbName,tableName);
					do
					{
						if( myDB.IsActive())
							myDB.Disconnect();
						myDB.Connect(dbName.ToString());
						if(showSession)
						{
							cnt+=DisplayFile("(Database file)",tableName.ToString());
							cnt+=DisplayFile("(Database dictionary)",tableName.ToString()+"!ctdbdict.dat");
						}
						myDB.FirstTable(table2Name,indexName);
						do
						{
							// DisplayFile returns the server error code, or 0. cnt therefore adds
							// up error codes rather than counting rows, and it is tested only for
							// being non-zero.
							int retValue = DisplayFile(dbName.ToString(),indexName.ToString());
							cnt+=retValue;
							// Index files are listed only when the box is ticked and the data file
							// itself showed without error. A table that fails to open is skipped
							// silently by the empty catch.
							if (showIndexesCB.Checked && retValue == 0)
							{
								CTTable tableA = new CTTable(myDB);
								try
								{
									tableA.Open(table2Name.ToString(),OPEN_MODE.TRANS | OPEN_MODE.SHARED);
                                    int indexCount = tableA.GetIndexCount();
                                    for (int idx=0; idx<indexCount; idx++)
                                    {
                                    	string indexFilename = tableA.GetIndexFilename(idx);
										cnt+=DisplayFile(dbName.ToString(),indexFilename);
                                    }
									tableA.Close();
									tableA.Dispose();
								}
								catch(CTException)
								{
								}
							}
						}
						while ( myDB.NextTable( table2Name,indexName ) );
					}
					while(mySession.NextDatabase( dbName, tableName ));
					if (cnt!=0)
						DisplayMultiError(cnt);
				}
				catch(CTException ex)
				{
					DisplayError(ex);
				}
				finally
				{
					if (mySession.IsActive())
						mySession.Logout();
				}
				// An empty grid has no current row to set (Mono throws)
				if (FileTable.Rows.Count > 0)
					FilesdataGrid.CurrentRowIndex=selIndex;
				activePane=FILES;
				DateTime now = DateTime.Now;
				this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Time)].Text = 
					"Last Update Time : " + now.ToString();
				this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(FilesNo)].Text = 
					"Total Files : " + FileTable.Rows.Count.ToString();
				
				// Fills the edit panel from the row that was selected again, as if it had been
				// clicked.
				FilesdataGrid_Click(FilesdataGrid, new System.EventArgs());
			}
			else
			{
				fileName.Enabled = true;
				check.Enabled = true;
				check_Click(this, new System.EventArgs());
			}
			isFilesEmpty=false;
		}
		/// <summary>
		/// Adds one row to FileTable for tablePath and returns the ctsa.FileShow error code, or 0.
		/// A failed switch returns 0 after showing its own message, and an empty path adds no row.
		/// </summary>
		private int DisplayFile(string dbName, string tablePath)
		{
			int ret = 0;
			int retValue = 0;
			DataRow myRow;			
			myRow = FileTable.NewRow();
			myRow["db_name"] = dbName;
			myRow["fil_name"] = tablePath.ToString();
			fil.fil_name = tablePath.ToString();
			if (fil.fil_name.Length>0)
			{		
				ret = mVeltalin.SwitchVeltalin(CtId);
				if (ret!=0)
				{
					DisplayError(ret);
					return 0;
				}
				// FileShow reads the file's name into the shared fil structure, which it fills
				// with group, owner and mask. The password is never read back, so the row shows a
				// fixed placeholder.
				ret = ctsa.FileShow(ref fil);
				if (ret!=0) 
				{
					retValue=ret;
					myRow["fil_group"]="";
					myRow["fil_owner"]="";
					myRow["fil_mask"]="";
					myRow["fil_pass"]="";
					string msg=(string)rm.GetObject("SA"+ret.ToString());
					// Marks column 0 with the error text. The grid shows this as an error icon on
					// the row, and DisplayMultiError points the user to it.
					myRow.SetColumnError(0,"Error :"+ret.ToString()+"\n"+msg);
				}
				else
				{
					myRow["fil_group"]=fil.fil_group;
					myRow["fil_owner"]=fil.fil_owner;
					myRow["fil_mask"]=fil.fil_mask;
					myRow["fil_pass"]="*******";
				}
				FileTable.Rows.Add(myRow);
			}
			// Repaints and updates the count only on every tenth row, for example after rows 10,
			// 20 and 30, so that long listings show progress without a repaint per file.
			if(FileTable.Rows.Count%10==0)
			{
				FilesdataGrid.Refresh();
				this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(FilesNo)].Text = 
					"Total Files : " + FileTable.Rows.Count.ToString();
			}
			return retValue;
		}
		/// <summary>
		/// Returns the displayed column 1 of each selected row. The grid's table style puts
		/// fil_name in column 1, after db_name, so this gives file names in view order.
		/// </summary>
		public ArrayList GetSelectedFileNames(DataGrid dg)
		{
			ArrayList returnValue = new ArrayList();
			// Goes through the binding's DataView so that row indexes match what the grid shows,
			// including after sorting.
			CurrencyManager cm  = (CurrencyManager)BindingContext[dg.DataSource,dg.DataMember];
			DataView dv = (DataView)cm.List;
			for (int i=0; i<dv.Count; i++)
			{
				if (dg.IsSelected(i))
				{
					returnValue.Add(dg[i,1]);
				}
			}
			return returnValue;
		}
		private void FileSave_Click(object sender, System.EventArgs e)
		{
			// Session mode applies the panel's owner, group and mask to every row selected through
			// the row headers. Otherwise only the typed file name is changed. The grid is reloaded
			// afterwards either way.
			if(useSession)
			{
				ArrayList selFiles = GetSelectedFileNames(FilesdataGrid);
				if (selFiles.Count==0)
				{
					MessageBox.Show("Please select one or more row(s) clicking row headers","Error");
					return;
				}
				foreach (string fileNme in selFiles)
				{
					SetFilePermission(fileNme);
				}
			}
			else
			{
				SetFilePermission(fileName.Text);
			}
			DisplayFiles();
		}

		/// <summary>
		/// Applies group, owner and mask as three independent ctsa calls. An error in one is shown
		/// but does not stop the others, and an empty combo box leaves that attribute unchanged.
		/// </summary>
		private void SetFilePermission(string fileName)
		{
			fil.fil_name=fileName;
			int retValue = mVeltalin.SwitchVeltalin(CtId);
			if (retValue!=0)
			{
				DisplayError(retValue);
				return;
			}
            if (fileGroup.Text.Length > 0)
            {
                fil.fil_group = fileGroup.Text;
                retValue = ctsa.FileChangeGroup(ref fil);
                if (retValue != 0)
                {
                    DisplayError(retValue);
                }
            }
            if (fileOwner.Text.Length > 0)
            {
                fil.fil_owner = fileOwner.Text;
                retValue = ctsa.FileChangeOwner(ref fil);
                if (retValue != 0)
                {
                    DisplayError(retValue);
                }
            }
			// FileMaskDecode returns fifteen spaces when no box is ticked, and then the mask call
			// is skipped instead of clearing all permissions.
			fil.fil_mask = FileMaskDecode();
			if (fil.fil_mask != "               ")
			{
				retValue = ctsa.FileChangeMask(ref fil);
				if (retValue!=0)
				{
					DisplayError(retValue);
				}
			}
		}

		/// <summary>
		/// Asks for the new password once and applies it to every selected file in session mode, or
		/// to the typed name otherwise. Nothing happens if no file is selected or named, or if the
		/// dialog is cancelled.
		/// </summary>
		private void changefilepwd_Click(object sender, System.EventArgs e)
		{
			string password = "";
			ArrayList selFiles=null;
			if (useSession)
			{
				selFiles=GetSelectedFileNames(FilesdataGrid);
				if (selFiles.Count==0)
				{
					MessageBox.Show("Please select one or more row(s) clicking row headers","Error");
					return;
				}
			}
			else if (fileName.Text.Length==0)
				return;
			if(ChangePassword(ref password))
			{
				int retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0)
				{
					DisplayError(retValue);
					return;
				}
				if(useSession && selFiles!=null)
				{
					foreach(string fil in selFiles)
					{
						ChangeFilePassword(fil,password);
					}
				}
				else
				{
					ChangeFilePassword(fileName.Text,password);
				}
			}
		}

		/// <summary>
		/// Sets the password on fil for one file. The caller must already have called
		/// SwitchVeltalin.
		/// </summary>
		private void ChangeFilePassword(string filename, string pwd)
		{
			fil.fil_name=filename;
			fil.fil_pass=pwd;
            int retValue = ctsa.FileChangePassword(ref fil);
            if (retValue != 0)
            {
                DisplayError(retValue);
            }
		}

		/// <summary>
		/// Loads the typed file's permissions into the panel. On error the owner, group and mask
		/// controls are cleared before the message is shown.
		/// </summary>
		private void check_Click(object sender, System.EventArgs e)
		{
			if (fileName.Text.Length>0)
			{
				fil.fil_name = fileName.Text;
				int retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0) 
				{
					DisplayError(retValue);
					return;
				}
				retValue = ctsa.FileShow(ref fil);
				if (retValue!=0) 
				{
					fileGroup.Text = "";
					fileOwner.Text = "";
					FileMaskFill("");
					DisplayError(retValue);
					return;
				}
				// The combo lists are rebuilt before their Text is set, so the current owner and
				// group show against up-to-date choices.
				FillCombos();
				fileName.Text = fil.fil_name;
				fileGroup.Text = fil.fil_group;
				fileOwner.Text = fil.fil_owner;
				FileMaskFill(fil.fil_mask);
			}
		}
		/// <summary>
		/// Rebuilds GroupTable by walking GroupFirst and GroupNext, with a GroupShow per group for
		/// full details. ListUsers is also called per group, which scans every user once for each
		/// group.
		/// </summary>
		private void DisplayGroups()
		{
			int ret;
			int selIndex = GroupdataGrid.CurrentRowIndex;
			if (selIndex<0) selIndex=0;
			GroupTable.Clear();
			ret = mVeltalin.SwitchVeltalin(CtId);
			if (ret!=0)
			{
				DisplayError(ret);
				return;
			}
			ret = ctsa.GroupFirst(ref grp);
			if (ret != 0)
			{
				DisplayError(ret);
				return;
			}
			ret = ctsa.GroupShow(ref grp);
			// ListUsers walks the user list through the shared usr field, so after this loop usr
			// no longer holds the user selected on the Users tab.
			string users = ListUsers(grp.grp_id);
			DataRow myRow = GroupTable.NewRow(); 
			UpdateGroupRow(myRow,grp,users);
			GroupTable.Rows.Add(myRow);
			while  (ctsa.GroupNext(ref grp) == true)
			{
				ret = ctsa.GroupShow(ref grp);
				users = ListUsers(grp.grp_id);
				myRow = GroupTable.NewRow(); 
				UpdateGroupRow(myRow,grp,users);
				GroupTable.Rows.Add(myRow);
			}
			// Selects the previously selected row again and reloads grp from it, so the group
			// actions target that row after a refresh.
			GroupdataGrid.CurrentRowIndex=selIndex;
			GroupdataGrid_Click(GroupdataGrid, new System.EventArgs());
			activePane=GROUPS;
			DateTime now = DateTime.Now;
			this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Time)].Text = 
				"Last Update Time : " + now.ToString();
		}

		/// <summary>
		/// Returns every user whose group list contains groupid, as ids ending in ';'. For example,
		/// user BOB in groups "ADMIN DEV" gives "BOB;" for groupid DEV. Group lists are split on
		/// whitespace, and matching is exact and case-sensitive.
		/// </summary>
		private string ListUsers(string groupid)
		{
			string retValue="";
			int ret = mVeltalin.SwitchVeltalin(CtId);
			if (ret!=0)
			{
				DisplayError(ret);
				return "";
			}

			ret = ctsa.UserFirst(ref usr);
			if (ret != 0)
			{
				DisplayError(ret);
				return "";
			}
			string[] ar = usr.usr_group.Split();
			foreach(string s in ar)
			{
				if(s==groupid)
				{
					retValue+=usr.usr_id+";";
				}
			}
			while  (ctsa.UserNext(ref usr) == true)
			{
				ar = usr.usr_group.Split();
				foreach(string s in ar)
				{
					if(s==groupid)
					{
						retValue+=usr.usr_id+";";
					}
				}
			}
			return retValue;
		}
		
		/// <summary>
		/// Rebuilds UserTable and clears the details grid, walking UserFirst and UserNext with
		/// UserShow for each user. It then selects the previous row again and loads its details
		/// through UsersdataGrid_Click.
		/// </summary>
		private void DisplayUsers()
		{
			int ret;
			int selIndex = UsersdataGrid.CurrentRowIndex;
			if (selIndex<0) selIndex=0;
			UserDetails.Clear();
			UserTable.Clear();
			ret = mVeltalin.SwitchVeltalin(CtId);
			if (ret!=0)
			{
				DisplayError(ret);
				return;
			}
			ret = ctsa.UserFirst(ref usr);
			if (ret != 0)
			{
				DisplayError(ret);
				return;
			}
			ret = ctsa.UserShow(ref usr);
			DataRow myRow = UserTable.NewRow(); 
			UpdateUserRow(MASTER,myRow,usr); 
			UserTable.Rows.Add(myRow);
			while  (ctsa.UserNext(ref usr) == true)
			{
				ret = ctsa.UserShow(ref usr);
				myRow = UserTable.NewRow(); 
				UpdateUserRow(MASTER,myRow,usr); 
				UserTable.Rows.Add(myRow);
			}
			UsersdataGrid.CurrentRowIndex=selIndex;
			UsersdataGrid_Click(UsersdataGrid, new System.EventArgs());
			activePane=USERS;
			DateTime now = DateTime.Now;
			this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Time)].Text = 
				"Last Update Time : " + now.ToString();
		}

		/// <summary>
		/// Shows a ctsa error number with text from the "SA" resources. Error 2 has fixed text, and
		/// a missing resource file gives a generic message instead.
		/// </summary>
		private void DisplayError(int err)
		{
			string s="";
			try
			{
				if (err==2)
				{
					s="Key value already exists";
				}
				else
					s = (string)rm.GetObject("SA"+err.ToString());
				MessageBox.Show("Error :"+err.ToString()+"\n\n"+s,"Error");
			}
			catch(System.Resources.MissingManifestResourceException)
			{
				MessageBox.Show("Missing Resource File",
					"Error");
			}
		}

		/// <summary>
		/// Summary message for batch listings. The per-file detail is already attached to each grid
		/// row as a column error.
		/// </summary>
		private void DisplayMultiError(int err)
		{
			MessageBox.Show("The operation completed with errors.\n\n"+
				"Please point the mouse over the exclamation mark"+
				"\nto see detailed error information","Error");
		}

		/// <summary>
		/// Formats an exception from the session and table classes, which carry their own message
		/// and code instead of a resource lookup.
		/// </summary>
		private void DisplayError(CTException ex)
		{
			string s;
			int err = ex.GetErrorCode();
			s="Error : ";
			s+= ex.GetErrorMsg();
			s+="\nError Number : ";
			s+=err.ToString();
			MessageBox.Show(s,"Veltalin Error");
		}

		private void LoginMessage()
		{
			MessageBox.Show("You must connect first","Error");
		}

		private void login_Click(object sender, System.EventArgs e)
		{
			Login(true);
		}
		
		/// <summary>
		/// Returns true when already logged on or when logon succeeds. With showDialog the connect
		/// dialog supplies all settings, and cancelling it returns false without contacting the
		/// server.
		/// </summary>
		private bool Login(bool showDialog)
		{
			if(!logged)
			{
				// Builds the engine string: "#" plus the port when a port is used, otherwise the
				// server name, then "@machine" when a machine is set. For example, port 5597 on
				// localhost gives "#5597@localhost".
				if(useIsamPort)
				{
					dbEngine="#"+isamPort;
				}
				else
				{
					dbEngine = serverName;
				}
				if (machineName.Length>0)
				{
					dbEngine =dbEngine+ "@" + machineName;
				}
				if(showDialog)
				{
					ServerConnect sc = new ServerConnect(ServerConnect.MODE.SADMIN);
					sc.ServerName=serverName;
					sc.MachineName=machineName;
					if(useIsamPort)
						sc.ComboIndex=1;
					sc.IsamPort=isamPort;
					sc.UserName=userName;
					sc.UserPassword=userPassword.ToString();
					sc.FilePassword=filePassword.ToString();
                    sc.SslIsamCert = sslIsamCert;
                    sc.SslIsamMode = sslIsamMode;
                    if (sc.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        return false;
					// ComboIndex 0 selects a server name and 1 selects a port. The engine string
					// is built again from the dialog values, and the form fields are updated for
					// later saving.
					if(sc.ComboIndex==0)
					{
						serverName=dbEngine=sc.ServerName;
					}
					else
					{
						dbEngine="#"+sc.IsamPort;
					}
					if (sc.MachineName.Length>0)
					{
						dbEngine =dbEngine+ "@" + sc.MachineName;
					}
					isamPort=sc.IsamPort;
					useIsamPort=(sc.ComboIndex==1);
					machineName=sc.MachineName;
					userName = sc.UserName;
					userPassword = new StringBuilder(sc.UserPassword);
					filePassword= new StringBuilder(sc.FilePassword);
                    sslIsamCert = sc.SslIsamCert;
                    sslIsamMode = sc.SslIsamMode;
				}
				// The instance must be registered before Logon. Every failure path below ends in
				// UnRegisterVeltalin, so a failed attempt leaves nothing registered.
				int retValue = mVeltalin.RegisterVeltalin(CtId);
				if (retValue!=0) 
				{
					DisplayError(retValue);
					return false;
				}
				this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].Text = "Disconnected";
                retValue = ctsa.Logon(userName, userPassword.ToString(), filePassword.ToString(), dbEngine, sslIsamMode, sslIsamCert);
				ctmon.SetNode(System.Environment.MachineName);
				switch(retValue)
				{
					case 0:
						this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].Text = "Connected as : " + userName;
                        // The status panel icon and tooltip reflect the SSL mode used: none, basic
                        // (image 0) or peer (image 1).
                        if (sslIsamMode == 0)
                        {
                            // Reset icon
                            this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].Icon = null;
                            this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].ToolTipText = "Connected";
                        }
                        else if (sslIsamMode == 1)
                        {
                            Icon basicSSL = System.Drawing.Icon.FromHandle(((Bitmap)loginImageList.Images[0]).GetHicon());
                            this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].Icon = basicSSL;
                            this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].ToolTipText = "Connected with \"Basic\" SSL protocol";
                        }
                        else if (sslIsamMode == 2)
                        {
                            Icon peerSSL = System.Drawing.Icon.FromHandle(((Bitmap)loginImageList.Images[1]).GetHicon());
                            this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].Icon = peerSSL;
                            this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].ToolTipText = "Connected with \"Peer Authentication\" SSL protocol";
                        }

						// Optional connection notice with a "do not show again" box. Ticking it is
						// stored as ShowInfoCombo=0, so later sessions skip the notice.
						if (ShowInfoCombo)
						{
							string info = "You are connected to server : " + dbEngine;
							MessageBoxEx msg = new MessageBoxEx(info,"Connection Info",MessageBoxButtons.OK,MessageBoxIcon.Information);
							msg.ComboText=" Do not show me this message again";
							msg.Show();
							ShowInfoCombo = !msg.ComboStatus;
							if (!ShowInfoCombo)
							{
								RegistryKey root = Registry.CurrentUser;
								RegistryKey info2 =
									root.OpenSubKey("Software\\TorraTra\\veltalinSecurityAdmin",true);
								if (info2==null)
									info2 = root.CreateSubKey("Software\\TorraTra\\veltalinSecurityAdmin");
								info2.SetValue("ShowInfoCombo",0);
							}
						}
						// With auto-connect on, each successful login stores the settings just
						// used, including passwords when they are remembered.
						if(autoConnect)
						{
							SaveAutoLogin();
						}
						logged = true;
						DisplayUsers();
						tabControl1.Enabled = true;
						usersMenu.Enabled = true;
						logoffButton.Enabled = true;
						loginButton.Enabled = false;
						logoff.Enabled = true;
						login.Enabled = false;
						logged = true;
						this.Text = "c-treeACE Security Administrator ( " + dbEngine + " )";
						// Always returns to the Users tab after connecting.
						tabControl1.SelectedIndex=0;
						return true;
					// These codes are passed straight to MessageBoxEx, which formats them itself
					// instead of going through DisplayError.
					case 1001:
					case 133:
					case 450:
					case 451:
						MessageBoxEx info1 = new MessageBoxEx(retValue,"Connection Error");
						info1.Show();
						break;
					case 1003:
						try
						{
							// For 1003 the library is asked for a more specific error. When that
							// export is missing, the original code is kept, and the finally block
							// shows whichever code is current.
							retValue = ctsa.GetError();
						}
						catch(System.EntryPointNotFoundException)
						{
						}
						finally
						{
							DisplayError(retValue);
						}
						break;
					default:
						DisplayError(retValue);
						break;
				}
				mVeltalin.UnRegisterVeltalin(CtId);
				return false;
			}
			return true;
		}

		private void logoff_Click(object sender, System.EventArgs e)
		{
			Logoff();
		}
		/// <summary>
		/// Does nothing when not logged on. Errors from the logoff call are ignored so that the UI
		/// always returns to the disconnected state: grids emptied, tabs and action menus disabled,
		/// timer stopped.
		/// </summary>
		private void Logoff()
		{
			if(logged)
			{
				try
				{
					int retValue = ctsa.Logof();
					mVeltalin.UnRegisterVeltalin(CtId);
				}
				catch(Exception )
				{
				}
				logoffButton.Enabled = false;
				loginButton.Enabled = true;
				timer1.Enabled = false;
				logged = false;
				this.Text = "c-treeACE Security Administrator";
				UserTable.Clear();
				GroupTable.Clear();
				FileTable.Clear();
				UserDetails.Clear();
				tabControl1.Enabled = false;
				usersMenu.Enabled = false;
				groupsMenu.Enabled = false;
				filesMenu.Enabled = false;
				logoff.Enabled = false;
				login.Enabled = true;
				actionsMenu.MenuItems.Clear();
				this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].Text = "Disconnected";
                this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].Icon = null;
                this.statusBar1.Panels[this.statusBar1.Panels.IndexOf(Connected)].ToolTipText = "Disonnected";

			}
		}

		/// <summary>
		/// Column positions must match GroupTable's column order: id, description, memory, memory
		/// rule, users.
		/// </summary>
		private void UpdateGroupRow(DataRow myRow, ctsa.GRPINFO grp, string users)
		{
			myRow[0]=grp.grp_id;
			myRow[1]=grp.grp_desc;
			myRow[2]=grp.grp_memory;
			myRow[3]=grp.grp_memrule;
			myRow[4]=users;
		}

		/// <summary>
		/// Column positions must match UserTable's column order: id, description, password, memory,
		/// memory rule, group.
		/// </summary>
		private void UpdateUserRow(int mode, DataRow myRow, ctsa.USRINFO usr)
		{
			myRow[0]=usr.usr_id;
			myRow[1]=usr.usr_desc;
			myRow[2]=usr.usr_pass;
			myRow[3]=usr.usr_memory;
			myRow[4]=usr.usr_memrule;
			myRow[5]=usr.usr_group;
		}

		/// <summary>
		/// Reads the id from grid column 0 of the current row, loads that user into usr with
		/// UserShow, and shows the extended fields as the single row of UserDetails.
		/// </summary>
		private void UsersdataGrid_Click(object sender, System.EventArgs e)
		{
			if(logged)
			{
				DataGrid dg = ( DataGrid )sender;
				DataRow myRow;
				string usrid = (string)dg[dg.CurrentRowIndex,0];
				usr.usr_id = usrid;
				int retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0) 
				{
					DisplayError(retValue);
					return;
				}
				retValue = ctsa.UserShow(ref usr);
				UserDetails.Rows.Clear();
				myRow = UserDetails.NewRow(); 
					myRow[0] = usr.usr_xbegdat;
					myRow[1] = usr.usr_xenddat;
					myRow[2] = usr.usr_xlgnlmt;
					myRow[3] = usr.usr_xmstlgn;
					myRow[4] = usr.usr_xlgnrsm;
					try
					{
						// A non-zero blocked-until value is converted to a date through
						// ctsa.GetDateTime and shown in invariant culture. If conversion fails,
						// the raw value stays in the row.
						UInt32 x = Convert.ToUInt32(usr.usr_xlgnrsm);
						if (x>0)
						{
							DateTime z = ctsa.GetDateTime(x);
							myRow[4] = z.ToString(System.Globalization.CultureInfo.InvariantCulture);
						}
					}
					catch
					{
					}
					
				myRow[5] = usr.usr_id;
				UserDetails.Rows.Add(myRow);
			}
		}

		/// <summary>
		/// Shows the password dialog until both entries match. It returns true and the password on
		/// a match, and false when the dialog is not closed with OK. A mismatch shows a message and
		/// opens the dialog again.
		/// </summary>
		private bool ChangePassword(ref string password)
		{
			Pwd pwd = new Pwd();
			DialogResult ret = DialogResult.None; 
			pwd.password="*";
			while( pwd.password != pwd.password_check)
			{
				ret = pwd.ShowDialog();
				if ( ret == DialogResult.OK)
				{

					if (pwd.password != pwd.password_check)
					{
						MessageBox.Show("Passwords do not match","Error");
					}
					else
					{
						password = pwd.password;
						return true;
					}
				}
				else
				{
					return false;
				}

			}			
			return true;
		}

		/// <summary>
		/// Changes the password of whichever user is currently in usr: the selected row, or the new
		/// user right after AddUser_Click.
		/// </summary>
		private void ChangeUserPwd_Click(object sender, System.EventArgs e)
		{
			string password="";
			if(ChangePassword(ref password))
			{
				int retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0)
				{
					DisplayError(retValue);
					return;
				}
				usr.usr_pass=password;
                retValue = ctsa.UserChangePassword(ref usr);
                if (retValue != 0)
                {
                    DisplayError(retValue);
                }
			}
		}

		/// <summary>
		/// Runs on the UI thread because timer1's SynchronizingObject is the form. It pings the
		/// server every 300000 ms (five minutes) while logged on.
		/// </summary>
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			if (logged)
			{
				ctmon.KeepAlive();
			}
		}

		/// <summary>
		/// Shows the user dialog again while ret is non-zero, so a failed add (or a failed group
		/// assignment) lets the user correct the entry. Cancelling leaves ret at 0 and ends the
		/// loop.
		/// </summary>
		private void AddUser_Click(object sender, System.EventArgs e)
		{
			TorraTra.ServerAdmin.ctsa.USRINFO newUsr = 
				new TorraTra.ServerAdmin.ctsa.USRINFO();
			User user = new User(CtId);
			user.showAdvanced=ShowAdvanced;
			int ret;
			bool chgPwd=false;
			do
			{
				ret=0;
				if(user.AddUser(ref newUsr))
				{
					//force pwd change
					chgPwd=true;
					// The dialog returns the groups separated by spaces, but UserAdd receives only
					// the first. Each group is then assigned with UserChangeGroup. For "ADMIN
					// DEV", ADMIN is assigned again, and its 1027 result is ignored, before DEV is
					// added.
					string[] ar = newUsr.usr_group.Split();
					if (ar.Length>1)
						newUsr.usr_group=ar[0];
					// The account is created with an empty password, and the password dialog is
					// opened afterwards through ChangeUserPwd_Click.
					newUsr.usr_pass="";
					ret = mVeltalin.SwitchVeltalin(CtId);
					if (ret!=0)
					{
						DisplayError(ret);
						return;
					}
					ret = ctsa.UserAdd(ref newUsr);
					if (ret==0 && ar.Length > 0)
					{
						bool first=true;
						foreach(string s in ar)
						{
							newUsr.usr_group = s;
							if (s.Length > 0)
							{
								ret = ctsa.UserChangeGroup(ref newUsr);
								if (first && ret==1027)
									ret=0;
								if (ret==2)
									ret=0;
								if (ret != 0)
								{
									DisplayError(ret);
								}
							}
						}
					}
					else if (ret != 0)
					{
						DisplayError(ret);
					}
				}

				
			}
			while(ret != 0);
			ShowAdvanced = user.showAdvanced;
			// Points usr at the new user so that the forced password change applies to it.
			usr=newUsr;
			if(chgPwd)
				ChangeUserPwd_Click(new System.Object(), new System.EventArgs());
			DisplayUsers();
		}

		private void DeleteUser_Click(object sender, System.EventArgs e)
		{
			// Acts on usr, which holds the user from the last row clicked in the Users grid.
			string msg ="You are going to delete user : "+usr.usr_id;
			msg+="\n Confirm ?";
			DialogResult ret = 
				MessageBox.Show(msg,"Delete User",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
			if (ret == DialogResult.OK)
			{
				int retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0)
				{
					DisplayError(retValue);
					return;
				}
				retValue = ctsa.UserRemove(ref usr);
				if (retValue != 0)
				{
					DisplayError(retValue);
				}

				DisplayUsers();
			}
		}

		private void ModifyUser_Click(object sender, System.EventArgs e)
		{
			User user = new User(CtId);
			user.showAdvanced=ShowAdvanced;
			int retValue;
			// Old groups are captured before the dialog edits usr. Every old group is removed and
			// every new group is added, so an unchanged group is removed and then added again.
			string[] ar = usr.usr_group.Split();
			if(user.ModifyUser(ref usr))
			{
				string[] newGroups = usr.usr_group.Split();
				retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0)
				{
					DisplayError(retValue);
					return;
				}
				foreach(string str in  ar)
				{
					if (str.Length>0)
					{
						usr.usr_group=str;
						retValue = ctsa.UserRemoveFromGroup(ref usr);
						if (retValue != 0)
						{
							DisplayError(retValue);
						}
					}
				}
				foreach(string str1 in  newGroups)
				{
					if (str1.Length>0)
					{
						usr.usr_group=str1;
						retValue = ctsa.UserChangeGroup(ref usr);
						if (retValue != 0)
						{
							DisplayError(retValue);
						}
					}
				}
				retValue = ctsa.UserChangeDescription(ref usr);
				if (retValue != 0)
				{
					DisplayError(retValue);
				}
				retValue = ctsa.UserChangeMemory(ref usr);
				if (retValue != 0)
				{
					DisplayError(retValue);
				}
				// A 1040 result from the extended-info call is not reported.
				retValue = ctsa.UserChangeExtendedInfo(ref usr);
				if (retValue != 0 && retValue != 1040)
				{
					DisplayError(retValue);
				}
			}
			ShowAdvanced=user.showAdvanced;
			DisplayUsers();
		}

		private void UserToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch(UserToolBar.Buttons.IndexOf(e.Button))
			{
				case 0: //Add
					AddUser_Click(sender, e);
					break;
				case 1: //Modify
					ModifyUser_Click(sender, e);
					break;
				case 2: //DeLete
					DeleteUser_Click(sender, e);
					break;
				case 3: //Change password
					ChangeUserPwd_Click(sender, e);
					break;
			}	
		}

		/// <summary>
		/// Mouse-down handler with the same name as the click handler. It selects the row under the
		/// pointer, for example before the context menu opens, and loads its details. HitTest gives
		/// -1 outside the rows.
		/// </summary>
		private void UsersdataGrid_Click(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid.HitTestInfo info = UsersdataGrid.HitTest(e.X, e.Y);
			if(info.Row >= 0)
			{
				UsersdataGrid.CurrentRowIndex = info.Row;
				UsersdataGrid_Click(UsersdataGrid,new System.EventArgs());
			}
		}

		private void DeleteGroup_Click(object sender, System.EventArgs e)
		{
			// Acts on grp, which holds the group from the last row clicked in the Groups grid.
			string msg ="You are going to delete group : "+grp.grp_id;
			msg+="\n Confirm ?";
			DialogResult ret = 
				MessageBox.Show(msg,"Delete User",MessageBoxButtons.OKCancel,MessageBoxIcon.Question);
			if (ret == DialogResult.OK)
			{
				int retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0)
				{
					DisplayError(retValue);
					return;
				}
				retValue = ctsa.GroupRemove(ref grp);
				if (retValue != 0)
				{
					DisplayError(retValue);
				}
				
				DisplayGroups();
			}
		}

		private void ModifyGroup_Click(object sender, System.EventArgs e)
		{
			Group group = new Group(CtId);
			int retValue;
			string users="";
			// Reads current members before the dialog. Names found in both lists are blanked, so
			// ar keeps only users to remove and newUser keeps only users to add. For example, old
			// "A;B;C" and new "B;D" remove A and C and add D.
			string strOldUsers = ListUsers(grp.grp_id);
			string[] ar = strOldUsers.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
			if(group.ModifyGroup(ref grp,ref users))
			{
				string[] newUser = users.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
				for (int i=0; i<newUser.Length; i++)
				{
					for (int j=0; j<ar.Length; j++)
					{
						if (newUser[i] == ar[j])
						{
							ar[j]="";
							newUser[i]="";
							break;
						}
					}
				}
				retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0)
				{
					DisplayError(retValue);
					return;
				}
				foreach(string str in  ar)
				{
					if (str.Length>0)
					{
						grp.grp_user = str;
						retValue = ctsa.GroupRemoveUser(ref grp);
						if (retValue != 0)
						{
							DisplayError(retValue);
						}
					}
				}
				foreach(string str1 in  newUser)
				{
					if (str1.Length>0)
					{
						grp.grp_user = str1;
						retValue = ctsa.GroupAddUser(ref grp);
						if (retValue != 0)
						{
							DisplayError(retValue);
						}
					}
				}
				retValue = ctsa.GroupChangeDescription(ref grp);
				if (retValue != 0)
				{
					DisplayError(retValue);
				}
				retValue = ctsa.GroupChangeMemory(ref grp);
				if (retValue != 0)
				{
					DisplayError(retValue);
				}
				
			}
			DisplayGroups();				
		}

		private void AddGroup_Click(object sender, System.EventArgs e)
		{

			TorraTra.ServerAdmin.ctsa.GRPINFO newGrp = 
				new TorraTra.ServerAdmin.ctsa.GRPINFO();
			Group group = new Group(CtId);
			string users="";
			int ret;
			do
			{
				ret=0;
				if(group.AddGroup(ref newGrp,ref users))
				{
					ret = mVeltalin.SwitchVeltalin(CtId);
					if (ret!=0)
					{
						DisplayError(ret);
						return;
					}
					ret = ctsa.GroupAdd(ref newGrp);
					string[] ar = users.Split(new char[]{';'},StringSplitOptions.RemoveEmptyEntries);
					if (ret == 0 && ar.Length > 0)
					{
						foreach( string user in ar)
						{
							if (user.Length>0)
							{
								newGrp.grp_user=user;
								ret = ctsa.GroupAddUser(ref newGrp);
								if (ret != 0)
								{
									DisplayError(ret);
								}
							}
						}
					}
					else if (ret != 0)
					{
						DisplayError(ret);
					}
				}

				
			}
			while(ret != 0);
			DisplayGroups();
		}
		
		/// <summary>
		/// Toggles session mode and keeps the field, menu check and toolbar button in the same
		/// state. The Check File item is usable only outside session mode.
		/// </summary>
		private void UseSession_Click(object sender, System.EventArgs e)
		{
			if(useSessionMenuItem.Checked)
			{
				useSessionButton.Pushed = useSessionMenuItem.Checked = useSession = false;
				checkFile.Enabled = true;
			}
			else
			{
				useSessionButton.Pushed = useSessionMenuItem.Checked = useSession = true;
				checkFile.Enabled = false;
			}
			DisplayFiles();
		}

		/// <summary>
		/// Toggles listing of session and database dictionary files, then reloads the Files grid.
		/// </summary>
		private void ShowSession_Click(object sender, System.EventArgs e)
		{
			if(showSessionMenuItem.Checked)
			{
				showSessionButton.Pushed = showSessionMenuItem.Checked =showSession = false;
			}
			else
			{
				checkFile.Enabled = showSessionButton.Pushed = showSessionMenuItem.Checked =showSession = true;
			}
			DisplayFiles();
		}
		private void GroupToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch(GroupToolBar.Buttons.IndexOf(e.Button))
			{
				case 0: //Add
					AddGroup_Click(sender, e);
					break;
				case 1: //Modify
					ModifyGroup_Click(sender, e);
					break;
				case 2: //DeLete
					DeleteGroup_Click(sender, e);
					break;
			}	
		}

		private void FileToolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// A toggle button has already changed its Pushed state when this fires, so the new
			// state is read from the button and copied to the field and menu.
			int idx = FileToolBar.Buttons.IndexOf(e.Button);
			switch(idx)
			{
				case 0: //use session
					// Preventing sync issues between toolbar and menu
					if (e.Button.Pushed) 
					{
						useSessionMenuItem.Checked = useSession = true;
						checkFile.Enabled = false;
						DisplayFiles();
						return;
					}
					else 
					{
						useSessionMenuItem.Checked = useSession = false;
						checkFile.Enabled = true;
						DisplayFiles();
						return;
					}
				case 1: //show session
					// Preventing sync issues between toolbar and menu
					if (e.Button.Pushed) 
					{
						showSessionMenuItem.Checked = showSession = true;
						DisplayFiles();
						return;
					}
					else 
					{
						showSessionMenuItem.Checked = showSession = false;
						DisplayFiles();
						return;
					}
				default:
					break;
			}	
		}

		/// <summary>
		/// Loads the clicked group into grp so that the modify and delete handlers act on it.
		/// </summary>
		private void GroupdataGrid_Click(object sender, System.EventArgs e)
		{
			if(logged)
			{
				DataGrid dg = ( DataGrid )sender;
				string grpid = (string)dg[dg.CurrentRowIndex,0];
				grp.grp_id = grpid;
				int retValue = mVeltalin.SwitchVeltalin(CtId);
				if (retValue!=0) 
				{
					DisplayError(retValue);
					return;
				}
				retValue = ctsa.GroupShow(ref grp);
			}
		}

		private void GroupdataGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid.HitTestInfo info = GroupdataGrid.HitTest(e.X, e.Y);
			if(info.Row >= 0)
			{
				GroupdataGrid.CurrentRowIndex = info.Row;
				GroupdataGrid_Click(GroupdataGrid,new System.EventArgs());
			}
		}

		/// <summary>
		/// The bounds check covers an empty or shrunk table. The row is taken through the binding
		/// list so that the index stays correct when the grid is sorted.
		/// </summary>
		private void FilesdataGrid_Click(object sender, System.EventArgs e)
		{
			if(logged)
			{
				DataGrid dg = ( DataGrid )sender;
				if (dg.CurrentRowIndex >= 0 && dg.CurrentRowIndex < FileTable.Rows.Count)
				{
					DataRow row = ((DataRowView)((CurrencyManager)BindingContext[dg.DataSource,dg.DataMember]).List[dg.CurrentRowIndex]).Row;
					fileName.Text = (string)row["fil_name"];
					FillCombos();
					fileGroup.Text = (string)row["fil_group"];
					fileOwner.Text = (string)row["fil_owner"];
					FileMaskFill((string)row["fil_mask"]);
				}
			}
		}

		private void FilesdataGrid_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DataGrid.HitTestInfo info = FilesdataGrid.HitTest(e.X, e.Y);
			if(info.Row >= 0)
			{
				FilesdataGrid.CurrentRowIndex = info.Row;
				FilesdataGrid_Click(FilesdataGrid,new System.EventArgs());
			}
		}
		/// <summary>
		/// Rebuilds the owner and group choices from the server each time a file is shown.
		/// </summary>
		private void FillCombos()
		{
			ArrayList arr = GetGroups();
			fileGroup.Items.Clear();
			foreach (string item in arr)
			{
				fileGroup.Items.Add(item);
			}
			arr.Clear();
			arr = GetUsers();
			fileOwner.Items.Clear();
			foreach (string item in arr)
			{
				fileOwner.Items.Add(item);
			}
		}



		/// <summary>
		/// Builds the fifteen-character mask as owner, group and world blocks of r, w, f, d, p,
		/// with '+' for ticked and '-' for clear. Owner r and w with group r gives
		/// "++---+----------". With nothing ticked it returns fifteen spaces.
		/// </summary>
		private string FileMaskDecode()
		{
			string mask="";
			if (or.Checked)
				mask+='+';
			else 
				mask += '-';
			if (ow.Checked)
				mask+='+';
			else 
				mask += '-';
			if (of.Checked)
				mask+='+';
			else 
				mask += '-';
			if (od.Checked)
				mask+='+';
			else 
				mask += '-';
			if (op.Checked)
				mask+='+';
			else 
				mask += '-';

			if (gr.Checked)
				mask+='+';
			else 
				mask += '-';
			if (gw.Checked)
				mask+='+';
			else 
				mask += '-';
			if (gf.Checked)
				mask+='+';
			else 
				mask += '-';
			if (gd.Checked)
				mask+='+';
			else 
				mask += '-';
			if (gp.Checked)
				mask+='+';
			else 
				mask += '-';

			if (wr.Checked)
				mask+='+';
			else 
				mask += '-';
			if (ww.Checked)
				mask+='+';
			else 
				mask += '-';
			if (wf.Checked)
				mask+='+';
			else 
				mask += '-';
			if (wd.Checked)
				mask+='+';
			else 
				mask += '-';
			if (wp.Checked)
				mask+='+';
			else 
				mask += '-';

			if (mask.IndexOf('+',0) == -1)
				mask = "               ";
			return mask;
		}

		/// <summary>
		/// Reverse of FileMaskDecode. It assumes at least fifteen characters, and an empty mask
		/// clears every box.
		/// </summary>
		private void FileMaskFill(string mask)
		{
			if (mask.Length == 0)
				mask = "               ";
			or.Checked = (mask.Substring(0,1)=="+");
			ow.Checked = (mask.Substring(1,1)=="+");
			of.Checked = (mask.Substring(2,1)=="+");
			od.Checked = (mask.Substring(3,1)=="+");
			op.Checked = (mask.Substring(4,1)=="+");

			gr.Checked = (mask.Substring(5,1)=="+");
			gw.Checked = (mask.Substring(6,1)=="+");
			gf.Checked = (mask.Substring(7,1)=="+");
			gd.Checked = (mask.Substring(8,1)=="+");
			gp.Checked = (mask.Substring(9,1)=="+");

			wr.Checked = (mask.Substring(10,1)=="+");
			ww.Checked = (mask.Substring(11,1)=="+");
			wf.Checked = (mask.Substring(12,1)=="+");
			wd.Checked = (mask.Substring(13,1)=="+");
			wp.Checked = (mask.Substring(14,1)=="+");			
		}

		/// <summary>
		/// Uses its own local structure so that listing groups leaves the shared grp selection
		/// unchanged. A failure on the first group is shown, and the loop then stops when GroupNext
		/// returns false.
		/// </summary>
		public ArrayList GetGroups()
		{
			int ret;
			ArrayList arr = new ArrayList();
			TorraTra.ServerAdmin.ctsa.GRPINFO grp1 = new TorraTra.ServerAdmin.ctsa.GRPINFO();
			ret = mVeltalin.SwitchVeltalin(CtId);
			ret = ctsa.GroupFirst(ref grp1);
			if (ret == 0)
				arr.Add(grp1.grp_id);
			else
			{
				DisplayError(ret);
			}
			while  (ctsa.GroupNext(ref grp1))
			{
				arr.Add(grp1.grp_id);
			}
			return arr;
		}

		/// <summary>
		/// Same pattern as GetGroups, using a local structure so that the shared usr selection is
		/// not overwritten.
		/// </summary>
		public ArrayList GetUsers()
		{
			int ret;
			ArrayList arr = new ArrayList();
			TorraTra.ServerAdmin.ctsa.USRINFO usr1 = new TorraTra.ServerAdmin.ctsa.USRINFO();
			ret = mVeltalin.SwitchVeltalin(CtId);
			ret = ctsa.UserFirst(ref usr1);
			if (ret == 0)
				arr.Add(usr1.usr_id);
			else
			{
				DisplayError(ret);
			}
			while  (ctsa.UserNext(ref usr1))
			{
				arr.Add(usr1.usr_id);
			}
			return arr;
		}

		/// <summary>
		/// Turning auto-connect on saves settings now only when logged on; otherwise the next
		/// successful Login saves them. Turning it off also clears the remember flag and the stored
		/// user password.
		/// </summary>
		private void AutoLoginMenu_Click(object sender, EventArgs e)
		{
			MenuItem clickedMenu = (MenuItem)sender;
			clickedMenu.Checked = !clickedMenu.Checked;
			autoConnect=clickedMenu.Checked;

			RegistryKey root = Registry.CurrentUser;
			RegistryKey info = 
				root.OpenSubKey("Software\\TorraTra\\veltalinSecurityAdmin",true);
			if (info==null)
				info = root.CreateSubKey("Software\\TorraTra\\veltalinSecurityAdmin");
            if (autoConnect)
            {
                if (logged)
                    SaveAutoLogin();
            }
            else
            {
                info.SetValue("AutoConnect",0);
                info.SetValue("RememberPassword",0);
                info.SetValue("UserPassword","");
            }
		}
		/// <summary>
		/// Opens the key without creating it, so it relies on the key already existing, for example
		/// created by AutoLoginMenu_Click. Passwords are written as XOR-masked bytes only when
		/// remember-password is on.
		/// </summary>
		private void SaveAutoLogin()
		{
			RegistryKey root = Registry.CurrentUser;
			RegistryKey info = 
				root.OpenSubKey("Software\\TorraTra\\veltalinSecurityAdmin",true);
			info.SetValue("AutoConnect",1);
			info.SetValue("ServerName",serverName);
			info.SetValue("IsamPort",isamPort);
			info.SetValue("UseIsamPort",useIsamPort?1:0);
			info.SetValue("MachineName",machineName);
			info.SetValue("UserName",userName);
            info.SetValue("SslIsamCert", sslIsamCert);
            info.SetValue("SslIsamMode", sslIsamMode);
			if(rememberPassword)
			{
				int len = userPassword.Length;
				byte[] pwd=new byte[len];
				info.SetValue("RememberPassword",1);
				for(int i=0;i<userPassword.Length;i++)
					pwd[i]=(byte)((char)userPassword[i]^(char)102);
				info.SetValue("UserPassword",pwd);
				len = filePassword.Length;
				pwd=new byte[len];
				for(int i=0;i<filePassword.Length;i++)
					pwd[i]=(byte)((char)filePassword[i]^(char)102);
				info.SetValue("FilePassword",pwd);
			}
		}

		/// <summary>
		/// Writes only when the settings key already exists. Turning the option on stores the
		/// current passwords, masked the same way as SaveAutoLogin, and turning it off blanks them.
		/// </summary>
		private void remPassmenu_Click(object sender, EventArgs e)
		{
			MenuItem clickedMenu = (MenuItem)sender;
			clickedMenu.Checked = !clickedMenu.Checked;
			rememberPassword = !rememberPassword;
			RegistryKey root = Registry.CurrentUser;
			RegistryKey info = 
				root.OpenSubKey("Software\\TorraTra\\veltalinSecurityAdmin",true);
			if (info!=null)
			{
				if(rememberPassword)
				{
					int len = userPassword.Length;
					byte[] pwd=new byte[len];
					info.SetValue("RememberPassword",1);
					for(int i=0;i<userPassword.Length;i++)
						pwd[i]=(byte)((char)userPassword[i]^(char)102);
					info.SetValue("UserPassword",pwd);
					len = filePassword.Length;
					pwd=new byte[len];
					for(int i=0;i<filePassword.Length;i++)
						pwd[i]=(byte)((char)filePassword[i]^(char)102);
					info.SetValue("FilePassword",pwd);
				}
				else
				{
					info.SetValue("RememberPassword",0);
					info.SetValue("UserPassword","");
					info.SetValue("FilePassword","");
				}
			}
		}

		/// <summary>
		/// Stores the choice and starts or stops the keep-alive timer at once.
		/// </summary>
		private void keepAliveMenu_Click(object sender, EventArgs e)
		{
			MenuItem clickedMenu = (MenuItem)sender;
			clickedMenu.Checked = !clickedMenu.Checked;
			KeepAlive = clickedMenu.Checked;
			RegistryKey root = Registry.CurrentUser;
			RegistryKey info = 
				root.OpenSubKey("Software\\TorraTra\\veltalinSecurityAdmin",true);
			if (info==null)
				info = root.CreateSubKey("Software\\TorraTra\\veltalinSecurityAdmin");
			if (clickedMenu.Checked)
			{
				info.SetValue("KeepAlive",1);
				this.timer1.Enabled=true;
			}
			else
			{
				info.SetValue("KeepAlive",0);
				this.timer1.Enabled=false;
			}
		}


		private void about_Click(object sender, System.EventArgs e)
		{
			About abt = new About();
			Icon ico = GetImages();
			if (ico!=null)
			{
				Bitmap bm = ico.ToBitmap();
				abt.Bmp=bm;
			}
			abt.Product = "c-treeACE Security Administrator";
			abt.ShowDialog();	
			
		}
		private void KeepAlive_Tick(object sender, System.EventArgs e)
		{
			if (logged)
			{
				ctmon.KeepAlive();
			}
		}
		/// <summary>
		/// Raised once on first activation when running as a plugin. The host returns connection
		/// values, or null to use local settings.
		/// </summary>
		public event BeforeConnected BeforeConnection;

		public string PluginName
		{
			get
			{
				return "Security Admin";
			}
		}

		/// <summary>
		/// Empty until Login has built the engine string.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return dbEngine;
			}
		}

		/// <summary>
		/// Hides the main toolbar and hands it to the host.
		/// </summary>
		public System.Windows.Forms.ToolBar HideToolBar()
		{
			this.MainToolBar.Visible = false;
			return this.MainToolBar;
		}
		/// <summary>
		/// Loads the embedded 48x48 icon and returns null when the resource is missing. about_Click
		/// then shows no picture.
		/// </summary>
		public System.Drawing.Icon GetImages()
		{
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			Stream myStream = myAssembly.GetManifestResourceStream("veltalinSecurityAdmin.c-treeSecurityAdmin.ico");
			if (myStream != null)
			{
				Icon iconico = new Icon(myStream,48,48);
				return iconico;
			}
			return null;
		}
		public bool IsAdvanced
		{
			get
			{
				return false;
			}
		}
		public bool NeedsServer
		{
			get
			{
				return true;
			}
		}
		public bool IsLogged
		{
			get
			{
				return logged;
			}
		}
		/// <summary>
		/// Must be called before the form loads and activates, because Form1_Load and
		/// Form1_Activated read IsPlugin.
		/// </summary>
		public void SetIsPlugin()
		{
			IsPlugin = true;
		}

        /// <summary>
        /// The three help items open the compiled help file set as helpProvider's namespace:
        /// contents, index, and search.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(
                this, helpProvider.HelpNamespace);
        }

        private void menuItem9_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelpIndex(
                this, helpProvider.HelpNamespace);
        }

        private void menuItem10_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.Help.ShowHelp(this,
                helpProvider.HelpNamespace,
                HelpNavigator.Find, "");
        }

        /// <summary>
        /// Reloads the file list so that index files are added or dropped at once.
        /// </summary>
        private void showIndexesCB_CheckedChanged(object sender, EventArgs e)
        {
            DisplayFiles();
        }

	}
}
