/*
 * Generates a SQL script that recreates database objects picked in a tree view. It can also add
 * row data and grants. The caller's ShowDialog overload stores the connection, owner, tree node
 * and object kind. OKBTN_Click then opens the output file and fills `objects` with one name or
 * with the rows of a catalog query. It dispatches to CreateTables, CreateViews or
 * CreateProcedures. Each of those loops over `objects` and sets the `objectName` field before
 * calling helpers, which read that field, query the admin catalog tables and write straight to
 * `sw`. The `constraintNames` and `Identities` fields carry results from the column and constraint
 * passes into the index and data passes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using TorraTra.Helper;
using Veltalin.Data.SqlClient;
using System.IO;
using System.Collections.Generic;
namespace veltalinSqlExplorer
{
	/// <summary>
	/// A modal dialog that both collects the export options and runs the whole export on the UI
	/// thread when OK is pressed.
	/// </summary>
	public class ExportSchema : Form
	{
		
		/// <summary>
		/// Set only by browseBTN_Click in this class. It starts as null, so the empty-string test
		/// in browseBTN_Click is false until something assigns an empty string.
		/// </summary>
		public String FileName;

		/// <summary>
		/// Methods below declare a local string also called sql, so they reach the connection as
		/// this.sql. SetObjectsArray has no such local and uses plain sql.
		/// </summary>
		private ServerConnection sql;
		/// <summary>
		/// Schema owner used in every catalog filter and as the qualifier in every generated
		/// statement.
		/// </summary>
		private string objectOwner;
		/// <summary>
		/// The object currently being exported. The loops in CreateTables, CreateViews and
		/// CreateProcedures overwrite it before each helper call. SetObjectsArray leaves it holding
		/// the last name read.
		/// </summary>
		private string objectName;
		/// <summary>
		/// Tree node the dialog was opened on. In multi mode its checked children filter the table
		/// list. Its ancestors decide whether storage attributes are exported.
		/// </summary>
		private TreeNode node;
		private StreamWriter sw;
		/// <summary>
		/// Names to export, in the order they will be written. OKBTN_Click and SetObjectsArray
		/// append to it.
		/// </summary>
		private List<string> objects = new List<string>();
		private OBJECT objectType;
		/// <summary>
		/// Set per table by GetIndexes and read straight afterwards in CreateTables to decide
		/// whether CreatePK, CreateUK and CreateCHK run.
		/// </summary>
		private bool hasPK;
		private bool hasCHK;
		private bool hasUN;
		/// <summary>
		/// Index names of primary key, unique and foreign key constraints, plus check constraint
		/// names. CreateIndexes skips any index whose name is in this list. PK and UK names are
		/// recorded during the table pass, which runs before the index pass.
		/// </summary>
		private List<string> constraintNames = new List<string>();
		/// <summary>
		/// Maps owner + table + column ordinal to whether that column is an identity column. For
		/// example, owner "app", table "emp", third column gives the key "appemp2". CreateColumns
		/// fills it and DumpData reads it to leave identity columns out of INSERT values.
		/// </summary>
		private Dictionary<string,bool> Identities = new Dictionary<string,bool>();
		/// <summary>
		/// When true, catalog query results are kept only if a checked child of `node` has the same
		/// text.
		/// </summary>
		bool multi;

		public ExportSchema()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Stores everything the OK handler needs, then shows the form modally. The fields must be
		/// assigned before base.ShowDialog, because OKBTN_Click runs inside that call and reads
		/// them.
		/// </summary>
		public void ShowDialog(ServerConnection sql, OBJECT obj, string currentUser, TreeNode currentNode, Form1 parent,bool multi)
		{
			this.sql = sql;
			this.objectType = obj;
			this.multi = multi;
			// Clears the progress labels; the export loops fill them later with the current phase
			// and object name.
			this.objectTypeLabel.Text = this.objectLabel.Text = "";
			this.objectName = currentNode.Text;
			// Proposes a file name from the node text, e.g. node "orders" gives "orders.sql".
			this.fileNameTB.Text = this.objectName + ".sql";
			switch (this.objectType)
			{
				case OBJECT.TABLE:
				case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
					this.Text = "Export Schema of Table : " + currentUser + "." + this.objectName;
					break;
				case OBJECT.TABLES:
					// Added check for multi tables export.
					if (multi)
					{
						this.Text = "Export Schema of selected \"" + currentUser + "\" tables";
					}
					else
					{
						this.Text = "Export Schema of all \"" + currentUser + "\" tables";
					}
					break;
				default:
					// Only CreateTables reads the dump and commit-interval controls, so they are
					// disabled for every non-table kind.
					dumpCB.Enabled = false;
					insertCommit.Enabled = false;
					label4.Enabled = label5.Enabled = false;
					break;

			}

			this.objectOwner = currentUser;
			this.node = currentNode;
			// Blocks until the form is closed, which OKBTN_Click does after writing the file.
			base.ShowDialog();
		}

		private void browseBTN_Click(object sender, System.EventArgs e)
		{
			this.saveFileDialog1.Filter = "sql files (*.sql)|*.sql|All files (*.*)|*.*";
			// FilterIndex is 1-based, so 1 selects the "sql files" entry of the filter above.
			this.saveFileDialog1.FilterIndex = 1;
			this.saveFileDialog1.RestoreDirectory = true;
			if (this.FileName == "")
			{
				// Starts the save dialog in the process's current directory only when no file has
				// been chosen yet.
				this.saveFileDialog1.InitialDirectory = Directory.GetCurrentDirectory();
			}

			if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// Keeps the public field and the text box in step. The tooltip shows the full
				// chosen path.
				this.FileName = this.fileNameTB.Text = this.saveFileDialog1.FileName;
				toolTip1.SetToolTip(fileNameTB, fileNameTB.Text);
			}
		}

		/// <summary>
		/// Validates the file name, opens the writer, turns the object kind into a list of names
		/// plus a generator call, and then closes the file and the dialog.
		/// </summary>
		private void OKBTN_Click(object sender, System.EventArgs e)
		{
			if (fileNameTB.Text.Length == 0)
			{
				MessageBox.Show("Please input a filename", "Error");
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			// appendCB decides whether the script is added to an existing file or replaces it.
			sw = new StreamWriter(fileNameTB.Text, appendCB.Checked);
			string query;

			switch (this.objectType)
			{
				case OBJECT.TABLE:
				case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
					// A single table, view or routine uses the tree node's text as its only name.
					objects.Add(this.objectName);
					this.CreateTables();
					break;

				case OBJECT.TABLES:
					// All base tables ('T') of the owner, in catalog id order. EscapeLiteral
					// doubles quotes, so an owner O'Neil is sent as O''Neil.
					query = "select tbl from admin.systables where owner = '" + EscapeLiteral(this.objectOwner) + "' and tbltype = 'T' order by id";
					this.SetObjectsArray(query);
					this.CreateTables();
					break;

				case OBJECT.UPROCEDURE:
				case OBJECT.UDF:
				case OBJECT.TRIGGER:
					objects.Add(this.objectName);
					this.CreateProcedures();
					break;

				case OBJECT.UPROCEDURES:
					// Stored procedures and UDFs share sysprocedures and differ only in proc_type.
					// CreateProcedures later repeats the same distinction from objectType.
					query = "select proc_name from admin.sysprocedures where proc_type = 'stored' and owner = '" + EscapeLiteral(this.objectOwner) + "'";
					this.SetObjectsArray(query);
					this.CreateProcedures();
					break;

				case OBJECT.UDFS:
					query = "select proc_name from admin.sysprocedures where proc_type = 'udf' and owner = '" + EscapeLiteral(this.objectOwner) + "'";
					this.SetObjectsArray(query);
					this.CreateProcedures();
					break;

				case OBJECT.TRIGGERS:
					query = "select triggername from admin.systrigger where owner = '" + EscapeLiteral(this.objectOwner) + "'";
					this.SetObjectsArray(query);
					this.CreateProcedures();
					break;

				case OBJECT.VIEW:
					objects.Add(this.objectName);
					this.CreateViews();
					break;

				case OBJECT.VIEWS:
					// Views include both tbltype 'V' and 'C'. CreateViews reads the type again to
					// add WITH CHECK OPTION for 'C'.
					query = "select tbl from admin.systables where owner = '" + EscapeLiteral(this.objectOwner) + "' and (tbltype = 'V' or tbltype = 'C') order by id";
					this.SetObjectsArray(query);
					this.CreateViews();
					break;

				// These kinds write nothing. The file is still opened and closed, so without
				// append it ends up empty.
				case OBJECT.SYSTABLES:
					break;

				case OBJECT.SYSTABLE:
					break;

				case OBJECT.BPROCEDURES:
					break;

				case OBJECT.BPROCEDURE:
					break;
			}

			// Helpers that hit a query error show it and return instead of throwing, so control
			// still reaches this Close, which flushes the writer.
			sw.Close();
			Cursor.Current = Cursors.Default;
			Close();
		}

		/// <summary>
		/// Builds GRANT statements for every name in `objects` from systabauth and returns them as
		/// one string for the caller to write. Per object it maps each grantee to six flag strings.
		/// It then emits one GRANT per flag that is "y", or adds WITH GRANT OPTION when the flag is
		/// "g". A query error returns an empty string, dropping text already built for earlier
		/// objects.
		/// </summary>
		private string SetPermissions()
		{
			VeltalinSqlCommand command = this.sql.CreateCommand();
			VeltalinSqlDataReader reader = null;
			Dictionary<string, List<string>> grantees = new Dictionary<string, List<string>>();
			List<string> list;
			string strSQL;
			string sql = "";
			// Order must match the reads below: flag i is matched with permNames[i].
			List<string> permNames = new List<string>();
			permNames.Add("SELECT");
			permNames.Add("INSERT");
			permNames.Add("DELETE");
			permNames.Add("UPDATE");
			permNames.Add("ALTER");
			permNames.Add("INDEX");
			foreach (string objName in objects)
			{
				// Cleared per object so one object's grantees are not granted on the next.
				// Dictionary.Add throws ArgumentException if one object's rows repeat a grantee.
				grantees.Clear();
				command.CommandText = "select grantee, sel, ins, del, upd, ndx, alt from admin.systabauth where tbl = '" + EscapeLiteral(objName) + "'" +
					"and tblowner = '" + EscapeLiteral(objectOwner) + "' order by grantee";
				try
				{
					reader = command.ExecuteReader();
				}
				catch (VeltalinSqlException ex)
				{
					ShowError(ex);
					return "";
				}
				if (reader != null)
				{
					while (reader.Read())
					{
						list = new List<string>();
						// Flags are stored in the order sel, ins, del, upd, alt, ndx, which lines
						// up with SELECT, INSERT, DELETE, UPDATE, ALTER, INDEX in permNames.
						list.Add((string)reader["sel"]);
						list.Add((string)reader["ins"]);
						list.Add((string)reader["del"]);
						list.Add((string)reader["upd"]);
						list.Add((string)reader["alt"]);
						list.Add((string)reader["ndx"]);
						grantees.Add((string)reader["grantee"], list);
					}
					reader.Close();
				}

				foreach (KeyValuePair<string, List<string>> kv in grantees)
				{
					int pos = 0;
					foreach (string perm in kv.Value)
					{
						bool isGranted = false;
						strSQL = "\nGRANT ";
						// The grantee "admin" and the object owner are skipped, compared
						// case-insensitively. For example, grantee bob with sel "y" and ins "g" on
						// table t gives "GRANT SELECT ON "own"."t" TO bob;" and "GRANT INSERT ...
						// TO bob WITH GRANT OPTION;".
						if (kv.Key.ToLower() != "admin" && kv.Key.ToLower() != objectOwner.ToLower())
						{
							if (perm == "y")
							{
								isGranted = true;
								strSQL = strSQL + permNames[pos] + " ON \"" + objectOwner + "\".\"" + objName + "\" TO " + kv.Key;
							}
							else if (perm == "g")
							{
								isGranted = true;
								strSQL = strSQL + permNames[pos] + " ON \"" + objectOwner + "\".\"" + objName + "\" TO " + kv.Key + " WITH GRANT OPTION";
							}
							if (isGranted)
							{
								strSQL += ";";
								sql += strSQL;
							}
							pos++;

						}
					}


				}
				// A newline after each object's grants keeps objects apart in the script.
				sql += "\n";
			}

			return sql;
		}

		/// <summary>
		/// Runs a one-column query and appends each returned name to `objects`. In multi mode a
		/// name is kept only if a checked child of `node` has the same text. For example, children
		/// A (checked) and B (unchecked) keep just A. Two checked children with the same text would
		/// add the name twice.
		/// </summary>
		private void SetObjectsArray(string query)
		{
			VeltalinSqlCommand command = sql.CreateCommand(query);

			VeltalinSqlDataReader reader = null;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
					// Also overwrites the objectName field; later loops reassign it before use.
					this.objectName = reader.GetString(0);
                    // Added check for multi tables export.
                    if (multi)
                    {
                        foreach (TreeNode tn in node.Nodes)
                        {
                            if (tn.Text == this.objectName && tn.Checked)
                            {
                                objects.Add(objectName);
                            }
                        }
                    }
                    else
                    {
					    objects.Add(this.objectName);
                    }
				}
				reader.Close();
			}
		}

        /// <summary>
        /// Create the SQL for the tables and export it.
        /// </summary>
        private void CreateTables()
        {
            // Passes run in a fixed order over all tables: CREATE TABLE, indexes, optional data,
            // synonyms, then foreign keys. Foreign keys come last, so when the script runs, any
            // referenced table in the same export is already created and its rows already
            // inserted.
            string sql;



            foreach (string table in objects)
            {
                this.objectTypeLabel.Text = "Table";
                this.objectLabel.Text = table;
                this.objectName = table;
                // Lets the progress labels repaint, because the export runs synchronously on the
                // UI thread.
                Application.DoEvents();


                sql = "\r\ncreate table \"" + this.objectOwner + "\".\"" + this.objectName + "\" (";
                sw.WriteLine(sql);
                // Writes the column definitions with no trailing comma. Each constraint writer
                // starts its text with ", \r\n", so constraints continue the same column list.
                this.CreateColumns();
                    // Sets hasPK, hasUN and hasCHK for this table. If the query returns no row,
                    // the flags keep the previous table's values.
                    GetIndexes();
                    if (this.hasPK)
                    {
                        CreatePK();
                    }
                    if (this.hasUN)
                    {
                        CreateUK();
                    }
                    if (this.hasCHK)
                    {
                        CreateCHK();
                    }
                    sw.WriteLine(")");
                    // The closing parenthesis, then an optional STORAGE_ATTRIBUTES line, then the
                    // semicolon make one statement such as: create table "o"."t" ( ... )
                    // STORAGE_ATTRIBUTES '...' ;
                    CreateStorageAttributes();
                    sw.WriteLine(";");

            }
            foreach (string table in objects)
            {
                this.objectTypeLabel.Text = "Index";
                this.objectLabel.Text = table;
                this.objectName = table;
                Application.DoEvents();
                this.CreateIndexes();
            }
            if (this.dumpCB.Checked)
            {
                foreach (string table in objects)
                {
                    this.objectTypeLabel.Text = "Data";
                    this.objectLabel.Text = table;
                    this.objectName = table;
                    Application.DoEvents();
                    this.DumpData();
                }
            }
            foreach (string table in objects)
            {
                this.objectTypeLabel.Text = "Synonym";
                this.objectLabel.Text = table;
                this.objectName = table;
                Application.DoEvents();
                this.CreateSynonyms();
            }
            foreach (string table in objects)
            {
                this.objectTypeLabel.Text = "Constraints";
                this.objectLabel.Text = table;
                this.objectName = table;
                Application.DoEvents();
                this.CreateFK();
            }
            // A final Commit after all periodic ones covers any rows written since the last Commit
            // that DumpData emitted.
            if (this.insertCommit.Value > 0)
            {
                sw.WriteLine("Commit;");
            }
            // Grants for every exported table are written as one block after all DDL and data.
            if (this.exportPermsCB.Checked)
            {
                sw.WriteLine(this.SetPermissions());
            }
            sql = "set schema user;";
            sw.WriteLine(sql);

        }

		/// <summary>
		/// For each view, writes the header and column list, appends " as" and the stored view
		/// text, and adds WITH CHECK OPTION when the view's tbltype is 'C'. The statement is
		/// written inside the tbltype read loop, so it is written once per matching row. If that
		/// query returns no row, only the header and columns reach the file. A query error returns
		/// at once, skipping grants and the trailing line.
		/// </summary>
		private void CreateViews()
		{
			VeltalinSqlCommand	command = this.sql.CreateCommand();
			VeltalinSqlDataReader reader = null;
			String sql;
			String strComm;

			foreach (string view in objects)
			{
				this.objectTypeLabel.Text = "View";
				this.objectLabel.Text = view;
				this.objectName = view;
				Application.DoEvents();

				sql = "\r\ncreate view" + " \"" + this.objectOwner + "\".\"" + this.objectName + "\" (";
                sw.WriteLine(sql);
                this.CreateViewColumns();
                // The header is already written, so sql restarts with the AS keyword and collects
                // only the body.
                sql = " as\r\n";
                strComm = "select viewtext from admin.sysviews where viewname ='" + EscapeLiteral(this.objectName) + "' and owner ='" + EscapeLiteral(this.objectOwner) + "'";
                command.CommandText = strComm;
                reader = null;
                try
				    {
					    reader = command.ExecuteReader();
				    }
				    catch (VeltalinSqlException ex)
				    {
					    ShowError(ex);
					    return;
				    }

				    if (reader != null)
				    {
					    while (reader.Read())
					    {
							// View text may come back in several rows; they are concatenated in
							// the order the reader returns them.
							sql += reader.GetString(0);
						}
						reader.Close();
					}
                strComm = "select tbltype from admin.systables where owner = '" + EscapeLiteral(this.objectOwner) + "' and tbl ='" + EscapeLiteral(this.objectName) + "' and (tbltype = 'V' or tbltype = 'C')";
                command.CommandText = strComm;
                reader = null;
                try
				    {
					    reader = command.ExecuteReader();
				    }
				    catch (VeltalinSqlException ex)
				    {
					    ShowError(ex);
					    return;
				    }

				    if (reader != null)
				    {
					    while (reader.Read())
					    {
							string TableType;
                            TableType = reader.GetString(0);
                            if (TableType == "C")
                            {
                                sql += " WITH CHECK OPTION";
                            }
                            sw.WriteLine(sql + ";");
						}
						reader.Close();
					}
			}
            if (this.exportPermsCB.Checked)
            {
                sw.WriteLine(this.SetPermissions()); 
            }
            sql = "set schema user;";
			sw.WriteLine(sql);
		}

		/// <summary>
		/// For each routine in `objects`, writes a CREATE PROCEDURE, FUNCTION or TRIGGER header
		/// based on objectType. It reads two ids, plus trigger details for triggers, from the
		/// catalog. Triggers get BEFORE/AFTER, event, ON, REFERENCING and FOR EACH clauses.
		/// Procedures and functions get their parameter list from CreateProcColumns. Every routine
		/// then gets its body from sysproctext and, if chosen, its EXECUTE grants.
		/// </summary>
		private void CreateProcedures()
		{
			String sql;
			String owner;
			String name;
			String strComm;
			String procType;
			String tableName = "", Tableowner = "", TriggerTime = "", TriggerEvent = "", OldRow = "",
				NewRow = "", statementRow = "";

			VeltalinSqlCommand	command = null;
			VeltalinSqlDataReader reader = null;
			foreach (string procedure in objects)
			{
				this.objectTypeLabel.Text = "Procedure";
				this.objectLabel.Text = procedure;
				this.objectName = procedure;
				Application.DoEvents();

				// Reset per routine so a value read for one object cannot leak into the next when
				// a query returns no row.
				sql = "";
				strComm = "";
				// Selects the sysproctext rows: "SP" for procedures and functions, "TP" for
				// triggers.
				procType = "SP";
				tableName = "";
			    Tableowner = "";
			    TriggerTime = "";
			    TriggerEvent = "";
			    OldRow = "";
			    NewRow =  "";
				statementRow = "";
				owner = ""; 
				name = ""; 

				if (objectType == OBJECT.UPROCEDURE || objectType == OBJECT.UPROCEDURES)
				{
					sql = sql + "CREATE PROCEDURE " + "\"" + objectOwner + "\".\"" + objectName + "\" (";
					strComm = "select rssid, proc_id from admin.sysprocedures where proc_type = 'stored' and proc_name ='" + EscapeLiteral(objectName) + "' and owner ='" + EscapeLiteral(objectOwner) + "'";
				}
				else if(objectType == OBJECT.UDF || objectType == OBJECT.UDFS)
				{
					sql = sql + "CREATE FUNCTION " + "\"" + objectOwner + "\".\"" + objectName + "\" (";
					strComm = "select rssid, proc_id from admin.sysprocedures where proc_type = 'udf' and proc_name ='" + EscapeLiteral(objectName) + "' and owner ='" + EscapeLiteral(objectOwner) + "'";
				}
				else if (objectType == OBJECT.TRIGGER || objectType == OBJECT.TRIGGERS)
				{
					sql = sql + "CREATE TRIGGER " + "\"" + objectOwner + "\".\"" + objectName + "\"\r\n";
					strComm = "select rssid, triggerid, tbl, tblowner, trigger_time, trigger_event, " +
						"refers_to_old, refers_to_new, statement_or_row from admin.systrigger where " +
						"triggername = '" + EscapeLiteral(objectName) + "' and owner = '" + EscapeLiteral(objectOwner) + "'";
					procType = "TP";
				}
				// Written before the lookups, so CreateProcColumns continues on the same line
				// right after the opening parenthesis.
				sw.Write(sql);

				command = this.sql.CreateCommand(strComm);
				reader = null;
				try
				{
					reader = command.ExecuteReader();
				}
				catch (VeltalinSqlException ex)
				{
					ShowError(ex);
					return;
				}

				if (reader != null)
				{
					while (reader.Read())
					{
						// name receives the rssid column and owner receives the second column
						// (proc_id or triggerid). Both are passed on as the two ids for the
						// parameter and text lookups.
						name = reader.GetString(0);
						owner = reader.GetString(1);

						if (objectType == OBJECT.TRIGGER || objectType == OBJECT.TRIGGERS)
						{
							tableName = reader.GetString(2);
						    Tableowner = reader.GetString(3);
						    TriggerTime = reader.GetString(4);
						    TriggerEvent = reader.GetString(5);
						    OldRow = reader.GetString(6);
						    NewRow =  reader.GetString(7);
							statementRow = reader.GetString(8);
						}
					}
					reader.Close();
				}
				

				if (objectType == OBJECT.TRIGGER || objectType == OBJECT.TRIGGERS)
				{
					// Any timing value other than "B" produces AFTER.
					if (TriggerTime == "B")
					{
						sql = "\tBEFORE ";
					}
					else
					{
						sql = "\tAFTER ";
					}


                    bool isUpdate = false;
					switch (TriggerEvent)
					{
						case "I":
							sql += "INSERT ";
							break;
						case "U":
                            
							sql += "UPDATE ";
                            isUpdate = true;
							break;
						case "D":
							sql += "DELETE ";
							break;
						default:
							// An unrecognised event code puts a SQL comment into the script in
							// place of the keyword.
							sql += "\n-- the event of the trigger is not valid";
							break;
					}
                    
					// An UPDATE trigger lists its columns only when it covers fewer than all of
					// the table's columns. The two counts are compared as strings, e.g. "2"
					// against "5" adds an OF clause and "5" against "5" does not.
					if (isUpdate)
					{
                        string cols = "";
                        string numCols = "";
                        strComm = "select count(*) from admin.systrigcols where triggername = '" + EscapeLiteral(this.objectName) + "' and owner = '" + EscapeLiteral(this.objectOwner) + "'";

                        reader = null;
                        command.CommandText = strComm;
                        try
                        {
                            reader = command.ExecuteReader();
                        }
                        catch (VeltalinSqlException ex)
                        {
                            ShowError(ex);
                            return;
                        }

                        if (reader != null)
                        {
                            if (reader.Read())
                            {
                                cols = reader.GetString(0);
                            }
                            reader.Close();
                        }
                        strComm = "select count(*) from admin.syscolumns where tbl = '" + EscapeLiteral(tableName) + "' and owner = '" + EscapeLiteral(Tableowner) + "'";

                        reader = null;
                        command.CommandText = strComm;
                        try
                        {
                            reader = command.ExecuteReader();
                        }
                        catch (VeltalinSqlException ex)
                        {
                            ShowError(ex);
                            return;
                        }

                        if (reader != null)
                        {
                            if (reader.Read())
                            {
                                numCols = reader.GetString(0);
                            }
                            reader.Close();
                        }

                        if (cols != numCols)
                        {
                            List<string> columns = new List<string>();
                            sql += "OF (";
                            strComm = "select colid from admin.systrigcols where triggername = '" + EscapeLiteral(this.objectName) + "' and owner = '" + EscapeLiteral(this.objectOwner) + "'";

                            reader = null;
                            command.CommandText = strComm;
                            try
                            {
                                reader = command.ExecuteReader();
                            }
                            catch (VeltalinSqlException ex)
                            {
                                ShowError(ex);
                                return;
                            }

                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    columns.Add(reader.GetString(0));
                                }
                                reader.Close();
                            }

                            string strName = "";
                            string colID = "";
                            strComm = "select col, id from admin.syscolumns where tbl = '" + EscapeLiteral(tableName) + "' and owner = '" + EscapeLiteral(Tableowner) + "' order by id";

                            reader = null;
                            command.CommandText = strComm;
                            try
                            {
                                reader = command.ExecuteReader();
                            }
                            catch (VeltalinSqlException ex)
                            {
                                ShowError(ex);
                                return;
                            }

                            bool isFirst = true;
                            if (reader != null)
                            {
                                while (reader.Read())
                                {
                                    // colID gets the column name and strName gets its id. The id
                                    // is matched against the trigger's colid values, and the name
                                    // is written. For example, trigger colids {2,4} over columns
                                    // a(1), b(2), c(3), d(4) give OF ("b", "d").
                                    colID = reader.GetString(0);
                                    strName = reader.GetString(1);
                                    foreach (string sColID in columns)
                                    {
                                        if (sColID == strName)
                                        {
                                            if (isFirst)
                                            {
                                                isFirst = false;
                                            }
                                            else
                                            {
                                                sql += ", ";
                                            }
                                            sql = sql + "\"" + colID + "\"";
                                        }
                                    }

                                }
                                reader.Close();
                            }
                            sql += ")";
                        }
                    }

					sql = sql + "\r\n\tON \"" + Tableowner + "\".\"" + tableName + "\"";
					// NEWROW comes before OLDROW, and a comma is written only when both are
					// present.
					if (NewRow == "Y" || OldRow == "Y")
					{
						sql = sql + "\r\n\tREFERENCING ";
						if (NewRow == "Y")
						{
							sql = sql + "NEWROW";
						}

						if (NewRow == "Y" && OldRow == "Y")
						{
							sql = sql + ", ";
						}

						if (OldRow == "Y")
						{
							sql = sql + "OLDROW";
						}
					}
					
					sql = sql + "\r\n\tFOR EACH ";
					// "R" gives FOR EACH ROW; any other value gives FOR EACH STATEMENT.
					if (statementRow == "R")
					{
						sql = sql + "ROW";
					}
					else
					{
						sql = sql + "STATEMENT";
					}
					sw.WriteLine(sql);

				}
				else
				{
					// Completes the "(" from the header with the parameters, then writes any
					// RESULT and RETURNS clauses.
					CreateProcColumns(name, owner);
				}

				// The two ids are spliced in unquoted, and rows are read in seq order so the body
				// is rebuilt in sequence.
				strComm = "select proc_text from admin.sysproctext where proc_type = '" + procType + "' and id = " + owner + " and rssId = " + name + " order by seq";
				reader = null;
				command.CommandText = strComm;

				try
				{
					reader = command.ExecuteReader();
				}
				catch (VeltalinSqlException ex)
				{
					ShowError(ex);
					return;
				}

				if (reader != null)
				{
					// 1st row
					reader.Read();
					// The first text row holds the IMPORT section and is written only when
					// non-empty. All later rows are joined into the body between BEGIN and END.
					if (reader.GetString(0).Length > 0)
					{
						sw.WriteLine("IMPORT");
						sw.WriteLine(reader.GetString(0));
					}
					sw.WriteLine("BEGIN");
					sql = "";
					// second row onwards
					while (reader.Read())
					{
						sql += reader.GetString(0);
					}
					sw.WriteLine(sql);
					sw.WriteLine("END");
					reader.Close();
				}

                if (this.exportPermsCB.Checked)
                {
                    // Only grantees holding execute as "y" or "g" are read, and the owner is
                    // excluded. "g" adds WITH GRANT OPTION.
                    strComm = "select grantee, exe from admin.systabauth where tbl = '" + EscapeLiteral(this.objectName) + "' and tblOwner = '" + EscapeLiteral(this.objectOwner) + "' and grantee != '" + EscapeLiteral(this.objectOwner) + "' and (exe = 'y' or exe = 'g')";
                    command.CommandText = strComm;
                    try
                    {
                        reader = command.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                        return;
                    }
                    string granteeName = "";
                    string level = "";
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            granteeName = reader.GetString(0);
                            level = reader.GetString(1);
                            sql = "\r\nGRANT EXECUTE ON \"" + this.objectOwner + "\".\"" + this.objectName + "\" TO " + granteeName;
                            if (level == "g")
                            {
                                sql = sql + " WITH GRANT OPTION";
                            }
                            sql = sql + ";";
                            sw.WriteLine(sql);

                        }
                        reader.Close();
                    }
                }
                // A blank line separates routines in the script.
                sw.WriteLine();
			}
		}

		/// <summary>
		/// Reads the constraint flags for the current table from systables. Only the exact value
		/// "Y" counts as present.
		/// </summary>
		private void GetIndexes()
		{
			String strComm = null;
			strComm = "select has_pcnstrs, has_fcnstrs, has_ccnstrs, has_ucnstrs from admin.systables where tbltype = 'T' and tbl ='" + EscapeLiteral(this.objectName) + "' and owner ='" + EscapeLiteral(this.objectOwner) + "'";
			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
					this.hasPK = reader.GetString(0) == "Y" ? true: false;
					this.hasCHK = reader.GetString(2) == "Y" ? true: false;
					this.hasUN = reader.GetString(3) == "Y" ? true: false;
				}
				reader.Close();
			}
		}

		/// <summary>
		/// Writes the current table's column definitions, separated by ",\r\n" and with no newline
		/// after the last. When the connection supports identity columns, a left join to
		/// sysidentity adds colid, seed and incr, which are empty for ordinary columns. Each
		/// definition is the quoted name, then the type with any size, NOT NULL, a default and an
		/// identity clause. For example: "id" integer not null identity (1,1).
		/// </summary>
		private void CreateColumns()
		{
			String sql = null;
			string name = "";
			String dataType = "";
			String width = "";
			String scale = "";
			string nullFlag = "";
			string dflt = "";
			bool isIdentity = false;
			string seed = "";
			string incr = "";
			string strComm;

			if (this.sql.SupportIdentity)
			{
				strComm = "select col, coltype, width, scale, nullflag, dflt_value, colid, seed, incr from admin.syscolumns cols left join admin.sysidentity ids on cols.owner = ids.owner and cols.tbl = ids.tbl and cols.id = ids.colid where cols.tbl = '" + EscapeLiteral(this.objectName) + "' and cols.owner = '" + EscapeLiteral(this.objectOwner) + "' order by id";
			}
			else
			{
				strComm = "select col, coltype, width, scale, nullflag, dflt_value from admin.syscolumns where tbl ='" + EscapeLiteral(this.objectName) + "' and owner ='" + EscapeLiteral(this.objectOwner) + "' order by id";
			}
			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;
			int colCount = 0;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
					// The separator goes before every column but the first, so the list ends
					// without a trailing comma for the constraint writers to continue.
					if (colCount > 0)
					{
						sql += ",\r\n";
					}
					name = reader.GetString(0);
					dataType = reader.GetString(1).ToLower();
					width = reader.GetString(2);
					scale = reader.GetString(3);
					nullFlag = reader.GetString(4);
					dflt = reader.GetString(5);
					if (this.sql.SupportIdentity)
					{
						// isIdentity comes from whether the joined colid reads as non-null. When
						// identity is not supported it is never assigned and stays false.
						isIdentity = reader.GetString(6) != null ? true : false;
						seed = reader.GetString(7);
						incr = reader.GetString(8);
						// Dictionary.Add throws if the same owner + table + ordinal key is added
						// again in the same dialog.
						this.Identities.Add(this.objectOwner + this.objectName + colCount.ToString(), isIdentity);
					}

					sql = sql + "\t\"" + name + "\"";
					// "double" is written as "double precision"; every other type name is written
					// in lower case as read.
					if (dataType == "double") sql += " double precision";
					else sql = sql + " " + dataType;

					// Sized types get their width, plus the scale when it is above zero: varchar
					// 30/0 gives "varchar (30)" and decimal 10/2 gives "decimal (10,2)". Money
					// gets only the width, e.g. "money (19)".
					switch (dataType)
					{
						case "character":
						case "nchar":
						case "varchar":
						case "national varchar":
						case "binary":
						case "varbinary":
						case "float":
						case "numeric":
						case "decimal":
							sql = sql + " (" + width;
							// Convert.ToInt32 throws FormatException if scale is not numeric text.
							if (System.Convert.ToInt32(scale) > 0)
							{
								sql = sql + "," + scale;
							}
							sql += ")";
							break;
						case "money":
							sql = sql + " (" + width + ")";
							break;
					}

					if (nullFlag.ToLower() == "n")
					{
						sql += " not null";
					}
					
					if (dflt != null && dflt.Length > 0)
					{
						bool quotes = true;
						// These values are written bare. Any other default has double quotes
						// removed and single quotes doubled, then is quoted, e.g. O'K becomes
						// default 'O''K' and sysdate stays default sysdate.
						switch (dflt)
						{
							case "user":
							case "null":
							case "uid":
							case "sysdate":
							case "systime":
							case "systimestamp":
								quotes = false;
								break;
						}

						sql += " default ";
						dflt = dflt.Replace("\"", "");
						if (quotes)
						{
							sql += "'";
						}
						sql += quotes ? dflt.Replace("'", "''") : dflt;
						if (quotes)
						{
							sql += "'";
						}
					}

					if (isIdentity)
					{
						sql += " identity (";
						sql += seed;
						sql += ",";
						sql += incr;
						sql += ")";
					}

					colCount++;
					
				}
				reader.Close();
			}

			// If the table has no columns, sql is still null and TextWriter.Write writes nothing.
			sw.Write(sql);
		}

		/// <summary>
		/// Writes only the view's column names, comma-separated, then closes the list. For example,
		/// columns a and b give \t"a",\r\n\t"b"\r\n).
		/// </summary>
		private void CreateViewColumns()
		{
			String sql = null;
			string name = "";
			string strComm;

				strComm = "select col, coltype, width, scale, nullflag, dflt_value from admin.syscolumns where tbl ='" + EscapeLiteral(this.objectName) + "' and owner ='" + EscapeLiteral(this.objectOwner) + "' order by id";
			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;
			Boolean isFirst = true;
			
			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
					if (isFirst)
					{
						isFirst = false;
					}
					else
					{
						sql += ",\r\n";
					}
					name = reader.GetString(0);
					sql = sql + "\t\"" + name + "\"";
				}
				reader.Close();
			}
			sql += "\r\n)";

			sw.Write(sql);
		}


        /// <summary>
        /// Formats one routine column as optional argument type, quoted name and type with size.
        /// The argument type is carried in DefaultValue and upper-cased. For example, argtype "in",
        /// name p, varchar 20 gives "\tIN\t"p" varchar (20)". Pass false for RESULT columns, which
        /// have no argument type.
        /// </summary>
        private String Writecolumn(ColumnSchema col, Boolean WriteArgType)
        {
            String sql = "";
            if (WriteArgType)
            {
                sql = "\t" + col.DefaultValue.ToUpper();
            }
            sql = sql + "\t\"" + col.ColumnName + "\"";
            if (col.ColumnType == "double") sql += " double precision";
            else sql = sql + " " + col.ColumnType;

            
            switch (col.ColumnType)
            {
                case "character":
                case "nchar":
                case "varchar":
                case "national varchar":
                case "binary":
                case "varbinary":
                case "float":
                case "numeric":
                case "decimal":
                    sql = sql + " (" + col.Length.ToString();
                    if (col.Scale > 0)
                    {
                        sql = sql + "," + col.Scale.ToString();
                    }
                    sql += ")";
                    break;
                case "money":
                    sql = sql + " (" + col.Length.ToString() + ")";
                    break;
            }
            return sql;
        }

		/// <summary>
		/// Reads a routine's columns in id order and splits them by argtype: "result" rows go to
		/// the RESULT clause, "udf_return" rows to RETURNS, and all others are parameters.
		/// Parameters close the "(" that CreateProcedures left open. With no parameters, a lone ")"
		/// is written.
		/// </summary>
		private void CreateProcColumns(String rssId, String procId)
		{
			String sql = null;
			string name = "";

			String dataType = "";
			int width = 0;
			int scale = 0;
            int colCount = 1;
			string strComm;

			strComm = "select argtype, col, datatype, width, scale from admin.sysproccolumns where proc_id ='" + EscapeLiteral(procId) + "' and rssid ='" + EscapeLiteral(rssId) + "' order by id";
			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;
			List<ColumnSchema> colscalar = new List<ColumnSchema>();
			List<ColumnSchema> collist = new List<ColumnSchema>();
			List<ColumnSchema> udfs = new List<ColumnSchema>();
			ColumnSchema col;
			
			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{                    
                    col = new ColumnSchema();
                    // DefaultValue is reused to carry the argtype string; Writecolumn and the
                    // split below read it from there.
                    col.DefaultValue = reader.GetString(0);
					name = reader.GetString(1);
					dataType = reader.GetString(2);
					width = reader.GetInt32(3);
					scale = reader.GetInt32(4);

                    col.ColumnName = name;
                    col.ColumnType = dataType;
                    col.Length = width;
                    col.Scale = scale;

                    if(col.DefaultValue == "result"){
                        collist.Add(col);                        
                    }
                    else if (col.DefaultValue == "udf_return")
                    {
                        udfs.Add(col);
                    }
                    else
                    {
                        colscalar.Add(col);
                    }
				}
				reader.Close();
                colCount = 0;
                if (colscalar.Count > 0)
                {
                    foreach (ColumnSchema cs in colscalar)
                    {

                        sql = "\r\n";
                        sql += Writecolumn(cs, true);
                        colCount++;
                        // Every parameter but the last ends with a comma, and the last closes the
                        // list. With two parameters the first gets "," and the second gets
                        // "\r\n)".
                        if (colCount < colscalar.Count)
                        {
                            sql += ",";
                        }
                        else
                        {
                            sql += "\r\n)";
                        }
                        sw.Write(sql);
                    }
                    sw.WriteLine();
                }
                else
                {
                    sw.WriteLine(")");
                }

                colCount = 0;
                // RESULT columns are written as a parenthesised list on lines after the parameter
                // list.
                if (collist.Count > 0)
                {
					sw.Write("RESULT (");
                    foreach (ColumnSchema cs in collist)
                    {
                        
                        sql = "\r\n";
                        sql += Writecolumn(cs, false);
                        colCount++;
                        if (colCount < collist.Count)
                        {
                            sql += ",";
                        }
                        else
                        {
                            sql += "\r\n)";
                        }
                        sw.Write(sql);
                    }
                    sw.Write("\r\n");
                }
                if (udfs.Count > 0)
                {
                    sw.Write("RETURNS ");
                    foreach (ColumnSchema cs in udfs)
                    {
                        string udfreturn = "";
                        // Each "udf_return" row is written on its own line after one "RETURNS ".
                        // "double" becomes " double precision" with a leading space, while other
                        // types are written without one.
                        if (cs.ColumnType == "double") udfreturn += " double precision";
                        else udfreturn += cs.ColumnType;

                        switch (cs.ColumnType)
                        {
                            case "character":
                            case "nchar":
                            case "varchar":
                            case "national varchar":
                            case "binary":
                            case "varbinary":
                            case "float":
                            case "numeric":
                            case "decimal":
                                udfreturn = udfreturn + " (" + cs.Length.ToString();
                                if (cs.Scale > 0)
                                {
                                    udfreturn = udfreturn + "," + cs.Scale.ToString();
                                }
                                udfreturn += ")";
                                break;
                            case "money":
                                udfreturn = udfreturn + " (" + cs.Length.ToString() + ")";
                                break;
                        }
                        sw.WriteLine(udfreturn);
                    }
                }
			}
		}

		/// <summary>
		/// Appends each primary key as ", \r\nconstraint NAME primary key ("c1", "c2")", with
		/// columns in key position order. The backing index name goes into constraintNames, so
		/// CreateIndexes does not write a second CREATE INDEX for it.
		/// </summary>
		private void CreatePK()
		{
			String sql = null;
			String strComm;

			strComm = "select cnstrname, idxname from admin.sys_tbl_constrs where owner = '" +
				EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) + "' and cnstrtype = 'P'";

			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;
			Boolean isFirst = true;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
                    //Record the index name so we don't dump it again for the index.
                    String consName = reader.GetString(0);
                    constraintNames.Add(reader.GetString(1));
					strComm = "select colname from admin.sys_keycol_usage where owner = '" +
						EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) + 
						"' and cnstrname ='" + EscapeLiteral(consName) + "' order by colposition";
                    
                    VeltalinSqlCommand command2 = this.sql.CreateCommand(strComm);
                    VeltalinSqlDataReader reader2 = null;

                    try
                    {
                        reader2 = command2.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                        // The outer reader is closed before returning so it is not left open after
                        // the failed inner query.
                        reader.Close();
                        return;
                    }
                    isFirst = true;
                    if (reader2 != null)
                    {
                        sql += ", \r\n";
                        sql = sql + "constraint " + consName + " ";
                        sql += "primary key (";
                        while (reader2.Read())
                        {
                            if (isFirst)
                            {
                                isFirst = false;
                            }
                            else
                            {
                                sql += ", ";
                            }
                            sql = sql + "\"" + reader2.GetString(0) + "\"";
                        }
                        reader2.Close();
                        sql += ")";
                    }
				}
				reader.Close();
			}
			
			sw.Write(sql);
		}

        /// <summary>
        /// Writes one complete ALTER TABLE ... ADD statement per foreign key of the current table.
        /// Child columns come from sys_keycol_usage. The referenced owner, constraint and table
        /// come from sys_ref_constrs, and the parent columns from the referenced constraint's key
        /// columns. For example: alter table "o"."child" add constraint fk1 foreign key ("pid")
        /// references "o"."parent" ("id");
        /// </summary>
        private void CreateFK()
        {
            string sql;
            string strComm;

            // This value is replaced inside the loop; when the table has no foreign keys nothing
            // is written.
            sql ="alter table " + "\"" + this.objectOwner + "\".\"" + this.objectName + "\" add ";
            strComm = "select cnstrname, idxname from admin.sys_tbl_constrs where owner = '" +
                EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) + "' and cnstrtype = 'F'";

            VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
            VeltalinSqlDataReader reader = null;
            Boolean isFirst = true;

            try
            {
                reader = command.ExecuteReader();
            }
            catch (VeltalinSqlException ex)
            {
                ShowError(ex);
                return;
            }

            if (reader != null)
            {
                while (reader.Read())
                {
                    String consName = reader.GetString(0);
                    this.constraintNames.Add(reader.GetString(1));
                    sql ="alter table " + "\"" + this.objectOwner + "\".\"" + this.objectName + "\" add ";
                    sql = sql + "constraint " + consName + " ";
                    sql += "foreign key (";
                    strComm = "select colname from admin.sys_keycol_usage where owner = '" +
                        EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) +
                        "' and cnstrname ='" + EscapeLiteral(consName) + "' order by colposition";

                    VeltalinSqlCommand command2 = this.sql.CreateCommand(strComm);
                    VeltalinSqlDataReader reader2 = null;

                    try
                    {
                        reader2 = command2.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                        reader.Close();
                        return;
                    }
                    isFirst = true;
                    if (reader2 != null)
                    {
                        while (reader2.Read())
                        {
                            if (isFirst)
                            {
                                isFirst = false;
                            }
                            else
                            {
                                sql += ", ";
                            }
                            sql = sql + "\"" + reader2.GetString(0) + "\"";
                        }
                        reader2.Close();
                    }
                    sql += ")";
                    strComm = "select refowner,refcnstrname,reftblname from admin.sys_ref_constrs where owner = '" +
                        EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) +
                        "' and cnstrname ='" + EscapeLiteral(consName) + "'";
                    command2.CommandText = strComm;
                    try
                    {
                        reader2 = command2.ExecuteReader();
                    }
                    catch (VeltalinSqlException ex)
                    {
                        ShowError(ex);
                        reader.Close();
                        return;
                    }
                    string parentOwner = "";
                    string parentConsName = "";
                    string parentTblName = "";
                    if (reader2 != null)
                    {
                        // Only the first row is used; if none is read, the reference stays at its
                        // empty defaults.
                        reader2.Read();
                        parentOwner = reader2.GetString(0);
                        parentConsName = reader2.GetString(1);
                        parentTblName = reader2.GetString(2);
                        reader2.Close();
                    }
					sql = sql + " references \"" + parentOwner + "\".\"" + parentTblName + "\"";
					strComm = "select colname from admin.sys_keycol_usage where owner = '" +
						EscapeLiteral(parentOwner) + "' and tblname = '" + EscapeLiteral(parentTblName) +
						"' and cnstrname ='" + EscapeLiteral(parentConsName) + "' order by colposition";
					command2.CommandText = strComm;
					try
					{
						reader2 = command2.ExecuteReader();
					}
					catch (VeltalinSqlException ex)
					{
						ShowError(ex);
						reader.Close();
						return;
					}
					isFirst = true;
					if (reader2 != null)
					{
						while (reader2.Read())
						{
							if (isFirst)
							{
								// Parent column names are wrapped as (" first ... "); one column
								// "id" gives ("id"). When no parent columns are found, no
								// parenthesis is written at all.
								sql += " (\"";
								isFirst = false;
							}
							else
							{
								sql += "\",\" ";
							}
							sql = sql + reader2.GetString(0);
						}
						if (!isFirst)
						{
							sql += "\")";
						}
						reader2.Close();
					}
					sql += ";";
					sw.WriteLine(sql);
				}
                reader.Close();

            }
        }

		/// <summary>
		/// Appends each unique constraint as ", \r\nconstraint NAME unique ("c1", "c2")" in key
		/// position order. The backing index name goes into constraintNames so CreateIndexes skips
		/// it.
		/// </summary>
		private void CreateUK()
		{
			String sql = null;
			String strComm;

			strComm = "select cnstrname, idxname from admin.sys_tbl_constrs where owner = '" +
				EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) + "' and cnstrtype = 'U'";

			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;
			Boolean isFirst = true;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
					String consName = reader.GetString(0);
                    constraintNames.Add(reader.GetString(1));
					sql += ", \r\n";
					sql = sql + "constraint " + consName + " ";
					sql += "unique (";
					strComm = "select colname from admin.sys_keycol_usage where owner = '" +
						EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) +
						"' and cnstrname ='" + EscapeLiteral(consName) + "' order by colposition";

					VeltalinSqlCommand command2 = this.sql.CreateCommand(strComm);
					VeltalinSqlDataReader reader2 = null;

					try
					{
						reader2 = command2.ExecuteReader();
					}
					catch (VeltalinSqlException ex)
					{
						ShowError(ex);
						reader.Close();
						return;
					}
					isFirst = true;
					if (reader2 != null)
					{
						while (reader2.Read())
						{
							if (isFirst)
							{
								isFirst = false;
							}
							else
							{
								sql += ", ";
							}
							sql = sql + "\"" + reader2.GetString(0) + "\"";
						}
						reader2.Close();
					}
					sql += ")";
				}
				reader.Close();
			}
			
			sw.Write(sql);
		}

		/// <summary>
		/// Appends each check constraint as ", \r\nconstraint NAME check (clause)". It records the
		/// constraint name itself, not an index name, in constraintNames.
		/// </summary>
		private void CreateCHK()
		{
			String sql = null;
			String strComm;

			strComm = "select cnstrname from admin.sys_tbl_constrs where owner = '" +
				EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) + "' and cnstrtype = 'C'";

			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
					String consName = reader.GetString(0);
                    constraintNames.Add(consName);
					sql += ", \r\n";
					// Names starting with "sys_" are written without a CONSTRAINT name clause.
					if (!consName.StartsWith("sys_"))
					{
						sql = sql + "constraint " + consName + " ";
					}
					sql += "check (";
					strComm = "select chkclause from admin.sys_chk_constrs where owner = '" +
						EscapeLiteral(this.objectOwner) + "' and tblname = '" + EscapeLiteral(this.objectName) +
						"' and cnstrname ='" + EscapeLiteral(consName) + "'";

					VeltalinSqlCommand command2 = this.sql.CreateCommand(strComm);
					VeltalinSqlDataReader reader2 = null;

					try
					{
						reader2 = command2.ExecuteReader();
					}
					catch (VeltalinSqlException ex)
					{
						ShowError(ex);
						reader.Close();
						return;
					}
					if (reader2 != null)
					{
						reader2.Read();
						string checkstring = reader2.GetString(0);
						// Drops the first character and the last two of the stored clause. A
						// 10-character value gives its characters 1 through 7. A clause shorter
						// than 3 characters makes Substring throw.
						checkstring = checkstring.Substring(1, checkstring.Length-3);
						sql += checkstring;
						reader2.Close();
					}
					sql += ")";
				}
				reader.Close();
			}
			
			sw.Write(sql);
		}

        /// <summary>
        /// Create the storage attributes portion of a CREATE TABLE.
        /// </summary>
        private void CreateStorageAttributes()
        {
            // Climbs three parents from the dialog's node when its image index is 4, otherwise
            // two. The same ancestor is used for every table in the run.
            TreeNode tnTable = null;

            if (this.node.ImageIndex == 4)
            {
                tnTable = this.node.Parent.Parent.Parent;
            }
            else
            {
                tnTable = this.node.Parent.Parent;
            }
            // Attributes are queried only when that ancestor's Tag is an int greater than 1. A
            // non-int Tag makes the cast throw InvalidCastException.
            if (tnTable != null && tnTable.Tag != null && (int)tnTable.Tag > 1)
            {
                String strComm = null;

                strComm = "select tbl_attrib from admin.systables where tbl ='"
                    + EscapeLiteral(this.objectName) + "' and owner ='" + EscapeLiteral(this.objectOwner) + "'";
                VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
                VeltalinSqlDataReader reader = null;

                String attributes = "";
                try
                {
                    reader = command.ExecuteReader();
                }
                catch (VeltalinSqlException ex)
                {
                    ShowError(ex);
                    return;
                }
                if (reader != null)
                {
                    while (reader.Read())
                    {
                        // If several rows come back, the last one wins. The text is written
                        // between the table's ")" and ";".
                        attributes = reader.GetString(0);
                    }
                }
                if (attributes != null && attributes.Length > 0)
                {
                    sw.Write("STORAGE_ATTRIBUTES '" + attributes + "'\r\n");
                }
            }
        }

		/// <summary>
		/// adds the create index statement for each index on this table.
		/// </summary>
		private void CreateIndexes()
		{
			// Writes a CREATE [UNIQUE] INDEX statement for each index on the current table that is
			// not in constraintNames. Rows with idxseq 0 give one row per index, and a second
			// query lists its columns in idxseq order. For example: create unique index "o"."ix1"
			// on "o"."t" ("a", "b");
			String sql = null;
			String strComm;
			TreeNode tnTable = null;

			if (this.node.ImageIndex == 4)
			{
				tnTable = this.node.Parent.Parent.Parent;
			}
			else
			{
				tnTable = this.node.Parent.Parent;
			}
			// Uses the same ancestor test as CreateStorageAttributes; only this branch selects the
			// idxattrib column.
			if (tnTable != null && tnTable.Tag != null && (int)tnTable.Tag > 1)
			{
				strComm = "select idxname, idxowner, idxtype, idxcompress, idxattrib from admin.sysindexes where tblowner = '" +
					EscapeLiteral(this.objectOwner) + "' and tbl = '" + EscapeLiteral(this.objectName) + "' and idxseq = 0 order by idxname";
			}
			else
			{
				strComm = "select idxname, idxowner, idxtype, idxcompress from admin.sysindexes where tblowner = '" +
					EscapeLiteral(this.objectOwner) + "' and tbl = '" + EscapeLiteral(this.objectName) + "' and idxseq = 0 order by idxname";
			}		
	
			
			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}


			if (reader != null)
			{
				String indexName;
				String type;
				while (reader.Read())
				{
					// don't create indexes that belong to constraints.
					indexName = reader.GetString(0);
					if (!constraintNames.Contains(indexName))
					{
						sql = sql + "create ";
						type = reader.GetString(2);
						// Type "U", compared case-insensitively, makes the index unique.
						if (type.ToUpper() == "U")
						{
							sql += "unique ";
						}
						sql += "index ";
						sql = sql + "\"" + this.objectOwner + "\".\"" + indexName + "\"";
						sql = sql + " on \"" + this.objectOwner + "\".\"" + this.objectName
							+ "\" ";

						strComm = "select colname, idxorder from admin.sysindexes where tblowner = '" +
							EscapeLiteral(this.objectOwner) + "' and tbl = '" + EscapeLiteral(this.objectName) +
							"' and idxname ='" + EscapeLiteral(indexName) + "' order by idxseq";

                    
						VeltalinSqlCommand command2 = this.sql.CreateCommand(strComm);
						VeltalinSqlDataReader reader2 = null;

						try
						{
							reader2 = command2.ExecuteReader();
						}
						catch (VeltalinSqlException ex)
						{
							ShowError(ex);
							reader.Close();
							return;
						}

						sql += "(";
						bool isFirst = true;

						if (reader2 != null)
						{
							while (reader2.Read())
							{
								if (isFirst)
								{
									isFirst = false;
								}
								else
								{
									sql += ", ";
								}
								string colname = reader2.GetString(0);
								sql = sql + "\"" + colname + "\"";
							}
							reader2.Close();
						}
						sql += ")";
						// The test is repeated because reader column 4 exists only when the first
						// query variant ran.
						if (tnTable != null && tnTable.Tag != null && (int)tnTable.Tag > 1)
						{
							string attributes = reader.GetString(4);
							if (attributes != null && attributes.Length > 0)
							{
								sql = sql + "\r\nSTORAGE_ATTRIBUTES '" + attributes + "';\r\n";
							}
							else
							{
								sql += ";\r\n";
							}
						}
						else
						{
							sql += ";\r\n";
						}
					}
				}
				reader.Close();
			}
			sw.Write(sql);
		}

		/// <summary>
		/// Writes one INSERT per row of the current table. Identity columns found in Identities are
		/// left out of the values. NULLs are written as NULL, and every other value is quoted with
		/// single quotes doubled: O'K becomes 'O''K', 42 becomes '42', and a Bit true becomes '1'.
		/// When a commit interval is set, a Commit is written after every that many rows.
		/// </summary>
		private void DumpData()
		{
			int rowCount = 0;
            String sql = null;
			String strComm;

			// Owner and table are escaped as identifiers here because this query selects from the
			// table itself.
			strComm = "select * from \"" + EscapeIdentifier(this.objectOwner) + "\".\"" + EscapeIdentifier(this.objectName) + "\"";


			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				// reader.Read can raise exceptions too, so the loop is trapped as well.
				try
				{
					while (reader.Read())
					{
						int iFields = reader.FieldCount;
						sql = "insert into \"" + this.objectOwner + "\".\"" + this.objectName + "\" values(";
						// Despite its name, isFirst becomes true once a value has been written,
						// and each later value is preceded by a comma.
						bool isFirst = false;
						for (int i=0; i < iFields; i++)
						{ 
							bool isIdentityColumn;
							// A column is included when no Identities entry exists for it or the
							// entry is false.
							if (!this.Identities.TryGetValue(this.objectOwner + this.objectName + i.ToString(), out isIdentityColumn) || !isIdentityColumn)
							{
								try
								{ 
									string strValue;
									if (reader.IsDBNull(i))
									{
										strValue = "NULL";
									}
									else
									{
										VeltalinSqlDbType dataType = reader.GetDataType(i);
										strValue = reader.GetString(i);
										if (dataType == VeltalinSqlDbType.Bit)
										{
											if (strValue.ToLower() == "true")
											{
												strValue = "1";
											}
											else if (strValue.ToLower() == "false")
											{
												strValue = "0";
											}
										}
										else if (strValue.Contains("'"))
										{
											strValue = strValue.Replace("'", "''");
										}
										strValue = "'" + strValue + "'";
									}
									// The comma goes in with the value it comes before, so a
									// column that fails to read leaves none behind.
									if (isFirst)
									{
										sql += ",";
									}
									sql += strValue;
									isFirst = true;
								}
								catch(Exception)
								{
									// Need this because will often get column errors when a column is IDENTITY.
								}
							}
						}	
						sql += ");";
						sw.WriteLine(sql);
						rowCount++;
						// With an interval of 1000, Commit follows rows 1000, 2000 and so on,
						// because the counter resets after each Commit.
						if (this.insertCommit.Value > 0 && rowCount >= (int)this.insertCommit.Value)
						{
							sw.WriteLine("Commit;");
							rowCount = 0;
						}
					}
				}
				catch (VeltalinSqlException ex)
				{
					// A read error ends this table's rows, but the reader is still closed and the
					// export moves on to the next table.
					ShowError(ex);
				}
				reader.Close();
			}
		}

		/// <summary>
		/// Writes a CREATE [PUBLIC] SYNONYM for each synonym pointing at the current table, in name
		/// order. ispublic "1" adds PUBLIC, and each synonym name is qualified with the table's
		/// owner.
		/// </summary>
		private void CreateSynonyms()
		{
			String sql = null;
			String strComm;
			String synName;
			String isPublic;
			strComm = "select sname, sowner, screator, ispublic, sremdb from admin.syssynonyms where stblowner = '" + EscapeLiteral(this.objectOwner) + "' and stbl = '" + EscapeLiteral(this.objectName) + "' order by sname";

			VeltalinSqlCommand command = this.sql.CreateCommand(strComm);
			VeltalinSqlDataReader reader = null;

			try
			{
				reader = command.ExecuteReader();
			}
			catch (VeltalinSqlException ex)
			{
				ShowError(ex);
				return;
			}

			if (reader != null)
			{
				while (reader.Read())
				{
					sql += "create ";
					isPublic = reader.GetString(3);
					if (isPublic == "1")
					{
						sql += "public ";
					}
					sql += "synonym ";
					synName = reader.GetString(0);
					sql = sql + "\"" + objectOwner + "\".\"" + synName + "\"";
					sql = sql + " for \"" + this.objectOwner + "\".\"" + this.objectName + "\";\r\n";
				}
				reader.Close();
			}

			sw.Write(sql);
		}

		/// <summary>
		/// Shows the error number and message. OK lets the caller carry on after its early return.
		/// Cancel also closes the form, but the rest of OKBTN_Click still runs and then closes the
		/// file.
		/// </summary>
		private void ShowError(VeltalinSqlException ex)
		{
			DialogResult result = MessageBox.Show("Error : " + ex.ErrorNumber + "\n\nDescription : " + ex.ErrorMessage, "Error", MessageBoxButtons.OKCancel);
			if (result == DialogResult.Cancel)
			{
				Close();
			}
		}

		/// <summary>
		/// Doubles single quotes for use inside a SQL string literal: O'Neil becomes O''Neil. Null
		/// stays null, and concatenating null into a string adds nothing.
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Doubles double quotes for use inside a quoted identifier: a"b becomes a""b.
		/// </summary>
		private static string EscapeIdentifier(string value)
		{
			return value == null ? null : value.Replace("\"", "\"\"");
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Set as the form's CancelButton with DialogResult.Cancel, so it closes the dialog without
		/// running OKBTN_Click or opening a file.
		/// </summary>
		private System.Windows.Forms.Button cancelBTN;
		private System.Windows.Forms.Button OKBTN;
		private System.Windows.Forms.Button browseBTN;
		private System.Windows.Forms.TextBox fileNameTB;
		/// <summary>
		/// Read only by CreateTables to decide whether DumpData runs.
		/// </summary>
		private System.Windows.Forms.CheckBox dumpCB;
		private System.Windows.Forms.CheckBox appendCB;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label objectTypeLabel;
		private System.Windows.Forms.Label objectLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Row count between Commit lines, from 0 to 1,000,000,000 in steps of 10,000. At 0,
		/// neither DumpData nor CreateTables writes any Commit.
		/// </summary>
		private System.Windows.Forms.NumericUpDown insertCommit;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Read by CreateTables, CreateViews and CreateProcedures to decide whether grant
		/// statements are added.
		/// </summary>
		private System.Windows.Forms.CheckBox exportPermsCB;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.cancelBTN = new System.Windows.Forms.Button();
            this.OKBTN = new System.Windows.Forms.Button();
            this.browseBTN = new System.Windows.Forms.Button();
            this.fileNameTB = new System.Windows.Forms.TextBox();
            this.dumpCB = new System.Windows.Forms.CheckBox();
            this.appendCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.objectTypeLabel = new System.Windows.Forms.Label();
            this.objectLabel = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.insertCommit = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.exportPermsCB = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.insertCommit)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelBTN
            // 
            this.cancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBTN.Location = new System.Drawing.Point(212, 247);
            this.cancelBTN.Name = "cancelBTN";
            this.cancelBTN.Size = new System.Drawing.Size(75, 23);
            this.cancelBTN.TabIndex = 5;
            this.cancelBTN.Text = "&Cancel";
            this.cancelBTN.UseVisualStyleBackColor = true;
            // 
            // OKBTN
            // 
            this.OKBTN.Location = new System.Drawing.Point(88, 247);
            this.OKBTN.Name = "OKBTN";
            this.OKBTN.Size = new System.Drawing.Size(75, 23);
            this.OKBTN.TabIndex = 3;
            this.OKBTN.Text = "&OK";
            this.OKBTN.UseVisualStyleBackColor = true;
            this.OKBTN.Click += new System.EventHandler(this.OKBTN_Click);
            // 
            // browseBTN
            // 
            this.browseBTN.Location = new System.Drawing.Point(334, 161);
            this.browseBTN.Name = "browseBTN";
            this.browseBTN.Size = new System.Drawing.Size(25, 24);
            this.browseBTN.TabIndex = 8;
            this.browseBTN.Text = "...";
            this.browseBTN.UseVisualStyleBackColor = true;
            this.browseBTN.Click += new System.EventHandler(this.browseBTN_Click);
            // 
            // fileNameTB
            // 
            this.fileNameTB.Location = new System.Drawing.Point(12, 164);
            this.fileNameTB.Name = "fileNameTB";
            this.fileNameTB.Size = new System.Drawing.Size(316, 20);
            this.fileNameTB.TabIndex = 0;
            // 
            // dumpCB
            // 
            this.dumpCB.AutoSize = true;
            this.dumpCB.Location = new System.Drawing.Point(12, 22);
            this.dumpCB.Name = "dumpCB";
            this.dumpCB.Size = new System.Drawing.Size(133, 17);
            this.dumpCB.TabIndex = 1;
            this.dumpCB.Text = "Dump Rows (Records)";
            this.dumpCB.UseVisualStyleBackColor = true;
            // 
            // appendCB
            // 
            this.appendCB.AutoSize = true;
            this.appendCB.Location = new System.Drawing.Point(211, 96);
            this.appendCB.Name = "appendCB";
            this.appendCB.Size = new System.Drawing.Size(133, 17);
            this.appendCB.TabIndex = 2;
            this.appendCB.Text = "Append To Output File";
            this.appendCB.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 138);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Output File : ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 209);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Exporting";
            // 
            // objectTypeLabel
            // 
            this.objectTypeLabel.AutoSize = true;
            this.objectTypeLabel.Location = new System.Drawing.Point(77, 209);
            this.objectTypeLabel.Name = "objectTypeLabel";
            this.objectTypeLabel.Size = new System.Drawing.Size(38, 13);
            this.objectTypeLabel.TabIndex = 13;
            this.objectTypeLabel.Text = "Object";
            // 
            // objectLabel
            // 
            this.objectLabel.AutoSize = true;
            this.objectLabel.Location = new System.Drawing.Point(132, 209);
            this.objectLabel.Name = "objectLabel";
            this.objectLabel.Size = new System.Drawing.Size(66, 13);
            this.objectLabel.TabIndex = 14;
            this.objectLabel.Text = "ObjectName";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(321, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "records";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 58);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(233, 13);
            this.label4.TabIndex = 17;
            this.label4.Text = "Insert \"Commit\" in \"Export Schema\" script every";
            // 
            // insertCommit
            // 
            this.insertCommit.Increment = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.insertCommit.Location = new System.Drawing.Point(252, 55);
            this.insertCommit.Maximum = new decimal(new int[] {
            1000000000,
            0,
            0,
            0});
            this.insertCommit.Name = "insertCommit";
            this.insertCommit.Size = new System.Drawing.Size(60, 20);
            this.insertCommit.TabIndex = 15;
            // 
            // exportPermsCB
            // 
            this.exportPermsCB.AutoSize = true;
            this.exportPermsCB.Location = new System.Drawing.Point(12, 96);
            this.exportPermsCB.Name = "exportPermsCB";
            this.exportPermsCB.Size = new System.Drawing.Size(148, 17);
            this.exportPermsCB.TabIndex = 1;
            this.exportPermsCB.Text = "Export Object Permissions";
            this.exportPermsCB.UseVisualStyleBackColor = true;
            // 
            // ExportSchema
            // 
            this.AcceptButton = this.OKBTN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBTN;
            this.ClientSize = new System.Drawing.Size(374, 288);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.insertCommit);
            this.Controls.Add(this.objectLabel);
            this.Controls.Add(this.objectTypeLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.appendCB);
            this.Controls.Add(this.exportPermsCB);
            this.Controls.Add(this.dumpCB);
            this.Controls.Add(this.browseBTN);
            this.Controls.Add(this.fileNameTB);
            this.Controls.Add(this.cancelBTN);
            this.Controls.Add(this.OKBTN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportSchema";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Export Schema";
            ((System.ComponentModel.ISupportInitialize)(this.insertCommit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
