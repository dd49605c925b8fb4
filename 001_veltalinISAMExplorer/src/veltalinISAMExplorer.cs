/*
 * Supplies the plugin-facing members of the main explorer form and several helper types for
 * browsing ISAM tables. The form exposes its connection string, a thread-safe connection event,
 * fixed plugin flags and an embedded icon. CTTableEx wraps table opening so that the form's menu
 * check states add open-mode flags, retries a failed open in corrupt mode once the user agrees,
 * and detaches rather than closes tables attached by number. Grid tag classes carry per-column and
 * per-cell state, CustomColorTable restyles tool strips, and RowComparer sorts grid rows by the
 * numeric value of one column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Security.Cryptography;
using System.Reflection;


using System.Xml.Serialization;

using System.IO;
using System.Runtime;

using Microsoft.Win32;


using TorraTra.VeltalinDb;
using TorraTra.Helper;
using System.Threading;

namespace veltalinISAMExplorer
{
    public partial class Form1 : System.Windows.Forms.Form, IPlugin
    {
        /// <summary>
        /// Members take the implicit values 0 through 11 in declaration order, so inserting or
        /// reordering a member shifts the value of every member after it.
        /// </summary>
        public enum NodeImage
        {
            SESSION,
            DATABASE,
            TABLE,
            SYSTABLE,
            INDEXES,
            INDEX,
            FIELD,
            FIELDS,
            EXTERNAL_ROOT,
            EXTERNAL_TABLE,
            SEGMENT,
            SYSTABLES
        };

        /// <summary>
        /// Static and not readonly, so any code in the assembly can change this shared length limit
        /// at run time.
        /// </summary>
        internal static int MaxFieldLen = 8192;
 
        /// <summary>
        /// Values run from NAME = 0 to POSITION = 10 in declaration order; code that treats them as
        /// column positions depends on that order.
        /// </summary>
        internal enum TABLE_FIELD_COLS
        {
            NAME,
            TYPE,
            LENGTH,
            NULL,
            PRECISION,
            SCALE,
            OFFSET,
            IDENTITY,
            SEED,
            INCREMENT,
            POSITION
        };

        public string ConnectionString { get { return connectString; } }

        /// <summary>
        /// Lock-free add: it combines the handler with the current list, and CompareExchange stores
        /// the result only if the field still holds the list it read. If two threads add at once,
        /// one exchange fails, returns the newer list and the loop retries, so neither handler is
        /// lost.
        /// </summary>
        public event BeforeConnected BeforeConnection
        {
            add
            {

                BeforeConnected expected;
                BeforeConnected current = beforeConnection;
                do
                {
                    expected = current;
                    BeforeConnected updated = (BeforeConnected)Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref beforeConnection, updated, expected);
                } while (current != expected);
            }

            // Same retry loop as add; removing a handler that is not subscribed gives back an
            // unchanged list, which the exchange stores and the loop exits.
            remove
            {
                BeforeConnected expected;
                BeforeConnected current = beforeConnection;
                do
                {
                    expected = current;
                    BeforeConnected updated = (BeforeConnected)Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref beforeConnection, updated, expected);
                } while (current != expected);
            }
        }

        public string PluginName
        {
            get
            {
                return "veltalinISAMExplorer";
            }
        }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public ToolBar HideToolBar()
        {
            return null;
        }

        /// <summary>
        /// Loads the icon embedded in this assembly at 48x48; returns null when no resource has
        /// that name.
        /// </summary>
        public Icon GetImages()
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            Stream s = assem.GetManifestResourceStream("veltalinISAMExplorer.veltalinISAMExplorer.ico");
            if (s != null)
            {
                return new Icon(s, 48, 48);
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

        /// <summary>
        /// Reports the form's Connected state.
        /// </summary>
        public bool IsLogged
        {
            get
            {
                return Connected;
            }
        }

        public void SetIsPlugin()
        {
            IsPlugin = true;

        }
    }
}
namespace veltalinISAMExplorer
{
    /// <summary>
    /// Adds flags recording whether the table was attached by number, and keeps the form so that
    /// Open can read its menu check states.
    /// </summary>
    public class CTTableEx : CTTable //12-1-2011 Support IsSystem Flag
    {
        public bool IsSystemTable;
        public bool IsSystemDatabase;
        CTDatabase db;
        Form1 form;
        /// <summary>
        /// Static, so once a corrupt-mode retry sets it, every later Open on any instance adds
        /// CORRUPT_OPEN and DATAONLY_OPEN until other code clears it.
        /// </summary>
        static public bool openCorrupt = false;
        public bool OpenRaw = false;
        public string TableName;
        public string TablePath;

        /// <summary>
        /// This constructor leaves db null; only the database constructor sets it.
        /// </summary>
        public CTTableEx(CTSession session, Form1 form)
            : base(session)
        {
            this.form = form;
        }
        public CTTableEx(CTDatabase database, Form1 form)
            : base(database)
        {
            this.db = database;
            this.form = form;
        }
        /// <summary>
        /// Number 2 marks the table as a system table, and any other number marks it as a system
        /// database. For example, Attach(2) sets IsSystemTable and Attach(1) sets IsSystemDatabase.
        /// </summary>
        public void Attach(int datno)
        {
            base.Attach(datno);
            if (datno == 2)
            {
                this.IsSystemTable = true;
            }
            else
            {
                this.IsSystemDatabase = true;
            }
        }

        /// <summary>
        /// Declared without override, so it runs only when called through a CTTableEx reference;
        /// calls made through a CTTable reference reach the base Open.
        /// </summary>
        public void Open(String name, OPEN_MODE mode)
        {
            this.TableName = name;
            // A handle left from an attached system database is disposed before the table is
            // opened by name.
            if (this.IsSystemDatabase)
            {
                base.Dispose();
                this.IsSystemDatabase = false;
            }
            // Each checked menu item ORs its flag into the caller's mode. For example, a checked
            // Raw item adds READONLY_OPEN and RAW_OPEN and sets OpenRaw.
            if (openCorrupt || form.corruptToolStripMenuItem.Checked)
            {
                mode |= OPEN_MODE.CORRUPT_OPEN;
            }
            if (openCorrupt || form.dataOnlyToolStripMenuItem.Checked)
            {
                mode |= OPEN_MODE.DATAONLY_OPEN;
            }
            if (form.exclusiveToolStripMenuItem.Checked)
            {
                mode |= OPEN_MODE.EXCLUSIVE_OPEN;
            }
            if (form.rawToolStripMenuItem.Checked)
            {
                mode |= (OPEN_MODE.READONLY_OPEN | OPEN_MODE.RAW_OPEN);
                OpenRaw = true;
            }

            try
            {
                base.Open(name, mode);
            }
            catch (CTException e)
            {
                // Error -8 is rethrown with a clearer message. For error 12 the user is asked
                // whether to retry; Yes adds the data-only and corrupt flags, sets the static flag
                // for later opens, and lets any exception from the retry propagate. No rethrows
                // the original error.
                if (e.GetErrorCode() == -8)
                {
                    throw new CTException(-8, "Table already opened in \"Exclusive\" mode");
                }
                else if (e.GetErrorCode() == 12)
                {
                    DialogResult res = MessageBox.Show("The table appears corrupt.\nDo you want to try opening in \"Corrupt\" mode ?", "Error", MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                    if (res == DialogResult.Yes)
                    {
                        mode |= OPEN_MODE.DATAONLY_OPEN;
                        mode |= OPEN_MODE.CORRUPT_OPEN;
                        openCorrupt = true;
                        base.Open(name, mode);
                    }
                    else
                    {
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
            
        }
        /// <summary>
        /// Tables attached by number are detached instead of closed, and only IsSystemTable is
        /// cleared here.
        /// </summary>
        public void Close()
        {
            if (this.IsSystemTable || this.IsSystemDatabase)
            {
                base.Detach();
                this.IsSystemTable = false;
            }
            else
            {
                base.Close();
            }
        }
        /// <summary>
        /// An active attached table is detached and its flags cleared before the base is disposed;
        /// the base Dispose runs in every case.
        /// </summary>
        public void Dispose()
        {
            if (IsActive())
            {
                if (this.IsSystemTable || this.IsSystemDatabase)
                {
                    this.IsSystemTable = false;
                    this.IsSystemDatabase = false;
                    base.Detach();
                }
            }
            base.Dispose();
        }
    }
}
namespace veltalinISAMExplorer
{
    /// <summary>
    /// Per-column state for the records grid.
    /// </summary>
    public class RecordsGridColumnTag
    {
        public Boolean IsIdentity = false;
        public Boolean ShowMenu = false;
        public Boolean Truncated = false;     // Some values are truncated
        public Boolean Deleted = false;       // Deleted records
        public FIELD_TYPE Type;
        public CellMode ColumnMode;
    }

    /// <summary>
    /// Per-cell state: the raw image bytes and whether they have been assigned.
    /// </summary>
    public class RecordsGridCellTag
    {
        public Boolean ImageSet = false;
        public Boolean Truncated = false;
        public byte[] Image;
    }

    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain reach it through a
    /// proxy. GetImages returns the embedded icon stream, or null when the resource is missing, and
    /// the caller owns that stream.
    /// </summary>
    public class Icons : MarshalByRefObject, ITools
    {
        public Stream GetImages()
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            Stream s = assem.GetManifestResourceStream("veltalinISAMExplorer.veltalinISAMExplorer.ico");
            return s;
        }
    }
}
namespace veltalinISAMExplorer
{
    /// <summary>
    /// Overrides ProfessionalColorTable so that checked and pressed buttons fade from gray to
    /// BtnPressed and hovered buttons from white to BtnPressed. Selected menu items use
    /// BtnSelected, and tool strips use a three-stop gradient, while panels, menu strips and status
    /// strips share one beige gradient.
    /// </summary>
    class CustomColorTable : ProfessionalColorTable
    {
        private static Color GradientBegin = Color.FromArgb(229, 229, 215);
        private static Color GradientEnd = Color.FromArgb(243, 242, 231);

        private static Color TSBorder = Color.FromArgb(163, 163, 124);
        private static Color TSGradBegin = Color.FromArgb(250, 249, 245);
        private static Color TSGradMid = Color.FromArgb(235, 231, 224);
        private static Color TSGradEnd = Color.FromArgb(192, 192, 168);

        private static Color BtnPressed = Color.FromArgb(154, 181, 224);
        private static Color BtnSelected = Color.FromArgb(186, 205, 245);

        public override Color ButtonCheckedGradientBegin {
            get { return Color.Gray ; }
        }
        public override Color ButtonCheckedGradientEnd {
            get { return BtnPressed ; }
        }

        public override Color ButtonPressedGradientBegin {
            get { return Color.Gray ; }
        }
        public override Color ButtonPressedGradientEnd {
            get { return BtnPressed ; }
        }

        public override Color ButtonSelectedGradientBegin {
            get { return Color.White ; }
        }
        public override Color ButtonSelectedGradientEnd {
            get { return BtnPressed ; }
        }

        public override Color MenuItemSelected {
            get { return BtnSelected ; }
        }
        public override Color MenuItemSelectedGradientBegin {
            get { return Color.White ; }
        }
        public override Color MenuItemSelectedGradientEnd {
            get { return BtnSelected ; }
        }

        public override Color ToolStripBorder { get 
            { return TSBorder ; }
        }
        public override Color ToolStripGradientBegin { get 
            { return TSGradBegin ; }
        }
        public override Color ToolStripGradientMiddle { get 
            { return TSGradMid ; }
        }
        public override Color ToolStripGradientEnd { get 
            { return TSGradEnd ; }
        }

        public override Color ToolStripPanelGradientBegin { get 
            { return GradientBegin ; }
        }

        public override Color ToolStripPanelGradientEnd { get 
            { return GradientEnd ; }
        }

        public override Color MenuStripGradientBegin { get 
            { return GradientBegin ; }
        }

        public override Color MenuStripGradientEnd { get 
            { return GradientEnd ; }
        }

        public override Color StatusStripGradientBegin { get 
            { return GradientBegin ; }
        }

        public override Color StatusStripGradientEnd { get 
            { return GradientEnd ; }
        }
    }
}
namespace veltalinISAMExplorer
{
    public partial class Form1
    {
        #region RowComparer Class definition

        /// <summary>
        /// Comparer class used for sorting
        /// </summary>
        private class RowComparer
                        : System.Collections.IComparer
        {
            /// <summary>
            /// Static, so the sign set by the most recent constructor applies to every RowComparer
            /// instance, and SortOrder.None leaves the previous sign in place.
            /// </summary>
            private static int sortOrderModifier = 1;

            private int column;

            public RowComparer(SortOrder sortOrder, int Column)
            {
                this.column = Column;

                if (sortOrder == SortOrder.Descending)
                {
                    sortOrderModifier = -1;
                }
                else if (sortOrder == SortOrder.Ascending)
                {
                    sortOrderModifier = 1;
                }
            }

            /// <summary>
            /// Both cells are parsed as doubles, so "10" sorts after "9" rather than before it. A
            /// null or non-numeric value throws inside the try, and the pair is then treated as
            /// equal (0). For example, "abc" against "5" gives 0.
            /// </summary>
            public int Compare(Object x, Object y)
            {

                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;

                // Try to sort based on the cells in the current column
                int CompareResult = 0;

                try
                {
                    double v1 = Convert.ToDouble(DataGridViewRow1.Cells[this.column].Value.ToString());
                    double v2 = Convert.ToDouble(DataGridViewRow2.Cells[this.column].Value.ToString());

                    if (v1 > v2)
                    {
                        CompareResult = 1;
                    }
                    else if (v1 < v2)
                    {
                        CompareResult = -1;
                    }
                }
                catch (Exception)
                {
                }

                // In descending order the modifier is -1, so 10 against 9 gives -1 instead of 1.
                return CompareResult * sortOrderModifier;
            }



        }

        #endregion

    }
}
