using System;

namespace veltalinPerfMon
{
	partial class DisplayForm
	{
		//indicates that the server connection was established
		internal bool Logged = false;
		//indicate if the counter are being loaded
		private bool loading = false;
		//Indicates that counters are in playback now
		private bool loadingPlayback = false;
		private bool removing = false;
		private bool loadedHidden = false;
		private bool loadedHiddenPerSecond = false;
		private long loadedScaling = 0;
		private long loadedScalingPerSecond = 0;

		private System.Drawing.Color loadedBGColor = new System.Drawing.Color();
		private System.Drawing.Color loadedColor = new System.Drawing.Color();
		private System.Drawing.Color loadedColorPerSecond = new System.Drawing.Color();
		
		

		private bool showValues = false; //Lets control the statusStrip1

		private bool paused = false; // the counter updating is paused
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private string instance;
		private string ServerName = null;
		private string UserName = null;
		private string UserPassword = null;
		private string SslCert = null;
		private int SslMode = 0;

		private bool saveRecord = false;
		private bool playBack = false;
		
		private TorraTra.ServerCounters.Counter currentCounter = null;
		private Dundas.Charting.WinControl.Chart currentChart = null;
		private decimal UpDownValue = 0;
		private decimal UpDownValueSec = 0;
        private bool activated = false;
        private int Instance = 0;
        private static int pluginInstance = 0;

		#region public methods and vars

        /// <summary>
        /// This IPlugin member sets the title of the menu item
        /// </summary>
        public string PluginName
        {
            get
            {
                return "veltalinPerfMon";
            }
        }
        /// <summary>
        /// This IPlugin member sets the server name
        /// </summary>
        public string ConnectionString
        {
            get
            {
                return "";      // need'nt of connection string
            }
        }

        /// <summary>
        /// This IPlugin member hides the toolbar of calling app.
        /// </summary>
        /// <returns></returns>
        public System.Windows.Forms.ToolBar HideToolBar()
        {
            return null;    //Mandatory. if > 0 open a dedicated frmMDI else open a internal window
        }
        /// <summary>
        /// This member returns a 48x48 pix image of its own.
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Icon GetImages()
        {
            //your plugin image name must be in the same path like the assembly but in executing status
            System.Reflection.Assembly aC = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream imageStream = aC.GetManifestResourceStream("veltalinPerfMon.veltalinPerfMon.ico");
            if (imageStream != null)
            {
                System.Drawing.Icon icon = new System.Drawing.Icon(imageStream, 48, 48);
                return icon;
            }
            return null;
        }

        /// <summary>
        /// This IPlugin member is for your indication only. Do what you want. :-)
        /// </summary>
        public bool IsAdvanced
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// This IPlugin member indicates the need for a server connection.
        /// if true, and no connection was setup  in server explore open a modal window to connect.
        /// </summary>
        public bool NeedsServer
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// This IPlugin member indicates to server explorer the status if it must try to logon or not.
        /// if false a modal window start for user/password requirement.
        /// </summary>
        public bool IsLogged
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// This IPLugin member indicates that server explorer and form manager (Mdi) was initialized to sinchronize some events.
        /// </summary>
        public void SetIsPlugin()
        {
        
        }
		#endregion
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayForm));
			Dundas.Charting.WinControl.ChartArea chartArea1 = new Dundas.Charting.WinControl.ChartArea();
			Dundas.Charting.WinControl.Legend legend1 = new Dundas.Charting.WinControl.Legend();
			Dundas.Charting.WinControl.Series series1 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Series series2 = new Dundas.Charting.WinControl.Series();
			Dundas.Charting.WinControl.Title title1 = new Dundas.Charting.WinControl.Title();
			this.counterGroupBox = new System.Windows.Forms.GroupBox();
			this.colorBTN = new System.Windows.Forms.Button();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.labelColor0 = new System.Windows.Forms.Label();
			this.labelScale0 = new System.Windows.Forms.Label();
			this.scaleCB = new System.Windows.Forms.ComboBox();
			this.hideCB = new System.Windows.Forms.CheckBox();
			this.gridCB = new System.Windows.Forms.CheckBox();
			this.colorSecBTN = new System.Windows.Forms.Button();
			this.chartBTN = new System.Windows.Forms.Button();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.labelColor1 = new System.Windows.Forms.Label();
			this.labelScale1 = new System.Windows.Forms.Label();
			this.scaleSecCB = new System.Windows.Forms.ComboBox();
			this.hideSecCB = new System.Windows.Forms.CheckBox();
			this.gridSecCB = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.points = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.Frequency = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.Columns = new System.Windows.Forms.ComboBox();
			this.Rows = new System.Windows.Forms.ComboBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.CountersTree = new System.Windows.Forms.TreeView();
			this.GraphicTabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.chart1 = new Dundas.Charting.WinControl.Chart();
			this.formMenuStrip = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearAll = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.showHideLeftTreeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.showOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pauseGraphicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.starttGraphicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.recordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.startRecordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.playbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.StatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelCurrent = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelMin = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelMax = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelHelp = new System.Windows.Forms.ToolStripStatusLabel();
			this.StatusLabelGraphTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.helpProviderDisplay = new System.Windows.Forms.HelpProvider();
			this.chartContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.nameStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.scaleUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scaleDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultScalingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scaleSecUpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scaleSecDownToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.defaultSecScalingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.gridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gridSecToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.viewChartValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewPlaybackValuesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.CountersLabel = new System.Windows.Forms.ToolStripLabel();
			this.pauseGraphicToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.clearAllToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.showHideLeftTreeToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.showOptionsToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.recordToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.selectFileToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.startRecordToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.playBackToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.loginImageList = new System.Windows.Forms.ImageList(this.components);
			this.counterGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.points)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.GraphicTabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.formMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.chartContextMenu.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// counterGroupBox
			// 
			this.counterGroupBox.Controls.Add(this.colorBTN);
			this.counterGroupBox.Controls.Add(this.numericUpDown1);
			this.counterGroupBox.Controls.Add(this.labelColor0);
			this.counterGroupBox.Controls.Add(this.labelScale0);
			this.counterGroupBox.Controls.Add(this.scaleCB);
			this.counterGroupBox.Controls.Add(this.hideCB);
			this.counterGroupBox.Controls.Add(this.gridCB);
			this.counterGroupBox.Dock = System.Windows.Forms.DockStyle.Left;
			this.helpProviderDisplay.SetHelpKeyword(this.counterGroupBox, "veltalinPerfMon Counter Options");
			this.helpProviderDisplay.SetHelpNavigator(this.counterGroupBox, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.counterGroupBox.Location = new System.Drawing.Point(211, 3);
			this.counterGroupBox.Name = "counterGroupBox";
			this.helpProviderDisplay.SetShowHelp(this.counterGroupBox, true);
			this.counterGroupBox.Size = new System.Drawing.Size(237, 82);
			this.counterGroupBox.TabIndex = 1;
			this.counterGroupBox.TabStop = false;
			this.counterGroupBox.Text = "Chart \"Total\" Options";
			// 
			// colorBTN
			// 
			this.colorBTN.BackColor = System.Drawing.SystemColors.Control;
			this.colorBTN.Enabled = false;
			this.colorBTN.Location = new System.Drawing.Point(107, 54);
			this.colorBTN.Name = "colorBTN";
			this.colorBTN.Size = new System.Drawing.Size(113, 24);
			this.colorBTN.TabIndex = 4;
			this.colorBTN.UseVisualStyleBackColor = false;
			this.colorBTN.Click += new System.EventHandler(this.colorBTN_Click);
			this.colorBTN.Paint += new System.Windows.Forms.PaintEventHandler(this.colorBTN_Paint);
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Enabled = false;
			this.numericUpDown1.Location = new System.Drawing.Point(202, 22);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(18, 20);
			this.numericUpDown1.TabIndex = 2;
			this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// labelColor0
			// 
			this.labelColor0.AutoSize = true;
			this.labelColor0.Enabled = false;
			this.labelColor0.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelColor0.Location = new System.Drawing.Point(72, 59);
			this.labelColor0.Name = "labelColor0";
			this.labelColor0.Size = new System.Drawing.Size(31, 13);
			this.labelColor0.TabIndex = 1;
			this.labelColor0.Text = "Color";
			// 
			// labelScale0
			// 
			this.labelScale0.AutoSize = true;
			this.labelScale0.Enabled = false;
			this.labelScale0.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelScale0.Location = new System.Drawing.Point(70, 25);
			this.labelScale0.Name = "labelScale0";
			this.labelScale0.Size = new System.Drawing.Size(34, 13);
			this.labelScale0.TabIndex = 1;
			this.labelScale0.Text = "Scale";
			// 
			// scaleCB
			// 
			this.scaleCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scaleCB.Enabled = false;
			this.scaleCB.FormattingEnabled = true;
			this.scaleCB.Location = new System.Drawing.Point(107, 22);
			this.scaleCB.Name = "scaleCB";
			this.scaleCB.Size = new System.Drawing.Size(94, 21);
			this.scaleCB.TabIndex = 1;
			this.scaleCB.SelectedIndexChanged += new System.EventHandler(this.scaleCB_SelectedIndexChanged);
			// 
			// hideCB
			// 
			this.hideCB.AutoSize = true;
			this.hideCB.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.hideCB.Enabled = false;
			this.hideCB.ForeColor = System.Drawing.Color.RoyalBlue;
			this.hideCB.Location = new System.Drawing.Point(14, 57);
			this.hideCB.Name = "hideCB";
			this.hideCB.Size = new System.Drawing.Size(48, 17);
			this.hideCB.TabIndex = 0;
			this.hideCB.Text = "Hide";
			this.hideCB.UseVisualStyleBackColor = true;
			this.hideCB.CheckedChanged += new System.EventHandler(this.hideCB_CheckedChanged);
			// 
			// gridCB
			// 
			this.gridCB.AutoSize = true;
			this.gridCB.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.gridCB.Enabled = false;
			this.gridCB.ForeColor = System.Drawing.Color.RoyalBlue;
			this.gridCB.Location = new System.Drawing.Point(17, 23);
			this.gridCB.Name = "gridCB";
			this.gridCB.Size = new System.Drawing.Size(45, 17);
			this.gridCB.TabIndex = 0;
			this.gridCB.Text = "Grid";
			this.gridCB.UseVisualStyleBackColor = true;
			this.gridCB.CheckedChanged += new System.EventHandler(this.gridCB_CheckedChanged);
			// 
			// colorSecBTN
			// 
			this.colorSecBTN.BackColor = System.Drawing.SystemColors.Control;
			this.colorSecBTN.Enabled = false;
			this.colorSecBTN.Location = new System.Drawing.Point(107, 54);
			this.colorSecBTN.Name = "colorSecBTN";
			this.colorSecBTN.Size = new System.Drawing.Size(113, 24);
			this.colorSecBTN.TabIndex = 4;
			this.colorSecBTN.UseVisualStyleBackColor = false;
			this.colorSecBTN.Click += new System.EventHandler(this.colorBTN_Click);
			this.colorSecBTN.Paint += new System.Windows.Forms.PaintEventHandler(this.colorBTN_Paint);
			// 
			// chartBTN
			// 
			this.chartBTN.BackColor = System.Drawing.SystemColors.Control;
			this.chartBTN.Enabled = false;
			this.chartBTN.Location = new System.Drawing.Point(17, 21);
			this.chartBTN.Name = "chartBTN";
			this.chartBTN.Size = new System.Drawing.Size(78, 57);
			this.chartBTN.TabIndex = 4;
			this.chartBTN.UseVisualStyleBackColor = false;
			this.chartBTN.Click += new System.EventHandler(this.colorBTN_Click);
			this.chartBTN.Paint += new System.Windows.Forms.PaintEventHandler(this.colorBTN_Paint);
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Enabled = false;
			this.numericUpDown2.Location = new System.Drawing.Point(202, 22);
			this.numericUpDown2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDown2.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            -2147483648});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(18, 20);
			this.numericUpDown2.TabIndex = 2;
			this.numericUpDown2.ValueChanged += new System.EventHandler(this.numericUpDown2_ValueChanged);
			// 
			// labelColor1
			// 
			this.labelColor1.AutoSize = true;
			this.labelColor1.Enabled = false;
			this.labelColor1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelColor1.Location = new System.Drawing.Point(72, 59);
			this.labelColor1.Name = "labelColor1";
			this.labelColor1.Size = new System.Drawing.Size(31, 13);
			this.labelColor1.TabIndex = 1;
			this.labelColor1.Text = "Color";
			// 
			// labelScale1
			// 
			this.labelScale1.AutoSize = true;
			this.labelScale1.Enabled = false;
			this.labelScale1.ForeColor = System.Drawing.Color.RoyalBlue;
			this.labelScale1.Location = new System.Drawing.Point(70, 25);
			this.labelScale1.Name = "labelScale1";
			this.labelScale1.Size = new System.Drawing.Size(34, 13);
			this.labelScale1.TabIndex = 1;
			this.labelScale1.Text = "Scale";
			// 
			// scaleSecCB
			// 
			this.scaleSecCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.scaleSecCB.Enabled = false;
			this.scaleSecCB.FormattingEnabled = true;
			this.scaleSecCB.Location = new System.Drawing.Point(107, 22);
			this.scaleSecCB.Name = "scaleSecCB";
			this.scaleSecCB.Size = new System.Drawing.Size(94, 21);
			this.scaleSecCB.TabIndex = 1;
			this.scaleSecCB.SelectedIndexChanged += new System.EventHandler(this.scaleSecCB_SelectedIndexChanged);
			// 
			// hideSecCB
			// 
			this.hideSecCB.AutoSize = true;
			this.hideSecCB.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.hideSecCB.Enabled = false;
			this.hideSecCB.ForeColor = System.Drawing.Color.RoyalBlue;
			this.hideSecCB.Location = new System.Drawing.Point(14, 57);
			this.hideSecCB.Name = "hideSecCB";
			this.hideSecCB.Size = new System.Drawing.Size(48, 17);
			this.hideSecCB.TabIndex = 0;
			this.hideSecCB.Text = "Hide";
			this.hideSecCB.UseVisualStyleBackColor = true;
			this.hideSecCB.CheckedChanged += new System.EventHandler(this.hideSecCB_CheckedChanged);
			// 
			// gridSecCB
			// 
			this.gridSecCB.AutoSize = true;
			this.gridSecCB.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.gridSecCB.Enabled = false;
			this.gridSecCB.ForeColor = System.Drawing.Color.RoyalBlue;
			this.gridSecCB.Location = new System.Drawing.Point(17, 23);
			this.gridSecCB.Name = "gridSecCB";
			this.gridSecCB.Size = new System.Drawing.Size(45, 17);
			this.gridSecCB.TabIndex = 0;
			this.gridSecCB.Text = "Grid";
			this.gridSecCB.UseVisualStyleBackColor = true;
			this.gridSecCB.CheckedChanged += new System.EventHandler(this.gridSecCB_CheckedChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.points);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.Frequency);
			this.groupBox1.Controls.Add(this.label13);
			this.groupBox1.Controls.Add(this.Columns);
			this.groupBox1.Controls.Add(this.Rows);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Left;
			this.helpProviderDisplay.SetHelpKeyword(this.groupBox1, "veltalinPerfMon CountersLabel Options");
			this.helpProviderDisplay.SetHelpNavigator(this.groupBox1, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.helpProviderDisplay.SetShowHelp(this.groupBox1, true);
			this.groupBox1.Size = new System.Drawing.Size(208, 82);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Charts Options (Global)";
			// 
			// points
			// 
			this.points.Increment = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.points.Location = new System.Drawing.Point(46, 41);
			this.points.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
			this.points.Minimum = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.points.Name = "points";
			this.points.Size = new System.Drawing.Size(47, 20);
			this.points.TabIndex = 2;
			this.points.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.toolTip1.SetToolTip(this.points, "Number of samples held in chart");
			this.points.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.points.Visible = false;
			this.points.ValueChanged += new System.EventHandler(this.points_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 44);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(36, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Points";
			this.label1.Visible = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 58);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(95, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = "Update Frequency";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(106, 23);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Columns";
			// 
			// Frequency
			// 
			this.Frequency.FormattingEnabled = true;
			this.Frequency.Items.AddRange(new object[] {
            "1 sec.",
            "2 sec.",
            "3 sec.",
            "4 sec.",
            "5 sec.",
            "10 sec.",
            "20 sec.",
            "30 sec.",
            "60 sec."});
			this.Frequency.Location = new System.Drawing.Point(109, 54);
			this.Frequency.Name = "Frequency";
			this.Frequency.Size = new System.Drawing.Size(88, 21);
			this.Frequency.TabIndex = 0;
			this.toolTip1.SetToolTip(this.Frequency, "Update Frequency");
			this.Frequency.SelectedIndexChanged += new System.EventHandler(this.Combos_SelectedIndexChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(8, 23);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(34, 13);
			this.label13.TabIndex = 1;
			this.label13.Text = "Rows";
			// 
			// Columns
			// 
			this.Columns.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Columns.FormattingEnabled = true;
			this.Columns.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.Columns.Location = new System.Drawing.Point(156, 20);
			this.Columns.Name = "Columns";
			this.Columns.Size = new System.Drawing.Size(40, 21);
			this.Columns.TabIndex = 0;
			this.Columns.SelectedIndexChanged += new System.EventHandler(this.Combos_SelectedIndexChanged);
			// 
			// Rows
			// 
			this.Rows.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Rows.FormattingEnabled = true;
			this.Rows.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
			this.Rows.Location = new System.Drawing.Point(46, 20);
			this.Rows.Name = "Rows";
			this.Rows.Size = new System.Drawing.Size(40, 21);
			this.Rows.TabIndex = 0;
			this.Rows.SelectedIndexChanged += new System.EventHandler(this.Combos_SelectedIndexChanged);
			// 
			// splitContainer1
			// 
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.CountersTree);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.GraphicTabControl);
			this.splitContainer1.Size = new System.Drawing.Size(792, 405);
			this.splitContainer1.SplitterDistance = 207;
			this.splitContainer1.TabIndex = 1;
			// 
			// CountersTree
			// 
			this.CountersTree.CheckBoxes = true;
			this.CountersTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CountersTree.FullRowSelect = true;
			this.CountersTree.HideSelection = false;
			this.CountersTree.Location = new System.Drawing.Point(0, 0);
			this.CountersTree.Name = "CountersTree";
			this.CountersTree.ShowNodeToolTips = true;
			this.CountersTree.Size = new System.Drawing.Size(203, 401);
			this.CountersTree.TabIndex = 0;
			this.CountersTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.CountersTree_AfterCheck);
			this.CountersTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.CountersTree_AfterSelect);
			this.CountersTree.DoubleClick += new System.EventHandler(this.CountersTree_DoubleClick);
			// 
			// GraphicTabControl
			// 
			this.GraphicTabControl.Controls.Add(this.tabPage1);
			this.GraphicTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.GraphicTabControl.Location = new System.Drawing.Point(0, 0);
			this.GraphicTabControl.Name = "GraphicTabControl";
			this.GraphicTabControl.SelectedIndex = 0;
			this.GraphicTabControl.Size = new System.Drawing.Size(577, 401);
			this.GraphicTabControl.TabIndex = 0;
			this.GraphicTabControl.SelectedIndexChanged += new System.EventHandler(this.GraphicTabControl_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.flowLayoutPanel1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(569, 375);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Controls.Add(this.chart1);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(569, 375);
			this.flowLayoutPanel1.TabIndex = 0;
			// 
			// chart1
			// 
			this.chart1.BackColor = System.Drawing.Color.Silver;
			this.chart1.BackGradientEndColor = System.Drawing.Color.White;
			this.chart1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			this.chart1.BackImageTranspColor = System.Drawing.Color.Transparent;
			this.chart1.BorderLineColor = System.Drawing.Color.Black;
			this.chart1.BorderLineStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			this.chart1.BorderSkin.FrameBackColor = System.Drawing.Color.Black;
			this.chart1.BorderSkin.FrameBackGradientEndColor = System.Drawing.Color.White;
			this.chart1.BorderSkin.FrameBackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			this.chart1.BorderSkin.PageColor = System.Drawing.Color.Transparent;
			this.chart1.BorderSkin.SkinStyle = Dundas.Charting.WinControl.BorderSkinStyle.Emboss;
			chartArea1.AxisX.Enabled = Dundas.Charting.WinControl.AxisEnabled.False;
			chartArea1.AxisX.LabelStyle.Format = "N";
			chartArea1.AxisX.Margin = false;
			chartArea1.AxisY.Enabled = Dundas.Charting.WinControl.AxisEnabled.True;
			chartArea1.AxisY.LabelsAutoFit = false;
			chartArea1.AxisY.LabelStyle.FontColor = System.Drawing.Color.RoyalBlue;
			chartArea1.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightSkyBlue;
			chartArea1.AxisY.MinorGrid.LineColor = System.Drawing.Color.Silver;
			chartArea1.AxisY2.LabelsAutoFit = false;
			chartArea1.AxisY2.LabelStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			chartArea1.AxisY2.LabelStyle.FontColor = System.Drawing.Color.Red;
			chartArea1.AxisY2.MajorGrid.LineColor = System.Drawing.Color.LightSalmon;
			chartArea1.AxisY2.MinorGrid.LineColor = System.Drawing.Color.Silver;
			chartArea1.BackColor = System.Drawing.Color.White;
			chartArea1.BackGradientEndColor = System.Drawing.Color.Silver;
			chartArea1.BackGradientType = Dundas.Charting.WinControl.GradientType.TopBottom;
			chartArea1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
			chartArea1.BorderStyle = Dundas.Charting.WinControl.ChartDashStyle.Solid;
			chartArea1.Name = "Default";
			chartArea1.ShadowOffset = 2;
			this.chart1.ChartAreas.Add(chartArea1);
			legend1.Alignment = System.Drawing.StringAlignment.Center;
			legend1.BackColor = System.Drawing.Color.Transparent;
			legend1.BorderWidth = 0;
			legend1.Docking = Dundas.Charting.WinControl.LegendDocking.Bottom;
			legend1.DockInsideChartArea = false;
			legend1.DockToChartArea = "Default";
			legend1.LegendStyle = Dundas.Charting.WinControl.LegendStyle.Row;
			legend1.MaxAutoSize = 20F;
			legend1.Name = "Default";
			this.chart1.Legends.Add(legend1);
			this.chart1.Location = new System.Drawing.Point(0, 0);
			this.chart1.Margin = new System.Windows.Forms.Padding(0);
			this.chart1.Name = "chart1";
			this.chart1.Palette = Dundas.Charting.WinControl.ChartColorPalette.Dundas;
			series1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(59)))), ((int)(((byte)(105)))));
			series1.BorderWidth = 2;
			series1.ChartType = "Spline";
			series1.CustomAttributes = "LabelStyle=Top";
			series1.Name = "Total";
			series2.BorderColor = System.Drawing.Color.White;
			series2.BorderWidth = 2;
			series2.ChartType = "Spline";
			series2.Color = System.Drawing.Color.Tomato;
			series2.CustomAttributes = "LabelStyle=Top";
			series2.Name = "Per Sec.";
			series2.YAxisType = Dundas.Charting.WinControl.AxisType.Secondary;
			this.chart1.Series.Add(series1);
			this.chart1.Series.Add(series2);
			this.chart1.Size = new System.Drawing.Size(278, 192);
			this.chart1.TabIndex = 0;
			this.chart1.Text = "chart1";
			title1.BorderWidth = 0;
			title1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			title1.Name = "Title1";
			title1.Text = "Title";
			this.chart1.Titles.Add(title1);
			// 
			// formMenuStrip
			// 
			this.formMenuStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.formMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.recordToolStripMenuItem});
			this.formMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.formMenuStrip.Name = "formMenuStrip";
			this.formMenuStrip.Size = new System.Drawing.Size(792, 24);
			this.formMenuStrip.TabIndex = 0;
			this.formMenuStrip.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.exitToolStripMenuItem1});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "&File";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
			this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.openToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.openToolStripMenuItem.Text = "&Open";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(143, 6);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
			this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.saveAsToolStripMenuItem.Text = "Save &As";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem1
			// 
			this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
			this.exitToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
			this.exitToolStripMenuItem1.Text = "E&xit";
			this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// optionToolStripMenuItem
			// 
			this.optionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearAll,
            this.toolStripSeparator2,
            this.showHideLeftTreeToolStripMenuItem,
            this.showOptionsToolStripMenuItem,
            this.pauseGraphicsToolStripMenuItem,
            this.starttGraphicsToolStripMenuItem,
            this.autoScaleToolStripMenuItem});
			this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
			this.optionToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
			this.optionToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.optionToolStripMenuItem.Text = "&Option";
			// 
			// clearAll
			// 
			this.clearAll.Name = "clearAll";
			this.clearAll.Size = new System.Drawing.Size(178, 22);
			this.clearAll.Text = "&Remove All Charts";
			this.clearAll.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(175, 6);
			// 
			// showHideLeftTreeToolStripMenuItem
			// 
			this.showHideLeftTreeToolStripMenuItem.Checked = true;
			this.showHideLeftTreeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showHideLeftTreeToolStripMenuItem.Name = "showHideLeftTreeToolStripMenuItem";
			this.showHideLeftTreeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
			this.showHideLeftTreeToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.showHideLeftTreeToolStripMenuItem.Text = "Show &Left Tree";
			this.showHideLeftTreeToolStripMenuItem.Click += new System.EventHandler(this.showHideLeftTreeToolStripMenuItem_Click);
			// 
			// showOptionsToolStripMenuItem
			// 
			this.showOptionsToolStripMenuItem.Checked = true;
			this.showOptionsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showOptionsToolStripMenuItem.Name = "showOptionsToolStripMenuItem";
			this.showOptionsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
			this.showOptionsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.showOptionsToolStripMenuItem.Text = "Show &Options";
			this.showOptionsToolStripMenuItem.Click += new System.EventHandler(this.showOptionsToolStripMenuItem_Click);
			// 
			// pauseGraphicsToolStripMenuItem
			// 
			this.pauseGraphicsToolStripMenuItem.Name = "pauseGraphicsToolStripMenuItem";
			this.pauseGraphicsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
			this.pauseGraphicsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.pauseGraphicsToolStripMenuItem.Text = "&Pause  Graphics";
			this.pauseGraphicsToolStripMenuItem.Click += new System.EventHandler(this.pauseGraphicsToolStripMenuItem_Click);
			// 
			// starttGraphicsToolStripMenuItem
			// 
			this.starttGraphicsToolStripMenuItem.Name = "starttGraphicsToolStripMenuItem";
			this.starttGraphicsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
			this.starttGraphicsToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.starttGraphicsToolStripMenuItem.Text = "Res&tart Graphics";
			this.starttGraphicsToolStripMenuItem.Visible = false;
			this.starttGraphicsToolStripMenuItem.Click += new System.EventHandler(this.starttGraphicsToolStripMenuItem_Click);
			// 
			// autoScaleToolStripMenuItem
			// 
			this.autoScaleToolStripMenuItem.Checked = true;
			this.autoScaleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoScaleToolStripMenuItem.Name = "autoScaleToolStripMenuItem";
			this.autoScaleToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
			this.autoScaleToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
			this.autoScaleToolStripMenuItem.Text = "&AutoScale";
			this.autoScaleToolStripMenuItem.Visible = false;
			// 
			// recordToolStripMenuItem
			// 
			this.recordToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectFileToolStripMenuItem,
            this.startRecordToolStripMenuItem,
            this.playbackToolStripMenuItem,
            this.optionsToolStripMenuItem});
			this.recordToolStripMenuItem.Name = "recordToolStripMenuItem";
			this.recordToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
			this.recordToolStripMenuItem.Text = "&Record";
			// 
			// selectFileToolStripMenuItem
			// 
			this.selectFileToolStripMenuItem.Image = global::veltalinPerfMon.Properties.Resources.openFile;
			this.selectFileToolStripMenuItem.Name = "selectFileToolStripMenuItem";
			this.selectFileToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.selectFileToolStripMenuItem.Text = "Select &File";
			this.selectFileToolStripMenuItem.Click += new System.EventHandler(this.selectFileToolStripMenuItem_Click);
			// 
			// startRecordToolStripMenuItem
			// 
			this.startRecordToolStripMenuItem.Name = "startRecordToolStripMenuItem";
			this.startRecordToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.startRecordToolStripMenuItem.Text = "&Start";
			this.startRecordToolStripMenuItem.Click += new System.EventHandler(this.startRecordToolStripMenuItem_Click);
			// 
			// playbackToolStripMenuItem
			// 
			this.playbackToolStripMenuItem.Name = "playbackToolStripMenuItem";
			this.playbackToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.playbackToolStripMenuItem.Text = "&Playback";
			this.playbackToolStripMenuItem.Click += new System.EventHandler(this.playbackToolStripMenuItem_Click);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(126, 22);
			this.optionsToolStripMenuItem.Text = "Options...";
			this.optionsToolStripMenuItem.Visible = false;
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// splitContainer2
			// 
			this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer2.Location = new System.Drawing.Point(0, 0);
			this.splitContainer2.Name = "splitContainer2";
			this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.groupBox2);
			this.splitContainer2.Panel1.Controls.Add(this.groupBox3);
			this.splitContainer2.Panel1.Controls.Add(this.counterGroupBox);
			this.splitContainer2.Panel1.Controls.Add(this.groupBox1);
			this.splitContainer2.Panel1.Padding = new System.Windows.Forms.Padding(3);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
			this.splitContainer2.Size = new System.Drawing.Size(792, 497);
			this.splitContainer2.SplitterDistance = 88;
			this.splitContainer2.TabIndex = 1;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.colorSecBTN);
			this.groupBox2.Controls.Add(this.gridSecCB);
			this.groupBox2.Controls.Add(this.hideSecCB);
			this.groupBox2.Controls.Add(this.scaleSecCB);
			this.groupBox2.Controls.Add(this.numericUpDown2);
			this.groupBox2.Controls.Add(this.labelScale1);
			this.groupBox2.Controls.Add(this.labelColor1);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(558, 3);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(231, 82);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Chart \"Per Sec.\" Options";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.chartBTN);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
			this.groupBox3.Location = new System.Drawing.Point(448, 3);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(110, 82);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Chart Background";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel1,
            this.StatusLabelCurrent,
            this.StatusLabelMin,
            this.StatusLabelMax,
            this.StatusLabelHelp,
            this.StatusLabelGraphTime});
			this.statusStrip1.Location = new System.Drawing.Point(0, 0);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(792, 22);
			this.statusStrip1.TabIndex = 2;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// StatusLabel1
			// 
			this.StatusLabel1.AutoSize = false;
			this.StatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.StatusLabel1.Name = "StatusLabel1";
			this.StatusLabel1.Size = new System.Drawing.Size(70, 17);
			this.StatusLabel1.Text = "Ready";
			this.StatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// StatusLabelCurrent
			// 
			this.StatusLabelCurrent.AutoSize = false;
			this.StatusLabelCurrent.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.StatusLabelCurrent.Name = "StatusLabelCurrent";
			this.StatusLabelCurrent.Size = new System.Drawing.Size(185, 17);
			this.StatusLabelCurrent.Text = "Current Value : ";
			this.StatusLabelCurrent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.StatusLabelCurrent.Visible = false;
			// 
			// StatusLabelMin
			// 
			this.StatusLabelMin.AutoSize = false;
			this.StatusLabelMin.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.StatusLabelMin.Name = "StatusLabelMin";
			this.StatusLabelMin.Size = new System.Drawing.Size(185, 17);
			this.StatusLabelMin.Text = "Min. Value : ";
			this.StatusLabelMin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.StatusLabelMin.Visible = false;
			// 
			// StatusLabelMax
			// 
			this.StatusLabelMax.AutoSize = false;
			this.StatusLabelMax.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.StatusLabelMax.Name = "StatusLabelMax";
			this.StatusLabelMax.Overflow = System.Windows.Forms.ToolStripItemOverflow.Always;
			this.StatusLabelMax.Size = new System.Drawing.Size(185, 17);
			this.StatusLabelMax.Text = "Max Value : ";
			this.StatusLabelMax.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.StatusLabelMax.Visible = false;
			// 
			// StatusLabelHelp
			// 
			this.StatusLabelHelp.Name = "StatusLabelHelp";
			this.StatusLabelHelp.Size = new System.Drawing.Size(333, 17);
			this.StatusLabelHelp.Text = "Click left or right area of any chart to show values                      ";
			// 
			// StatusLabelGraphTime
			// 
			this.StatusLabelGraphTime.Name = "StatusLabelGraphTime";
			this.StatusLabelGraphTime.Size = new System.Drawing.Size(75, 17);
			this.StatusLabelGraphTime.Text = "Graph Time :";
			// 
			// helpProviderDisplay
			// 
			this.helpProviderDisplay.HelpNamespace = ".\\Help\\c-treePerfMon.chm";
			// 
			// chartContextMenu
			// 
			this.chartContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameStripMenuItem,
            this.toolStripSeparator5,
            this.scaleUpToolStripMenuItem,
            this.scaleDownToolStripMenuItem,
            this.defaultScalingToolStripMenuItem,
            this.scaleSecUpToolStripMenuItem,
            this.scaleSecDownToolStripMenuItem,
            this.defaultSecScalingToolStripMenuItem,
            this.toolStripSeparator3,
            this.gridToolStripMenuItem,
            this.gridSecToolStripMenuItem,
            this.toolStripMenuItem1,
            this.viewChartValuesToolStripMenuItem,
            this.viewPlaybackValuesToolStripMenuItem,
            this.toolStripSeparator4,
            this.closeToolStripMenuItem});
			this.chartContextMenu.Name = "contextMenuStrip1";
			this.chartContextMenu.Size = new System.Drawing.Size(187, 292);
			this.chartContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.chartContextMenu_Opening);
			// 
			// nameStripMenuItem
			// 
			this.nameStripMenuItem.Enabled = false;
			this.nameStripMenuItem.Name = "nameStripMenuItem";
			this.nameStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.nameStripMenuItem.Text = "(name)";
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(183, 6);
			// 
			// scaleUpToolStripMenuItem
			// 
			this.scaleUpToolStripMenuItem.Name = "scaleUpToolStripMenuItem";
			this.scaleUpToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.scaleUpToolStripMenuItem.Text = "Scale Up";
			this.scaleUpToolStripMenuItem.Click += new System.EventHandler(this.scaleUpToolStripMenuItem_Click);
			// 
			// scaleDownToolStripMenuItem
			// 
			this.scaleDownToolStripMenuItem.Name = "scaleDownToolStripMenuItem";
			this.scaleDownToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.scaleDownToolStripMenuItem.Text = "Scale Down";
			this.scaleDownToolStripMenuItem.Click += new System.EventHandler(this.scaleDownToolStripMenuItem_Click);
			// 
			// defaultScalingToolStripMenuItem
			// 
			this.defaultScalingToolStripMenuItem.Name = "defaultScalingToolStripMenuItem";
			this.defaultScalingToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.defaultScalingToolStripMenuItem.Text = "Default Scaling";
			this.defaultScalingToolStripMenuItem.Click += new System.EventHandler(this.defaultScalingToolStripMenuItem_Click);
			// 
			// scaleSecUpToolStripMenuItem
			// 
			this.scaleSecUpToolStripMenuItem.Name = "scaleSecUpToolStripMenuItem";
			this.scaleSecUpToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.scaleSecUpToolStripMenuItem.Text = "Scale / Sec. Up";
			this.scaleSecUpToolStripMenuItem.Click += new System.EventHandler(this.scaleSecUpToolStripMenuItem_Click);
			// 
			// scaleSecDownToolStripMenuItem
			// 
			this.scaleSecDownToolStripMenuItem.Name = "scaleSecDownToolStripMenuItem";
			this.scaleSecDownToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.scaleSecDownToolStripMenuItem.Text = "Scale / Sec. Down";
			this.scaleSecDownToolStripMenuItem.Click += new System.EventHandler(this.scaleSecDownToolStripMenuItem_Click);
			// 
			// defaultSecScalingToolStripMenuItem
			// 
			this.defaultSecScalingToolStripMenuItem.Name = "defaultSecScalingToolStripMenuItem";
			this.defaultSecScalingToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.defaultSecScalingToolStripMenuItem.Text = "Default / Sec. Scaling";
			this.defaultSecScalingToolStripMenuItem.Click += new System.EventHandler(this.defaultSecScalingToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(183, 6);
			// 
			// gridToolStripMenuItem
			// 
			this.gridToolStripMenuItem.Name = "gridToolStripMenuItem";
			this.gridToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.gridToolStripMenuItem.Text = "Grid";
			this.gridToolStripMenuItem.Click += new System.EventHandler(this.gridToolStripMenuItem_Click);
			// 
			// gridSecToolStripMenuItem
			// 
			this.gridSecToolStripMenuItem.Name = "gridSecToolStripMenuItem";
			this.gridSecToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.gridSecToolStripMenuItem.Text = "Grid / Sec";
			this.gridSecToolStripMenuItem.Click += new System.EventHandler(this.gridSecToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(183, 6);
			// 
			// viewChartValuesToolStripMenuItem
			// 
			this.viewChartValuesToolStripMenuItem.Name = "viewChartValuesToolStripMenuItem";
			this.viewChartValuesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.viewChartValuesToolStripMenuItem.Text = "View Chart Values";
			this.viewChartValuesToolStripMenuItem.Click += new System.EventHandler(this.viewChartValuesToolStripMenuItem_Click);
			// 
			// viewPlaybackValuesToolStripMenuItem
			// 
			this.viewPlaybackValuesToolStripMenuItem.Enabled = false;
			this.viewPlaybackValuesToolStripMenuItem.Name = "viewPlaybackValuesToolStripMenuItem";
			this.viewPlaybackValuesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.viewPlaybackValuesToolStripMenuItem.Text = "View Playback Values";
			this.viewPlaybackValuesToolStripMenuItem.Click += new System.EventHandler(this.viewPlaybackValuesToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(183, 6);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
			this.closeToolStripMenuItem.Text = "Remove Chart";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.toolStripSeparator,
            this.CountersLabel,
            this.pauseGraphicToolStripButton,
            this.clearAllToolStripButton,
            this.toolStripSeparator6,
            this.toolStripLabel2,
            this.showHideLeftTreeToolStripButton,
            this.showOptionsToolStripButton,
            this.toolStripSeparator7,
            this.recordToolStripLabel,
            this.selectFileToolStripButton,
            this.startRecordToolStripButton,
            this.playBackToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(3, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(406, 25);
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(39, 22);
			this.toolStripLabel1.Text = "Preset";
			// 
			// openToolStripButton
			// 
			this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
			this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.openToolStripButton.Name = "openToolStripButton";
			this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.openToolStripButton.Text = "&Open";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// saveToolStripButton
			// 
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
			this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.saveToolStripButton.Text = "&Save";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// toolStripSeparator
			// 
			this.toolStripSeparator.Name = "toolStripSeparator";
			this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
			// 
			// CountersLabel
			// 
			this.CountersLabel.Name = "CountersLabel";
			this.CountersLabel.Size = new System.Drawing.Size(41, 22);
			this.CountersLabel.Text = "Charts";
			// 
			// pauseGraphicToolStripButton
			// 
			this.pauseGraphicToolStripButton.CheckOnClick = true;
			this.pauseGraphicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.pauseGraphicToolStripButton.Image = global::veltalinPerfMon.Properties.Resources.Pause_H;
			this.pauseGraphicToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pauseGraphicToolStripButton.Name = "pauseGraphicToolStripButton";
			this.pauseGraphicToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.pauseGraphicToolStripButton.Text = "toolStripButton1";
			this.pauseGraphicToolStripButton.ToolTipText = "Pause Graphic";
			this.pauseGraphicToolStripButton.Click += new System.EventHandler(this.pauseGraphicsToolStripMenuItem_Click);
			// 
			// clearAllToolStripButton
			// 
			this.clearAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.clearAllToolStripButton.Image = global::veltalinPerfMon.Properties.Resources.Clear;
			this.clearAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.clearAllToolStripButton.Name = "clearAllToolStripButton";
			this.clearAllToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.clearAllToolStripButton.Text = "toolStripButton1";
			this.clearAllToolStripButton.ToolTipText = "Remove All Charts";
			this.clearAllToolStripButton.Click += new System.EventHandler(this.clearAll_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(45, 22);
			this.toolStripLabel2.Text = "Display";
			// 
			// showHideLeftTreeToolStripButton
			// 
			this.showHideLeftTreeToolStripButton.Checked = true;
			this.showHideLeftTreeToolStripButton.CheckOnClick = true;
			this.showHideLeftTreeToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showHideLeftTreeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.showHideLeftTreeToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("showHideLeftTreeToolStripButton.Image")));
			this.showHideLeftTreeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.showHideLeftTreeToolStripButton.Name = "showHideLeftTreeToolStripButton";
			this.showHideLeftTreeToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.showHideLeftTreeToolStripButton.Text = "toolStripButton1";
			this.showHideLeftTreeToolStripButton.ToolTipText = "Show Left Tree";
			this.showHideLeftTreeToolStripButton.Click += new System.EventHandler(this.showHideLeftTreeToolStripMenuItem_Click);
			// 
			// showOptionsToolStripButton
			// 
			this.showOptionsToolStripButton.Checked = true;
			this.showOptionsToolStripButton.CheckOnClick = true;
			this.showOptionsToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
			this.showOptionsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.showOptionsToolStripButton.Image = global::veltalinPerfMon.Properties.Resources.HideOptions;
			this.showOptionsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.showOptionsToolStripButton.Name = "showOptionsToolStripButton";
			this.showOptionsToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.showOptionsToolStripButton.Text = "toolStripButton1";
			this.showOptionsToolStripButton.ToolTipText = "Show Options";
			this.showOptionsToolStripButton.Click += new System.EventHandler(this.showOptionsToolStripMenuItem_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// recordToolStripLabel
			// 
			this.recordToolStripLabel.Name = "recordToolStripLabel";
			this.recordToolStripLabel.Size = new System.Drawing.Size(44, 22);
			this.recordToolStripLabel.Text = "Record";
			// 
			// selectFileToolStripButton
			// 
			this.selectFileToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.selectFileToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("selectFileToolStripButton.Image")));
			this.selectFileToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.selectFileToolStripButton.Name = "selectFileToolStripButton";
			this.selectFileToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.selectFileToolStripButton.Text = "toolStripButton1";
			this.selectFileToolStripButton.ToolTipText = "Select File";
			this.selectFileToolStripButton.Click += new System.EventHandler(this.selectFileToolStripMenuItem_Click);
			// 
			// startRecordToolStripButton
			// 
			this.startRecordToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.startRecordToolStripButton.Image = global::veltalinPerfMon.Properties.Resources.Record;
			this.startRecordToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.startRecordToolStripButton.Name = "startRecordToolStripButton";
			this.startRecordToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.startRecordToolStripButton.Text = "toolStripButton1";
			this.startRecordToolStripButton.ToolTipText = "Start";
			this.startRecordToolStripButton.Click += new System.EventHandler(this.startRecordToolStripMenuItem_Click);
			// 
			// playBackToolStripButton
			// 
			this.playBackToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.playBackToolStripButton.Image = global::veltalinPerfMon.Properties.Resources.Play_H;
			this.playBackToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.playBackToolStripButton.Name = "playBackToolStripButton";
			this.playBackToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.playBackToolStripButton.Text = "toolStripButton1";
			this.playBackToolStripButton.ToolTipText = "Playback";
			this.playBackToolStripButton.Click += new System.EventHandler(this.playbackToolStripMenuItem_Click);
			// 
			// toolStripContainer1
			// 
			// 
			// toolStripContainer1.BottomToolStripPanel
			// 
			this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
			// 
			// toolStripContainer1.ContentPanel
			// 
			this.toolStripContainer1.ContentPanel.Controls.Add(this.splitContainer2);
			this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(792, 497);
			this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer1.Name = "toolStripContainer1";
			this.toolStripContainer1.Size = new System.Drawing.Size(792, 568);
			this.toolStripContainer1.TabIndex = 4;
			this.toolStripContainer1.Text = "toolStripContainer1";
			// 
			// toolStripContainer1.TopToolStripPanel
			// 
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.formMenuStrip);
			this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
			// 
			// loginImageList
			// 
			this.loginImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("loginImageList.ImageStream")));
			this.loginImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.loginImageList.Images.SetKeyName(0, "ssl_green.png");
			this.loginImageList.Images.SetKeyName(1, "ssl_blue.png");
			this.loginImageList.Images.SetKeyName(2, "ssl_grey.png");
			// 
			// DisplayForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 568);
			this.Controls.Add(this.toolStripContainer1);
			this.helpProviderDisplay.SetHelpKeyword(this, "Using Main Window");
			this.helpProviderDisplay.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.formMenuStrip;
			this.Name = "DisplayForm";
			this.helpProviderDisplay.SetShowHelp(this, true);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.DisplayForm_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisplayForm_FormClosing);
			this.Load += new System.EventHandler(this.DisplayForm_Load);
			this.counterGroupBox.ResumeLayout(false);
			this.counterGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.points)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.GraphicTabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.formMenuStrip.ResumeLayout(false);
			this.formMenuStrip.PerformLayout();
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.chartContextMenu.ResumeLayout(false);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
			this.toolStripContainer1.ContentPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout(false);
			this.toolStripContainer1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox counterGroupBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.HelpProvider helpProviderDisplay;
		private System.Windows.Forms.MenuStrip formMenuStrip;
		private System.Windows.Forms.TreeView CountersTree;
		private System.Windows.Forms.TabControl GraphicTabControl;
		
		
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox Columns;
		private System.Windows.Forms.ComboBox Rows;
		private System.Windows.Forms.Label labelScale0;
		private System.Windows.Forms.Timer timer1;
		internal System.Windows.Forms.ComboBox scaleCB;
		internal System.Windows.Forms.CheckBox gridCB;

		private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pauseGraphicsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem starttGraphicsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem showHideLeftTreeToolStripMenuItem;

		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.ToolStripMenuItem showOptionsToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem clearAll;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabel1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox Frequency;
		private System.Windows.Forms.Label labelColor0;

		private System.Windows.Forms.ToolStripMenuItem autoScaleToolStripMenuItem;

		internal System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelMin;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelMax;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelCurrent;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelGraphTime;
		private System.Windows.Forms.ContextMenuStrip chartContextMenu;
		private System.Windows.Forms.ToolStripMenuItem scaleUpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scaleDownToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem defaultScalingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gridToolStripMenuItem;


		internal System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Label labelScale1;
		internal System.Windows.Forms.ComboBox scaleSecCB;
		internal System.Windows.Forms.CheckBox gridSecCB;
		private System.Windows.Forms.ToolStripMenuItem scaleSecUpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scaleSecDownToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem defaultSecScalingToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem gridSecToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
		private System.Windows.Forms.ToolStripStatusLabel StatusLabelHelp;
		internal System.Windows.Forms.CheckBox hideCB;
		private System.Windows.Forms.Label labelColor1;
		internal System.Windows.Forms.CheckBox hideSecCB;
		private System.Windows.Forms.Button colorBTN;
		private System.Windows.Forms.Button colorSecBTN;
		private System.Windows.Forms.Button chartBTN;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.ToolStripMenuItem recordToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem startRecordToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem playbackToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectFileToolStripMenuItem;

		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewChartValuesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewPlaybackValuesToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem nameStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.NumericUpDown points;
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
		private System.Windows.Forms.ToolStripButton clearAllToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripButton showHideLeftTreeToolStripButton;
		private System.Windows.Forms.ToolStripButton showOptionsToolStripButton;
		private System.Windows.Forms.ToolStripButton pauseGraphicToolStripButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripButton startRecordToolStripButton;
		private System.Windows.Forms.ToolStripButton playBackToolStripButton;
		private System.Windows.Forms.ToolStripButton selectFileToolStripButton;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStripLabel recordToolStripLabel;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripLabel CountersLabel;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;

		private Dundas.Charting.WinControl.Chart chart1;
		private System.Windows.Forms.ImageList loginImageList;
	}
}
