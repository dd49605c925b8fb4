/*
 * Rebuilds the right-click menu and the actions drop-down for the selected tree node. It picks
 * entries by the node's object kind and enables or disables each one from the current user's
 * rights. SetContextMenu clears both lists, records the kind in currentObject, then runs one
 * switch whose cases add matching entries to both lists with the same click handlers. Rights come
 * from form fields such as isDBA, hasResource and hasSpecialSP, and for single objects from a
 * privilege record returned by GetPrivileges. After the switch, a common tail adds an optional
 * separator, a Multiselect Mode toggle on the drop-down only, and Refresh to both lists.
 */
using System.Data.OleDb;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;
using TorraTra.Helper;
using veltalinSqlExplorer.Properties;

namespace veltalinSqlExplorer
{
    public partial class Form1 : Form,TorraTra.Helper.IPlugin
    {
        /// <summary>
        /// Each call empties both menus and rebuilds them from scratch, so nothing from the
        /// previous node's menu survives. The node's ImageIndex is read as an OBJECT value, so the
        /// icon a node is drawn with also decides which menu it gets. Click handlers wired here can
        /// read currentObject to learn which kind of node the menu was built for.
        /// </summary>
        internal void SetContextMenu(TreeNode node)
        {
            // The cast turns the icon index straight into the object kind. An index with no
            // matching case falls to the default branch, which adds no object-specific entries.
            OBJECT objType = (OBJECT)node.ImageIndex;
            // Both lists are emptied before anything is added. Without this, every new selection
            // would append another full copy of the entries to the menus already built.
            contextMenuStrip.Items.Clear();
            actions.DropDownItems.Clear();
            // Stored before the switch, so a handler invoked from either menu sees the kind this
            // menu was built for.
            currentObject = objType;
            // Holds only the item most recently added, so the rights check right after each Add
            // can disable that item. Earlier items keep whatever Enabled value they were given.
            ToolStripMenuItem tmi = null;
            // Starts true. Cases that add no object-specific entries set it false, so the menu
            // does not open with a separator directly above Refresh.
            bool writeSeparator = true;
            // Privilege record for a single object. It is assigned only in the cases that look up
            // owner, alter or execute rights.
            ObjectPrivileges priv;
            bool isConn;

            // False only for TABLE_RTG. It sets the starting Enabled state of the
            // structure-changing table commands before the rights checks run.
            bool isAlterable;
            // Set from the tree view for index-constraint nodes. When true, Drop is disabled
            // whatever rights the user holds.
            bool isConstraint;

            // Each case adds entries to contextMenuStrip and actions in pairs with the same
            // handler. A change to one list needs the matching change to the other, or the two
            // menus drift apart.
            switch (objType)
            {
                // The server menu depends on whether the server named by this node is currently
                // connected.
                case OBJECT.SERVER:
                    // Assume disconnected until the loop finds a connected server with this ID.
                    isConn = false;
                    // Scans the known servers for one whose ServerID equals the node text and
                    // which is connected; the first match ends the search. If an entry with that
                    // ID exists but is disconnected, or none exists, isConn stays false and only
                    // Connect is offered.
                    foreach (Server s in treeView1.Servers)
                    {
                        if (s.ServerID == node.Text && s.IsConnected)
                        {
                            isConn = true;
                            break;
                        }
                    }
                    if (isConn)
                    {
                        // A connected server offers Disconnect, always enabled, followed by
                        // database and user commands that are each gated separately.
                        contextMenuStrip.Items.Add("&Disconnect From This Server", Resources.Disconnect, Disconnect);
                        actions.DropDownItems.Add("&Disconnect From This Server", Resources.Disconnect, Disconnect);

                        // Add Existing Database needs hasSpecialSP and also either isDBA or
                        // hasResource. Both checks only ever clear Enabled, so either one failing
                        // disables it. Example: isDBA true but hasSpecialSP false leaves the item
                        // disabled.
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Add Existing Database", null, AddDatabase);
                        if (!hasSpecialSP)
                        {
                            tmi.Enabled = false;
                        }
                        if ((!isDBA) && (!hasResource))
                        {
                            tmi.Enabled = false;
                        }
                        // Same two-part rule, repeated for the drop-down copy.
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Add Existing Database", null, AddDatabase);
                        if (!hasSpecialSP)
                        {
                            tmi.Enabled = false;
                        }
                        if ((!isDBA) && (!hasResource))
                        {
                            tmi.Enabled = false;
                        }
                        // Create New Database follows the same two-part rule as Add Existing
                        // Database.
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("Create &New Database", null, NewDatabase);
                        if (!hasSpecialSP)
                        {
                            tmi.Enabled = false;
                        }
                        if ((!isDBA) && (!hasResource))
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("Create &New Database", null, NewDatabase);
                        if (!hasSpecialSP)
                        {
                            tmi.Enabled = false;
                        }
                        if ((!isDBA) && (!hasResource))
                        {
                            tmi.Enabled = false;
                        }
                        // Create User appears only when advancedFlag is set, and even then it is
                        // enabled for DBAs alone. hasResource does not help here.
                        if (advancedFlag)
                        {
                            tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("Create &User", null, CreateUser);
                            if (!isDBA)
                            {
                                tmi.Enabled = false;
                            }
                            tmi = (ToolStripMenuItem)actions.DropDownItems.Add("Create &User", null, CreateUser);
                            if (!isDBA)
                            {
                                tmi.Enabled = false;
                            }
                        }

                    }
                    else
                    {
                        // A disconnected server offers only Connect. No database or user commands
                        // are added until a connection exists.
                        contextMenuStrip.Items.Add("&Connect To This Server", Resources.Connect, Connect);
                        actions.DropDownItems.Add("&Connect To This Server", Resources.Connect, Connect);
                    }
                    break;
                // Database nodes offer Disconnect only when multiConn is set, and that entry has
                // no rights check.
                case OBJECT.DATABASE:
                    if (multiConn)
                    {
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Disconnect From This Database", null, DisconnectDb);
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Disconnect From This Database", null, DisconnectDb);
                    }
                    // Clear Database uses the same gate as creating a database: hasSpecialSP, plus
                    // either isDBA or hasResource.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Clear Database", null, PurgeDatabase);
                    if (!hasSpecialSP)
                    {
                        tmi.Enabled = false;
                    }
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Clear Database", null, PurgeDatabase);
                    if (!hasSpecialSP)
                    {
                        tmi.Enabled = false;
                    }
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    break;
                // A user's privileges can be set by DBAs only, so both copies of the entry are
                // disabled for anyone else.
                case OBJECT.USER:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Set Privileges", null, SetPrivileges);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Set Privileges", null, SetPrivileges);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    // The bulk drop is offered on a user node only when the tree shows checkboxes
                    // and the plan page is the selected tab. Both conditions must hold, and the
                    // entry is then DBA-only.
                    if (treeView1.CheckBoxes && tabControl1.SelectedTab == planPage)
                    {
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked Tables)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked Tables)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }

                    }
                    break;
                // Containers for system tables and built-in procedures get no object-specific
                // entries. The separator is suppressed, so these menus hold only the common tail.
                case OBJECT.SYSTABLES:
                case OBJECT.BPROCEDURES:
                    writeSeparator = false;
                    break;
                // Table folders offer Create to DBAs or to users with hasResource. The bulk
                // entries that follow change with checkbox mode.
                case OBJECT.TABLES:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    // In checkbox mode the labels say All Checked, and Drop and Permissions
                    // entries are added. Without checkboxes, only schema export and row dump are
                    // offered for all tables. The same handler methods are wired in both modes;
                    // only the labels and the set of entries differ here.
                    if (treeView1.CheckBoxes)
                    {
                        // Schema export has no rights check in either mode.
                        contextMenuStrip.Items.Add("&Export Schema (All Checked Tables)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Checked Tables)", null, ExportSchema);
                        // Bulk drop, row dump and permissions on checked tables are DBA-only. That
                        // is stricter than the Create entry above, which also admits hasResource.
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked Tables)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked Tables)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("D&ump Rows (All Checked Tables)", null, DumpItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("D&ump Rows (All Checked Tables)", null, DumpItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions (All Checked Tables)", null, Permissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions (All Checked Tables)", null, Permissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    } else
                    {
                        // Without checkboxes, Dump Rows for all tables is still DBA-only, while
                        // schema export stays enabled for everyone.
                        contextMenuStrip.Items.Add("&Export Schema (All Tables)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Tables)", null, ExportSchema);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("D&ump Rows (All Tables)", null, DumpItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("D&ump Rows (All Tables)", null, DumpItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    }

                    break;
                // View folders follow the table-folder pattern but offer no row dump in either
                // mode.
                case OBJECT.VIEWS:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    // Checked views can be exported, dropped or given permissions. Drop and
                    // Permissions are for DBAs only.
                    if (treeView1.CheckBoxes)
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All Checked Views)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Checked Views)", null, ExportSchema);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked Views)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked Views)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions (All Checked Views)", null, Permissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions (All Checked Views)", null, Permissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    }
                    else
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All Views)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Views)", null, ExportSchema);
                    }
                    break;
                // Procedure folders mirror view folders, except that Permissions is wired to
                // SpPermissions instead of Permissions.
                case OBJECT.UPROCEDURES:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    if (treeView1.CheckBoxes)
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All Checked Procedures)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Checked Procedures)", null, ExportSchema);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked Procedures)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked Procedures)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        // SpPermissions handles procedures here and UDFs below, while tables and
                        // views use Permissions.
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions (All Checked Procedures)", null, SpPermissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions (All Checked Procedures)", null, SpPermissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    }
                    else
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All Procedures)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Procedures)", null, ExportSchema);
                    }
                    break;
                // UDF folders repeat the procedure-folder layout with UDF labels, including
                // SpPermissions for the bulk permissions entry.
                case OBJECT.UDFS:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    if (treeView1.CheckBoxes)
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All Checked UDFs)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Checked UDFs)", null, ExportSchema);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked UDFs)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked UDFs)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions (All Checked UDFs)", null, SpPermissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions (All Checked UDFs)", null, SpPermissions);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    }
                    else
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All UDFs)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All UDFs)", null, ExportSchema);
                    }
                    break;
                // Trigger folders offer Create and schema export. In checkbox mode they also get a
                // DBA-only bulk drop. There is no permissions entry.
                case OBJECT.TRIGGERS:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    if (treeView1.CheckBoxes)
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All Checked Triggers)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Checked Triggers)", null, ExportSchema);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked Triggers)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked Triggers)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    }
                    else
                    {
                        contextMenuStrip.Items.Add("&Export Schema (All Triggers)", null, ExportSchema);
                        actions.DropDownItems.Add("&Export Schema (All Triggers)", null, ExportSchema);
                    }
                    break;
                // Index folders have no schema export. They offer only Create and, in checkbox
                // mode, a DBA-only bulk drop.
                case OBJECT.INDEXES:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    if (treeView1.CheckBoxes)
                    {
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked Indexes)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked Indexes)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    }
                    break;
                // Synonym folders follow the index-folder layout: Create, plus a DBA-only bulk
                // drop in checkbox mode.
                case OBJECT.SYNONYMS:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    if (treeView1.CheckBoxes)
                    {
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Checked Synonyms)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Checked Synonyms)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                    }
                    break;

                // A table-index folder gets entries only when its parent's ImageIndex is 4, 5 or
                // 6. For any other parent, writeSeparator stays false and nothing is added. Create
                // is then gated on isDBA or hasResource.
                case OBJECT.TBLINDEXES:
                    writeSeparator = false;
                    if ((node.Parent.ImageIndex == 4) || (node.Parent.ImageIndex == 6) || (node.Parent.ImageIndex == 5))
                    {
                        writeSeparator = true;
                        priv = GetPrivileges(OBJECT.TABLE, node.Parent.Text);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Create", null, CreateItem);
                        if ((!isDBA) && (!hasResource))
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Create", null, CreateItem);
                        if ((!isDBA) && (!hasResource))
                        {
                            tmi.Enabled = false;
                        }
                    }
                    break;
                // A statement node looks up privileges as a table, using its own text.
                case OBJECT.STATEMENT:
                    priv = GetPrivileges(OBJECT.TABLE, node.Text);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    // Three negated rights joined by AND, so Drop is disabled only when the user
                    // lacks all three. Example: isDBA false, hasResource false, isOwner true gives
                    // true && true && false, which is false, so the item stays enabled.
                    if ((!isDBA)&&(!hasResource)&&(!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    break;
                // Drop on a plan table uses the same three-way rule as a statement.
                case OBJECT.PLAN_TABLE:
                    priv = GetPrivileges(OBJECT.TABLE, node.Text);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    // The bulk statement drop appears only in checkbox mode on the plan page.
                    // Unlike the single Drop above, neither ownership nor hasResource enables it;
                    // only isDBA does.
                    if (treeView1.CheckBoxes && tabControl1.SelectedTab == planPage)
                    {
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (All Statements)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (All Statements)", null, DropItem);
                        if (!isDBA)
                        {
                            tmi.Enabled = false;
                        }

                    }
                    break;
                // A single system table gets no object-specific entries, only the common tail.
                case OBJECT.SYSTABLE:
                    writeSeparator = false;
                    break;
                // Plain, TABLE_RTG and linked tables share one block and differ only through
                // isAlterable. Example for a non-DBA with hasResource who does not own an ordinary
                // table: Alter, Clone, Constraints, Drop and Dump Rows are enabled. Permissions is
                // disabled because it ignores hasResource. Rename is enabled only if priv.hasAlter
                // is true.
                case OBJECT.TABLE:
                case OBJECT.TABLE_RTG:
                case OBJECT.TABLE_LINKED:
                    isAlterable = true;
                    // TABLE_RTG tables start with Alter, Clone, Constraints and Rename disabled.
                    // The rights checks below can only clear Enabled, never set it, so no
                    // privilege turns these back on.
                    if (objType == OBJECT.TABLE_RTG) isAlterable = false;

                    // Privileges are always fetched as OBJECT.TABLE, whichever of the three kinds
                    // the node is.
                    priv = GetPrivileges(OBJECT.TABLE, node.Text);
                    // Order matters here. Enabled is first set from isAlterable, then the rights
                    // check may clear it. Swapping the two would let isAlterable re-enable an item
                    // the user has no rights for.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Alter Table", null, AlterTable);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    // Same order, isAlterable first and then the rights check, for the drop-down
                    // copy.
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Alter Table", null, AlterTable);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }

                    // Clone ignores ownership: only isDBA or hasResource enables it. An owner with
                    // neither sees it disabled, and on TABLE_RTG it stays disabled for everyone.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("C&lone", null, CloneTable);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("C&lone", null, CloneTable);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && (!hasResource))
                    {
                        tmi.Enabled = false;
                    }
                    // Constraints uses isAlterable plus the full three-way rule, the same as
                    // Alter.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Constraints", null, Constraints);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Constraints", null, Constraints);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    // Drop and Dump Rows are not tied to isAlterable, so users with rights can
                    // still use them on TABLE_RTG tables.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("D&ump Rows", null, DumpItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("D&ump Rows", null, DumpItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    // Schema export and Properties have no rights checks and are always enabled
                    // for every table kind.
                    contextMenuStrip.Items.Add("&Export Table Schema", null, ExportSchema);
                    actions.DropDownItems.Add("&Export Table Schema", null, ExportSchema);
                    // Permissions admits only a DBA or the owner; hasResource is not enough.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions", null, Permissions);
                    if ((!isDBA) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions", null, Permissions);
                    if ((!isDBA) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    contextMenuStrip.Items.Add("Pr&operties", null, ShowTableProperties);
                    actions.DropDownItems.Add("Pr&operties", null, ShowTableProperties);
                    // Rename needs isAlterable, and then isDBA, priv.hasAlter or priv.isOwner.
                    // This is the only table entry where hasAlter counts, and the only one where
                    // hasResource does not help.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Rename", null, Rename);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && !((priv.hasAlter)||(priv.isOwner)))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Rename", null, Rename);
                    tmi.Enabled = isAlterable;
                    if ((!isDBA) && !((priv.hasAlter) || (priv.isOwner)))
                    {
                        tmi.Enabled = false;
                    }
                    break;
                // Views look up privileges as OBJECT.VIEW. Drop follows the three-way rule, and
                // Permissions needs DBA or owner.
                case OBJECT.VIEW:
                    priv = GetPrivileges(OBJECT.VIEW, node.Text);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!hasResource) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    contextMenuStrip.Items.Add("&Export View Schema", null, ExportSchema);
                    actions.DropDownItems.Add("&Export View Schema", null, ExportSchema);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions", null, Permissions);
                    if ((!isDBA) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions", null, Permissions);
                    if ((!isDBA) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    contextMenuStrip.Items.Add("Pr&operties", null, ShowViewProperties);
                    actions.DropDownItems.Add("Pr&operties", null, ShowViewProperties);
                    // Rename accepts DBA, alter right or ownership, the same rule as for tables.
                    // Here it is written as three negations joined by AND, which is equivalent,
                    // and there is no isAlterable gate.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Rename", null, Rename);
                    if ((!isDBA) && (!priv.hasAlter) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Rename", null, Rename);
                    if ((!isDBA) && (!priv.hasAlter) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    // Open (Run) is the only entry gated on priv.hasExecute. A user who is neither
                    // DBA nor owner needs execute rights on the view for it to be enabled.
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Open (Run)", null, OpenView);
                    if ((!isDBA) && (!priv.hasExecute) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Open (Run)", null, OpenView);
                    if ((!isDBA) && (!priv.hasExecute) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    break;
                // A built-in procedure offers only Permissions, and only DBAs can use it.
                case OBJECT.BPROCEDURE:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions", null, SpPermissions);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions", null, SpPermissions);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    break;
                // For user procedures, Drop and Permissions are DBA-only with no ownership check.
                // Export and Properties have no gate.
                case OBJECT.UPROCEDURE:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    contextMenuStrip.Items.Add("&Export Procedure Schema", null, ExportSchema);
                    actions.DropDownItems.Add("&Export Procedure Schema", null, ExportSchema);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions", null, SpPermissions);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions", null, SpPermissions);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    contextMenuStrip.Items.Add("Pr&operties", null, ShowProcProperties);
                    actions.DropDownItems.Add("Pr&operties", null, ShowProcProperties);
                    break;
                // UDFs match user procedures entry for entry, with their own Properties handler.
                case OBJECT.UDF:
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    contextMenuStrip.Items.Add("&Export UDF Schema", null, ExportSchema);
                    actions.DropDownItems.Add("&Export UDF Schema", null, ExportSchema);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Permissions", null, SpPermissions);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Permissions", null, SpPermissions);
                    if (!isDBA)
                    {
                        tmi.Enabled = false;
                    }
                    contextMenuStrip.Items.Add("Pr&operties", null, ShowUdfProperties);
                    actions.DropDownItems.Add("Pr&operties", null, ShowUdfProperties);
                    break;
                // Index nodes get Drop only at tree depth 4, or at depth 6 when the grandparent's
                // ImageIndex is 4 or 6. TreeNode.Level counts from 0 at the root. Example: a node
                // at Level 5 falls through with writeSeparator false and no entries. When Drop is
                // added, it needs isDBA or ownership of the index.
                case OBJECT.INDEX:
                case OBJECT.TBLINDEX:
                    writeSeparator = false;
                    if ((node.Level == 4) || ((node.Level == 6) && ((node.Parent.Parent.ImageIndex == 4) || (node.Parent.Parent.ImageIndex == 6))))
                    {
                        writeSeparator = true;
                        priv = GetPrivileges(OBJECT.INDEX, node.Text);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                        if ((!isDBA) && (!priv.isOwner))
                        {
                            tmi.Enabled = false;
                        }
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                        if ((!isDBA) && (!priv.isOwner))
                        {
                            tmi.Enabled = false;
                        }
                    }
                    break;
                // Same depth test as plain indexes, but at depth 6 only a grandparent ImageIndex
                // of 4 qualifies.
                case OBJECT.TBLINDEXCON:
                    writeSeparator = false;
                    if ((node.Level == 4) || ((node.Level == 6) && (node.Parent.Parent.ImageIndex == 4)))
                    {
                        writeSeparator = true;
                        // Checked before the privileges are fetched. Its result overrides every
                        // right tested below.
                        isConstraint = treeView1.IsConstraint(node.Text);
                        priv = GetPrivileges(OBJECT.INDEX, node.Text);
                        tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop (Use \"Table Constraints\" to Drop)", null, DropItem);
                        // Disabled whenever the name is a constraint, even for a DBA. Otherwise it
                        // needs DBA or ownership.
                        if ((!isDBA && (!priv.isOwner)) || isConstraint)
                        {
                            tmi.Enabled = false;
                        }
                        // The drop-down copy has a shorter label but the same handler and the same
                        // enable rule.
                        tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop (Use \"Table Constraints\")", null, DropItem);
                        if ((!isDBA && (!priv.isOwner)) || isConstraint)
                        {
                            tmi.Enabled = false;
                        }
                    }
                    break;
                // Synonym Drop needs DBA or ownership. Rename also accepts priv.hasAlter.
                case OBJECT.SYNONYM:
                    priv = GetPrivileges(OBJECT.SYNONYM, node.Text);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    if ((!isDBA) && (!priv.isOwner))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Rename", null, Rename);
                    if ((!isDBA) && (!priv.isOwner) && (!priv.hasAlter))
                    {
                        tmi.Enabled = false;
                    }
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Rename", null, Rename);
                    if ((!isDBA) && (!priv.isOwner) && (!priv.hasAlter))
                    {
                        tmi.Enabled = false;
                    }
                    break;
                // Trigger Drop, export and Properties are added with no rights checks, so all
                // three are always enabled.
                case OBJECT.TRIGGER:
                    priv = GetPrivileges(OBJECT.TRIGGER, node.Text);
                    tmi = (ToolStripMenuItem)contextMenuStrip.Items.Add("&Drop", null, DropItem);
                    tmi = (ToolStripMenuItem)actions.DropDownItems.Add("&Drop", null, DropItem);
                    contextMenuStrip.Items.Add("&Export Trigger Schema", null, ExportSchema);
                    actions.DropDownItems.Add("&Export Trigger Schema", null, ExportSchema);
                    contextMenuStrip.Items.Add("Pr&operties", null, ShowTrigProperties);
                    actions.DropDownItems.Add("Pr&operties", null, ShowTrigProperties);
                    break;
                // Any other kind, including an ImageIndex that matches no named OBJECT member,
                // gets only the common tail.
                default:
                    writeSeparator = false;
                    break;
            }
            // The separator splits the object-specific entries from the common tail. It is skipped
            // in the cases that add nothing, so the context menu never starts with a separator.
            if (writeSeparator)
            {
                contextMenuStrip.Items.Add("-");
                actions.DropDownItems.Add("-");
            }
            // Multiselect Mode lives only on the actions drop-down. Its check mark is set from
            // multiSelect on every rebuild, so it shows the current state whenever the menu is
            // opened after a selection.
            tmi = (ToolStripMenuItem)actions.DropDownItems.Add("Multiselect Mode", null, MultiSelectMode);
            tmi.Checked = multiSelect;

            // This separator is on the drop-down only, between the toggle and Refresh.
            actions.DropDownItems.Add("-");

            // Refresh is added last to both menus for every node kind. Even an unknown kind
            // therefore gets a context menu with one usable entry.
            contextMenuStrip.Items.Add("&Refresh", Resources.Refresh, RefreshItem);
            actions.DropDownItems.Add("&Refresh", Resources.Refresh, RefreshItem);
        }
    }
}
