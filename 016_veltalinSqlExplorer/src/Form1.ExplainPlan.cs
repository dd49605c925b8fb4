/*
 * Runs an explain plan for a SQL statement and shows the result in the plan grid, the plan graph
 * and the object tree. ExecPlan writes the plan into an owner.table plan table and works out the
 * statement id, either the one typed in the options dialog or the highest 'qep'-prefixed id in
 * that table. It then walks treeView1 to that table's node, reloads its children and selects the
 * node whose text equals the statement id. ExecutePlanQuery reads one statement id's query id and
 * text, fills planDataGridView from admin.access_get_qep and builds the graph from the plan nodes.
 * Both methods close the shared commonReader before using conn.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using TorraTra.Helper;
using Veltalin.Data.SqlClient;
using System.Text;

namespace veltalinSqlExplorer {
   public partial class Form1: Form, IPlugin {

    #region RowComparer
    // This class takes care of sorting in columns for Explain.
    
    private class RowComparer : System.Collections.IComparer {
        /// <summary>
        /// Static, so every RowComparer shares one value and each constructor overwrites it; a
        /// SortOrder of None leaves whatever the last constructor set.
        /// </summary>
        static int sortOrderModifier = 1;
        int column;

        public RowComparer(SortOrder sortOrder, int Column) {
            this.column = Column;
            if (sortOrder == SortOrder.Descending)
                sortOrderModifier = -1;
            else if (sortOrder == SortOrder.Ascending)
                sortOrderModifier = 1;
        }

        /// <summary>
        /// Compares two grid rows by the numeric value of one column, scaled by sortOrderModifier.
        /// For example, cells "12.5" and "3" give 1, which becomes -1 under Descending.
        /// </summary>
        public int Compare(Object x, Object y) {

            DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
            DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;

            int CompareResult = 0;
           
            
            
        try             
            {
                double cost1 = System.Convert.ToDouble(DataGridViewRow1.Cells[column].Value.ToString());
                double cost2 = System.Convert.ToDouble(DataGridViewRow2.Cells[column].Value.ToString());
                if (cost1 > cost2)
                    CompareResult = 1;
                if (cost1 < cost2)
                    CompareResult = -1;
                 
              }
            catch (System.Exception) 
            {}
       
            
                 return CompareResult * sortOrderModifier;
        }
    }
    #endregion RowComparer

        public struct ObjectPrivileges
        {
            public bool hasInsert;
            public bool hasDelete;
            public bool hasUpdate;
            public bool hasSelect;
            public bool hasExecute;
            public bool hasIndex;
            public bool hasAlter;
            public bool isOwner;
        }

        private enum TIME_MODE
        {
            H12,
            H24,
            FREE
        }

      /// <summary>
      /// Doubles single quotes so the value can sit inside a SQL string literal, so O'Neil becomes
      /// O''Neil; null becomes an empty string.
      /// </summary>
      private static string SqlQuote(string value) {
         return value == null ? "" : value.Replace("'", "''");
      }

      /// <summary>
      /// Does nothing unless conn is connected and the statement is non-empty.
      /// </summary>
      private void ExecPlan(string statement) {
         if(conn.Connected && statement.Length>0) {
            if(commonReader!=null) commonReader.Close();

            string owner = defaultUser;
            string table = "qep_tbl";
            string stmtid = "";
            string stmtIdText = "";

            // Cancelling the dialog keeps defaultUser and "qep_tbl". On OK the table name always
            // comes from the dialog, and a statement id is only used when one was typed.
            if(askPlanOptions) {
               ExplainOptions eo = new ExplainOptions();
               eo.tableOwner.Text = owner;
               if(DialogResult.OK == eo.ShowDialog()) {
                  owner = eo.tableOwner.Text;
                  table = eo.tableName.Text;
                  stmtid = "";
                  if(eo.stmtId.Text.Length>0) {
                     stmtIdText = eo.stmtId.Text;
                     stmtid = "set statement_id = '"+SqlQuote(eo.stmtId.Text)+"'";
                  }
               }
            }

            statement = statement.Trim();
            // Only one trailing semicolon is removed, so "select 1;" becomes "select 1".
            if(statement.EndsWith(";")) statement = statement.Substring(0,statement.Length-1);

            // Owner and table go in unquoted, while the statement id clause is already quoted.
            // With owner scott, the default table and no id this gives "explain plan into
            // scott.qep_tbl  for select 1". On failure the error is shown and the tree is left
            // alone.
            string queryStmt = "explain plan into "+owner+"."+table+" "+stmtid+" for "+statement;
            VeltalinSqlCommand cmd = conn.CreateCommand(queryStmt);
            try {
               cmd.ExecuteNonQuery();
            } catch (VeltalinSqlException ex) {
               ShowException(ex);
               return;
            }
            string StmtId = "";
            // With no statement id given, the first row of the descending sort is the highest
            // 'qep'-prefixed id; an empty table leaves StmtId empty.
            if(stmtid.Length==0) {
               queryStmt = "select stmt_id"+" from "+owner+"."+table+" where stmt_id is not null and stmt_id like 'qep%' order by stmt_id desc";
               try {
                  cmd.CommandText = queryStmt;
                  cmd.Prepare();
               }catch(VeltalinSqlException ex) {
                  ShowException(ex);
                  return;
               }
               VeltalinSqlDataReader readInfo = null;
               try {
                  readInfo = cmd.ExecuteReader();
               }catch(VeltalinSqlException ex) {
                  ShowException(ex);
                  return;
               }
               if(readInfo!=null && readInfo.Read()) {
                   try {StmtId=readInfo.GetString(0);} catch(VeltalinSqlException ex) {ShowException(ex);}
               }
               readInfo.Close();
            } else StmtId = stmtIdText;
            tabControl1.SelectedTab = planPage;
            // Matching is exact for the server and table names but case-insensitive for the
            // database and owner. The object folder is recognised by its ImageIndex, not by its
            // text.
            foreach(TreeNode serverNode in treeView1.Nodes){
               if(serverNode.Text==conn.ServerID) {
                  foreach(TreeNode dbNode in serverNode.Nodes){
                     if(dbNode.Text.ToLower() == conn.Database.ToLower()) {
                        foreach(TreeNode userNode in dbNode.Nodes) {
                           if(userNode.Text.ToLower() == owner.ToLower()) {
                              if(!userNode.IsExpanded) {
                                 treeView1.SelectedNode = userNode;
                                 userNode.Expand();
                              }
                              foreach(TreeNode userFolderNode in userNode.Nodes){
                                  if (userFolderNode.ImageIndex == (int)ImageEnumDb.OBJECT)
                                 {
                                     // The tables are read when their folder opens.
                                     userFolderNode.Expand();
                                     foreach(TreeNode objectNode in userFolderNode.Nodes){
                                         if (objectNode.Text==table) {
                                             // Clearing and rereading the plan table's children
                                             // makes the newly explained statement appear before
                                             // it is searched for by text.
                                             objectNode.Nodes.Clear();
                                            treeView1.ReadTreeItems(objectNode, OBJECT.PLAN_TABLE, objectNode.Text);
                                            objectNode.Expand();
                                            foreach(TreeNode queryNode in objectNode.Nodes){
                                                if (queryNode.Text==StmtId) {
                                                    treeView1.SelectNode(queryNode);                                                   
                                                }
                                            }
                                         }
                                     }
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }
         }
      }
      /// <summary>
      /// Reads from the current user's schema, not from the owner chosen in ExecPlan. Does nothing
      /// unless conn is connected.
      /// </summary>
      internal void ExecutePlanQuery(string QepTable, string StmtId) {
         if(conn.Connected) {
            if(commonReader!=null) commonReader.Close();
            string queryStmt = "select query_id,query_stmt from "+conn.CurrentUser+"."+QepTable+" where stmt_id = '"+SqlQuote(StmtId)+"'";
            VeltalinSqlCommand cmd = conn.CreateCommand(queryStmt);
            VeltalinSqlDataReader readInfo = null;
            try {
               try	{
                  cmd.Prepare();
               }catch(VeltalinSqlException ex) {
                  ShowException(ex);
                  return;
               }
               // Set only after the first Prepare succeeds; the finally block restores it on every
               // later exit, including the early returns.
               Cursor = Cursors.WaitCursor;
               try {
                  readInfo = cmd.ExecuteReader();
               }catch(VeltalinSqlException ex) {
                  ShowException(ex);
                  return;
               }
               string queryId = "";
               // Only the first matching row is used. Its query id is kept both locally and in
               // currentPlanQueryId.
               if(readInfo!=null && readInfo.Read()) {
                  try {currentPlanQueryId=queryId=readInfo.GetString(0);} catch(VeltalinSqlException ex) {ShowException(ex);}
                  string stmt = "";
                  try {stmt=readInfo.GetString(1);} catch(VeltalinSqlException ex) {ShowException(ex);}
                  planTB.Text = "Plan for Statement : "+stmt;
               }
               readInfo.Close();

               // The timing starts before Prepare, so the elapsed time covers preparing and
               // executing the call but not filling the grid.
               queryStmt = "call admin.access_get_qep('"+SqlQuote(conn.CurrentUser)+"','"+SqlQuote(QepTable)+"','"+SqlQuote(StmtId)+"',2000)";
               DateTime startTime = DateTime.Now;
               try {
                  cmd.CommandText = queryStmt;
                  cmd.Prepare();
               }catch(VeltalinSqlException ex) {
                  ShowException(ex);
                  return;
               }
               readInfo = null;
               try {
                  readInfo = cmd.ExecuteReader();
               }catch(VeltalinSqlException ex) {
                  ShowException(ex);
                  return;
               }
               DateTime finishTime = DateTime.Now;
               TimeSpan elapsedTime = finishTime - startTime;

               this.toolStripStatusLabel3.Text = "Elapsed Time = " + elapsedTime.TotalSeconds.ToString("N3")+" sec."; 
               if(readInfo!=null) {
                  FillTable(readInfo, planDataGridView, null);
               }
               readInfo.Close();

               // The plan nodes are read only when a query id was found, ordered by node_id, and
               // carry the parent_id and child_number that link them.
               if(queryId.Length>0) {
                  queryStmt = "select node_type,node_id,parent_id,is_supportive,cost,cardinality,node_info,child_number "
                  +" from "+conn.CurrentUser+"."+QepTable+" where query_id = '"+SqlQuote(queryId)+"' order by node_id";

                  try {
                     cmd.CommandText = queryStmt;
                     cmd.Prepare();
                  }catch(VeltalinSqlException ex) {
                     ShowException(ex);
                     return;
                  }
                  readInfo = null;
                  try {
                     readInfo = cmd.ExecuteReader();
                  }catch(VeltalinSqlException ex) {
                     ShowException(ex);
                     return;
                  }
               }
               if(queryId.Length>0 && readInfo!=null) {
                  // PTree.BuildTree consumes the open reader; the finally block then closes it.
                  plan = PTree.BuildTree(conn,readInfo,planGraphPage);
               }
            } finally {
               Cursor = Cursors.Default;
               if(readInfo!=null) readInfo.Close();
            }
         }
        }
    }
}
