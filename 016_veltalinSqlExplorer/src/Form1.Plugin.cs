/*
 * Exposes this form to a plugin host: a fixed plugin name, an icon read from an embedded resource,
 * fixed capability flags, the current connection string and the live login state of conn.
 * Subscriptions to BeforeConnection go through lock-free add and remove loops on the
 * beforeConnection field. It also adds helpers that refill the table-owner list and forward grid
 * filling to the four-argument FillTable overload.
 */
using TorraTra.Helper;
using Veltalin.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    public partial class Form1 : System.Windows.Forms.Form, IPlugin    
   {
        public event BeforeConnected BeforeConnection
        {
            // Lock-free subscribe: combine into a new delegate and publish it only if the field
            // still holds the snapshot taken; if another thread changed it meanwhile, retry with
            // the newer value so no handler is lost.
            add
            {
                BeforeConnected current = beforeConnection;
                BeforeConnected expected;
                do
                {
                    expected = current;
                    BeforeConnected updated = (BeforeConnected)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BeforeConnected>(ref beforeConnection, updated, expected);
                } while ((object)current != (object)expected);
            }
            // Uses the same compare-and-retry loop as add. Delegate.Remove drops the last matching
            // handler, and removing one that was never added leaves the field unchanged.
            remove
            {
                BeforeConnected current = beforeConnection;
                BeforeConnected expected;
                do
                {
                    expected = current;
                    BeforeConnected updated = (BeforeConnected)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange<BeforeConnected>(ref beforeConnection, updated, expected);
                } while ((object)current != (object)expected);
            }
        }

        public string PluginName
        {
            get { return "veltalinSqlExplorer"; }
        }

        public string ConnectionString
        {
            get { return connectString; }
        }

        public ToolBar HideToolBar()
        {
            return null;
        }

        public Icon GetImages()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource name must match the embedded name exactly, including the namespace
            // prefix. On no match the stream is null and null is returned instead of an exception.
            System.IO.Stream strm = asm.GetManifestResourceStream("veltalinSqlExplorer.c-treeSqlExplorer.ico");
            if (strm != null)
                return new Icon(strm, 48, 48);
            else
                return null;
        }

        public bool IsAdvanced
        {
            get { return false; }
        }

        public bool NeedsServer
        {
            get { return true; }
        }

        public bool IsLogged
        {
            get
            {
                // Reads conn's live state on every call, so conn must be assigned before the host
                // asks.
                return conn.Connected;
            }
        }

        public void SetIsPlugin()
        {
            IsPlugin = true;
        }

        /// <summary>
        /// Replaces all owners and selects the first. For example, ["dbo","sales"] sets the text to
        /// "dbo". An empty list clears the items and leaves the previous text.
        /// </summary>
        internal void UpdateUsersCB(List<string> Users)
        {
            tableOwnerCB.Items.Clear();
            foreach (string strUser in Users)
                tableOwnerCB.Items.Add(strUser);

            if (Users.Count > 0)
                tableOwnerCB.Text = tableOwnerCB.Items[0].ToString();
        }

        internal void FillTable(VeltalinSqlDataReader rdr, DataGridView grid, DataTable dTable)
        {
            // Passes null as the first argument of the four-argument overload.
            FillTable(null, rdr, grid, dTable);
        }
    }
}
