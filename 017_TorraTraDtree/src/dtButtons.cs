/*
 * Provides a navigation bar for either a single bound record or a paged subfile: four move buttons
 * (first, previous, next, last) and four modify buttons (clear, insert, update, delete). Each
 * click handler forwards to whichever of Record or Subfile is set, checking Record first, and
 * after a record operation refreshes the form's bound controls through SetControls. On a record,
 * insert and update first walk the whole form through DoEdits to validate editable fields, and
 * they stop at the first failure. EndInit runs after the designer code has set the properties. It
 * applies visibility and captions and subscribes to the record's current-row event, so the buttons
 * that start disabled are enabled once a row is loaded.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using TorraTra.VeltalinDb;

namespace TorraTra.Dtree
{
    #region dtButtons
    /// 
    /// <summary>
    /// summary of dtButtons
    /// </summary>
    /// 
	[ToolboxBitmap(typeof(TorraTra.Dtree.Design.CheckBoxDesigner),@"Icons.buttons.ico")]
    [Description("A Buttons collection used to navigate records")]
    [DefaultProperty("Record")]
    public sealed class dtButtons : System.Windows.Forms.UserControl, ISupportInitialize
    {
        /// <summary>
        /// STRINGS takes the captions from the resource strings; GRAPHICS shows arrow glyphs in
        /// bold.
        /// </summary>
        public enum BUTTONSTYLE
        {
            STRINGS,
            GRAPHICS
        };


        private System.Windows.Forms.Button first;
        private System.Windows.Forms.Button previous;
        private System.Windows.Forms.Button next;
        private System.Windows.Forms.Button last;
        private System.Windows.Forms.Button insert;
        private System.Windows.Forms.Button update;
        private System.Windows.Forms.Button delete;
        private System.Windows.Forms.Button clear;

		private bool m_showRecordModifyButtons=true;
        internal int offsetX=0;

        BUTTONSTYLE m_navigationButtonsStyle=BUTTONSTYLE.STRINGS;

        /// <summary>
        /// At most one of m_Record and m_Subfile is non-null at a time, because each property
        /// setter clears the other.
        /// </summary>
        private dtRecord m_Record=null;
        private dtSubfile m_Subfile=null;

        /// <summary>
        /// This default matches the 60 by 25 buttons created in InitializeComponent.
        /// </summary>
        private Size m_ButtonSize=new Size(60,25);
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Shared by every instance, and used to look up the captions in the assembly's Strings
        /// resources for the current culture.
        /// </summary>
        private static ResourceManager resmgr=new ResourceManager("TorraTra.Dtree.StringResources.Strings",Assembly.GetExecutingAssembly());

        #region constructor
        public dtButtons():base()
        {
           InitializeComponent();
        }
        #endregion

        #region Dispose
        /// 
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// 
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region properties


		[Category("_DT-Appearance"),DefaultValue(true)]
		[Description("Show Insert,Update,Delete Buttons.")]
		public bool ShowRecordModifyButtons
		{
			get{return m_showRecordModifyButtons;}
			set{
				// Compares against the getter, so assigning the same value skips the relayout.
				if (this.ShowRecordModifyButtons != value)
				{
					m_showRecordModifyButtons=value;
					// Shows or hides the four modify buttons, then recomputes the control height,
					// which is one button row without them and two rows with them.
					this.SetModifyButtons();
					this.SetButtonsSize();
				}
			}
		}

        [Category("_DT-Appearance")]
        [Description("Show Strings or Arrows.")]
        [DefaultValue(BUTTONSTYLE.STRINGS)]
        public BUTTONSTYLE NavigationButtonsStyle
        {
            get { return m_navigationButtonsStyle; }
            set 
            {
                if (m_navigationButtonsStyle != value)
                {
                    m_navigationButtonsStyle = value;
                    // Only the four move buttons change; the modify buttons keep their resource
                    // captions.
                    SetButtonsText();
                }
            }
        }

        [Category("_DT-Appearance")]
        [Description("The size of each button.")]
        public Size ButtonSize
        {
            get { return m_ButtonSize; }
            set
            {
                if (m_ButtonSize != value)
                {
                    m_ButtonSize = value;
                    // Moves all eight buttons to the new grid and resizes the control to fit.
                    SetButtonsSize();
                }
            }
        }

		[Category("_DT-Data"),DefaultValue(null)]
		[Description("The Table Record object.")]
        [MergableProperty(false)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [TypeConverter(typeof(TorraTra.Dtree.Design.RecordConverter))]
        public dtRecord Record
        {
            get {  return m_Record; }
            set 
            {
                // Setting a record drops any subfile, so the click handlers route to the record.
                m_Record = value;
                m_Subfile = null;
            }
        }

		[Category("_DT-Data"),DefaultValue(null)]
        [Description("The Subfile object.")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [MergableProperty(false)]
        [TypeConverter(typeof(TorraTra.Dtree.Design.SubfileConverter))]
        public dtSubfile Subfile
        {
            get { return m_Subfile; }
            set 
            {
                // Setting a subfile drops any record, so the handlers use the paging calls.
                m_Subfile = value;
                m_Record = null;
            }
        }
        #endregion public properties

        #region ISupportInitialize implementation
        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
            // At this point the designer has assigned all properties, so Record, Subfile and the
            // appearance settings are final.
            SetModifyButtons();

            // Because && binds tighter than ||, either condition is enough on its own. A source
            // that loads data at start-up already has a current row, so the buttons disabled in
            // InitializeComponent are enabled now instead of after the first move.
            if (m_Record!=null && m_Record.AutoLoadFirst
                || m_Subfile != null && m_Subfile.AutoLoad)
            {
                previous.Enabled = true;
                next.Enabled = true;
                clear.Enabled = true;
                update.Enabled = true;
                delete.Enabled = true;
            }

            // In GRAPHICS mode the NavigationButtonsStyle setter has already written the arrows,
            // so only string mode needs captions here.
            if (m_navigationButtonsStyle == BUTTONSTYLE.STRINGS)
            {
                first.Text = GetString("First_Button");
                previous.Text = GetString("Previous_Button");
                next.Text = GetString("Next_Button");
                last.Text = GetString("Last_Button");
            }

            clear.Text = GetString("Clear_Button");
            insert.Text = GetString("Insert_Button");
            update.Text = GetString("Update_Button");
            delete.Text = GetString("Delete_Button");

            // For a subfile, the event comes from its underlying Record. The subscription is made
            // only here, so a source assigned after EndInit is not subscribed.
            if (m_Record != null) m_Record.OnCurrentIsam += new dtRecord.CurrentIsamEvent(m_Record_OnCurrentIsam);
            else if (m_Subfile != null) m_Subfile.Record.OnCurrentIsam += new dtRecord.CurrentIsamEvent(m_Record_OnCurrentIsam);

        }

        /// <summary>
        /// Raised by the record when it gets a current row, and enables the five buttons that start
        /// disabled.
        /// </summary>
        private void m_Record_OnCurrentIsam()
        {
            previous.Enabled = true;
            next.Enabled = true;
            clear.Enabled = true;
            update.Enabled = true;
            delete.Enabled = true;
        }

        #endregion

        private void SetModifyButtons()
        {
			clear.Visible=m_showRecordModifyButtons;
			insert.Visible=m_showRecordModifyButtons;
			update.Visible=m_showRecordModifyButtons;
			delete.Visible=m_showRecordModifyButtons;
        }

        private void SetButtonsText()
        {
            if (m_navigationButtonsStyle == BUTTONSTYLE.STRINGS)
            {
                // Each later button takes its font from first.Font, which has just been replaced,
                // so all four buttons share first's family and size.
                first.Font = new Font(first.Font, FontStyle.Regular);
                previous.Font = new Font(first.Font, FontStyle.Regular);
                next.Font = new Font(first.Font, FontStyle.Regular);
                last.Font = new Font(first.Font, FontStyle.Regular);
                first.Text = GetString("First_Button");
                previous.Text = GetString("Previous_Button");
                next.Text = GetString("Next_Button");
                last.Text = GetString("Last_Button");
            }
            else
            {
                first.Font = new Font(first.Font, FontStyle.Bold);
                previous.Font = new Font(first.Font, FontStyle.Bold);
                next.Font = new Font(first.Font, FontStyle.Bold);
                last.Font = new Font(first.Font, FontStyle.Bold);
                first.Text = "<<";
                previous.Text = "<";
                next.Text = ">";
                last.Text = ">>";
            }
        }


        /// <summary>
        /// Worked example with the default 60 by 25 buttons: the x positions are 8, 70, 132 and 194
        /// (one width plus a 2-pixel gap per step), and the second row sits at y = 25 + 8 + 2 = 35.
        /// The control becomes 60*4 + 16 + 4 = 260 wide. It is 25*2 + 16 = 66 high with the modify
        /// buttons and 41 without them. The modify buttons are positioned even when they are
        /// hidden.
        /// </summary>
        private void SetButtonsSize()
        {
            int leftMargin=8;
            int topMargin=8;
            int hMargin=2;
            int rows=1;

            first.Size = previous.Size = next.Size = last.Size = m_ButtonSize;
            clear.Size = insert.Size = update.Size = delete.Size = m_ButtonSize;

            first.Location = new Point(leftMargin, topMargin);
            previous.Location = new Point(m_ButtonSize.Width + leftMargin + hMargin, topMargin);
            next.Location = new Point((m_ButtonSize.Width * 2) + leftMargin + (hMargin * 2), topMargin);
            last.Location = new Point((m_ButtonSize.Width * 3) + leftMargin + (hMargin * 3), topMargin);

            clear.Location = new Point(leftMargin, m_ButtonSize.Height+topMargin+hMargin);
            insert.Location = new Point(m_ButtonSize.Width + leftMargin + hMargin, m_ButtonSize.Height + topMargin + hMargin);
            update.Location = new Point((m_ButtonSize.Width * 2) + leftMargin + (hMargin * 2), m_ButtonSize.Height + topMargin + hMargin);
            delete.Location = new Point((m_ButtonSize.Width * 3) + leftMargin + (hMargin * 3), m_ButtonSize.Height + topMargin + hMargin);

            if (m_showRecordModifyButtons)
                rows = 2;

            this.Size = new Size((m_ButtonSize.Width * 4) + (leftMargin * 2) + 4, (m_ButtonSize.Height * rows) + (leftMargin * 2));
       }

        /// <summary>
        /// If the lookup throws, the message is shown and an empty caption is returned; a key with
        /// no resource gives null from ResourceManager.
        /// </summary>
        private string GetString(string button)
        {
            string errorMsg = "";
            try
            {
                errorMsg = resmgr.GetString(button, System.Globalization.CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                dtError.Show(ex.Message);
            }
            return errorMsg;
        }

        #region InitializeComponent
        /// 
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.first = new System.Windows.Forms.Button();
            this.previous = new System.Windows.Forms.Button();
            this.next = new System.Windows.Forms.Button();
            this.last = new System.Windows.Forms.Button();
            this.insert = new System.Windows.Forms.Button();
            this.update = new System.Windows.Forms.Button();
            this.delete = new System.Windows.Forms.Button();
            this.clear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // first
            // 
            this.first.Location = new System.Drawing.Point(8, 8);
            this.first.Name = "first";
            this.first.Size = new System.Drawing.Size(60, 25);
            this.first.TabIndex = 2;
            this.first.Text = "First";
            this.first.Click += new System.EventHandler(this.first_Click);
            // 
            // previous
            // 
            this.previous.Enabled = false;
            this.previous.Location = new System.Drawing.Point(70, 8);
            this.previous.Name = "previous";
            this.previous.Size = new System.Drawing.Size(60, 25);
            this.previous.TabIndex = 2;
            this.previous.Text = "Previous";
            this.previous.Click += new System.EventHandler(this.previous_Click);
            // 
            // next
            // 
            this.next.Enabled = false;
            this.next.Location = new System.Drawing.Point(132, 8);
            this.next.Name = "next";
            this.next.Size = new System.Drawing.Size(60, 25);
            this.next.TabIndex = 2;
            this.next.Text = "Next";
            this.next.Click += new System.EventHandler(this.next_Click);
            // 
            // last
            // 
            this.last.Location = new System.Drawing.Point(194, 8);
            this.last.Name = "last";
            this.last.Size = new System.Drawing.Size(60, 25);
            this.last.TabIndex = 2;
            this.last.Text = "Last";
            this.last.Click += new System.EventHandler(this.last_Click);
            // 
            // insert
            // 
            this.insert.Location = new System.Drawing.Point(70, 35);
            this.insert.Name = "insert";
            this.insert.Size = new System.Drawing.Size(60, 24);
            this.insert.TabIndex = 2;
            this.insert.Text = "Insert";
            this.insert.Click += new System.EventHandler(this.insert_Click);
            // 
            // update
            // 
            this.update.Enabled = false;
            this.update.Location = new System.Drawing.Point(132, 35);
            this.update.Name = "update";
            this.update.Size = new System.Drawing.Size(60, 24);
            this.update.TabIndex = 2;
            this.update.Text = "Update";
            this.update.Click += new System.EventHandler(this.update_Click);
            // 
            // delete
            // 
            this.delete.Enabled = false;
            this.delete.Location = new System.Drawing.Point(194, 35);
            this.delete.Name = "delete";
            this.delete.Size = new System.Drawing.Size(60, 24);
            this.delete.TabIndex = 2;
            this.delete.Text = "Delete";
            this.delete.Click += new System.EventHandler(this.delete_Click);
            // 
            // clear
            // 
            this.clear.Enabled = false;
            this.clear.Location = new System.Drawing.Point(8, 35);
            this.clear.Name = "clear";
            this.clear.Size = new System.Drawing.Size(60, 24);
            this.clear.TabIndex = 2;
            this.clear.Text = "Clear";
            this.clear.Click += new System.EventHandler(this.clear_Click);
            // 
            // dtButtons
            // 
            this.Controls.Add(this.first);
            this.Controls.Add(this.previous);
            this.Controls.Add(this.next);
            this.Controls.Add(this.last);
            this.Controls.Add(this.insert);
            this.Controls.Add(this.update);
            this.Controls.Add(this.delete);
            this.Controls.Add(this.clear);
            this.Name = "dtButtons";
            this.Size = new System.Drawing.Size(264, 64);
            this.ResumeLayout(false);

        }
        #endregion InitializeComponent
 
        #region Buttons event handlers
        private void first_Click(object sender, System.EventArgs e)
        {
            // With no bound source the handler returns before enabling anything; with one, it
            // enables the buttons whether or not First found a row.
            if (m_Record != null)
            {
                if(m_Record.First())m_Record.SetControls();
            }
            else if (m_Subfile != null)m_Subfile.FirstPage();
            else return;
            previous.Enabled = true;
            next.Enabled = true;
            clear.Enabled = true;
            update.Enabled = true;
            delete.Enabled = true;
        }

        private void previous_Click(object sender, System.EventArgs e)
        {
            if (m_Record != null)
            {
                // Prev returns false when there is no earlier row, and the bound controls are then
                // left as they are.
                if(m_Record.Prev())m_Record.SetControls();
            }
            else if (m_Subfile != null)  m_Subfile.PreviousPage();
        }

        private void next_Click(object sender, System.EventArgs e)
        {
            if (m_Record != null)
            {
                if(m_Record.Next()) m_Record.SetControls();
            }
            else if (m_Subfile != null)m_Subfile.NextPage();
        }

        private void last_Click(object sender, System.EventArgs e)
        {
            if (m_Record != null)
            {
                if(m_Record.Last())m_Record.SetControls();
            }
            else if (m_Subfile != null) m_Subfile.LastPage();
            else return;
            previous.Enabled = true;
            next.Enabled = true;
            clear.Enabled = true;
            update.Enabled = true;
            delete.Enabled = true;
        }

        private void clear_Click(object sender, System.EventArgs e)
        {
            if (m_Record != null)
            {
                // Clear resets the record, and SetControls then copies the emptied values to the
                // bound controls.
                m_Record.Clear();
                m_Record.SetControls();
            }
            else if (m_Subfile != null) m_Subfile.Clear();
        }

        private void insert_Click(object sender, System.EventArgs e)
        {
            if (m_Record != null)
            {
                // Validation runs before any write; a failing field receives the focus and nothing
                // is inserted.
                if (DoEdits())
                {
                    // A result of zero is treated as success, and the row is read back so the
                    // controls show the stored values.
                    if (0 == m_Record.Insert())
                    {
                        m_Record.Read();
                        m_Record.SetControls();
                    }
                }
            }
            else if (m_Subfile != null) m_Subfile.InsertRow();

            // These lines run whatever the outcome above, including when neither source is bound.
            previous.Enabled = true;
            next.Enabled = true;
            clear.Enabled = true;
            update.Enabled = true;
            delete.Enabled = true;
        }

        private void update_Click(object sender, System.EventArgs e)
        {
            if (m_Record != null)
            {
                if (DoEdits())
                {
                    if (0 == m_Record.Update())
                    {
                        m_Record.Read();
                        m_Record.SetControls();
                    }
                }
            }
            else if (m_Subfile != null)
            {
               // On the subfile path, rows are written without the form-wide DoEdits pass.
               m_Subfile.Write();
            }
        }

        private void delete_Click(object sender, System.EventArgs e)
        {
            if (m_Record != null)
            {
                // The controls are refreshed only when Delete returns zero.
                if(0==m_Record.Delete())m_Record.SetControls();
            }
            else if (m_Subfile != null)
            {
               m_Subfile.DeleteRows();
            }
        }

        #endregion

        /// <summary>
        /// FindForm returns the containing form, so validation covers every field on it, not only
        /// the fields tied to this bar's record.
        /// </summary>
        private bool DoEdits()
        {
            Form frm = this.FindForm();
            return _DoEdits(frm);

        }

        /// <summary>
        /// Walks the control tree depth-first. Subfiles and check boxes are skipped together with
        /// their children. Text and combo boxes validate themselves, with dtApp.ShowEditErrors
        /// choosing between a message box and the application's handler. Any other control with
        /// children is searched recursively.
        /// </summary>
        private bool _DoEdits(Control container)
        {
            Control.ControlCollection ctrs=container.Controls;
            foreach (Control c in ctrs)
            {
                if (c is dtSubfile)
                {
                    continue;
                }
                if(c is dtCheckBox)
                {
                    continue;
                }
                if (c is dtTextBox)
                {
                    if (!((dtTextBox)c).DoEdits(dtApp.ShowEditErrors))
                    {
                        ((dtTextBox)c).Focus();
                        // Stops at once, so later fields are not checked and only one error is
                        // reported per click.
                        return false;
                    }
                }
                else if (c is dtComboBox)
                {
                    if (!((dtComboBox)c).DoEdits(dtApp.ShowEditErrors))
                    {
                        ((dtComboBox)c).Focus();
                        return false;
                    }
                }
                else  if (c.Controls.Count>0)
                {
                    if (!_DoEdits(c)) return false;
                }
            }
            return true;
        }

    }
    #endregion dtButtons
}
