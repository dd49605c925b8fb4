/*
 * Runs the explorer window. On construction it loads the saved server list from the user's
 * application data folder, creating the list if it is empty, then fills the server combo and picks
 * a current server. After logon the tree shows the session, its databases and their tables, and
 * the selected table's fields, indexes and records appear on tab pages. Each tree node's
 * ImageIndex doubles as its Item kind, so selection, refresh and page switching all branch on it.
 * The records grid is in virtual mode: cells are pulled from memoryCache on demand and edits are
 * pushed back and committed row by row. Flags such as clearingRows and loading keep the grid
 * handlers off the cache while it is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TorraTra.VeltalinDb;
using TorraTra.Helper;

namespace veltalinISAMExplorer
{
	public partial class Form1 : Form, IPlugin
	{
		/// <summary>
		/// In plugin mode this is called before logon. When it returns values with CommonConnect
		/// set, those values replace the log-on dialog.
		/// </summary>
		private BeforeConnected beforeConnection;
		private string connectString = "";
		private bool IsPlugin = false;

		private Connection CurrentConnection;
		private ACEServer currentServer;
		private veltalinACEServers servers;
		private string xmlFilename = "";
		/// <summary>
		/// True only while the constructor fills serversCB.
		/// </summary>
		private bool loadingServers = false;
		private ServerDiscovery discovery;

		private DataTable CTTypes = new DataTable("CTTypes");
		private DataTable CTKeyTypes = new DataTable("CTKeyTypes");
		private DataTable CTSegModes = new DataTable("CTSegModes");
		private DataTable CTTF = new DataTable("CTTF");
		// 1: the engine's type names, 2: the SQL names, 3: the SQL names in a SQL database.
		private int fieldTypes = 1;
		private bool isSqlDb = false;
		private bool isUnicodeLib = false;
		private bool showSystemTables = false;
		private bool ShowDebugColumns = false;

		/// <summary>
		/// The last selected node. Refresh acts on it, and Disconnect clears it.
		/// </summary>
		private TreeNode currentTreeNode;
		/// <summary>
		/// The one root node that Disconnect leaves in the tree.
		/// </summary>
		private TreeNode externalTablesTreeNode;

		private DataRetriever retriever;
		private Cache memoryCache;
		private int maxColChars = 256;
		private Encoding encoding = Encoding.Default;
		private bool loading = false;
		private bool readingTable = false;
		/// <summary>
		/// True while ClearRecords empties the grid, so CellValueNeeded and RowValidating leave the
		/// cache alone while the grid is being cleared.
		/// </summary>
		private bool clearingRows = false;
		private bool suspendAutoSize = false;
		private bool mustSize = false;
		/// <summary>
		/// Holds the answer to the prompt shown for the first removed row, so the other rows
		/// removed by the same Delete follow that answer.
		/// </summary>
		private bool previousDeleteConfirmed = true;
		private DataGridViewTriState wrap = DataGridViewTriState.False;
		private CellMode oldCellMode = CellMode.STANDARD;
		private int recordsGridClickedColumn = 0;
		private bool dataOnly = false;
		private bool openRaw = false;

		private bool exportMode = false;
		private string dumpOutDir = "";
		private List<string> selectedFiles = new List<string>();

		public Form1()
		{
			InitializeComponent();
			// The tree's images, one for each Item: blank placeholders.
			for (int i = 0; i <= (int)Item.EXTERNAL_TABLE; i++)
				imageList1.Images.Add(new Bitmap(16, 16));
			ToolStripManager.Renderer = new ToolStripProfessionalRenderer(new CustomColorTable());
			// Read once, at construction.
			isUnicodeLib = ctdb.IsUnicodeLib();
			BuildTypesTable();

			string appDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string appDir = @"\TorraTra\Tools\";
			xmlFilename = appDataFolder + appDir + "ACEServers.xml";
			// The folder is created first so the later Save has a folder to write the file into.
			if (!Directory.Exists(appDataFolder + appDir))
			{
				Directory.CreateDirectory(appDataFolder + appDir);
			}
			servers = ACEServers.Load(xmlFilename);
			// An empty list gets one default server, saved at once, so the combo always has an
			// entry and there is always a current server.
			if (servers.Items.Count == 0)
			{
				ACEServer server = new ACEServer();
				server.FriendlyName = "Default Server";
				servers.Items.Add(server);
				ACEServers.Save(servers, xmlFilename);
			}
			// doOnce makes the first server current, and any later server with IsPreferred
			// replaces it, so the last preferred server wins. For example, servers A, B
			// (preferred) and C (preferred) end with C as the current server.
			bool doOnce = true;
			loadingServers = true;
			foreach (ACEServer server in servers.Items)
			{
				serversCB.Items.Add(server.FriendlyName);
				if (doOnce || server.IsPreferred)
				{
					doOnce = false;
					serversCB.Text = server.FriendlyName;
					SetCurrentServer(server);
				}
			}
			loadingServers = false;
			SetTabControlPages((int)Item.SESSION);
		}

		private bool Connected
		{
			// A connection object that exists but is not active counts as not connected.
			get { return CurrentConnection != null && CurrentConnection.IsActive(); }
		}

		private void DoException(CTException err)
		{
			MessageBox.Show(this, "Error Number= " + err.GetErrorCode() + "\nError Message= " + err.GetErrorMsg(), "ERROR",
				MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Logs on to the current server, first asking for its values in the log-on dialog when
		/// showDialog is set, and shows the session in the tree.
		/// </summary>
		private bool AutoLogin(bool showDialog)
		{
			if (Connected)
				return true;
			if (IsPlugin && beforeConnection != null)
			{
				ConnectValues values = beforeConnection();
				// Abort is checked only when CommonConnect is set. A null result, or one without
				// CommonConnect, falls through to the dialog when showDialog is set.
				if (values != null && values.CommonConnect)
				{
					if (values.Abort)
						return false;
					CurrentConnection.ServerName = values.ServerName;
					CurrentConnection.MachineName = values.MachineName;
					CurrentConnection.IsamPort = values.IsamPort;
					// A null or empty port means the ISAM port is not used.
					CurrentConnection.UseIsamPort = !string.IsNullOrEmpty(values.IsamPort);
					CurrentConnection.UserName = values.UserName;
					CurrentConnection.UserPassword = new StringBuilder(values.UserPassword);
					showDialog = false;
				}
			}
			if (showDialog)
			{
				ServerConnect sc = new ServerConnect(ServerConnect.MODE.LOGON);
				sc.ServerName = CurrentConnection.ServerName;
				sc.MachineName = CurrentConnection.MachineName;
				sc.IsamPort = CurrentConnection.IsamPort;
				// ComboIndex 1 means connecting by ISAM port and 0 means not. The dialog's choice
				// is mapped back the same way after OK.
				sc.ComboIndex = CurrentConnection.UseIsamPort ? 1 : 0;
				sc.UserName = CurrentConnection.UserName;
				sc.UserPassword = CurrentConnection.UserPassword.ToString();
				sc.SslIsamMode = CurrentConnection.SslIsamMode;
				sc.SslIsamCert = CurrentConnection.SslIsamCert;
				if (sc.ShowDialog(this) != DialogResult.OK)
					return false;
				CurrentConnection.ServerName = sc.ServerName;
				CurrentConnection.MachineName = sc.MachineName;
				CurrentConnection.IsamPort = sc.IsamPort;
				CurrentConnection.UseIsamPort = (sc.ComboIndex == 1);
				CurrentConnection.UserName = sc.UserName;
				CurrentConnection.UserPassword = new StringBuilder(sc.UserPassword);
				CurrentConnection.SslIsamMode = sc.SslIsamMode;
				CurrentConnection.SslIsamCert = sc.SslIsamCert;
			}
			try
			{
				// The wait cursor is reset in the finally block, on success and on failure alike.
				this.Cursor = Cursors.WaitCursor;
				CurrentConnection.Logon();
				connectString = CurrentConnection.DbEngine;
				statusLabel.Text = "Connected as : " + CurrentConnection.UserName + " to " + connectString;
				TreeNode sessionNode = new TreeNode(connectString);
				sessionNode.ImageIndex = sessionNode.SelectedImageIndex = (int)Item.SESSION;
				// The session node goes to index 0 so it sits above the external tables node.
				// Selecting it raises AfterSelect, which reads the databases.
				treeView1.Nodes.Insert(0, sessionNode);
				treeView1.SelectedNode = sessionNode;
				return true;
			}
			catch (CTException ctE)
			{
				DoException(ctE);
				return false;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Closes the table and the database and logs off; the tree keeps the external tables.
		/// </summary>
		private void Disconnect()
		{
			try
			{
				// Records are cleared first, so the grid stops pulling from the cache before the
				// table closes.
				ClearRecords();
				if (CurrentConnection.Table != null)
				{
					if (CurrentConnection.Table.IsActive())
						CurrentConnection.Table.Close();
					// The table is disposed even when it is not active. It is then set to null, so
					// later handlers see no table.
					CurrentConnection.Table.Dispose();
					CurrentConnection.Table = null;
				}
				if (CurrentConnection.Database.IsActive())
					CurrentConnection.Database.Disconnect();
				if (CurrentConnection.IsActive())
					CurrentConnection.Logout();
			}
			catch (CTException ctE)
			{
				DoException(ctE);
			}
			// The loop runs backwards so RemoveAt does not shift the nodes still to be visited.
			for (int i = treeView1.Nodes.Count - 1; i >= 0; i--)
			{
				if (treeView1.Nodes[i] != externalTablesTreeNode)
					treeView1.Nodes.RemoveAt(i);
			}
			currentTreeNode = null;
			connectString = "";
			statusLabel.Text = "Disconnected";
			sessionDataGridView.Rows.Clear();
			SetTabControlPages((int)Item.SESSION);
		}

		private void ClearRecords()
		{
			clearingRows = true;
			memoryCache = null;
			retriever = null;
			recordsDataGridView.Rows.Clear();
			recordsDataGridView.Columns.Clear();
			clearingRows = false;
		}

		/// <summary>
		/// The pages a node shows: the table's pages for a table, the list of its children
		/// otherwise.
		/// </summary>
		private void SetTabControlPages(int item)
		{
			tabControl1.SuspendLayout();
			// Pages are added only when missing and removed only when present, so a repeated call
			// with the same kind changes nothing. Leaving the table view also drops the cached
			// records.
			bool table = (item == (int)Item.TABLE);
			if (table && !tabControl1.TabPages.Contains(fieldsTabPage))
			{
				tabControl1.TabPages.Add(fieldsTabPage);
				tabControl1.TabPages.Add(indexesTabPage);
				tabControl1.TabPages.Add(recordsTabPage);
			}
			else if (!table && tabControl1.TabPages.Contains(fieldsTabPage))
			{
				tabControl1.TabPages.Remove(fieldsTabPage);
				tabControl1.TabPages.Remove(indexesTabPage);
				tabControl1.TabPages.Remove(recordsTabPage);
				ClearRecords();
			}
			tabControl1.ResumeLayout();
		}

		/// <summary>
		/// Reads a node's children again.
		/// </summary>
		private void RefreshTree(Item item, TreeNode node)
		{
			if (node == null)
				return;
			switch (item)
			{
				case Item.SESSION:
					ReadDatabases(node, true);
					break;
				case Item.DATABASE:
				case Item.TABLE:
					// A table's refresh lists its database's tables again.
					if (node.ImageIndex != (int)Item.DATABASE && node.Parent != null)
						node = node.Parent;
					node.Tag = false;
					ReadTables(node, false);
					break;
				case Item.EXTERNAL:
					ReadTables(node, true);
					break;
			}
		}

		private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
		{
			TreeNode node = e.Node;
			// Called with no sender to open the current table again in the open mode now chosen.
			bool reopen = (sender == null);
			currentTreeNode = node;
			switch ((Item)node.ImageIndex)
			{
				case Item.SESSION:
					SetTabControlPages((int)Item.SESSION);
					ReadDatabases(node, true);
					break;
				case Item.DATABASE:
					SetTabControlPages((int)Item.DATABASE);
					SetCurrentDb(node.Text);
					// Only mode 3 builds the types table again after SetCurrentDb, once for each
					// database selected. The other modes keep the table built at start or on a
					// menu change.
					if (fieldTypes == 3)
						BuildTypesTable();
					ReadTables(node, false);
					break;
				case Item.TABLE:
				case Item.INDEX:
					SetCurrentDb(node.Parent.Text);
					if (reopen && CurrentConnection.Table != null)
					{
						if (CurrentConnection.Table.IsActive())
							CurrentConnection.Table.Close();
						CurrentConnection.Table.TableName = null;
					}
					if (SetCurrentTable(node.Text, node.Parent.Text))
						ShowTable();
					break;
				case Item.EXTERNAL:
					SetTabControlPages((int)Item.DATABASE);
					sessionGridCaption.Text = node.Text;
					ReadTables(node, true);
					break;
				case Item.EXTERNAL_TABLE:
					try
					{
						if (CurrentConnection.Table != null && CurrentConnection.Table.IsActive())
							CurrentConnection.Table.Close();
						// An external table gets a new CTTableEx each time, with its path taken
						// from the node's ToolTipText and its name from its Text.
						CurrentConnection.Table = new CTTableEx(CurrentConnection, this);
						// openCorrupt is static, so it is reset before each external open rather
						// than carried over from an earlier open.
						CTTableEx.openCorrupt = false;
						CurrentConnection.Table.SetPath(node.ToolTipText);
						CurrentConnection.Table.Open(node.Text, OPEN_MODE.NORMAL_OPEN);
						tableGridCaption.Text = "Table : " + node.Text + "  -   ( Path : " + node.ToolTipText + " )";
						ShowTable();
					}
					catch (CTException ctE)
					{
						DoException(ctE);
					}
					break;
			}
		}

		/// <summary>
		/// Shows the open table: its properties, indexes and fields, and its records when their
		/// page is the one shown.
		/// </summary>
		private void ShowTable()
		{
			SetTabControlPages((int)Item.TABLE);
			ReadTableProperties();
			ReadTableIndexes();
			ReadTableFields();
			ClearRecords();
			// Records are read only while their page is showing. Otherwise
			// tabControl1_SelectedIndexChanged reads them when the page is chosen, because
			// ClearRecords left memoryCache null.
			if (tabControl1.SelectedTab == recordsTabPage)
				ShowRecords();
		}

		private void ShowRecords()
		{
			try
			{
				ReadTableRecords(true);
				recordsDataGridViewSize();
			}
			catch (CTException ctE)
			{
				// The flags are reset on failure so the grid handlers do not stay blocked.
				clearingRows = loading = false;
				DoException(ctE);
			}
		}

		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The records page is there only while a table is shown.
			if (tabControl1.SelectedTab == recordsTabPage && memoryCache == null && CurrentConnection.Table != null)
				ShowRecords();
		}

		private void indexDataGridView_SelectionChanged(object sender, EventArgs e)
		{
			if (readingTable || indexDataGridView.CurrentRow == null || CurrentConnection.Table == null)
				return;
			try
			{
				// The grid's row index is used as the table's index number, so the index grid must
				// list the indexes in table order.
				ReadIndexSegments(CurrentConnection.Table.GetIndex(indexDataGridView.CurrentRow.Index));
			}
			catch (CTException ctE)
			{
				DoException(ctE);
			}
		}

		private void selectIndexCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (readingTable || memoryCache == null)
				return;
			SetTableDefaultIndex(selectIndexCB.Text);
			// Repainting makes the visible cells get fetched again from the cache after the
			// default index changes.
			recordsDataGridView.Invalidate();
		}

		#region Records grid
		private void recordsDataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			if (memoryCache == null || clearingRows)
				return;
			RecordsGridColumnTag tag = recordsDataGridView.Columns[e.ColumnIndex].Tag as RecordsGridColumnTag;
			// A column without a tag is read in STANDARD mode, and a truncated value can be
			// flagged only on a tagged column.
			CellMode mode = (tag == null) ? CellMode.STANDARD : tag.ColumnMode;
			bool truncated, isNull;
			// Grid row and column indexes go straight to the cache, so the cache's columns line up
			// with the grid's columns, including the three leading debug columns.
			e.Value = memoryCache.RetrieveCell(e.RowIndex, e.ColumnIndex, true, mode, out truncated, out isNull);
			if (truncated && tag != null)
				tag.Truncated = true;
		}

		private void recordsDataGridView_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			if (memoryCache == null)
				return;
			try
			{
				// Any exception from SaveCell is shown in a message box and not rethrown.
				memoryCache.SaveCell(e.RowIndex, e.ColumnIndex, e.Value, true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Error");
			}
		}

		private void recordsDataGridView_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (memoryCache == null || clearingRows || !memoryCache.IsPending(e.RowIndex))
				return;
			// Retry cancels validation, which keeps the user on the row. OK recounts the rows. Any
			// other result drops the pending row and reads the records again. Both follow-ups are
			// deferred with BeginInvoke until the grid has finished its validation event.
			DialogResult res = memoryCache.CommitRow(e.RowIndex);
			if (res == DialogResult.Retry)
			{
				e.Cancel = true;
			}
			else if (res != DialogResult.OK)
			{
				memoryCache.CancelRow(e.RowIndex);
				BeginInvoke(new Action<bool>(ReadTableRecords), false);
			}
			else
			{
				BeginInvoke(new MethodInvoker(RecordsCountChanged));
			}
		}

		private void recordsDataGridView_CancelRowEdit(object sender, QuestionEventArgs e)
		{
			if (memoryCache != null && recordsDataGridView.CurrentCell != null)
				memoryCache.CancelRow(recordsDataGridView.CurrentCell.RowIndex);
		}

		/// <summary>
		/// Delete key on selected rows: asked once for them all, then each record is deleted.
		/// </summary>
		private void recordsDataGridView_OnRowRemoved(DataGridViewRow row, bool first)
		{
			// The grid's new-record placeholder row has no record to delete.
			if (memoryCache == null || row.IsNewRow)
				return;
			// The prompt is shown only for the first row removed by one Delete.
			if (first)
			{
				previousDeleteConfirmed = MessageBox.Show(this, "Delete the selected records ?", "Delete",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
				if (previousDeleteConfirmed)
					BeginInvoke(new MethodInvoker(RecordsCountChanged));
			}
			if (previousDeleteConfirmed)
				memoryCache.DeleteRow(row.Index);
		}

		/// <summary>
		/// After records were added or deleted: the rows counted again and read again.
		/// </summary>
		private void RecordsCountChanged()
		{
			if (memoryCache == null)
				return;
			loading = true;
			memoryCache.Clear();
			int count = retriever.UpdatedRowCount;
			// The extra row is the grid's new-record row. A negative UpdatedRowCount falls back to
			// ReadRows: for example, -1 with 40 rows read gives a RowCount of 41.
			recordsDataGridView.RowCount = (count >= 0 ? count : memoryCache.ReadRows) + 1;
			recordsDataGridView.Invalidate();
			loading = false;
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			// The timer is one-shot and stops itself. It applies the wrap mode, then sizes the
			// grid once if a resize was requested and auto-sizing is not suspended.
			timer2.Stop();
			recordsDataGridView.DefaultCellStyle.WrapMode = wrap;
			if (mustSize && !suspendAutoSize)
			{
				mustSize = false;
				recordsDataGridViewSize();
			}
		}
		#endregion

		#region Menus
		private void connect_Click(object sender, EventArgs e)
		{
			AutoLogin(true);
		}

		private void disconnect_Click(object sender, EventArgs e)
		{
			Disconnect();
		}

		private void refresh_Click(object sender, EventArgs e)
		{
			if (currentTreeNode != null)
				RefreshTree((Item)currentTreeNode.ImageIndex, currentTreeNode);
		}

		private void openSessionFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenSessionFile();
			ShowFileRecords();
		}

		private void openDatabaseFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenDatabaseFile();
			ShowFileRecords();
		}

		private void ShowFileRecords()
		{
			ClearRecords();
			if (CurrentConnection.Table != null && tabControl1.SelectedTab == recordsTabPage)
				ShowRecords();
		}

		private void showSystemTablesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			showSystemTables = showSystemTablesToolStripMenuItem.Checked;
			if (currentTreeNode != null && currentTreeNode.ImageIndex == (int)Item.DATABASE)
				RefreshTree(Item.DATABASE, currentTreeNode);
		}

		private void showDebugColumnsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowDebugColumns = showDebugColumnsToolStripMenuItem.Checked;
			// Columns 0 to 2 are the debug columns, so they are toggled only when the grid has at
			// least three columns.
			if (recordsDataGridView.Columns.Count > 2)
			{
				for (int i = 0; i < 3; i++)
					recordsDataGridView.Columns[i].Visible = ShowDebugColumns;
			}
		}

		private void fieldTypesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem item = (ToolStripMenuItem)sender;
			foreach (ToolStripMenuItem other in fieldTypesToolStripMenuItem.DropDownItems)
				other.Checked = (other == item);
			// Each menu item's Tag holds its mode (1, 2 or 3). Unchecking the others keeps exactly
			// one item checked.
			fieldTypes = Convert.ToInt32(item.Tag);
			BuildTypesTable();
			// Only the fields grid is read again; the records are left as they are.
			if (CurrentConnection.Table != null && CurrentConnection.Table.IsActive())
				ReadTableFields();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			About about = new About();
			Icon ico = GetImages();
			if (ico != null)
				about.Bmp = ico.ToBitmap();
			about.Product = "ISAM Explorer";
			about.ShowDialog(this);
		}

		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Discovery is stopped before the session is closed.
			if (discovery != null)
				discovery.StopDiscover();
			if (Connected)
				Disconnect();
		}
		#endregion

		/// <summary>
		/// A server that answered the discovery: added to the servers, once.
		/// </summary>
		internal void AddDiscoveredServer(string port, string host)
		{
			// The id has the form port@host, so port 5597 on host srv1 gives "5597@srv1". It also
			// becomes the friendly name, and a server that GetServer finds by that id is not added
			// again.
			string id = port + "@" + host;
			if (servers.GetServer(id) != null)
				return;
			ACEServer server = new ACEServer();
			server.FriendlyName = id;
			server.UsePort = true;
			server.IsamPortNumber = port;
			server.HostOrIP = host;
			servers.Items.Add(server);
			// The server is added to the list and the combo only; nothing here saves it to the
			// file.
			serversCB.Items.Add(id);
		}
	}
}
