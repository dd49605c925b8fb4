/*
 * Copies database objects from a chosen source server into a destination server, or into a SQL
 * script file, and drives this from a Windows Forms form. The start handler walks the checked
 * nodes of the import tree one database at a time: it optionally creates the database, then runs
 * the table passes (schema read, type mapping and creation, row copy, keys, indexes, foreign
 * keys), then views, then synonyms. Progress goes through SqlConversionHandlerMethod as PBARSET,
 * PBARSTEP and LABEL calls. The stop button sets stopConversion, which every loop polls right
 * after Application.DoEvents. Other handlers fill the import tree on demand, spread check marks
 * through it, and keep the destination, owner and database combos in step with the chosen source
 * provider.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
	public partial class Form1 : Form, TorraTra.Helper.IPlugin
	{
		/// <summary>
		/// Runs one whole conversion synchronously on the UI thread. Every abort path jumps to
		/// LABEL1, which writes the final commit, closes the script, resets progress and re-enables
		/// the controls.
		/// </summary>
		private void startBT_Click(object sender, EventArgs e)
		{
			// Created only in script mode and otherwise stays null; it is handed to the
			// destination server and to CopyRows.
			StreamWriter myWriter = null;
			

			if( sourceServer == null ) return;
			bool found=false;
			// Counts objects written to the script across all passes and databases. Each time it
			// reaches 100 an intermediate "commit;" is emitted and it restarts from 0, so the
			// 100th created table triggers one.
			int commitCount=0;

			// Reset for each run; the destination server and CopyRows append to it, and it is
			// shown in a dialog at the end.
			warnings = new StringBuilder();

			// Bound to the source server's StopConversion; false clears any earlier stop request,
			// and stopBT_Click passes true.
			Stop = new StopConversion(sourceServer.StopConversion);
			Stop(false);
			
			stopConversion = false;
			// Disables the inputs and enables the stop button for the length of the run.
			SetControls(false);

			DialogResult result;

			if( createScriptCB.Checked ) {
				if (File.Exists(scriptNameTB.Text)) {
					result = MessageBox.Show("A script file with the same name already exist.\n\nDo you want to replace the existing file ?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if(result == DialogResult.No) {
						// Declining the overwrite jumps to the cleanup with no writer open, so no
						// completion message is shown.
						goto LABEL1;
					}
				}

				// Creates the file, or truncates it if it already exists.
				myWriter = new StreamWriter(scriptNameTB.Text);
			}


			// A new destination server object is built for each run from the owner,
			// stop-on-errors, lowercase and script options and the writer. All later create calls
			// go through it.
			fcServer = new veltalinACEDestServer( new SqlConversionHandler(SqlConversionHandlerMethod), tableOwnerCB.Text, stopOnErrorsCB.Checked, convertToLowerCB.Checked, createScriptCB.Checked, myWriter);

			// A PBARSET of 0 resets the progress bar before any work starts.
			SqlConversionHandlerMethod(HandlerType.PBARSET, 0, "");

			
			if (importTreeView.Nodes.Count > 0)
			{
				// When the shared connection is not in autocommit mode, the user must accept that
				// pending work will be committed. Answering No returns at once, closing the writer
				// itself because LABEL1 is not reached.
				if(!autoCommit) {
					result = MessageBox.Show("Warning : All operations will be automatically committed.\n\nIf you have pending operations please Commit or Rollback them before proceding.\n\nDo you want to proceed ?", "Import / Convert", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
					if(result == DialogResult.No) {
						if( myWriter != null) myWriter.Close();
						SetControls(true);
						return;
					}
					else {
						if( conn.Transaction != null )
							conn.Transaction.Commit();
					}
				}
				
				// The children of the root node are the source databases.
				TreeNode root = importTreeView.Nodes[0];
				if (root != null)
				{
					foreach (TreeNode databasenode in root.Nodes)
					{
						// If the combo still reads "Source Database", each source database is
						// imported under its own name; otherwise every source database goes to the
						// one database named in the combo.
						string databaseName = databasesCB.Text;
						if (databaseName == "Source Database")
							databaseName = databasenode.Text;


						// DoEvents lets a stop click be processed during this long loop; the flag
						// is tested straight after.
						Application.DoEvents();

						if (stopConversion) {
							goto LABEL1;
						}

						string connString = "";

						// Looks up the destination server by the ServerID text in the combo. The
						// connection string adds Port and Server only when they are non-empty; for
						// an empty port it starts with "Server=" and ends with ";Pooling=false".
						foreach (Server server in treeView1.Servers)
						{
							if (server.ServerID == destServersCB.Text)
							{
								if (!server.IsConnected)
								{
									MessageBox.Show("No connection has been made to the destination server.\n\nPlease connect before continuing.", "Convert / Import");
									goto LABEL1;
								}

								if (server.Port.Length > 0)
									connString = "Port=" + server.Port + ";";

								if (server.ServerName.Length > 0)
									connString = connString + "Server=" + server.ServerName + ";";

								connString = connString + "Database=" + databaseName;
								connString = connString + ";UID=" + server.LoggedUser + ";PWD=" + server.Password + ";Pooling=false";

								break;
							}
						}

						// If no server matches, the string stays empty and this database is
						// skipped without a message.
						if (connString.Length > 0)
						{
							using (VeltalinSqlConnection destConnection = new VeltalinSqlConnection(connString))
							{
								#region create db
								// The database is created through the shared conn, not
								// destConnection, and only when its node is checked, the create
								// option is on and no script is being written. Single quotes in
								// the name are doubled inside the literal.
								if( databasenode.Checked && createDbCB.Checked && !createScriptCB.Checked) {
									SqlConversionHandlerMethod(HandlerType.LABEL, 0, "Creating Database : " + databaseName);

									string cmd = "call fc_create_db('" + databaseName.Replace("'", "''") + "')";
									VeltalinSqlCommand command = conn.CreateCommand(cmd);

									Cursor = Cursors.AppStarting;
									try
									{
										command.ExecuteNonQuery();
									}
									catch (VeltalinSqlException ex) {
										// This error number is reported as "already exist". Any
										// answer other than No carries on into the existing
										// database.
										if (ex.ErrorNumber == -17019) {
											if (ShowExceptionEx("Database \"" + databaseName + "\" already exist") != DialogResult.No) {

											}
											else {
												SetControls(true);
												goto LABEL1;
											}
										}
										else {
											if (ShowExceptionEx(ex) == DialogResult.No) {
												SetControls(true);
												goto LABEL1;
											}
										}
									}
									finally {
										Cursor = Cursors.Default;
									}
								}
								#endregion

								Application.DoEvents();
								if (stopConversion)
								{
									goto LABEL1;
								}
								
								
								// Unchecked database nodes open no connection, so found stays
								// false when nothing is checked.
								if(databasenode.Checked)
								{
									try
									{
										destConnection.Open();
									}
									catch (VeltalinSqlException ex) {
										MessageBox.Show(ex.Message, "Failed To Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
										goto LABEL1;
									}
									finally
									{
										Cursor = Cursors.Default;
									}

									// Records that at least one database reached the import stage;
									// it chooses the final message.
									found=true;

									Cursor = Cursors.AppStarting;
									List<TableSchema> tableSchemas = new List<TableSchema>();
									
									// One source connection per database, disposed in the outer
									// finally after the tables, views and synonyms are done.
									IDbConnection sourceConnection = sourceServer.GetConnection(serverAddressTB.Text, databasenode.Text);
							
									try
									{
										try
										{
											sourceConnection.Open();
										}
										catch (Exception ex) {
											MessageBox.Show(ex.Message, "Failed To Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
											goto LABEL1;
										}

										int count = 0;

										// Nodes[0], [1] and [2] are the Tables, Views and Synonyms
										// category nodes built by importTreeView_AfterSelect. Each
										// category runs only if its option and its node are both
										// checked.
										if (importTablesCB.Checked && databasenode.Nodes.Count > 0 && databasenode.Nodes[0].Checked) {
											TreeNode tablesNode = databasenode.Nodes[0];

											try
											{
												foreach (TreeNode tableNode in tablesNode.Nodes)
												{
													if (tableNode.Checked)
													{
														count++;
													}
												}

												// The bar maximum is the number of checked tables,
												// but PBARSTEP below is called for every table node.
												SqlConversionHandlerMethod(HandlerType.PBARSET, count, "");


												// First pass: reads a schema for each checked table.
												// On a source SqlException, Yes skips that table and
												// No aborts the run.
												foreach (TreeNode tableNode in tablesNode.Nodes)
												{
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													if (tableNode.Checked)
													{
														try
														{
															SqlConversionHandlerMethod(HandlerType.LABEL, 0, "Creating Schema for Table " + tableNode.Text);
															// The destination's IsUnicodeServer flag is passed
															// so the schema is read with the destination's
															// character handling.
															TableSchema tableSchema = sourceServer.CreateTableSchema(sourceConnection, tableNode.Text, conn.IsUnicodeServer);
															tableSchemas.Add(tableSchema);
														}
														catch (SqlException ex)
														{
															if (this.ShowSqlException(ex) == DialogResult.No) goto LABEL1;
														}
													}

													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}


												// Each later pass walks the same schema list in the
												// same order and finishes before the next starts. So
												// every table exists before rows are copied, and
												// keys exist before foreign keys point at them.
												SqlConversionHandlerMethod(HandlerType.PBARSET, tableSchemas.Count, "");

												foreach (TableSchema tableSchema in tableSchemas)
												{
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													try
													{
														// SetDataTypes maps the column types for the
														// destination.
														sourceServer.SetDataTypes(tableSchema);
													}
													catch (ApplicationException ex)
													{
														// A data type mapping error only shows a message;
														// the table is still passed to AddVeltalinACETable
														// after it.
														MessageBox.Show(ex.Message + " in table : " + tableSchema.TableName, "Error");
													}

													if (createTableCB.Checked)
													{
														// A false return from table creation ends the whole
														// run.
														if (!fcServer.AddVeltalinACETable(destConnection, tableSchema)) {
															goto LABEL1;
														}
														if( createScriptCB.Checked) {
															commitCount++;
															if( commitCount >= 100) {
																commitCount = 0;
																myWriter.WriteLine("commit;");
																myWriter.WriteLine();
															}
														}
													}

													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}

												// An end-of-pass commit is written whatever the
												// counter holds. The counter is not reset, so the
												// next intermediate commit may come sooner.
												if( createScriptCB.Checked) {
													myWriter.WriteLine("commit;");
													myWriter.WriteLine();
												}


												SqlConversionHandlerMethod(HandlerType.PBARSET, tableSchemas.Count, "");

												foreach (TableSchema tableSchema in tableSchemas)
												{
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													// Tables whose CreationFailed is set are skipped in
													// the row copy and in every constraint pass.
													if (copyRowsCB.Checked && !tableSchema.CreationFailed)
													{
														// The insert command built on the destination is
														// used by CopyRows, which reads the source rows and
														// writes them to the destination or to the script. A
														// false return aborts the run.
														VeltalinSqlCommand selectCommand = fcServer.BuildInsertCommand(destConnection, tableSchema, createScriptCB.Checked );
														if( ! sourceServer.CopyRows(sourceConnection, destConnection, selectCommand, tableSchema, conn.IsUnicodeServer, warnings, createScriptCB.Checked, myWriter)) {
															goto LABEL1;
														}
														if( createScriptCB.Checked) {
															commitCount++;
															if( commitCount >= 100) {
																commitCount = 0;
																myWriter.WriteLine("commit;");
																myWriter.WriteLine();
															}
														}
													}
												}

												if( createScriptCB.Checked) {
													myWriter.WriteLine("commit;");
													myWriter.WriteLine();
												}



												SqlConversionHandlerMethod(HandlerType.PBARSET, tableSchemas.Count, "");

												foreach (TableSchema tableSchema in tableSchemas)
												{
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													// Primary, unique and check constraints are created
													// in that order; a false from any of them aborts the
													// run.
													if (createPKCB.Checked && !tableSchema.CreationFailed)
													{
														if (!fcServer.CreatePK(destConnection, tableSchema, warnings)) {
															goto LABEL1;
														}
														if (!fcServer.CreateUK(destConnection, tableSchema, warnings)) {
															goto LABEL1;
														}
														if (!fcServer.CreateCheck(destConnection, tableSchema, warnings)) {
															goto LABEL1;
														}
														if( createScriptCB.Checked) {
															commitCount++;
															if( commitCount >= 100) {
																commitCount = 0;
																myWriter.WriteLine("commit;");
																myWriter.WriteLine();
															}
														}
													}

													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}

												if( createScriptCB.Checked) {
													myWriter.WriteLine("commit;");
													myWriter.WriteLine();
												}


												SqlConversionHandlerMethod(HandlerType.PBARSET, tableSchemas.Count, "");

												foreach (TableSchema tableSchema in tableSchemas)
												{
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													if (createIndexesCB.Checked && !tableSchema.CreationFailed)
													{
														if (!fcServer.CreateIndexes(destConnection, tableSchema, warnings)) {
															goto LABEL1;
														}
														if( createScriptCB.Checked) {
															commitCount++;
															if( commitCount >= 100) {
																commitCount = 0;
																myWriter.WriteLine("commit;");
																myWriter.WriteLine();
															}
														}
													}

													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}

												if( createScriptCB.Checked) {
													myWriter.WriteLine("commit;");
													myWriter.WriteLine();
												}



												SqlConversionHandlerMethod(HandlerType.PBARSET, tableSchemas.Count, "");

												foreach (TableSchema tableSchema in tableSchemas)
												{
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													// The foreign-key pass uses the same createPKCB
													// option as the primary-key pass.
													if (createPKCB.Checked && !tableSchema.CreationFailed)
													{
														if (!fcServer.CreateFK(destConnection, tableSchema, warnings)) {
															goto LABEL1;
														}
														if( createScriptCB.Checked) {
															commitCount++;
															if( commitCount >= 100) {
																commitCount = 0;
																myWriter.WriteLine("commit;");
																myWriter.WriteLine();
															}
														}
													}

													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}
											}
											catch (VeltalinSqlException ex) {
												if (ShowExceptionEx(ex) == DialogResult.No) {
													goto LABEL1;
												}
											}
											finally
											{
												Cursor = Cursors.Default;
											}
										}

										if( createScriptCB.Checked) {
											myWriter.WriteLine("commit;");
											myWriter.WriteLine();
										}

										// Views follow the same two-step shape: read the checked
										// schemas, then create each one on the destination.
										if (importViewsCB.Checked && databasenode.Nodes.Count > 0 && databasenode.Nodes[1].Checked) {
											TreeNode viewsNode = databasenode.Nodes[1];
											List<ViewSchema> viewSchemas = new List<ViewSchema>();

											try{
												SqlConversionHandlerMethod(HandlerType.PBARSET, viewsNode.Nodes.Count, "");

												foreach (TreeNode viewNode in viewsNode.Nodes) {
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													if (viewNode.Checked) {
														try {
															ViewSchema viewSchema = sourceServer.CreateViewSchema(sourceConnection, viewNode.Text);
															viewSchemas.Add(viewSchema);
														}
														catch (SqlException ex) {
															if (this.ShowSqlException(ex) == DialogResult.No) goto LABEL1;
														}
													}
													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}

												SqlConversionHandlerMethod(HandlerType.PBARSET, viewSchemas.Count, "");

												foreach (ViewSchema viewSchema in viewSchemas) {
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													// A failed view creation asks the user; Yes
													// continues with the next view.
													if( ! fcServer.CreateView(destConnection, viewSchema, warnings)) {
														if(ShowExceptionEx("Create View Error") == DialogResult.No) {
															goto LABEL1;
														}
													}
													if( createScriptCB.Checked) {
														commitCount++;
														if( commitCount >= 100) {
															commitCount = 0;
															myWriter.WriteLine("commit;");
															myWriter.WriteLine();
														}
													}
													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}
											}
											catch (VeltalinSqlException ex) {
												if (ShowExceptionEx(ex) == DialogResult.No) {
													goto LABEL1;
												}
											}
											finally
											{
												Cursor = Cursors.Default;
											}
										}

										if( createScriptCB.Checked) {
											myWriter.WriteLine("commit;");
											myWriter.WriteLine();
										}

										// importSynCB is unchecked and disabled for the MySQL
										// source, for which importTreeView_AfterSelect builds no
										// Synonyms node.
										if (importSynCB.Checked && databasenode.Nodes.Count > 0 && databasenode.Nodes[2].Checked) {
											TreeNode synonymsNode = databasenode.Nodes[2];
											List<SynonymSchema> synonymSchemas = new List<SynonymSchema>();

											try {
												SqlConversionHandlerMethod(HandlerType.PBARSET, synonymsNode.Nodes.Count, "");

												foreach (TreeNode synonymNode in synonymsNode.Nodes) {
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													if (synonymNode.Checked) {
														try {
															SynonymSchema synonymSchema = sourceServer.CreateSynonymSchema(sourceConnection, synonymNode.Text);
															synonymSchemas.Add(synonymSchema);
														}
														catch (SqlException ex) {
															if (this.ShowSqlException(ex) == DialogResult.No) goto LABEL1;
														}
													}
													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}

												SqlConversionHandlerMethod(HandlerType.PBARSET, synonymSchemas.Count, "");

												foreach (SynonymSchema synonymSchema in synonymSchemas) {
													Application.DoEvents();

													if (stopConversion) {
														goto LABEL1;
													}

													if( ! fcServer.CreateSynonym(destConnection, synonymSchema, warnings)) {
														if(ShowExceptionEx("Create Synonym Error") == DialogResult.No) {
															goto LABEL1;
														}
													}
													if( createScriptCB.Checked) {
														commitCount++;
														if( commitCount >= 100) {
															commitCount = 0;
															myWriter.WriteLine("commit;");
															myWriter.WriteLine();
														}
													}
													SqlConversionHandlerMethod(HandlerType.PBARSTEP, 0, "");
												}
											}
											catch(VeltalinSqlException ex) {
												if(ShowExceptionEx(ex) == DialogResult.No) {
													goto LABEL1;
												}
											}
											finally {
												Cursor = Cursors.Default;
											}
										}
									}
									finally { if( sourceConnection != null) sourceConnection.Dispose(); }
								}
							}
						}
					}
				}
			}

			// All warnings gathered during the run are shown in one dialog.
			if (warnings.Length > 0)
			{
				Warnings warningDlg = new Warnings(Warnings.Type.Warning);
				warningDlg.textBox.Text = warnings.ToString();
				warningDlg.ShowDialog();
			}


			// In script mode the message says the script was created, and creating a database adds
			// a hint to change database.
			if(found) {
				string msg = "Conversion completed.";
				if( createScriptCB.Checked) {
					msg = "Script successfully created.";
				}
				if( createDbCB.Checked) {
					msg = msg + "\n\nYou may need to \"Change Database\" to see the imported objects";
				}
				MessageBox.Show(msg, "Convert / Import");
			}
			else {
				MessageBox.Show("No checked items found - Nothing to Convert", "Convert / Import");
			}

			// Reached both after normal completion and by every goto. It writes a last commit and
			// closes the script when one is open.
			LABEL1:

			if( createScriptCB.Checked && myWriter != null) {
				myWriter.WriteLine("commit;");
				myWriter.WriteLine();
				myWriter.Close();
			}

			SqlConversionHandlerMethod(HandlerType.LABEL, 0, "Conversion Finished");
			SqlConversionHandlerMethod(HandlerType.PBARSET, 0, "");

			SetControls(true);
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Sets the flag polled by the conversion loops and tells the source server to stop. The
		/// loop sees the flag after its next DoEvents.
		/// </summary>
		private void stopBT_Click(object sender, EventArgs e)
		{
			stopConversion = true;
			Stop(true);
			SetControls(true);
		}

		/// <summary>
		/// Shown for errors raised while reading the source; the caller treats Yes as skip and
		/// continue, and No as abort.
		/// </summary>
		internal DialogResult ShowSqlException(SqlException ex)
		{
			return MessageBox.Show(this,"Error : " + ex.ErrorCode + "\n\nDescription : " + ex.Message + "\n\nDo you want to proceed ?", "Foreign Server Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Shows the destination error number and message; the caller aborts only on No.
		/// </summary>
		internal DialogResult ShowExceptionEx(VeltalinSqlException ex)
		{
			return MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage + "\n\nDo you want to proceed ?", "c-treeACE Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Shown when a create call returns false or a database already exists; the caller aborts
		/// only on No.
		/// </summary>
		internal DialogResult ShowExceptionEx(string error)
		{
			return MessageBox.Show(error + "\n\nDo you want to proceed ?", "c-treeACE Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// A level-1 node is a source database. Its children are rebuilt every time it is selected,
		/// which discards earlier check marks beneath it.
		/// </summary>
		private void importTreeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (e.Node.Level == 1)
			{
				e.Node.Nodes.Clear();
				
				TreeNode tablesNode = e.Node.Nodes.Add("Tables");
				tablesNode.ImageIndex = tablesNode.SelectedImageIndex = 3;

				TreeNode viewsNode = e.Node.Nodes.Add("Views");
				viewsNode.ImageIndex = viewsNode.SelectedImageIndex = 9;

				TreeNode synonymsNode = null;

				// Sources that are MySQLServer get no Synonyms category, so synonymsNode stays
				// null for them.
				if (!(sourceServer is MySQLServer))
				{
					synonymsNode = e.Node.Nodes.Add("Synonyms");
					synonymsNode.ImageIndex = synonymsNode.SelectedImageIndex = 23;
				}

				// Tables, views and synonyms are read by server address and database name. If one
				// read fails, the error is shown, the nodes added so far remain, and the node is
				// still expanded.
				try
				{
					List<string> tableList = sourceServer.ReadServerTables(serverAddressTB.Text, e.Node.Text);
					foreach (string table in tableList)
					{
						TreeNode node = tablesNode.Nodes.Add(table);
						node.ImageIndex = node.SelectedImageIndex = 4;

					}

					List<string> viewsList = sourceServer.ReadServerViews(serverAddressTB.Text, e.Node.Text);
					foreach (string view in viewsList)
					{
						TreeNode node = viewsNode.Nodes.Add(view);
						node.ImageIndex = node.SelectedImageIndex = 10;
					}

					if (!(sourceServer is MySQLServer))
					{
						List<string> synonymsList = sourceServer.ReadServerSynonyms(serverAddressTB.Text, e.Node.Text);
						foreach (string synonym in synonymsList)
						{
							TreeNode node = synonymsNode.Nodes.Add(synonym);
							node.ImageIndex = node.SelectedImageIndex = 24;
						}
					}

				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, "Failed To Connect", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}


				e.Node.Expand();
			}
		}

		/// <summary>
		/// Check changes made in code raise AfterCheck with TreeViewAction.Unknown. Filtering them
		/// out stops the cascading Checked assignments below from re-entering this handler.
		/// </summary>
		private void importTreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if(e.Action != TreeViewAction.Unknown )
			{
				// Checking a database that was never selected loads its children first, so the
				// check can cascade to them.
				if (e.Node.Level == 1 && e.Node.Nodes.Count == 0)
				{
					this.importTreeView_AfterSelect(sender, e);
				}

				// Checking or unchecking a category or an object node sets every ancestor up to
				// the database node to checked.
				if (e.Node.Level == 2)
				{
					e.Node.Parent.Checked = true;
				}
				if (e.Node.Level == 3)
				{
					e.Node.Parent.Checked = true;
					e.Node.Parent.Parent.Checked = true;
				}

				if (e.Node.Nodes.Count > 0)
				{
					this.CheckAllImportChildNodes(e.Node, e.Node.Checked);
				}
			}
		}

		/// <summary>
		/// Sets the direct children to the given state and hands any deeper children to
		/// CheckAllChildNodes.
		/// </summary>
		private void CheckAllImportChildNodes(TreeNode treeNode, bool nodeChecked)
		{
			foreach (TreeNode node in treeNode.Nodes)
			{
				node.Checked = nodeChecked;
				if (node.Nodes.Count > 0)
				{
					this.CheckAllChildNodes(node, nodeChecked);
				}
			}
		}

		/// <summary>
		/// The stop button is always the opposite of the start button, so only one of them can be
		/// used at a time.
		/// </summary>
		private void SetControls(bool enable)
		{
			databaseGB.Enabled = tablesGB.Enabled = enable;
			ownerLabel.Enabled = tableOwnerCB.Enabled = enable;

			startBT.Enabled = enable;
			stopBT.Enabled = !enable;
		}

		/// <summary>
		/// Selects the matching server node in treeView1 and lists its databases in the database
		/// combo. The owner list comes from the children of the first expanded database node, and
		/// stays empty if no database node is expanded.
		/// </summary>
		private void destServersCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			string serverAddress = destServersCB.Text;

			foreach (Server server in treeView1.Servers)
			{
				if (server.ServerID == serverAddress)
				{

					List<string> databaseList = new List<string>();

					treeView1.SelectedNode = server.Node;
					foreach (TreeNode databaseNode in server.Node.Nodes)
					{
						databaseList.Add(databaseNode.Text);
					}

					SetDatabaseCombo(databaseList);

					List<string> userList = new List<string>();

					foreach (TreeNode databaseNode in server.Node.Nodes)
					{
						if (databaseNode.IsExpanded)
						{
							foreach (TreeNode tableNode in databaseNode.Nodes)
							{
								userList.Add(tableNode.Text);
							}

							break;
						}
					}
					
					UpdateUsersCB(userList);

					SetOwnerCB();
					break;
				}
			}
		}


		/// <summary>
		/// Index 0 to 3 of the source combo each require a named provider and set the default
		/// address and options. If GetFactoryClasses throws, or the index is none of these,
		/// providerFound stays false and both connect buttons are disabled.
		/// </summary>
		private void SourceServerCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			DataTable tabl = null;
			Boolean providerFound = false;

			try {
				tabl = DbProviderFactories.GetFactoryClasses();
			}
			catch (Exception ex) {
				MessageBox.Show(ex.Message, "Error");
			}
			if (tabl != null) {
				// Writes each registered provider's first and third columns to the console.
				foreach (DataRow row in tabl.Rows) {
					Console.Write(row[0] + " - ");
					Console.WriteLine(row[2]);
				}

				importTreeView.Nodes.Clear();
				connectToSourceServerExBT.Enabled = true;


				if (SourceServerCB.SelectedIndex == 1) {
					providerFound = this.checkProvider("SqlClient Data Provider");
					this.importSynCB.Checked = this.importSynCB.Enabled = true;
					this.connectToSourceServerBT.Enabled = true;
					this.connectToSourceServerBT.Visible = true;
					this.serverAddressTB.Text = "localhost\\SQLEXPRESS";
				}
				else if (SourceServerCB.SelectedIndex == 0) {
					providerFound = this.checkProvider("Veltalin SQL Data Provider");
					this.importSynCB.Checked = this.importSynCB.Enabled = true;
					this.connectToSourceServerBT.Enabled = false;
					this.connectToSourceServerBT.Visible = false;
					this.serverAddressTB.Text = "localhost";
				}
				else if (SourceServerCB.SelectedIndex == 2) {
					providerFound = this.checkProvider("MySQL Data Provider");
					this.connectToSourceServerBT.Enabled = false;
					this.connectToSourceServerBT.Visible = false;
					this.importSynCB.Checked = this.importSynCB.Enabled = false;
					this.serverAddressTB.Text = "localhost";
				}
				else if (SourceServerCB.SelectedIndex == 3) {
					providerFound = this.checkProvider("OracleClient Data Provider");
					this.connectToSourceServerBT.Enabled = false;
					this.connectToSourceServerBT.Visible = false;
					this.importSynCB.Checked = this.importSynCB.Enabled = true;
					this.serverAddressTB.Text = "localhost";
				}
			}
			SetOwnerCB();

			if (providerFound == false) {
				this.connectToSourceServerBT.Enabled = false;
				this.connectToSourceServerExBT.Enabled = false;
				MessageBox.Show("The requested provider has not been found on this machine", "Error");
			}
		}

		/// <summary>
		/// Filters the registered provider table on its Name column and reports whether any row
		/// matched.
		/// </summary>
		private bool checkProvider(string providerName) 
		{
			string filter = @"Name = '" + providerName + "'";

			DataTable tabl = DbProviderFactories.GetFactoryClasses();
			DataRow[] row = tabl.Select(filter);

			if (row.Length > 0)
				return true;

			return false;
		}
		/// <summary>
		/// For source index 2 "Source Owner" is removed and the first owner is selected; for index
		/// 0 or 1 it is inserted at the top and selected if it was missing. An empty owner list, or
		/// any other index, leaves the combo unchanged.
		/// </summary>
		private void SetOwnerCB()
		{
			if (tableOwnerCB.Items.Count > 0)
			{

				if (SourceServerCB.SelectedIndex == 2) {
					if (tableOwnerCB.Items.Contains("Source Owner")) {
						tableOwnerCB.Items.Remove("Source Owner");
					}
					tableOwnerCB.Text = tableOwnerCB.Items[0].ToString();
				}
				else {
					if (SourceServerCB.SelectedIndex == 1 || SourceServerCB.SelectedIndex == 0) {
						if (!tableOwnerCB.Items.Contains("Source Owner")) {
							tableOwnerCB.Items.Insert(0, "Source Owner");
							tableOwnerCB.Text = tableOwnerCB.Items[0].ToString();
						}
					}
				}
			}
		}

		/// <summary>
		/// "Source Database" is always the first entry. It is selected only when at least one
		/// database was supplied.
		/// </summary>
		internal void SetDatabaseCombo(List<string> db)
		{
			databasesCB.Items.Clear();
			databasesCB.Items.Add("Source Database");
			foreach (string database in db)
			{
				databasesCB.Items.Add(database);
			}
			if(db.Count>0)
				databasesCB.Text = databasesCB.Items[0].ToString();
		}

		/// <summary>
		/// Fills the destination combo with each server's ID and selects the first server.
		/// </summary>
		internal void SetServersCB()
		{
			destServersCB.Items.Clear();

			foreach (Server server in treeView1.Servers)
			{
				destServersCB.Items.Add(server.ServerID);
			}
			if (destServersCB.Items.Count > 0 && treeView1.Servers.Count > 0)
				destServersCB.Text = treeView1.Servers[0].ServerID;

		}


		/// <summary>
		/// Delegates to the overload with 0.
		/// </summary>
		public void ShowRecords()
		{
			this.ShowRecords(0);
		}
	}
}
