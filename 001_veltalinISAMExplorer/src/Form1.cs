/*
 * Browses an ISAM database server in a Windows Forms window: a tree of servers, databases and
 * tables, plus grids for databases, tables, table properties, indexes, segments and fields.
 * Everything works through the shared CurrentConnection, whose Database and Table objects are
 * reused, closed or replaced as the user picks another server, database or table. The usual order
 * is SetCurrentServer, then SetCurrentDb, then SetCurrentTable or an Open*File method, then
 * ReadTableProperties, ReadTableIndexes and ReadTableFields to fill the grids. Each reader catches
 * CTException and hands it to DoException, so one failing step leaves the other grids in place.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using TorraTra.VeltalinDb;
using TorraTra.IsamMtc;
using TorraTra.Helper;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Timers;
using System.Drawing.Imaging;
using System.Reflection;

namespace veltalinISAMExplorer
{
	/// <summary>
	/// The values double as tree-node ImageIndex values and mark what kind of item a node is.
	/// SESSION through FIELD are 0 to 6, 7 is skipped, EXTERNAL is 8 and EXTERNAL_TABLE is 9.
	/// </summary>
	enum Item { SESSION, DATABASE, TABLE, INDEX, SEGMENT, RECORD, FIELD, EXTERNAL = 8, EXTERNAL_TABLE };
	enum Function { REFRESH, DELETE, MODIFY };

	public partial class Form1 : Form, IPlugin
	{
		#region treeView1 events
		#region treeView1 DragOver event handler

		/// <summary>
		/// Handles a file dropped on the database node that DragOver accepted. The path is split
		/// into directory and file name, and both go to the AddTable dialog with the current
		/// connection and database. On OK, the tables under currentTreeNode are reloaded.
		/// </summary>
		private void treeView1_DragDrop(object sender, DragEventArgs e)
		{
			// DragOver already rejects drops unless the target node matches the connected
			// database, but this check also stops a drop when no database is active.
			if(!(CurrentConnection.Database.IsActive()))
			{
                MessageBox.Show(this, "You must select a Database first");
				return;
			}

			// Add the first file name in the drag data.
			string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop, false);
			// Only the first dropped file is used; any other files in the drop are ignored.
			if(fileNames.Length > 0)
			{
				string fileName = fileNames[0];
				string path = System.IO.Path.GetDirectoryName(fileName);
				string table = System.IO.Path.GetFileName(fileName);

				AddTable addTableDialog = new AddTable();
				addTableDialog.Text = "Add Table to " + CurrentConnection.Database.GetName();
				try
				{
					// Centres the dialog over this form. For example, with the form at X=100 and
					// 800 wide, and a dialog 400 wide, X = 100 + 400 - 200 = 300.
					addTableDialog.Location = new Point(
						this.Location.X + this.Size.Width/2 - addTableDialog.Size.Width/2,
						this.Location.Y + this.Size.Height/2 - addTableDialog.Size.Height/2);

					if (addTableDialog.ShowDialog(CurrentConnection, CurrentConnection.Database, path, table) == DialogResult.OK)
					{
						RefreshTree(Item.TABLE, currentTreeNode);
					}
				}
				catch(CTException ctE)
				{
					DoException(ctE);
				}
			}

		}

		/// <summary>
		/// Starts from None so any drop that fails a check is refused. The drop is allowed only for
		/// file data over a DATABASE-icon node whose text equals the connected database's name.
		/// </summary>
		private void treeView1_DragOver(object sender, DragEventArgs e)
		{
			e.Effect = DragDropEffects.None;
			//Check that the drop is in the treeView1 with Database Selected.
			if(e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				// The drag coordinates are in screen space, so they must be converted to client
				// space before hit-testing the tree.
				TreeNode target = treeView1.GetNodeAt(treeView1.PointToClient(new Point(e.X, e.Y)));
				if(target != null && target.ImageIndex == (int)Item.DATABASE && target.Text == CurrentConnection.Database.GetName())
					e.Effect = DragDropEffects.All;
			}
		}
		#endregion
		#endregion

        #region DataGridView/recordsDataGridView Events
        /// <summary>
        /// The loading flag separates column resizes made by code while the grid is filled from
        /// resizes made by the user, so only the user's resizes turn auto-sizing off.
        /// </summary>
        private void recordsDataGridView_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!loading)
            {
                suspendAutoSize = true; // User has decided to start resizing columns. Don't autosize columns anymore.
            }
        }


		#endregion

		#region Discover Toolbar events
		/// <summary>
		/// The toolbar button works as a toggle. Checking it starts discovery, creating the
		/// ServerDiscovery object on first use. Unchecking it stops discovery and drops the object,
		/// so the next check starts with a new one.
		/// </summary>
		private void discoverTSB_Click(object sender, EventArgs e)
		{
			if (discovery == null)
				discovery = new ServerDiscovery(this);

			if (discoverTSB.Checked == true)
			{
				discovery.Discover();
			}
			else
			{
				discovery.StopDiscover();
				discovery = null;
			}
		}
        #endregion

		#region File Menu
		/// <summary>
		/// Registers a table by path without contacting the server. The dialog supplies a name and
		/// a path, and the node stores the path in ToolTipText. ReadTables later reads that text
		/// back to fill the Table Path column for external tables.
		/// </summary>
		private void openExternalMenuItem_Click(object sender, EventArgs e)
		{
			const string DialogTitle = "Open External Table";
			DbForm dialog = new DbForm(true);
			dialog.Text = DialogTitle;
			dialog.EnablePath(true);
			
			dialog.myPath = "";
			dialog.myName = "";
			DialogResult result = dialog.ShowDialog();
			if (result == DialogResult.OK)
			{
				try
				{
					// The External Tables root is created on first use and reused after that, so
					// every external table is a child of one node.
					if (externalTablesTreeNode == null)
					{
						externalTablesTreeNode = new TreeNode("External Tables");
						externalTablesTreeNode.ImageIndex = externalTablesTreeNode.SelectedImageIndex = (int)Item.EXTERNAL;
						treeView1.Nodes.Add(externalTablesTreeNode);
					}
						
					TreeNode tableNode = new TreeNode(dialog.myName);
					tableNode.ToolTipText = dialog.myPath;
					tableNode.ImageIndex = tableNode.SelectedImageIndex = (int)Item.EXTERNAL_TABLE;
					externalTablesTreeNode.Nodes.Add(tableNode);
					externalTablesTreeNode.Expand();
				}
				catch(CTException ctE)
				{
					DoException(ctE);
				}
			}
		}
		#endregion

		/// <summary>
		/// A new offset changes which part of the cached buffer is shown. The grid is therefore
		/// resized before it is repainted.
		/// </summary>
		private void bufferOffset_ValueChanged(object sender, EventArgs e)
		{
			memoryCache.bufferOffset = (int)bufferOffsetUpDown.Value;
			recordsDataGridViewSize();
			recordsDataGridView.Refresh();
		}

		#region Servers methods

		/// <summary>
		/// Reloads the server list after the manager dialog closes with OK, then tries to keep the
		/// previous selection. If no server has the previously shown name, it falls back to a
		/// default.
		/// </summary>
		private void serversManagerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string original = serversCB.Text;

			ServerManager manager = new ServerManager();
			if (manager.ShowDialog(xmlFilename) == DialogResult.OK)
			{
				servers = ACEServers.GetServers();
				serversCB.Items.Clear();
				serversCB.Text = "";
				// The default is the first server, replaced by every later server marked
				// preferred, so the last preferred server wins. For A, B (preferred), C
				// (preferred) the default goes A, then B, then C.
				bool newDefault = true;

				if( servers.Items.Count > 0)
				{
					ACEServer defaultServer = null;
					// Suppresses serversCB_SelectedIndexChanged while the combo is being refilled.
					loadingServers =true;
					foreach (ACEServer server in servers.Items)
					{
						serversCB.Items.Add(server.FriendlyName);
						if (newDefault || server.IsPreferred)
						{
							newDefault = false;
							defaultServer = server;
						}
					}
					loadingServers = false;

					ACEServer serverFound = servers.GetServer(original);
					if (serverFound != null)
					{
						SetCurrentServer(serverFound);
						serversCB.Text = serverFound.FriendlyName;
					}
					else
					{
						if (defaultServer != null)
						{
							// Setting the combo text can raise the selection handler, which
							// already switches servers. Comparing currentServer before and after
							// skips a second SetCurrentServer when that has happened.
							ACEServer previousServer = currentServer;
							serversCB.Text = defaultServer.FriendlyName;
							if (currentServer == previousServer)
								SetCurrentServer(defaultServer);
						}
					}								
				}
			}
		}

		/// <summary>
		/// Builds a new SQL_SESSION Connection from the server's stored settings each time. The old
		/// connection's Database and Table objects are not carried over, so callers must disconnect
		/// first if they need to.
		/// </summary>
		private void SetCurrentServer(ACEServer server)
		{
			currentServer = server;

			CurrentConnection = new Connection(SESSION_TYPE.SQL_SESSION);
			CurrentConnection.ServerName = server.ServerName;
			CurrentConnection.IsamPort = server.IsamPortNumber;
			CurrentConnection.MachineName = server.HostOrIP;
			CurrentConnection.UseIsamPort = server.UsePort;
			CurrentConnection.UserName = server.UserName;
			// The password is wrapped in a StringBuilder; serversCB_SelectedIndexChanged later
			// checks its Length to choose how to log in.
			CurrentConnection.UserPassword = new StringBuilder(server.UserPassword);
			CurrentConnection.SslIsamCert = server.SslIsamCert;
			CurrentConnection.SslIsamMode = server.SslIsamMode;
		}

		/// <summary>
		/// Switches servers when the user picks another entry. If the old connection was active, it
		/// is disconnected, replaced and logged in again. AutoLogin gets true when the new server
		/// has no stored password and false otherwise.
		/// </summary>
		private void serversCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			// This event can fire several times, we only want one :-)
			if (!loadingServers)
			{
				string name = serversCB.SelectedItem.ToString();
				if (name != currentServer.FriendlyName)
				{
					ACEServer serverFound = servers.GetServer(name);

					bool active = CurrentConnection.IsActive();
					if (active)
					{
						Disconnect();
					}
					
					SetCurrentServer(serverFound);

					if (active)
					{
						if (CurrentConnection.UserPassword.Length == 0)
						{
							AutoLogin(true);
						}
						else
						{
							AutoLogin(false);
						}
					}
				}

			}		
		}

		#endregion

		#region Helper Functions
		/// <summary>
		/// Opens a table through Attach(2) instead of by name. The reused table object is closed
		/// first if it is open. The grids are then filled in a fixed order: properties, indexes,
		/// fields, and finally the record grid size.
		/// </summary>
		private void OpenSessionFile()
		{
			try
			{
				if(CurrentConnection.Table == null)
					CurrentConnection.Table = new CTTableEx(CurrentConnection, this);

				if(CurrentConnection.Table.IsActive())
					CurrentConnection.Table.Close();

				// Attach needs a closed table object, which the preceding check ensures.
				CurrentConnection.Table.Attach(2);
				SetTabControlPages(2);
				ReadTableProperties();
				ReadTableIndexes();
				ReadTableFields();
				recordsDataGridViewSize();

				tableGridCaption.Text = "Table : " + CurrentConnection.Table.TableName +
					"  -   ( Database : " + CurrentConnection.Database.GetName() + " )";
			}
			catch(CTException ctE)
			{
				DoException(ctE);
			}
		}

		/// <summary>
		/// Same sequence as OpenSessionFile, but it queries the database's table type first and
		/// attaches with 8 instead of 2.
		/// </summary>
		private void OpenDatabaseFile()
		{
			try
			{
				CurrentConnection.Database.GetTableType();
				if(CurrentConnection.Table == null)
					CurrentConnection.Table = new CTTableEx(CurrentConnection, this);

				if(CurrentConnection.Table.IsActive())
					CurrentConnection.Table.Close();

				CurrentConnection.Table.Attach(8);
				SetTabControlPages(2);
				ReadTableProperties();
				ReadTableIndexes();
				ReadTableFields();
				recordsDataGridViewSize();

				tableGridCaption.Text = "Table : " + CurrentConnection.Table.TableName +
					"  -   ( Database : " + CurrentConnection.Database.GetName() + " )";
			}
			catch(CTException ctE)
			{
				DoException(ctE);
			}

		}

        /// <summary>
        /// Lists the session's databases. The grid is always rebuilt with name and path columns,
        /// and child tree nodes are added only when nodeRebuild is true. Nothing happens when the
        /// connection is inactive.
        /// </summary>
        private void ReadDatabases(TreeNode node, bool nodeRebuild)
		{
			if(CurrentConnection.IsActive())
			{
				// Without a rebuild the tree nodes are kept; the grid is always cleared and refilled.
				if(nodeRebuild)
					node.Nodes.Clear();
				// Formatting for Grid
				sessionGridCaption.Text = "Session Source : " + node.Text;
				sessionDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				sessionDataGridView.Rows.Clear();
				sessionDataGridView.Columns.Clear();
				sessionDataGridView.Columns.Add("column1", "Database Name");
				sessionDataGridView.Columns[0].FillWeight = 50;
                sessionDataGridView.Columns.Add("column2", "Database Path");

				String[] strings = new String[sessionDataGridView.Columns.Count];
				// The server fills these builders in place; a capacity of 256 is the room given
				// for each name and path.
				StringBuilder dbName = new StringBuilder(256);
				StringBuilder path = new StringBuilder(256);
				try
				{
					// FirstDatabase already loads the first entry, so a do-while processes it
					// before NextDatabase moves on. A false result ends the loop and covers the
					// empty case.
					if(CurrentConnection.FirstDatabase(dbName, path))
					{
						do
						{
							if (nodeRebuild)
							{
								TreeNode dbTreeNode = new TreeNode();
								dbTreeNode.ImageIndex=(int)Item.DATABASE;
								dbTreeNode.SelectedImageIndex=(int)Item.DATABASE;
								dbTreeNode.Text=dbName.ToString();
								node.Nodes.Add(dbTreeNode);
							}

                                // The same strings array is refilled for each row.
                                strings[0] = dbName.ToString();
                                strings[1] = path.ToString();
                                sessionDataGridView.Rows.Add(strings);
						}
						while(CurrentConnection.NextDatabase(dbName, path));
					}
				}
				catch(CTException ctE)
				{
					DoException(ctE);
				}
				node.Expand();
			}
		}


		/// <summary>
		/// Lists tables for a database node or the External Tables node. A true bool in node.Tag
		/// marks that child nodes were already built. Later calls only refresh the grid, so the
		/// user's tree expansion is kept.
		/// </summary>
		private void ReadTables(TreeNode node, bool external)
		{
			TreeNode tableNodeDataOnly;
			StringBuilder name = new StringBuilder(256);
			StringBuilder path = new StringBuilder(256);
			this.Cursor=Cursors.WaitCursor;
			try
			{
				sessionDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
				sessionDataGridView.Rows.Clear();
				sessionDataGridView.Columns.Clear();
				DataGridViewColumn  col = new DataGridViewColumn ();
				sessionDataGridView.Columns.Add("column1", "Table Name");
				sessionDataGridView.Columns[0].FillWeight = 50;
				sessionDataGridView.Columns.Add("column2", "Table Path");
				String[] strings = new String[sessionDataGridView.Columns.Count];

				// For external tables the children are the only record of the tables, so they are
				// never cleared.
				if (node.Tag == null || (bool)node.Tag == false)
					if(!external)  
						node.Nodes.Clear();

				if (external)
				{
					// External rows come from the child nodes alone: the name from Text and the
					// path from ToolTipText.
					foreach (TreeNode tableNode in node.Nodes)
					{
						strings[0] = tableNode.Text;
						strings[1] = tableNode.ToolTipText;
						sessionDataGridView.Rows.Add(strings);
					}
				}
				else
				{
					if(CurrentConnection.Database.FirstTable(name, path))
					{
						do
						{
							string pathString = path.ToString();
							// A table counts as a system table when its path contains SQL_SYS. A
							// result of -1 means it does not.
							int veltalinInfo = pathString.IndexOf("SQL_SYS");
							// This reduces to: show every table when showSystemTables is set,
							// otherwise only non-system tables.
							if (showSystemTables || ((!showSystemTables) && veltalinInfo == -1))
							{
								if (node.Tag == null || (bool)node.Tag == false)	// Table wasn't expanded
								{
									tableNodeDataOnly=new TreeNode();
									if (veltalinInfo == -1)	// not a system table
									{
										tableNodeDataOnly.ImageIndex=(int)Item.TABLE;
										tableNodeDataOnly.SelectedImageIndex=(int)Item.TABLE;
									}
									else	// system table
									{
										// System tables get the INDEX icon so they stand out from
										// user tables in the tree.
										tableNodeDataOnly.ImageIndex=(int)Item.INDEX;
										tableNodeDataOnly.SelectedImageIndex=(int)Item.INDEX;
									}
									tableNodeDataOnly.Text=name.ToString();
									node.Nodes.Add(tableNodeDataOnly);

								}
								
								strings[0] = name.ToString();
								strings[1] = path.ToString();
								sessionDataGridView.Rows.Add(strings);
							}
						}
						while(CurrentConnection.Database.NextTable(name, path));
					}

				}
				// Set only after a full listing. If an exception is caught, the next call clears
				// and rebuilds the children.
				node.Tag = (bool)true;
				this.Cursor=Cursors.Default;

			}
			catch(CTException ctE)
			{
				this.Cursor=Cursors.Default;
				DoException(ctE);
			}
		}

		/// <summary>
		/// Connects CurrentConnection to the named database. Null or empty names are ignored.
		/// Switching databases disposes an active table and replaces it with a new table object
		/// bound to the database, then reconnects. The same database is reconnected only if it has
		/// gone inactive. isSqlDb is refreshed whenever a connect happens.
		/// </summary>
		private void SetCurrentDb(string dbName)
		{
			if (dbName != null && dbName.Length > 0)
			{
				try
				{
					if(CurrentConnection.Database.GetName() != dbName)
					{
						// The table object belongs to the old database, so it is disposed before
						// that database is disconnected.
						if(CurrentConnection.Table != null && CurrentConnection.Table.IsActive())
                            CurrentConnection.Table.Dispose();

						CurrentConnection.Table = new CTTableEx(CurrentConnection.Database, this);
						if(CurrentConnection.Database.IsActive())
							CurrentConnection.Database.Disconnect();

						CurrentConnection.Database.Connect(dbName);
						isSqlDb = CurrentConnection.Database.IsSQL();
					}
					else if(!CurrentConnection.Database.IsActive())
					{
						CurrentConnection.Database.Connect(dbName);
						isSqlDb = CurrentConnection.Database.IsSQL();
					}
					// Reached only if no exception was thrown, so a failed connect leaves the
					// caption unchanged.
					sessionGridCaption.Text = "Database : " + dbName;
				}
				catch(CTException ctE)
				{
					DoException(ctE);
				}
			}
		}

		/// <summary>
		/// Opens tableName in the current database, unless that table and database are already
		/// current. Returns true when the table is open or already current. Returns false for a
		/// null or empty name, or after reporting an exception.
		/// </summary>
		private bool SetCurrentTable(string tableName, string db)
		{
			if (tableName != null && tableName.Length > 0)
			{
				try
				{
					if(CurrentConnection.Table.TableName != tableName ||
						CurrentConnection.Database.GetName() != db)
					{
						if(CurrentConnection.Table.IsActive())
							CurrentConnection.Table.Close();
						// A table object used for a system database is replaced instead of reused.
						// Only Close is called for ordinary tables.
						if(CurrentConnection.Table.IsSystemDatabase)
						{
							CurrentConnection.Table.Dispose(); // Must clean up some pointers on exit
							CurrentConnection.Table = new CTTableEx(CurrentConnection.Database, this);
						}

						// The static openCorrupt flag is reset before each open, so a corrupt-open
						// setting from an earlier table does not carry over.
						CTTableEx.openCorrupt=false;
                        CurrentConnection.Table.Open(tableName, OPEN_MODE.NORMAL_OPEN);
						tableGridCaption.Text = "Table : " + tableName +
							"  -   ( Database : " + CurrentConnection.Database.GetName() + " )";

					}
				}
				catch(CTException ctE)
				{
					DoException(ctE);
					return false;
				}
				return true;
			}
			return false;
		}


		/// <summary>
		/// Fills the index grid and the index selector combo, and shows segments for the first
		/// index only. readingTable is true while this runs and false afterwards, even when an
		/// exception was reported.
		/// </summary>
		private void ReadTableIndexes()
		{
			readingTable = true;
			try
			{
				// The default file name for indexes that report no file of their own: the table
				// name plus the index extension.
				string attachedIndex = CurrentConnection.Table.TableName + CurrentConnection.Table.GetIndexExtension();
				string indexName = "";
				int count;
				CTIndex idx = new CTIndex();

				indexGridCaption.Text = "Table : " + CurrentConnection.Table.TableName +
					"  -   ( Database : " + CurrentConnection.Database.GetName() + " )";
				indexDataGridView.Rows.Clear();
				segmentDataGridView.Rows.Clear();
				selectIndexCB.Items.Clear();

				count = CurrentConnection.Table.GetIndexCount();
				for (int i=0; i<count; i++)
				{
					int row = indexDataGridView.Rows.Add();
					idx = CurrentConnection.Table.GetIndex(i);
					String name = idx.GetName();
					selectIndexCB.Items.Add(name);

					// Populate Index grid
                    indexDataGridView["idx_name_col", row].Value = name;

					// An index with no file name inherits the last named file seen. For table cust
					// with extension .idx: index 0 with no file shows cust.idx, index 1 with
					// alt.idx shows alt.idx, and index 2 with no file also shows alt.idx.
					indexName = idx.GetFilename();
					if (indexName != null && indexName.Length > 0)
						attachedIndex = indexName;
					else
						indexName = attachedIndex;

					indexDataGridView["idx_filename_col", row].Value = indexName;

					// Index Key Type mapped to the Key type text via the Data Table
					DataRow[] result = CTKeyTypes.Select("Values = '" +(int)idx.GetKeyType() + "'");
					if (result.Length == 1)
						indexDataGridView["idx_type_col", row].Value = result[0][1].ToString();

					indexDataGridView["idx_len_col", row].Value = idx.GetKeyLength();
					indexDataGridView["idx_dup_col", row].Value = idx.GetDuplicateFlag();
					indexDataGridView["idx_null_col", row].Value = idx.GetNullFlag();
					StringBuilder cndx = new StringBuilder(1024);
					// The conditional-index expression is read only when data-only mode is off;
					// otherwise the column shows an empty string.
					if (!dataOnlyToolStripMenuItem.Checked) 
                        CurrentConnection.Table.GetCndxIndex(i, cndx);
					indexDataGridView["idx_cndx_col", row].Value = cndx.ToString();

					if (i == 0)
						ReadIndexSegments(idx);
				}
				// The internal RECBYT and ROWNUM indexes are offered only in the combo, after the
				// real indexes, and never appear in the index grid.
				if(CurrentConnection.Table.HasRecbyt())
				{
					selectIndexCB.Items.Add("Internal RECBYT Index");
				}
				if(CurrentConnection.Table.HasRowid())
				{
					selectIndexCB.Items.Add("Internal ROWNUM Index");
				}
				// Selects the first entry, which is index 0 when the table has any indexes.
				if(selectIndexCB.Items.Count > 0)
				{
					selectIndexCB.Text = selectIndexCB.Items[0].ToString();
				}
			}
			catch(CTException ctE)
			{
				DoException(ctE);
			}
			readingTable = false;
		}


		/// <summary>
		/// Fills the segment grid for one index. The field name falls back from the full name to
		/// the partial name, then to (Unknown). The mode is split into a descending flag, text for
		/// each flag bit, and a base mode from the low four bits.
		/// </summary>
		private void ReadIndexSegments(CTIndex idx)
		{
			segmentDataGridView.Rows.Clear();
			segmentGridCaption.Text = "Segments for Index : " + idx.GetName();
			int row;
			int count = idx.GetSegmentCount();
			for (int i=0; i<count; i++)
			{
				row = segmentDataGridView.Rows.Add();
				CTSegment seg = idx.GetSegment(i);
				string fname = "(Unknown)";
				try
				{
					fname = seg.GetFieldName();
				}
				catch(CTException)
				{
					try
					{
						fname = seg.GetPartialFieldName();
					}
					catch(CTException)
					{
					}
				}

				segmentDataGridView["seg_name_col", row].Value = fname; 

				SEG_MODE mode = seg.GetMode();
				string fmode = "";
				bool desc ;

				// Mapping the Segment Mode once ANDed is to be converted for display purposes.

				if (((int)mode & 16) == 16)
					desc = true;
				else
					desc = false;

				mode &= unchecked((SEG_MODE)(~16));

				bool explicityExpressable = false;

				if (((int)mode & 32) == 32)
					fmode += "ALTSEG / ";
				if (((int)mode & 64) == 64)
					fmode += "ENDSEG / ";
				if (((int)mode & 128) == 128)
					fmode += "UNCSEG / ";
				if (((int)mode & 256) == 256)
				{
					// 257 means bit 256 together with bit 1. That combination is shown only as
					// SCHSRL: mode is zeroed and explicityExpressable stops any base-mode text
					// from being added. Bit 256 alone is shown as RECBYT.
					if (((int)mode & 257) == 257)
					{
						fmode += "SCHSRL / ";
						mode = (SEG_MODE)0;
						explicityExpressable = true;
					}
					else
						fmode += "RECBYT / ";
				}
				if (((int)mode & 1024) == 1024)
					fmode += "GNXSEG / ";

				// Only the low four bits name the base mode. Bits 32, 64, 128, 256 and 1024 were
				// already written out above. For example, mode 0x44 gives ENDSEG / followed by the
				// CTSegModes text for 4, and 0x12 gives descending true with the text for 2.
				mode &= (SEG_MODE)0x0f;


				DataRow[] result1 = CTSegModes.Select("Values = '" + (int)mode + "'");
				if (!explicityExpressable && result1.Length == 1)
					fmode += result1[0][1].ToString();


				segmentDataGridView["seg_mode_col", row].Value = fmode; // Basic Mode text Lower/Upper/AutoIncrx
				segmentDataGridView["seg_desc_col", row].Value = desc;						// Descend Flaggings
			}
		}

		/// <summary>
		/// Hides the auto-increment, initial value and step columns, and lets column 10 fill the
		/// space they leave.
		/// </summary>
		private void DisableIdentityColumns()
		{
			tableDataGridView.Columns[7].Visible = false; // Auto Increment
			tableDataGridView.Columns[8].Visible = false; // Initial Value
			tableDataGridView.Columns[9].Visible = false; // Step Value
			tableDataGridView.Columns[10].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; // Expand the NameColumn
		}

		/// <summary>
		/// Fills the field grid, one row per field. Columns: 0 name, 1 type text, 2 length, 3
		/// nullable, 4 and 5 precision and scale, 6 offset, 7 to 9 identity details, and 10 the
		/// 1-based field number.
		/// </summary>
		private void ReadTableFields() 
		{

			// Initialize the Record Reading and then check presence of record, indicator
			CTRecord rec = new CTRecord(CurrentConnection.Table);
			try 
			{
				// Moves to the first record so GetFieldOffset can report real offsets. On an empty
				// table this fails and the offsets fall back to running sums.
				rec.First();
			}
			catch 
			{
				// There is no data so don't worry - fields will loop and still get a record count of 0
			}

			try
			{
				tableDataGridView.Rows.Clear();
				String[] strings = new String[tableDataGridView.Columns.Count];
				this.Cursor = Cursors.WaitCursor;
				CTField fld = new CTField();
				int count = CurrentConnection.Table.GetFieldCount();
				long offset = 0;
				int dataType = 0;
				int fieldLength = 0;
				string fieldName = "";

				long incrValue = 0;
				long incrVal = 0;

				// Revised Code to  be backward compatability compliant
				try
				{
					// Returns the identity field's name together with its two numbers, which are
					// shown in columns 8 and 9.
					fieldName = CurrentConnection.Table.GetIdentityFieldDetails(out incrValue, out incrVal);
				}
				catch (EntryPointNotFoundException) // .NET exception
				{
					DisableIdentityColumns();
				}

				// An empty name with no error just means the table has no identity field, so the
				// columns stay visible.
				if (fieldName.Length == 0)
				{
					CTDBRET ret = CurrentConnection.Table.GetError();
					if (ret != CTDBRET.OK)
					{
						DisableIdentityColumns();
					}

				}

				for (int i=0; i<count; i++)
				{
					fld = CurrentConnection.Table.GetField(i);
				
					string name = fld.GetName();
					strings[0] = name;

					// Loop and Populate Auto Increment Columns
					if (name == fieldName)
					{
						strings[7] = "true";
						strings[8] = incrValue.ToString();
						strings[9] = incrVal.ToString();
					}
					else
					{
						strings[7] = "false";
						strings[8] = null;
						strings[9] = null;
					}
							
					dataType = (int)fld.GetType();
					fieldLength = fld.GetLength();
					// Fields of these two type numbers show a blank length. The check uses the raw
					// type before any MapType mapping.
					if (dataType == 170 || dataType == 146)
						strings[2] = "";
					else
						strings[2] = fieldLength.ToString();

					// With fieldTypes set to 2, the raw type is mapped through MapType before the
					// display lookup. Unmatched types are shown as their number.
					if (fieldTypes == 2)
						dataType = MapType(dataType, fieldLength);

					// Field Type - mapped to Meta data in the Data Table
					DataRow[] result = CTTypes.Select("Values = '" + dataType + "'");
					if (result.Length == 1)
						strings[1] = result[0][1].ToString();
					else
						strings[1] = dataType.ToString();

					// The column answers whether nulls are allowed, so a true null flag is shown
					// as No.
					strings[3] = fld.GetNullFlag() ? "No" : "Yes";
							
					if (dataType == 105)
					{
						strings[4] = fld.GetPrecision().ToString();
						strings[5] = fld.GetScale().ToString();
					}
					else
					{
						strings[4] = strings[5] = "-";
					}

					try
					{
						// If the offset query fails, offset keeps the previous field's offset plus
						// its length. For example, with no record and lengths 4 and 10, the fields
						// show offsets 0 and 4.
						offset = rec.GetFieldOffset(i);
					}
					catch
					{
					}

					strings[6] = offset.ToString();
					strings[10] = (i+1).ToString();
					offset += fieldLength;

					tableDataGridView.Rows.Add(strings);
				}
				this.Cursor = Cursors.Default;
			}
			catch (CTException ctE)
			{
				DoException(ctE);
			}

			// Delete the object.
			rec.Dispose();
		}

		/// <summary>
		/// Fills the session grid with Property and Value rows for the current table. These come
		/// from its create mode bits, extensions, extent sizes, pad character and delimiter, and
		/// internal-field support. The record object is disposed in the finally block even when a
		/// CTException is reported.
		/// </summary>
		private void ReadTableProperties()
		{
			CTRecord rec = new CTRecord(CurrentConnection.Table);
			try
			{
				try
				{
					sessionGridCaption.Text = "Table : " + CurrentConnection.Table.TableName +
						"  -   ( Database : " + CurrentConnection.Database.GetName() + " )";
					sessionDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
					sessionDataGridView.Rows.Clear();
					sessionDataGridView.Columns.Clear();
					DataGridViewColumn  col = new DataGridViewColumn ();
					sessionDataGridView.Columns.Add("column1", "Property");
					sessionDataGridView.Columns.Add("column2", "Value");
					String[] strings = new String[sessionDataGridView.Columns.Count];
					CREATE_MODE createMode;

					createMode = CurrentConnection.Table.GetCreateMode();
					sbyte padChar, fieldDelimiter;
					CurrentConnection.Table.GetPadChar(out padChar, out fieldDelimiter);

					strings[0] = "Number of Records";
					try
					{
						// A failed count is shown as Unknown and does not stop the remaining rows.
						strings[1] = rec.GetRecordCount().ToString();
					}
					catch(CTException)
					{
						strings[1] = "Unknown";
					}
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "Datafile Extension";
					strings[1] = CurrentConnection.Table.GetDataExtension();
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "Datafile Extent Size";
					strings[1] = CurrentConnection.Table.GetDataDefaultExtentSize().ToString();
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "Indexfile Extension";
					try
					{
						strings[1] = CurrentConnection.Table.GetIndexExtension();
					}
					catch(CTException ctE)
					{
						DoException(ctE);
					}
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "Indexfile Extent Size";
					strings[1] = CurrentConnection.Table.GetIndexDefaultExtentSize().ToString();
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "Record Length";
					try
					{
						// The record length is read after moving to the first record. A failure to
						// move, such as on an empty table, is ignored.
						rec.First();
					}
					catch(System.Exception){}
					strings[1] = rec.GetRecordLength().ToString();
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "Pad Char";
					strings[1] = padChar.ToString();
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "Field Delimiter";
					strings[1] = fieldDelimiter.ToString();
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "VLENGTH";
					// Each create-mode row tests one bit of createMode, such as 0x0010 for
					// VLENGTH, and shows Yes when that bit is set.
					if (Convert.ToBoolean((int)createMode & 0x0010))
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "PREIMG";
					if (Convert.ToBoolean((int)createMode & 0x0001))
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "TRNLOG";
					if (Convert.ToBoolean((int)createMode & 0x0002))
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "WRITETHRU";
					if (Convert.ToBoolean((int)createMode & 0x0004))
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "CHECKLOCK";
					if (Convert.ToBoolean((int)createMode & 0x0008))
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "CHECKREAD";
					if (Convert.ToBoolean((int)createMode & 0x0080))
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "HUGEFILE";
					if (Convert.ToBoolean((int)createMode & 0x0100))
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "NORECBYT";
					// The NO* rows are phrased as absences, so Yes means the table lacks the
					// feature.
					if (!CurrentConnection.Table.HasRecbyt())
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "NOROWID";
					if (!CurrentConnection.Table.HasRowid())
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "NODELFLD";
					if (!CurrentConnection.Table.HasDelField())
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);
					strings[0] = "NONULFLD";
					if (!CurrentConnection.Table.HasNullFieldSupport())
						strings[1]="Yes";
					else
						strings[1]="No";
					sessionDataGridView.Rows.Add(strings);			
				}
				catch(CTException ctE)
				{
					DoException(ctE);
				}
			}
			finally
			{
				rec.Dispose();
			}


		}


		/// <summary>
		/// Passes the chosen index name to the memory cache, if one exists. When memoryCache is
		/// null the call does nothing.
		/// </summary>
		private void SetTableDefaultIndex(string indexName)
		{
			if (memoryCache != null) 
                memoryCache.SetDefaultIndex(indexName);
		}

		#endregion
	}
}
