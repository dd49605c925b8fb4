/*
 * Drives the Dtree session, table, record, button bar, subfile, text box and the two designer
 * editors through whole jobs, each test building its own objects and checking what the job leaves
 * behind. Several tests call BeginInit and EndInit by hand so the components finish initializing
 * as they would on a designed form. Non-public click, row and leave handlers are reached by
 * reflection or through the Call helper instead of real input. Forms and editors are shown inside
 * try blocks and disposed in finally, so a failed assertion does not leave a window open.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using TorraTra.Dtree;
using TorraTra.Dtree.Design;
using TorraTra.VeltalinDb;
using static Tests.Private;
using Xunit;

namespace Tests.Dtree
{
    /// <summary>
    /// The Dtree jobs through the engine stand-in: what the controls do around the engine's
    /// answers.
    /// </summary>
    public class DtreeJobsTests
    {
        [Fact]
        public void LogonReportsToItsHooksAndBeforeLogonCanSkipIt()
        {
            // The session needs a server name before Logon; SessionPath is set to the temp folder,
            // a directory that exists on any machine running the tests.
            dtSession session = new dtSession();
            session.ServerName = "local";
            session.SessionPath = Path.GetTempPath();
            // A nullable bool tells "AfterLogon never ran" (null) apart from a false result, which
            // the vetoed second logon relies on.
            bool? after = null;
            session.AfterLogon += delegate(dtSession s, dtSession.LogonEventArgs e) { after = e.result; };
            Assert.True(session.Logon());
            Assert.True(after);
            // Logging out first means the second Logon starts from a logged-off session, so its
            // outcome comes only from the veto.
            session.Logout();

            // A veto still answers true, without logging on and without AfterLogon.
            after = null;
            // The handler ignores the attaching flag and returns false for every logon.
            session.BeforeLogon += delegate(dtSession s, bool attaching) { return false; };
            Assert.True(session.Logon());
            Assert.Null(after);
        }

        [Fact]
        public void TheButtonsMoveTheRecordAndEnableTheRecordButtons()
        {
            dtSession session = new dtSession();
            session.ServerName = "local";
            dtTable table = new dtTable();
            table.Session = session;
            table.TableName = "customers";
            dtRecord record = new dtRecord(table);
            // The chain is record to table to session; the components are then initialized in that
            // order: session, table, then the button bar.
            dtButtons buttons = new dtButtons();
            buttons.Record = record;
            ((ISupportInitialize)session).BeginInit();
            ((ISupportInitialize)session).EndInit();
            ((ISupportInitialize)table).BeginInit();
            ((ISupportInitialize)table).EndInit();
            ((ISupportInitialize)buttons).BeginInit();
            ((ISupportInitialize)buttons).EndInit();
            // Find with false searches only the bar's direct children, and [0] on an empty result
            // would throw IndexOutOfRangeException if a button were renamed.
            Button next = (Button)buttons.Controls.Find("next", false)[0];
            Button first = (Button)buttons.Controls.Find("first", false)[0];
            Assert.False(next.Enabled);
            Assert.Equal("First", first.Text);
            // The bar stands alone (no form), so no other window's modal dialog changes what its
            // buttons report; the click handler is called as the button would.
            typeof(dtButtons).GetMethod("first_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .Invoke(buttons, new object[] { first, EventArgs.Empty });
            Assert.True(next.Enabled);
        }

        [Fact]
        public void ReadingASchemaLeavesTheCallersSessionLoggedOn()
        {
            dtSession session = new dtSession();
            session.ServerName = "local";
            Assert.True(session.Logon());
            dtTable table = new dtTable();
            table.Session = session;
            table.TableName = "customers";
            // The session was logged on by the caller before GetSchema; IsActive afterwards checks
            // the schema read did not log it off.
            Assert.True(table.GetSchema());
            Assert.True(session.IsActive());
            session.Logout();
        }

        [Fact]
        public void LoadBindsTheControlsPastASubfileWithoutColumns()
        {
            Form form = new Form();
            dtSession session = new dtSession();
            session.Form = form;
            ((ISupportInitialize)session).BeginInit();
            ((ISupportInitialize)session).EndInit();
            // The subfile goes in before the text box, so the load has to pass a subfile with no
            // columns before it reaches the text box.
            form.Controls.Add(new dtSubfile());
            dtTextBox tb = new dtTextBox();
            form.Controls.Add(tb);
            try
            {
                // Show raises the form's load, where controls are bound; Assert.Same checks that
                // the text box's private m_Session holds the very session object, not just an
                // equal one.
                form.Show();
                Assert.Same(session, typeof(dtTextBox).GetField("m_Session", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tb));
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void TheEditsEditorMovesNothingDownWhenTheRemovedRowLeftNoneSelected()
        {
            dtTextBox tb = new dtTextBox();
            // The editor takes the text box by ref, plus an empty component collection from a new
            // Container.
            EditsEditorForm form = new EditsEditorForm(ref tb, new Container().Components);
            try
            {
                form.Show();
                Call(form, "addButton_Click", form, EventArgs.Empty);
                Call(form, "addButton_Click", form, EventArgs.Empty);
                // Two adds and a remove leave one row and no selection; Down_Click then has no row
                // to move, so the list keeps exactly one item.
                Call(form, "removeButton_Click", form, EventArgs.Empty);
                Call(form, "Down_Click", form, EventArgs.Empty);
                Assert.Single(Get<ListView>(form, "listView1").Items);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void TheSchemaEditorSavesANewIndexWithItsSegmentsAndTheHugeFlag()
        {
            dtTable table = new dtTable();
            table.TableName = "customers";
            table.Schema.Fields.Add(new dtSchemaField("name", FIELD_TYPE.FSTRING, 32, 0, 0, false, false));
            TableSchemaEditor editor = new TableSchemaEditor(table, false);
            try
            {
                // Under Mono the index grid opens with an empty first row: the new index is typed there.
                DataGridView indexes = Get<DataGridView>(editor, "indexDG");
                indexes.Rows[0].SetValues("IDX1", "FIXED_INDEX", "0", false, false);
                // Setting the current cell before raising UserAddedRow by hand gives the handler
                // the row a user would be standing on.
                indexes.CurrentCell = indexes.Rows[0].Cells[0];
                Call(editor, "indexDG_UserAddedRow", indexes, new DataGridViewRowEventArgs(indexes.Rows[0]));
                Get<DataGridView>(editor, "segmentDG").Rows.Add("name", "SCHSEG_SEG", false);
                // The segment row is added straight to the grid, and segmentDG_Leave is raised as
                // leaving the grid would.
                Call(editor, "segmentDG_Leave", editor, EventArgs.Empty);
                Get<CheckBox>(editor, "hugeCB").Checked = true;
                // OKButton_Click saves into the table: IDX1 must come back with exactly one
                // segment, and the checked huge box must have set IsHuge.
                Call(editor, "OKButton_Click", editor, EventArgs.Empty);
                Assert.Single(table.Schema.Indexes["IDX1"].Segments);
                Assert.True(table.IsHuge);
            }
            finally
            {
                editor.Dispose();
            }
        }
    }
}
