/*
 * Holds the shared state of the main explorer form and the handlers for its import tab. The fields
 * keep connection objects, flags for script runs, plan and grid state, and references to the
 * form's controls. On the import tab, a connect button builds a source-server object from the
 * combo position, gives it SqlConversionHandlerMethod as its progress callback, connects it into
 * importTreeView, then enables the start button. That callback is how the source object reports
 * back: it sets a label, sizes or steps the progress bar, and pumps the message loop. A separate
 * button picks the file name for a generated script.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Drawing.Design;

using TorraTra.Helper;

using Veltalin.Data.SqlClient;


namespace veltalinSqlExplorer
{
    public partial class Form1 : Form, IPlugin
    {
        /// <summary>
        /// Source side of an import. It starts null and is assigned only by the two connect
        /// handlers below. A click whose combo index matches no branch leaves the previous object
        /// in place, so that object is connected again.
        /// </summary>
        private ForeignServer sourceServer = null;
        private veltalinACEDestServer fcServer = null;
        private bool stopConversion = false;
        /// <summary>
        /// Created together with the form, so it is empty rather than null at first use.
        /// </summary>
        private StringBuilder warnings = new StringBuilder();
        private StopConversion Stop = null;
        private bool loading;
        internal bool suspendAutoSize;
        private ServerConnection sql;
        private string tableUser;
        private string table;
        private string sqlStatement;
        private TreeNode oldTreeNode;
        internal ServerConnection conn;
        internal VeltalinSqlDataReader commonReader;
        private int defaultQueryTimeOut;
        private int defaultSslMode;
        internal string currentPlanTable;
        private string currentPlanQueryId;
        private string statementGridElapsed;
        private string statementGridRecordCount;
        private bool IsPlugin;
        internal bool autoConnect;
        private bool rememberPassword;
        private bool askPlanOptions;
        private bool activated;
        private bool useXPTheme;
        private bool useEnglishLocale;
        private int keepAlive;
        private bool EnterKey;
        private bool onHSB;
        internal bool saveAS;
        internal bool runScript;
        internal bool parsing;
        internal bool pause;
        internal bool stop;
        internal bool readOnly;
        internal bool running;
        internal bool stopOnErrors;
        private bool stopFetching;
        private bool hasSpecialSP;
        private bool resetGUI;
        public bool isDBA;
        public bool hasResource;
        public bool advancedFlag;
        private bool resetFlag;
        private bool multiConn;
        private bool loadingServers;
        public bool listAllUsers;
        private int splitterDistance;
        internal int activeLine;
        internal int stopLine;
        private int oldColumnIndex;
        internal int scriptLineCount;
        private TreeNode oldNode;
        private OBJECT currentObject;
        private ToolStripRenderer defaultRenderer;
        private PTree plan;
        internal PaintTree paint;
        private DataTable ScriptStatements;
        private ScriptSupport ss;
        private ListSortDirection direction;
        private DataGridViewCell clickedCell;
        private TabPage activePage;
        private ServerDiscovery discovery;
        private bool multiSelect;
        private string arg;
        private bool loaded;
        private bool checkScriptTB;
        private int scriptLength;
        private veltalinACEServers servers;
        private ConnectValues connectValues;
        private ACEServer currentServer;
        public bool[] rowBreakPoint;
        public bool breakPointsDisabled;
        private Form1.TIME_MODE time_mode;
        private System.ComponentModel.IContainer components = null;
        private ToolStripContainer toolStripContainer1;
        private ToolStripButton connectTSB;
        private ToolStripButton disconnectTSB;
        private StatusStrip statusStrip1;
        private SplitContainer splitContainer1;
        internal TabControl tabControl1;
        private TabPage statementPage;
        private TabPage scriptPage;
        internal TabPage planPage;
        internal ToolStripStatusLabel toolStripStatusLabel1;
        internal ToolStripStatusLabel toolStripStatusLabel2;
        private ImageList treeImageList;
        internal ToolStripStatusLabel toolStripStatusLabel3;
        internal TabPage itemsPage;
        internal DataGridView itemsDataGridView;
        internal ToolStripStatusLabel toolStripStatusLabel4;
        private ContextMenuStrip resulTBcontextMenu;
        private ToolStripButton refreshTSB;
        private ToolStripButton changeDbTSB;
        private SplitContainer statementSplitContainer;
        private DataGridView statementDataGridView;
        private Label label1;
        private TextBox statementTB;
        private ComboBox statementCombo;
        private Button clearButton;
        private Button execPlanButton;
        private Button execButton;
        private ToolStripButton loadTSB;
        private ToolStripButton saveTSB;
        private ToolStripButton multiTSB;
        private Label statementGridLabel;
        internal ToolStripStatusLabel sslStripStatusLabel;
        private ToolStripButton hideTreeTSB;
        internal ToolTip toolTip1;
        private TabControl tabControl2;
        private TabPage planTextPage;
        internal TabPage planGraphPage;
        internal DataGridView planDataGridView;
        private VScrollBar vScrollBar1;
        private HScrollBar hScrollBar1;
        private ToolStrip zoomTS;
        private ToolStripButton zoomOut;
        private ToolStripComboBox zoom;
        private ToolStripButton zoomIn;
        private SplitContainer scriptSplitContainer;
        private RichTextBox resultTB;
        private Label scriptName;
        internal Button sstepB;
        internal Button pauseB;
        private Button runB;
        internal CheckBox echoCB;
        internal CheckBox timeCB;
        internal CheckBox autoCommitCB;
        private ToolStripButton sqlTSB;
        private ToolStripSeparator toolStripSep;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator8;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;
        private DataColumn dataColumn3;
        private DataColumn dataColumn4;
        private DataColumn dataColumn5;
        private ContextMenuStrip scriptTBContextMenu;
        private ToolStripMenuItem copyMI;
        private ToolStripMenuItem pasteMI;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem execSelMI;
        private ToolStripMenuItem execPSelMI;
        private ToolStripMenuItem runToMI;
        private ToolStripMenuItem clearScMI;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem clearRsMI;
        private ToolStripButton commitTSB;
        private ToolStripButton rollbackTSB;
        private ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem connectMI;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem debugToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem exitMI;
        private ToolStripMenuItem actions;
        private ToolStripMenuItem options;
        private ToolStripMenuItem about;
        private System.Windows.Forms.RichTextBox planTB;
        private Panel scriptsButtonsPanel;
        private ToolStripButton roTSB;
        private ToolStripButton stopTSB;
        private Button stopFetchButton;
        private ToolStripMenuItem copyRsMI;
        private CheckBox clearResultsCB;
        private HelpProvider helpProvider1;
        private ToolStripMenuItem helpContentsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem helpIndexToolStripMenuItem;
        private ToolStripMenuItem helpSearchToolStripMenuItem;
        private ToolStripButton runTSB;
        private ContextMenuStrip LVBcontextMenuStrip;
        private ToolStripMenuItem showAsGenericDataToolStripMenuItem;
        private ToolStripMenuItem showAsImageToolStripMenuItem;
        internal ToolStripProgressBar scriptProgressBar;
        internal ToolStrip connectTS;
        internal ToolStrip loadTS;
        internal ServersTree treeView1;
        internal MenuStrip menuStrip1;
        private ToolStripMenuItem menuItem2;
        internal RichTextBox scriptTB;
        private ToolStripMenuItem showAsStringToolStripMenuItem;
        private Panel panel1;
        private Button dumpRowsBT;
        private Panel panel2;
        internal CheckBox showRowNum;
        private Panel panel3;
        private TabPage importPage;
        private Panel panel4;
        private TextBox serverAddressTB;
        private Label label3;
        private Label label2;
        private ComboBox SourceServerCB;
        private Panel panel6;
        private Panel panel5;
        private TreeView importTreeView;
        private Button connectToSourceServerBT;
        private Button startBT;
        private Label label4;
        public Label objName;
        private CheckBox createPKCB;
        private CheckBox createIndexesCB;
        private CheckBox copyRowsCB;
        private GroupBox groupBox1;
        private Label label5;
        private ProgressBar progressBar1;
        private Label ownerLabel;
        private ComboBox tableOwnerCB;
        private CheckBox createDbCB;
        private Button stopBT;
        private GroupBox tablesGB;
        private GroupBox databaseGB;
        private CheckBox createTableCB;
        private CheckBox importSynCB;
        private CheckBox importTablesCB;
        private CheckBox importViewsCB;
        private CheckBox stopOnErrorsCB;
        private CheckBox convertToLowerCB;
        private Button connectToSourceServerExBT;
        private ToolStripMenuItem toolsToolStripMenuItem;
        internal TabPage recordsPage;
        private Panel panel7;
        private Button load;
        private Button apply;
        private Button dump;
        private BindingNavigator bindingNavigator1;
        private ToolStripButton bindingNavigatorAddNewItem;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripSeparator bindingNavigatorSeparator1;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton columnsToolStripButton;
        private ToolStripButton filterToolStripButton;
        private DataGridView dataGridView1;
        private BindingSource bindingSource1;
        private DataSet dataSet1;
        private DataTable dataTable1;
        private DataColumn dataColumn6;
        private DataColumn dataColumn7;
        private ContextMenuStrip LVBrecordsContextMenuStrip;
        private ToolStripMenuItem viewAsGeneric2ToolStripMenuItem;
        private ToolStripMenuItem viewAsImage2ToolStripMenuItem;
        private ToolStripMenuItem viewAsStringToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem loadFromFileToolStripMenuItem;
        private ToolStripMenuItem saveToFileToolStripMenuItem;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer timer2;
        private ToolStripButton bindingNavigatorDeleteItem2;
        private Label label6;
        private ComboBox databasesCB;
        private ToolStripMenuItem connectToAdditionalServerToolStripMenuItem;
        private Label label7;
        private ComboBox destServersCB;
        internal ToolStripButton discoverTSB;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripMenuItem setNULLToolStripMenuItem;
        internal Label tableLabel;
        private ToolStripSeparator toolStripSeparator13;
        internal ToolStripLabel tableLabel1;
        private ToolStripComboBox topCombo;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripComboBox serversCB;
        private ToolStripButton serverMngTSB;
        private ToolStripMenuItem serversManagerToolStripMenuItem;
        private ToolStripMenuItem setBreakpointMI;
        private ToolStripMenuItem clearBreakpointMI;
        private ToolStripMenuItem clearAllMI;
        private ToolStripSeparator toolStripSeparator15;
        public Panel scriptsLeftPanel;
        private ToolStripMenuItem disableBreakPointsMI;
        internal Button checkBadRecords;
        private Label label8;
        private TextBox scriptNameTB;
        private CheckBox createScriptCB;
        private Button scriptNameBT;
        private Label label9;
        private ComboBox stmtMaxRowsCB;
        private Label label10;
        public ComboBox scriptsMaxRowsCB;
        private BackgroundWorker execBw;
        internal ToolStripStatusLabel toolStripStatusLabel0;
        public ImageList loginImageList;
        private BeforeConnected beforeConnection;
        private TimeSpan elapsed;

        /// <summary>
        /// Progress callback handed to every source-server object built below. The type picks one
        /// of three actions: LABEL uses only msg, PBARSET uses only percent, and PBARSTEP uses
        /// neither. Any other type changes no control but still pumps the message loop.
        /// </summary>
        private void SqlConversionHandlerMethod(HandlerType type, int percent, string msg)
        {
            if (type == HandlerType.LABEL)
            {
                // Setting Text alone would wait for the next paint. Refresh repaints the label at
                // once, so the current object name shows while the caller keeps working.
                objName.Text = msg;
                objName.Refresh();
            }
            else if (type == HandlerType.PBARSET)
            {
                // Value goes back to 0 so a new run starts with an empty bar, whatever an earlier
                // run left.
                progressBar1.Value = 0;
                // Here percent acts as a step count, not a percentage. With percent 9, Maximum
                // becomes 10 and Step 1, so the bar is full after ten PBARSTEP calls. PerformStep
                // stops at Maximum, so any further steps keep it full.
                progressBar1.Maximum = percent + 1;
                progressBar1.Step = 1;
            }
            else if (type == HandlerType.PBARSTEP)
            {
                progressBar1.PerformStep();
            }
            // Runs after every call, whatever the type. It lets the form repaint and handle queued
            // input between reports from the source object, so other handlers, such as button
            // clicks, can run while this callback is still on the stack.
            Application.DoEvents();
        }

        /// <summary>
        /// Basic connect: only combo position 1 creates a source object here, an MsSqlServer. It
        /// connects with false as the last argument, where the extended handler passes true.
        /// </summary>
        private void connectToSourceServerBT_Click(object sender, EventArgs e)
        {
            // Called on every click, even when no source object ends up connected.
            SetOwnerCB();

            // Clears the label so a name reported by an earlier run does not stay on screen.
            objName.Text = "";

            if (SourceServerCB.SelectedIndex == 1)
            {
                // A fresh instance on each matching click replaces any earlier source object. It
                // gets the form's callback, so its progress reaches objName and progressBar1.
                sourceServer = new MsSqlServer(new SqlConversionHandler(SqlConversionHandlerMethod));
            }
            // False only when no click has ever created a source object, for example a first click
            // at position 0 or with nothing selected (index -1). In that case nothing connects.
            if (sourceServer != null)
            {
                sourceServer.Connect(importTreeView, serverAddressTB.Text, false);
            }
            // Enabled after every click, whether or not a source object exists or Connect was
            // reached.
            startBT.Enabled = true;
        }

        /// <summary>
        /// Extended connect: picks the source product from the combo position. Index 0 is
        /// veltalinACESourceServer, 1 is MsSqlServer, 2 is MySQLServer and 3 is OracleServer. The
        /// order of the combo items must match these indexes.
        /// </summary>
        private void connectToSourceServerExBT_Click(object sender, EventArgs e)
        {
            // Same sequence as the basic handler: owner combo, label cleared, source object built,
            // connected, start enabled.
            SetOwnerCB();

            objName.Text = "";

            // Each position creates a new object wired to the same callback, so progress from any
            // source type is shown the same way. Indexes outside 0 to 3 leave sourceServer
            // unchanged.
            if (SourceServerCB.SelectedIndex == 1)
            {
                sourceServer = new MsSqlServer(new SqlConversionHandler(SqlConversionHandlerMethod));
            }
            else if (SourceServerCB.SelectedIndex == 0)
            {
                sourceServer = new veltalinACESourceServer(new SqlConversionHandler(SqlConversionHandlerMethod));
            }
            else if (SourceServerCB.SelectedIndex == 2)
            {
                sourceServer = new MySQLServer(new SqlConversionHandler(SqlConversionHandlerMethod));
            }
            else if (SourceServerCB.SelectedIndex == 3)
            {
                sourceServer = new OracleServer(new SqlConversionHandler(SqlConversionHandlerMethod));
            }
            // With an index of -1 or above 3, this still connects whatever source object an
            // earlier click left, or skips Connect if there is none.
            if (sourceServer != null)
            {
                // Passes the import tree and the typed address. The last argument is true here and
                // false in the basic handler.
                sourceServer.Connect(importTreeView, serverAddressTB.Text, true);
            }
            // As in the basic handler, this is enabled regardless of the index or of how Connect
            // ended.
            startBT.Enabled = true;
        }

        /// <summary>
        /// Lets the user pick the path of the generated script. The dialog opens on the current
        /// text box value, and the text box changes only when the dialog returns OK. A new local
        /// dialog is built on each click instead of reusing the form's saveFileDialog1 field.
        /// </summary>
        private void scriptNameBT_Click(object sender, EventArgs e)
        {
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            // Two filter entries. FilterIndex is 1-based, so 1 preselects the .sql entry.
            SaveFileDialog1.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
            SaveFileDialog1.FilterIndex = 1;
            // Seeds the dialog with the current name, so an earlier choice reappears as the
            // default.
            SaveFileDialog1.FileName = scriptNameTB.Text;
            // Restores the process working directory after the dialog closes, so browsing folders
            // here does not move relative paths resolved later in the process.
            SaveFileDialog1.RestoreDirectory = true;
            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Cancel leaves the previous name in place, including an empty one.
                scriptNameTB.Text = SaveFileDialog1.FileName;
            }
        }
    }
}
