/*
 * Edits four integer flag sets (Normal, Insert, Delete and User) held on a dtStatusOptions object,
 * using a dialog of sixteen check boxes. The constructor decodes each value's bits into its status
 * group's check boxes. The Ok handler rebuilds all four values from the boxes, marks the result OK
 * and closes. Each Hide box's CheckedChanged handler clears and locks its paired Disable box, so a
 * saved value never has both hide and disable set for the same target. Cancel leaves the options
 * as they were, because the values are written only in the Ok handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TorraTra.Dtree.Design
{
	/// <summary>
	/// Editor dialog for the status options of a control.
	/// </summary>
	public sealed class StatusOptionsForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Options being edited; read in the constructor and assigned only by button1_Click when Ok
		/// is pressed.
		/// </summary>
		dtStatusOptions Options;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.GroupBox ControlGB;
		private System.Windows.Forms.CheckBox N_controlHideCB;
		private System.Windows.Forms.CheckBox N_controlDisableCB;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox buttonsGB1;
		private System.Windows.Forms.CheckBox N_buttonsHideCB;
		private System.Windows.Forms.CheckBox N_buttonsDisableCB;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox buttonsGB2;
		private System.Windows.Forms.CheckBox I_buttonsHideCB;
		private System.Windows.Forms.CheckBox I_buttonsDisableCB;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox I_controlHideCB;
		private System.Windows.Forms.CheckBox I_controlDisableCB;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox buttonsGB3;
		private System.Windows.Forms.CheckBox U_buttonsHideCB;
		private System.Windows.Forms.CheckBox U_buttonsDisableCB;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.CheckBox U_controlHideCB;
		private System.Windows.Forms.CheckBox U_controlDisableCB;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox buttonsGB4;
		private System.Windows.Forms.CheckBox D_buttonsHideCB;
		private System.Windows.Forms.CheckBox D_buttonsDisableCB;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.CheckBox D_controlHideCB;
		private System.Windows.Forms.CheckBox D_controlDisableCB;

		/// <summary>
		/// Initializes a new instance of the <see cref="StatusOptionsForm"/> class.
		/// </summary>
		/// <param name="ControlOptions">The control options.</param>
		/// <param name="ShowButtons">if set to <c>true</c> [show buttons].</param>
		public StatusOptionsForm(ref dtStatusOptions ControlOptions, bool ShowButtons)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			int i;

			// Disabling the four Buttons group boxes makes their check boxes unclickable, but
			// their states are still loaded below and written back on Ok, so the button bits keep
			// their loaded state.
			if (!ShowButtons)
			{
				buttonsGB4.Enabled =
				buttonsGB3.Enabled =
				buttonsGB2.Enabled =
				buttonsGB1.Enabled = false;
			}

			// The constructor never sets a box to false, so any clear bit leaves its box at the
			// designer default of unchecked.
			Options = ControlOptions;

			// flags: 1 = hide buttons, 2 = disable buttons, 4 = hide control, 8 = disable control
			i = Options.Normal;
			// Disable bits are applied before Hide bits, and checking a Hide box fires its
			// CheckedChanged handler, which clears the matching Disable box. For example, Normal =
			// 3 checks N_buttonsDisableCB first, then checking N_buttonsHideCB unchecks it, so Ok
			// saves Normal as 1.
			if ((i & 2)  != 0)
				N_buttonsDisableCB.Checked =  true;
			if ((i & 8)  != 0)
				N_controlDisableCB.Checked = true;
			if ((i & 1)  != 0)
				N_buttonsHideCB.Checked = true;
			if ((i & 4)  != 0)
				N_controlHideCB.Checked = true;

			i = Options.Insert;
			if ((i & 2)  != 0)
				I_buttonsDisableCB.Checked =  true;
			if ((i & 8)  != 0)
				I_controlDisableCB.Checked = true;
			if ((i & 1)  != 0)
				I_buttonsHideCB.Checked = true;
			if ((i & 4)  != 0)
				I_controlHideCB.Checked = true;

			i = Options.Delete;
			if ((i & 2)  != 0)
				D_buttonsDisableCB.Checked =  true;
			if ((i & 8)  != 0)
				D_controlDisableCB.Checked = true;
			if ((i & 1)  != 0)
				D_buttonsHideCB.Checked = true;
			if ((i & 4)  != 0)
				D_controlHideCB.Checked = true;

			i = Options.User;
			if ((i & 2)  != 0)
				U_buttonsDisableCB.Checked =  true;
			if ((i & 8)  != 0)
				U_controlDisableCB.Checked = true;
			if ((i & 1)  != 0)
				U_buttonsHideCB.Checked = true;
			if ((i & 4)  != 0)
				U_controlHideCB.Checked = true;
		}


		/// <summary>
		/// Each value is reset to 0 and rebuilt by adding one distinct bit per checked box, so the
		/// sum equals a bitwise OR. For example, Insert with buttons Disable and control Hide
		/// checked gives 2 + 4 = 6. Bits other than 1, 2, 4 and 8 in the incoming values are
		/// dropped by the reset.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			Options.Normal = 0;
			if (N_buttonsDisableCB.Checked)
				Options.Normal += 2;
			if (N_controlDisableCB.Checked)
				Options.Normal += 8;
			if (N_buttonsHideCB.Checked)
				Options.Normal += 1;
			if (N_controlHideCB.Checked)
				Options.Normal += 4;

			Options.Insert = 0;
			if (I_buttonsDisableCB.Checked)
				Options.Insert += 2;
			if (I_controlDisableCB.Checked)
				Options.Insert += 8;
			if (I_buttonsHideCB.Checked)
				Options.Insert += 1;
			if (I_controlHideCB.Checked)
				Options.Insert += 4;

			Options.Delete = 0;
			if (D_buttonsDisableCB.Checked)
				Options.Delete += 2;
			if (D_controlDisableCB.Checked)
				Options.Delete += 8;
			if (D_buttonsHideCB.Checked)
				Options.Delete += 1;
			if (D_controlHideCB.Checked)
				Options.Delete += 4;

			Options.User = 0;
			Options.User = 0;
			if (U_buttonsDisableCB.Checked)
				Options.User += 2;
			if (U_controlDisableCB.Checked)
				Options.User += 8;
			if (U_buttonsHideCB.Checked)
				Options.User += 1;
			if (U_controlHideCB.Checked)
				Options.User += 4;

			// Setting DialogResult to OK lets the caller of ShowDialog tell Ok from Cancel;
			// button2 returns Cancel through its own DialogResult property without touching
			// Options.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Keeps hide and disable exclusive for the Normal control pair: checking Hide unchecks and
		/// locks Disable, and unchecking Hide unlocks Disable but leaves it unchecked.
		/// </summary>
		private void N_controlHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (N_controlHideCB.Checked)
			{
				N_controlDisableCB.Enabled = false;
				N_controlDisableCB.Checked = false;
			}
			else
				N_controlDisableCB.Enabled = true;
		}

		/// <summary>
		/// Same exclusion for the Insert control pair.
		/// </summary>
		private void I_controlHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (I_controlHideCB.Checked)
			{
				I_controlDisableCB.Enabled = false;
				I_controlDisableCB.Checked = false;
			}
			else
				I_controlDisableCB.Enabled = true;
		}

		/// <summary>
		/// Same exclusion for the Delete control pair.
		/// </summary>
		private void D_controlHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (D_controlHideCB.Checked)
			{
				D_controlDisableCB.Enabled = false;
				D_controlDisableCB.Checked = false;
			}
			else
				D_controlDisableCB.Enabled = true;
		}

		/// <summary>
		/// Same exclusion for the User control pair.
		/// </summary>
		private void U_controlHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (U_controlHideCB.Checked)
			{
				U_controlDisableCB.Enabled = false;
				U_controlDisableCB.Checked = false;
			}
			else
				U_controlDisableCB.Enabled = true;
		}

		/// <summary>
		/// Same exclusion for the Normal buttons pair; when ShowButtons is false the group is
		/// disabled, so this runs only when the constructor sets the Hide box.
		/// </summary>
		private void N_buttonsHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (N_buttonsHideCB.Checked)
			{
				N_buttonsDisableCB.Enabled = false;
				N_buttonsDisableCB.Checked = false;
			}
			else
				N_buttonsDisableCB.Enabled = true;
		}

		/// <summary>
		/// Same exclusion for the Insert buttons pair.
		/// </summary>
		private void I_buttonsHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (I_buttonsHideCB.Checked)
			{
				I_buttonsDisableCB.Enabled = false;
				I_buttonsDisableCB.Checked = false;
			}
			else
				I_buttonsDisableCB.Enabled = true;
		}

		/// <summary>
		/// Same exclusion for the Delete buttons pair.
		/// </summary>
		private void D_buttonsHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (D_buttonsHideCB.Checked)
			{
				D_buttonsDisableCB.Enabled = false;
				D_buttonsDisableCB.Checked = false;
			}
			else
				D_buttonsDisableCB.Enabled = true;
		}

		/// <summary>
		/// Same exclusion for the User buttons pair.
		/// </summary>
		private void U_buttonsHideCB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (U_buttonsHideCB.Checked)
			{
				U_buttonsDisableCB.Enabled = false;
				U_buttonsDisableCB.Checked = false;
			}
			else
				U_buttonsDisableCB.Enabled = true;
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on explicit disposal, not from a finalizer;
			// the base Form then releases its own resources.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.ControlGB = new System.Windows.Forms.GroupBox();
			this.N_controlHideCB = new System.Windows.Forms.CheckBox();
			this.N_controlDisableCB = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonsGB1 = new System.Windows.Forms.GroupBox();
			this.N_buttonsHideCB = new System.Windows.Forms.CheckBox();
			this.N_buttonsDisableCB = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.buttonsGB2 = new System.Windows.Forms.GroupBox();
			this.I_buttonsHideCB = new System.Windows.Forms.CheckBox();
			this.I_buttonsDisableCB = new System.Windows.Forms.CheckBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.I_controlHideCB = new System.Windows.Forms.CheckBox();
			this.I_controlDisableCB = new System.Windows.Forms.CheckBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.buttonsGB3 = new System.Windows.Forms.GroupBox();
			this.U_buttonsHideCB = new System.Windows.Forms.CheckBox();
			this.U_buttonsDisableCB = new System.Windows.Forms.CheckBox();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.U_controlHideCB = new System.Windows.Forms.CheckBox();
			this.U_controlDisableCB = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonsGB4 = new System.Windows.Forms.GroupBox();
			this.D_buttonsHideCB = new System.Windows.Forms.CheckBox();
			this.D_buttonsDisableCB = new System.Windows.Forms.CheckBox();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.D_controlHideCB = new System.Windows.Forms.CheckBox();
			this.D_controlDisableCB = new System.Windows.Forms.CheckBox();
			this.ControlGB.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.buttonsGB1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.buttonsGB2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.buttonsGB3.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.buttonsGB4.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.SuspendLayout();
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(62, 395);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "Ok";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(189, 395);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Cancel";
			// 
			// ControlGB
			// 
			this.ControlGB.Controls.Add(this.N_controlHideCB);
			this.ControlGB.Controls.Add(this.N_controlDisableCB);
			this.ControlGB.Location = new System.Drawing.Point(10, 19);
			this.ControlGB.Name = "ControlGB";
			this.ControlGB.Size = new System.Drawing.Size(153, 56);
			this.ControlGB.TabIndex = 6;
			this.ControlGB.TabStop = false;
			this.ControlGB.Text = "Control";
			// 
			// N_controlHideCB
			// 
			this.N_controlHideCB.AutoSize = true;
			this.N_controlHideCB.Location = new System.Drawing.Point(93, 23);
			this.N_controlHideCB.Name = "N_controlHideCB";
			this.N_controlHideCB.Size = new System.Drawing.Size(48, 17);
			this.N_controlHideCB.TabIndex = 0;
			this.N_controlHideCB.Text = "Hide";
			this.N_controlHideCB.UseVisualStyleBackColor = true;
			this.N_controlHideCB.CheckedChanged += new System.EventHandler(this.N_controlHideCB_CheckedChanged);
			// 
			// N_controlDisableCB
			// 
			this.N_controlDisableCB.AutoSize = true;
			this.N_controlDisableCB.Location = new System.Drawing.Point(16, 23);
			this.N_controlDisableCB.Name = "N_controlDisableCB";
			this.N_controlDisableCB.Size = new System.Drawing.Size(61, 17);
			this.N_controlDisableCB.TabIndex = 0;
			this.N_controlDisableCB.Text = "Disable";
			this.N_controlDisableCB.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonsGB1);
			this.groupBox1.Controls.Add(this.ControlGB);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(3, 3);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(334, 94);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Normal Status";
			// 
			// buttonsGB1
			// 
			this.buttonsGB1.Controls.Add(this.N_buttonsHideCB);
			this.buttonsGB1.Controls.Add(this.N_buttonsDisableCB);
			this.buttonsGB1.Location = new System.Drawing.Point(170, 19);
			this.buttonsGB1.Name = "buttonsGB1";
			this.buttonsGB1.Size = new System.Drawing.Size(153, 56);
			this.buttonsGB1.TabIndex = 7;
			this.buttonsGB1.TabStop = false;
			this.buttonsGB1.Text = "Buttons";
			// 
			// N_buttonsHideCB
			// 
			this.N_buttonsHideCB.AutoSize = true;
			this.N_buttonsHideCB.Location = new System.Drawing.Point(93, 23);
			this.N_buttonsHideCB.Name = "N_buttonsHideCB";
			this.N_buttonsHideCB.Size = new System.Drawing.Size(48, 17);
			this.N_buttonsHideCB.TabIndex = 0;
			this.N_buttonsHideCB.Text = "Hide";
			this.N_buttonsHideCB.UseVisualStyleBackColor = true;
			this.N_buttonsHideCB.CheckedChanged += new System.EventHandler(this.N_buttonsHideCB_CheckedChanged);
			// 
			// N_buttonsDisableCB
			// 
			this.N_buttonsDisableCB.AutoSize = true;
			this.N_buttonsDisableCB.Location = new System.Drawing.Point(16, 23);
			this.N_buttonsDisableCB.Name = "N_buttonsDisableCB";
			this.N_buttonsDisableCB.Size = new System.Drawing.Size(61, 17);
			this.N_buttonsDisableCB.TabIndex = 0;
			this.N_buttonsDisableCB.Text = "Disable";
			this.N_buttonsDisableCB.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.buttonsGB2);
			this.groupBox3.Controls.Add(this.groupBox5);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.Location = new System.Drawing.Point(3, 97);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(334, 94);
			this.groupBox3.TabIndex = 8;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Insert Status";
			// 
			// buttonsGB2
			// 
			this.buttonsGB2.Controls.Add(this.I_buttonsHideCB);
			this.buttonsGB2.Controls.Add(this.I_buttonsDisableCB);
			this.buttonsGB2.Location = new System.Drawing.Point(170, 19);
			this.buttonsGB2.Name = "buttonsGB2";
			this.buttonsGB2.Size = new System.Drawing.Size(153, 56);
			this.buttonsGB2.TabIndex = 7;
			this.buttonsGB2.TabStop = false;
			this.buttonsGB2.Text = "Buttons";
			// 
			// I_buttonsHideCB
			// 
			this.I_buttonsHideCB.AutoSize = true;
			this.I_buttonsHideCB.Location = new System.Drawing.Point(93, 23);
			this.I_buttonsHideCB.Name = "I_buttonsHideCB";
			this.I_buttonsHideCB.Size = new System.Drawing.Size(48, 17);
			this.I_buttonsHideCB.TabIndex = 0;
			this.I_buttonsHideCB.Text = "Hide";
			this.I_buttonsHideCB.UseVisualStyleBackColor = true;
			this.I_buttonsHideCB.CheckedChanged += new System.EventHandler(this.I_buttonsHideCB_CheckedChanged);
			// 
			// I_buttonsDisableCB
			// 
			this.I_buttonsDisableCB.AutoSize = true;
			this.I_buttonsDisableCB.Location = new System.Drawing.Point(16, 23);
			this.I_buttonsDisableCB.Name = "I_buttonsDisableCB";
			this.I_buttonsDisableCB.Size = new System.Drawing.Size(61, 17);
			this.I_buttonsDisableCB.TabIndex = 0;
			this.I_buttonsDisableCB.Text = "Disable";
			this.I_buttonsDisableCB.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.I_controlHideCB);
			this.groupBox5.Controls.Add(this.I_controlDisableCB);
			this.groupBox5.Location = new System.Drawing.Point(10, 19);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(153, 56);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Control";
			// 
			// I_controlHideCB
			// 
			this.I_controlHideCB.AutoSize = true;
			this.I_controlHideCB.Location = new System.Drawing.Point(93, 23);
			this.I_controlHideCB.Name = "I_controlHideCB";
			this.I_controlHideCB.Size = new System.Drawing.Size(48, 17);
			this.I_controlHideCB.TabIndex = 0;
			this.I_controlHideCB.Text = "Hide";
			this.I_controlHideCB.UseVisualStyleBackColor = true;
			this.I_controlHideCB.CheckedChanged += new System.EventHandler(this.I_controlHideCB_CheckedChanged);
			// 
			// I_controlDisableCB
			// 
			this.I_controlDisableCB.AutoSize = true;
			this.I_controlDisableCB.Location = new System.Drawing.Point(16, 23);
			this.I_controlDisableCB.Name = "I_controlDisableCB";
			this.I_controlDisableCB.Size = new System.Drawing.Size(61, 17);
			this.I_controlDisableCB.TabIndex = 0;
			this.I_controlDisableCB.Text = "Disable";
			this.I_controlDisableCB.UseVisualStyleBackColor = true;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.buttonsGB3);
			this.groupBox6.Controls.Add(this.groupBox8);
			this.groupBox6.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox6.Location = new System.Drawing.Point(3, 285);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(334, 94);
			this.groupBox6.TabIndex = 9;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "User Status";
			// 
			// buttonsGB3
			// 
			this.buttonsGB3.Controls.Add(this.U_buttonsHideCB);
			this.buttonsGB3.Controls.Add(this.U_buttonsDisableCB);
			this.buttonsGB3.Location = new System.Drawing.Point(170, 19);
			this.buttonsGB3.Name = "buttonsGB3";
			this.buttonsGB3.Size = new System.Drawing.Size(153, 56);
			this.buttonsGB3.TabIndex = 7;
			this.buttonsGB3.TabStop = false;
			this.buttonsGB3.Text = "Buttons";
			// 
			// U_buttonsHideCB
			// 
			this.U_buttonsHideCB.AutoSize = true;
			this.U_buttonsHideCB.Location = new System.Drawing.Point(93, 23);
			this.U_buttonsHideCB.Name = "U_buttonsHideCB";
			this.U_buttonsHideCB.Size = new System.Drawing.Size(48, 17);
			this.U_buttonsHideCB.TabIndex = 0;
			this.U_buttonsHideCB.Text = "Hide";
			this.U_buttonsHideCB.UseVisualStyleBackColor = true;
			this.U_buttonsHideCB.CheckedChanged += new System.EventHandler(this.U_buttonsHideCB_CheckedChanged);
			// 
			// U_buttonsDisableCB
			// 
			this.U_buttonsDisableCB.AutoSize = true;
			this.U_buttonsDisableCB.Location = new System.Drawing.Point(16, 23);
			this.U_buttonsDisableCB.Name = "U_buttonsDisableCB";
			this.U_buttonsDisableCB.Size = new System.Drawing.Size(61, 17);
			this.U_buttonsDisableCB.TabIndex = 0;
			this.U_buttonsDisableCB.Text = "Disable";
			this.U_buttonsDisableCB.UseVisualStyleBackColor = true;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.U_controlHideCB);
			this.groupBox8.Controls.Add(this.U_controlDisableCB);
			this.groupBox8.Location = new System.Drawing.Point(10, 19);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(153, 56);
			this.groupBox8.TabIndex = 6;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Control";
			// 
			// U_controlHideCB
			// 
			this.U_controlHideCB.AutoSize = true;
			this.U_controlHideCB.Location = new System.Drawing.Point(93, 23);
			this.U_controlHideCB.Name = "U_controlHideCB";
			this.U_controlHideCB.Size = new System.Drawing.Size(48, 17);
			this.U_controlHideCB.TabIndex = 0;
			this.U_controlHideCB.Text = "Hide";
			this.U_controlHideCB.UseVisualStyleBackColor = true;
			this.U_controlHideCB.CheckedChanged += new System.EventHandler(this.U_controlHideCB_CheckedChanged);
			// 
			// U_controlDisableCB
			// 
			this.U_controlDisableCB.AutoSize = true;
			this.U_controlDisableCB.Location = new System.Drawing.Point(16, 23);
			this.U_controlDisableCB.Name = "U_controlDisableCB";
			this.U_controlDisableCB.Size = new System.Drawing.Size(61, 17);
			this.U_controlDisableCB.TabIndex = 0;
			this.U_controlDisableCB.Text = "Disable";
			this.U_controlDisableCB.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonsGB4);
			this.groupBox2.Controls.Add(this.groupBox7);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(3, 191);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(334, 94);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Delete Status";
			// 
			// buttonsGB4
			// 
			this.buttonsGB4.Controls.Add(this.D_buttonsHideCB);
			this.buttonsGB4.Controls.Add(this.D_buttonsDisableCB);
			this.buttonsGB4.Location = new System.Drawing.Point(170, 19);
			this.buttonsGB4.Name = "buttonsGB4";
			this.buttonsGB4.Size = new System.Drawing.Size(153, 56);
			this.buttonsGB4.TabIndex = 7;
			this.buttonsGB4.TabStop = false;
			this.buttonsGB4.Text = "Buttons";
			// 
			// D_buttonsHideCB
			// 
			this.D_buttonsHideCB.AutoSize = true;
			this.D_buttonsHideCB.Location = new System.Drawing.Point(93, 23);
			this.D_buttonsHideCB.Name = "D_buttonsHideCB";
			this.D_buttonsHideCB.Size = new System.Drawing.Size(48, 17);
			this.D_buttonsHideCB.TabIndex = 0;
			this.D_buttonsHideCB.Text = "Hide";
			this.D_buttonsHideCB.UseVisualStyleBackColor = true;
			this.D_buttonsHideCB.CheckedChanged += new System.EventHandler(this.D_buttonsHideCB_CheckedChanged);
			// 
			// D_buttonsDisableCB
			// 
			this.D_buttonsDisableCB.AutoSize = true;
			this.D_buttonsDisableCB.Location = new System.Drawing.Point(16, 23);
			this.D_buttonsDisableCB.Name = "D_buttonsDisableCB";
			this.D_buttonsDisableCB.Size = new System.Drawing.Size(61, 17);
			this.D_buttonsDisableCB.TabIndex = 0;
			this.D_buttonsDisableCB.Text = "Disable";
			this.D_buttonsDisableCB.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.D_controlHideCB);
			this.groupBox7.Controls.Add(this.D_controlDisableCB);
			this.groupBox7.Location = new System.Drawing.Point(10, 19);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(153, 56);
			this.groupBox7.TabIndex = 6;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Control";
			// 
			// D_controlHideCB
			// 
			this.D_controlHideCB.AutoSize = true;
			this.D_controlHideCB.Location = new System.Drawing.Point(93, 23);
			this.D_controlHideCB.Name = "D_controlHideCB";
			this.D_controlHideCB.Size = new System.Drawing.Size(48, 17);
			this.D_controlHideCB.TabIndex = 0;
			this.D_controlHideCB.Text = "Hide";
			this.D_controlHideCB.UseVisualStyleBackColor = true;
			this.D_controlHideCB.CheckedChanged += new System.EventHandler(this.D_controlHideCB_CheckedChanged);
			// 
			// D_controlDisableCB
			// 
			this.D_controlDisableCB.AutoSize = true;
			this.D_controlDisableCB.Location = new System.Drawing.Point(16, 23);
			this.D_controlDisableCB.Name = "D_controlDisableCB";
			this.D_controlDisableCB.Size = new System.Drawing.Size(61, 17);
			this.D_controlDisableCB.TabIndex = 0;
			this.D_controlDisableCB.Text = "Disable";
			this.D_controlDisableCB.UseVisualStyleBackColor = true;
			// 
			// StatusOptionsForm
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(340, 434);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StatusOptionsForm";
			this.Padding = new System.Windows.Forms.Padding(3);
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "StatusOptions Editor";
			this.ControlGB.ResumeLayout(false);
			this.ControlGB.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.buttonsGB1.ResumeLayout(false);
			this.buttonsGB1.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.buttonsGB2.ResumeLayout(false);
			this.buttonsGB2.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.buttonsGB3.ResumeLayout(false);
			this.buttonsGB3.PerformLayout();
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.buttonsGB4.ResumeLayout(false);
			this.buttonsGB4.PerformLayout();
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
