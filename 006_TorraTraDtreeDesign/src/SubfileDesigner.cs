using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree.Design
{
    /// <summary>
    /// Designer for DataGrid control representing veltalinDB Subfile
    /// </summary>
    public sealed class SubfileDesigner : ControlDesigner
    {
		/// <summary>
		/// Initializes a new instance of the SubfileDesigner class
		/// </summary>
		public SubfileDesigner()
		{
		}

        /// <summary>
        /// Performs the initializing, hooks events and services
        /// </summary>
        /// <param name="comp"></param>
        public override void Initialize(IComponent comp)
        {
            // Set before the Table property is first assigned, so that the assignment made while
            // the form loads can keep a DataSource that already exists.
            base.Initialize(comp);
            initializing = true;
            m_changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            // Handlers are removed again in Dispose. Without that, a disposed designer would keep
            // reacting to changes in the design surface.
            m_changeService.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
            m_changeService.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
        }

        /// <summary>
        /// Performs the cleanup. Unhook events and services
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooking needs the same handler methods that Initialize hooked.
                m_changeService.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
                m_changeService.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
            }
            base.Dispose(disposing);
        }

        private void OnComponentRemoving(object sender, ComponentEventArgs ce)
        {
            // Acts only when the grid this designer owns is being removed. Other components being
            // removed are ignored.
            if (ce.Component == Control && ce.Component is dtSubfile)
            {
                // The DataTable stub was created as a separate designer component, so it is
                // destroyed along with the grid. Otherwise it would be left in the container.
                DataTable dt = (DataTable)((DataGrid)(dtSubfile)ce.Component).DataSource;
                if (dt != null)
                {
                    IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
                    host.DestroyComponent(dt);
                }
            }
        }

        private void OnComponentChanged(object sender, ComponentChangedEventArgs ce)
        {
            // Only a rename through the Name member is handled. Other property changes pass
            // through.
            if (ce.Component is dtSubfile && ce.Member != null && ce.Member.Name == "Name")
            {
                dtSubfile sub = (dtSubfile)ce.Component;                
                // Keeps Instance equal to the site name after every rename.
                sub.Instance = sub.Site.Name;
            }
        }

        /// <summary>
        /// Internal method to create datatable stub into designer environment.
        /// </summary>
        /// <returns>Returns datatable stub</returns>
        internal DataTable CreateTable()
        {
            // Builds a new DataTable stub and table style from the record layout of the current
            // Record. Any previous stub and the first table style are destroyed first.
            DataTable dt = null;
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
            dtSubfile sub = (dtSubfile)Control;

            String ckName = "dataTable" + sub.Site.Name.Substring(sub.Site.Name.Length - 1, 1);

            dt = (DataTable)sub.DataSource;
            // The old stub is destroyed before the new one is created. Otherwise repeated rebuilds
            // would leave orphan DataTable components.
            if (dt != null) host.DestroyComponent(dt);
            if (sub.TableStyles.Count > 0)
            {
                DataGridTableStyle tst = (DataGridTableStyle)sub.TableStyles[0];
                if (tst != null) host.DestroyComponent(tst);
                // Only the first table style is destroyed as a component. Clear then drops every
                // entry from the collection.
                sub.TableStyles.Clear();
            }

            // Returns null when there is no Record. The caller stores that null as the DataSource.
            if (sub.Record != null)
            {
                dt = host.CreateComponent(typeof(DataTable)) as DataTable;
                if (dt != null)
                {
                    DataGridTableStyle dtstyle = host.CreateComponent(typeof(DataGridTableStyle)) as DataGridTableStyle;
                    if (dtstyle != null)
                    {
                        dtstyle.DataGrid = sub;
                        sub.TableStyles.Add(dtstyle);
                    }

                    DataColumn dc;
                    DataGridTxtBoxColumn cl;
                    // The prefix is built from the last character of the new table's site name.
                    // For example, a site name of "dataTable3" gives "DT3_", so field CUSTNO
                    // becomes column "DC_DT3_CUSTNO" and grid column "DGC_DT3_CUSTNO".
                    String prefix = "DT" + dt.Site.Name.Substring(dt.Site.Name.Length - 1, 1) + "_";
                    String fldName;
                    // FieldNames, FieldTypes and Schema.Fields are read at the same index i, so
                    // they are expected to list the fields in the same order.
                    for (int i = 0; i < sub.Record.FieldNames.Count; i++)
                    {
                        fldName = (String)sub.Record.FieldNames[i];
                        dc = (DataColumn)host.CreateComponent(typeof(DataColumn), "DC_" + prefix + fldName) as DataColumn;
                        if (dc != null)
                        {
                            // The column name must equal the MappingName set on the grid column
                            // below, or the grid column shows no data.
                            dc.ColumnName = "DC_" + prefix + fldName;
                            FIELD_TYPE ftype = (FIELD_TYPE)sub.Record.FieldTypes[i];
                            // Date fields default to the DateTimePicker minimum date. Logical
                            // fields default to "False". Numeric fields become decimal with a
                            // default of 0. Any other field is a string defaulting to "".
                            if (ftype == FIELD_TYPE.CDATE)
                            {
                                dc.DefaultValue = DateTimePicker.MinimumDateTime;
                                dc.DataType = typeof(DateTime);
                            }
                            else if (ftype == FIELD_TYPE.LOGICAL)
                                dc.DefaultValue = "False";
                            else if (sub.Table.Schema.Fields[i].IsNumeric)
                            {
                                dc.DefaultValue = 0;
                                dc.DataType = typeof(decimal);
                            }
                            else
                                dc.DefaultValue = "";

                            dt.Columns.Add(dc);
                        }
                        // The grid column is created even when the DataColumn could not be
                        // created. Its MappingName then refers to a column that is absent.
                        cl = host.CreateComponent(typeof(DataGridTxtBoxColumn), "DGC_" + prefix + fldName) as DataGridTxtBoxColumn;
                        if (cl != null)
                        {
                            cl.MappingName = "DC_" + prefix + fldName;
                            cl.HeaderText = fldName;
                            cl.Subfile = sub;
                            dtstyle.GridColumnStyles.Add(cl);
                        }
                    }

                    // An extra long column named "..._offset" is always appended after the fields.
                    // It has no grid column, so it stays hidden in the grid.
                    dc = host.CreateComponent(typeof(DataColumn), "DC_" + prefix + "offset") as DataColumn;
                    dc.DataType = typeof(long);
                    dc.ColumnName = "DC_" + prefix + "offset";
                    dt.Columns.Add(dc);
                }
                return dt;
            }
            else
                return null;
             
        }

        /// <summary>
        /// Overrides DataGrid grid Verbs
        /// </summary>
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // A new verb collection is built on every read. The only verb offered is "Rebuild
                // Subfile".
                DesignerVerbCollection col = new DesignerVerbCollection();
                col.Add(new DesignerVerb("Rebuild Subfile", new EventHandler(RebuildSubfile)));
                return col;
            }
        }

        /// <summary>
        /// Properties changing filter. Used to add custom properties on the access to the Table instance and virtual fields collection.
        /// </summary>
        /// <param name="properties"></param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // Adds the designer's own Table and VirtualFields properties to the grid's property
            // list. Setting Table in the property grid therefore runs the setter below.
            properties["Table"] = TypeDescriptor.CreateProperty(GetType(), "Table", typeof(dtTable),
                new CategoryAttribute("_DT-Data"));
            properties["Virtual Fields"] = TypeDescriptor.CreateProperty(GetType(), "VirtualFields", typeof(dtVirtualFields),
                new CategoryAttribute("_DT-Data"));
        }

        /// <summary>
        /// Properties post filter.
        /// </summary>
        /// <param name="properties"></param>
        protected override void PostFilterProperties(IDictionary properties)
        {
            base.PostFilterProperties(properties);
        }

        /// <summary>
        /// Temporary table storage while we are attempting changing tables
        /// </summary>
        internal dtTable oldTable = null;
        /// <summary>
        /// This field is never read. VirtualFields returns the collection held by the grid itself.
        /// </summary>
        dtVirtualFields m_VirtualFields = new dtVirtualFields();
        /// <summary>
        /// True only from Initialize until the first change of Table.
        /// </summary>
        bool initializing = false;
        IComponentChangeService m_changeService;

        /// <summary>
        /// Virtual fields collection
        /// </summary>
        [Description("The Collection of Virtual Fields for this Subfile."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Category("_DT-Data")]
        public dtVirtualFields VirtualFields
        {
            get
            {
                dtSubfile sub = (dtSubfile)Control;
                return sub.VirtualFields as dtVirtualFields;
            }
        }

        /// <summary>
        /// Table property for Subfile references actual <a>dtTable</a> object.
        /// </summary>
        [Category("_DT-Data"), RefreshProperties(RefreshProperties.Repaint),
        Description("The Table for this Subfile.")]
        public dtTable Table
        {
            get
            {
                return m_Table;
            }
            set
            {
                // Assigning the same table again does nothing, so the stub is not rebuilt.
                if (m_Table != value)
                {
                    // The previous table is kept in oldTable before it is replaced.
                    oldTable = m_Table;
                    m_Table = (value != null) ? value : null;
                    dtSubfile sub = Control as dtSubfile;
                    sub.Table = m_Table;
                    // While the form loads, a DataSource that already exists is kept. In every
                    // other case the stub is rebuilt from the new table. The flag is cleared
                    // after the first change.
                    if (!initializing || (initializing && sub.DataSource == null)) sub.DataSource = CreateTable();
                    initializing = false;
                }
            }
        }

        private dtTable m_Table;

        /// <summary>
        /// Clears the cached field names, types and lengths, then rebuilds the stub. The clearing
        /// must happen before CreateTable, which reads those lists.
        /// </summary>
        private void RebuildSubfile(object sender, EventArgs e)
        {
            dtSubfile sf = (dtSubfile)Control;
            sf.Record.FieldNames.Clear();
            sf.Record.FieldTypes.Clear();
            sf.Record.FieldLengths.Clear();
            sf.DataSource = CreateTable();
        }
    }


    /// <summary>
    /// Provides the user interface to add/remove columns in Subfile.
    /// </summary>
    public sealed class TableColumnsEditor : CollectionEditor
    {
        /// <summary>
        /// Set in EditValue and read in CreateInstance. CreateInstance therefore relies on
        /// EditValue having run first with a context and provider.
        /// </summary>
        dtSubfile subf;

		/// <summary>
		/// Initializes a new instance of the TableColumnsEditor class
		/// </summary>
        public TableColumnsEditor(Type type) : base(type) { }

        /// <summary>
        /// Overrides standard behavior of CollectionEditor. Use Modal UI mode.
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
        /// Overrides standard behavior of CollectionEditor. Uses SubfileColumnEditor form.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            if (context != null && provider != null)
            {
                subf = (dtSubfile)context.Instance;
            }
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Overrides standard behavior of CollectionEditor.
        /// </summary>
        /// <returns></returns>
        protected override Type[] CreateNewItemTypes()
        {
            Type[] t = new Type[1];
            t[0] = typeof(DataGridColumnStyle);
            return t;
        }

        /// <summary>
        /// Overrides standard behavior of CollectionEditor. Creates DataGridColumn instance of specified type.
        /// </summary>
        /// <param name="itemType"></param>
        /// <returns></returns>
        protected override object CreateInstance(Type itemType)
        {
            IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
            // Passes the grid's virtual fields to the record, so the column dialog can offer them
            // along with the stored fields.
            subf.Record.VirtualFields = subf.VirtualFields;
            SubfileColumnEditor cme = new SubfileColumnEditor(subf.Record);
            DataGridColumnStyle col = null;
            // Cancelling the dialog returns null, so no column is added.
            if (cme.ShowDialog() == DialogResult.OK)
            {
                // Uses the same prefix rule as CreateTable, so the new column maps to an existing
                // "DC_" column. This requires DataSource to be a sited DataTable.
                String prefix = "DT" + ((DataTable)subf.DataSource).Site.Name.Substring(((DataTable)subf.DataSource).Site.Name.Length - 1, 1) + "_";
                switch ((String)cme.typeCombo.SelectedItem)
                {
                    case "CheckBox":
                        col = (DataGridCheckBoxColumn)host.CreateComponent(typeof(DataGridCheckBoxColumn),
                        "DGC_" + prefix + (String)cme.fieldsCombo.SelectedItem) as DataGridCheckBoxColumn;
                        ((DataGridCheckBoxColumn)col).Subfile = subf;
                        break;
                    case "ComboBox":
                        col = (DataGridComboBoxColumn)host.CreateComponent(typeof(DataGridComboBoxColumn),
                        "DGC_" + prefix + (String)cme.fieldsCombo.SelectedItem) as DataGridComboBoxColumn;
                        ((DataGridComboBoxColumn)col).Subfile = subf;
                        break;
                    case "TextBox":
                    // Any other type text falls through to a text box column.
                    default:
                        col = (DataGridTxtBoxColumn)host.CreateComponent(typeof(DataGridTxtBoxColumn),
                        "DGC_" + prefix + (String)cme.fieldsCombo.SelectedItem) as DataGridTxtBoxColumn;
                        ((DataGridTxtBoxColumn)col).Subfile = subf;
                        break;
                }
                if (col != null)
                {
                    col.MappingName = "DC_" + prefix + (String)cme.fieldsCombo.SelectedItem;
                    col.HeaderText = (String)cme.fieldsCombo.SelectedItem;
                }

                return col;
            }
            return null;
        }
    }

    /// <summary>
    /// Provides the interface to access collection of records fields in the Designer environment
    /// in the Subfile Editor form
    /// </summary>
    public sealed class SubfileIndexConverter : StringConverter
    {
		/// <summary>
		/// Initializes a new instance of the SubfileIndexConverter class
		/// </summary>
		public SubfileIndexConverter()
		{
		}

        /// <summary>
        /// Indicates the supporting of standard values on this converter
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Indicates the exclusive list of standard values available on this converter
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Provides the collection of standard values for the record fields for exclusive indexing.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The property owner is expected to be a dtSubfile. With no table, null is returned
            // and no list is shown.
            dtSubfile sub = (dtSubfile)context.Instance;
            if (sub.Table != null)
            {
                // Both branches leave OldTable equal to Table. The list returned is always the
                // current schema's index names.
                if (sub.OldTable != sub.Table || (sub.Table.Schema.Indexes.Count == 0))
                {
                    sub.OldTable = sub.Table;
                }
                return new StandardValuesCollection(sub.Table.Schema.GetIndexesNames());
            }
            else return null;
        }
    }

    /// <summary>
    /// Provides the list of accumulation functions for the Accum property on virtual fields
    /// </summary>
    public sealed class AccumConverter : StringConverter
    {
        ArrayList defaults;
		/// <summary>
		/// Initializes a new instance of the AccumConverter class
		/// </summary>
		public AccumConverter()
		{
            // "(none)" is listed first. Because the list is not exclusive, the user can also type
            // a function that is not listed.
            defaults = new ArrayList(new String[]{"(none)", "SUM", "AVERAGE", "ITEM COUNT",  "MIN", "MAX"});
		}

        /// <summary>
        /// Indicates the list of accumulation functions is not exclusive and allows to enter the desired accumulation function
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Indicates the availability of standard values on this converter
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Provides the collection of accumulation functions to insert into property grid
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            StandardValuesCollection svc = new StandardValuesCollection(defaults);
            return svc;
        }
    }
}
