/*
 * Keeps design-time dtTable components consistent with their property changes and supplies their
 * property-grid editors. TableDesigner listens for component changes for as long as it lives. When
 * a table gets a dtDatabase, it clears the Path. When its TableName changes, it renames the
 * table's site to a unique "dtTB_" name. TablePathEditor and SchemaUIEditor open modal UI for the
 * path and the schema. TableNameConverter fills the table-name dropdown from the table's database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace TorraTra.Dtree.Design
{
    /// <summary>
    /// Table Designer class
    /// </summary>
    public sealed class TableDesigner : ComponentDesigner
    {
		/// <summary>
		/// Initializes a new instance of the TableDesigner class
		/// </summary>
		public TableDesigner()
		{
            
		}

        /// <summary>
        /// Component initialization
        /// </summary>
        /// <param name="comp"></param>
        public override void Initialize(IComponent comp)
        {
            base.Initialize(comp);
            // The change service is cached so that Dispose can detach the same handler that is
            // attached here.
            m_changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            m_designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            m_changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
        }

        /// <summary>
        /// Component disposing
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaching matters because the service outlives this designer and would otherwise
                // keep calling into a disposed one.
                m_changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every table designer receives changes for every component in the container, so each
        /// branch filters by type, by member name and, for renames, by site.
        /// </summary>
        private void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
        {
            if (ce.Component is dtTable && ce.Member != null && ce.Member.Name == "Database")
            {
                // The Path descriptor comes from this designer's own component and is applied to
                // the changed table. Clearing Path only happens when the new Database value is a
                // dtDatabase, not when it is null.
                PropertyDescriptor prop = TypeDescriptor.GetProperties(Component)["Path"];
                if (ce.NewValue is dtDatabase) prop.SetValue(ce.Component, "");
            }
            else
                if (ce.Component is dtTable && ce.Member != null && ce.Member.Name == "TableName")
                {
                    dtTable table = (dtTable)ce.Component;
                    // This limits the rename to the table this designer owns, so a single
                    // TableName change is handled once.
                    if (table.Site != null && table.Site.Name == base.Component.Site.Name)
                    {
                        String tableName = "dtTB_" + table.TableName;
                        // Names that already begin with the candidate, such as "dtTB_Orders_2" for
                        // TableName "Orders", are left alone. This ends the loop that starts when
                        // the rename at 553 raises its own change.
                        if (table.Site.Name.StartsWith(tableName))
                            return;

                        IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));

                        bool found;
                        // Suffixes start at 2, because the unsuffixed name counts as the first.
                        int seq = 2;
                        ComponentCollection cc = host.Container.Components;

                        // Each pass rescans all components for the current candidate. Example: if
                        // "dtTB_Orders" and "dtTB_Orders_2" both exist, the first pass moves to
                        // "_2" and seq becomes 3. The second pass moves to "_3". The third pass
                        // finds no match, so "dtTB_Orders_3" is used.
                        do
                        {
                            found = false;
                            foreach (object obj in cc)
                            {
                                // Records are rebuilt as the scan meets them. A pass that breaks
                                // on a match skips the records after it, but a later pass reaches
                                // them.
                                if (obj is dtRecord)
                                {
                                    ((dtRecord)obj).RebuildArrays();
                                }
                                else
                                    if (obj is dtTable)
                                    {
                                        // The table being renamed never matches itself here,
                                        // because 519 has already ruled out any name that begins
                                        // with the candidate.
                                        if (((dtTable)obj).Site.Name == tableName)
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                            }
                            if (found)
                            {
                                tableName = "dtTB_" + table.TableName + "_" + seq.ToString();
                                seq++;
                            }
                        } while (found);
                        // Assigning the site name raises a Name change, which comes back through
                        // this handler as a different member.
                        table.Site.Name = tableName;
                    }
                }
        }

        IComponentChangeService m_changeService;
        IDesignerHost m_designerHost;
    }

    /// <summary>
    /// Provides initial selection of Subfile Schema Folder.
    /// </summary>
    public sealed class TablePathEditor : FolderNameEditor
    {
        FolderBrowser dialog = null;

        /// <summary>
        /// Modal UI mode for Editor
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                // Any non-null context gets the modal ellipsis button. Otherwise the folder
                // editor's default style is used.
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Sets out initial folder
        /// </summary>
        /// <param name="openFileDialog"></param>
        protected override void InitializeDialog(FolderBrowser openFileDialog)
        {
            base.InitializeDialog(openFileDialog);
            openFileDialog.Description = "c:\\";
            openFileDialog.StartLocation = FolderBrowserFolder.MyComputer;
            dialog = openFileDialog;
        }
    }

    /// <summary>
    /// Provides the user interface to define Schema
    /// </summary>
    public sealed class SchemaUIEditor : UITypeEditor
    {
        /// <summary>
        /// Indicate form will be Modal
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        /// <summary>
        /// Edits the displayed value 
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            if (context != null && provider != null)
            {
                // The host is fetched here but is not used later in this method.
                IDesignerHost host = (IDesignerHost)provider.GetService(typeof(IDesignerHost));
                IWindowsFormsEditorService srv = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                dtTable table = (dtTable)context.Instance;
                bool showonly = false;
                // Indicate open mode
                if (table.Type == dtTable.TABLETYPE.BTR_OPEN) showonly = true;
                if (srv != null)
                {
                    // A table with no fields yet loads its schema first. If that load reports
                    // failure, the value is returned unchanged and no editor opens.
                    if (table.Schema.Fields.Count == 0)
                    {
                        if (!table.GetSchema()) return value;
                    }
                    // Show Schema editor
                    TableSchemaEditor tePath = new TableSchemaEditor(table, showonly);
                    // In open mode the form is shown modelessly and is read-only. Control then
                    // falls through to the base call, which returns the value untouched.
                    if (showonly)
                    {
                        tePath.Show();
                    }
                    else
                    {
                        // Only OK raises the component change, so the designer records the schema
                        // edits as a modification. On cancel, control falls through to the base
                        // call.
                        if (srv.ShowDialog(tePath) == DialogResult.OK)
                        {
                            // Notify host about issues (property changes)
                            context.OnComponentChanged();
                            return value;
                        }
                    }
                }
            }
            return base.EditValue(context, provider, value);
        }
    }

    /// <summary>
    /// List of Tables available to the Subfile class.
    /// </summary>
    public sealed class TableNameConverter : StringConverter
    {
		/// <summary>
		/// Initializes a new instance of the TableNameConverter class
		/// </summary>
		public TableNameConverter()
		{
		}

        /// <summary>
        /// Is converter support standard list of popup window.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Should be list of availables exclusive
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            // A non-exclusive list lets the grid accept a typed table name that the database does
            // not list.
            return false;
        }

        /// <summary>
        /// List of available Tables
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (context.Instance is dtTable)
            {
                dtTable tb = (dtTable)context.Instance;
                // Without a database there is nothing to list, so null is returned and the grid
                // shows no dropdown entries.
                if (tb.Database != null)
                {
                    return new StandardValuesCollection(tb.Database.TableNames);
                }
            }
            return null;
        }
    }
}
