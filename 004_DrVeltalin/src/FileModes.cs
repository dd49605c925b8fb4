/*
 * Modal dialog that edits a FILE_MODE flag set through the public mode field. ShowDialog copies
 * the flags into one transaction radio group and three check boxes, shows the form, and on OK
 * rebuilds mode from the controls alone. The caller sets mode before the call and reads it
 * afterwards.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
	/// <summary>
	/// Summary description for FileModes.
	/// </summary>
	public class FileModes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Input and output of ShowDialog; left unchanged when the dialog is cancelled.
		/// </summary>
		public FILE_MODE mode;
		private System.ComponentModel.IContainer components;
		#region Windows Form Designer generated code
		private System.Windows.Forms.CheckBox WRITETHRUcheckBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton PREIMGButton;
		private System.Windows.Forms.RadioButton TRNLOGButton;
		private System.Windows.Forms.RadioButton NONEradioButton;
		private System.Windows.Forms.CheckBox CHECKLOCKcheckBox;
		private System.Windows.Forms.CheckBox CHECKREADcheckBox;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		#endregion

		public FileModes()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public DialogResult ShowDialog()
		{
			// Every control is reset first so state left from an earlier showing does not carry
			// into this one.
			NONEradioButton.Checked = true;
			CHECKLOCKcheckBox.Checked = false;
			CHECKREADcheckBox.Checked = false;
			WRITETHRUcheckBox.Checked = false;
			if ((mode & FILE_MODE.PREIMG) == FILE_MODE.PREIMG)
			{
				PREIMGButton.Checked = true;
			}
			// Tested after PREIMG so a mode holding both bits ends with TRNLOG chosen, since
			// checking a radio button clears the others in its group.
			if ((mode & FILE_MODE.TRNLOG) == FILE_MODE.TRNLOG)
			{
				TRNLOGButton.Checked = true;
			}
			if ((mode & FILE_MODE.CHECKLOCK) == FILE_MODE.CHECKLOCK)
			{
				CHECKLOCKcheckBox.Checked = true;
			}
			if ((mode & FILE_MODE.CHECKREAD) == FILE_MODE.CHECKREAD)
			{
				CHECKREADcheckBox.Checked = true;
			}
			if ((mode & FILE_MODE.WRITETHRU) == FILE_MODE.WRITETHRU)
			{
				WRITETHRUcheckBox.Checked = true;
			}

			DialogResult result = base.ShowDialog();

			if (result == DialogResult.OK)
			{
				// Starting from zero drops any flags these controls do not show.
				mode = 0;
				if (PREIMGButton.Checked)
				{
					mode |= FILE_MODE.PREIMG;
				}
				if (TRNLOGButton.Checked)
				{
					// TRNLOG always carries PREIMG too, so such a mode shows as TRNLOG again on
					// the next showing.
					mode |= (FILE_MODE)(FILE_MODE.TRNLOG | FILE_MODE.PREIMG);
				}
				if (CHECKLOCKcheckBox.Checked)
				{
					mode |= FILE_MODE.CHECKLOCK;
				}
				if (CHECKREADcheckBox.Checked)
				{
					mode |= FILE_MODE.CHECKREAD;
				}
				if (WRITETHRUcheckBox.Checked)
				{
					mode |= FILE_MODE.WRITETHRU;
				}
			}
			return result;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			this.WRITETHRUcheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.PREIMGButton = new System.Windows.Forms.RadioButton();
			this.TRNLOGButton = new System.Windows.Forms.RadioButton();
			this.NONEradioButton = new System.Windows.Forms.RadioButton();
			this.CHECKLOCKcheckBox = new System.Windows.Forms.CheckBox();
			this.CHECKREADcheckBox = new System.Windows.Forms.CheckBox();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// WRITETHRUcheckBox
			// 
			this.WRITETHRUcheckBox.Location = new System.Drawing.Point(130, 76);
			this.WRITETHRUcheckBox.Name = "WRITETHRUcheckBox";
			this.WRITETHRUcheckBox.Size = new System.Drawing.Size(94, 24);
			this.WRITETHRUcheckBox.TabIndex = 13;
			this.WRITETHRUcheckBox.Text = "WRITETHRU";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.PREIMGButton);
			this.groupBox3.Controls.Add(this.TRNLOGButton);
			this.groupBox3.Controls.Add(this.NONEradioButton);
			this.groupBox3.Location = new System.Drawing.Point(12, 12);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(112, 96);
			this.groupBox3.TabIndex = 7;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Transaction Mode";
			// 
			// PREIMGButton
			// 
			this.PREIMGButton.Location = new System.Drawing.Point(16, 64);
			this.PREIMGButton.Name = "PREIMGButton";
			this.PREIMGButton.Size = new System.Drawing.Size(72, 24);
			this.PREIMGButton.TabIndex = 2;
			this.PREIMGButton.Text = "PREIMG";
			// 
			// TRNLOGButton
			// 
			this.TRNLOGButton.Location = new System.Drawing.Point(16, 40);
			this.TRNLOGButton.Name = "TRNLOGButton";
			this.TRNLOGButton.Size = new System.Drawing.Size(80, 24);
			this.TRNLOGButton.TabIndex = 1;
			this.TRNLOGButton.Text = "TRNLOG";
			// 
			// NONEradioButton
			// 
			this.NONEradioButton.Checked = true;
			this.NONEradioButton.Location = new System.Drawing.Point(16, 16);
			this.NONEradioButton.Name = "NONEradioButton";
			this.NONEradioButton.Size = new System.Drawing.Size(72, 24);
			this.NONEradioButton.TabIndex = 0;
			this.NONEradioButton.TabStop = true;
			this.NONEradioButton.Text = "NONE";
			// 
			// CHECKLOCKcheckBox
			// 
			this.CHECKLOCKcheckBox.Location = new System.Drawing.Point(130, 28);
			this.CHECKLOCKcheckBox.Name = "CHECKLOCKcheckBox";
			this.CHECKLOCKcheckBox.Size = new System.Drawing.Size(94, 24);
			this.CHECKLOCKcheckBox.TabIndex = 11;
			this.CHECKLOCKcheckBox.Text = "CHECKLOCK";
			// 
			// CHECKREADcheckBox
			// 
			this.CHECKREADcheckBox.Location = new System.Drawing.Point(130, 52);
			this.CHECKREADcheckBox.Name = "CHECKREADcheckBox";
			this.CHECKREADcheckBox.Size = new System.Drawing.Size(94, 24);
			this.CHECKREADcheckBox.TabIndex = 12;
			this.CHECKREADcheckBox.Text = "CHECKREAD";
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(49, 146);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 15;
			this.button1.Text = "Ok";
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(137, 146);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 14;
			this.button2.Text = "Cancel";
			// 
			// FileModes
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(256, 185);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.WRITETHRUcheckBox);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.CHECKLOCKcheckBox);
			this.Controls.Add(this.CHECKREADcheckBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FileModes";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Modes";
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
