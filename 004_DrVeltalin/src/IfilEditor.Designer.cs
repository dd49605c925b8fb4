namespace DrVeltalin
{
    partial class IfilEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pfilnamLabel = new System.Windows.Forms.Label();
            this.pfilnamTB = new System.Windows.Forms.TextBox();
            this.dreclenLabel = new System.Windows.Forms.Label();
            this.dreclenUD = new System.Windows.Forms.NumericUpDown();
            this.dxtdsizLabel = new System.Windows.Forms.Label();
            this.dxtdsizUD = new System.Windows.Forms.NumericUpDown();
            this.dfilmodLabel = new System.Windows.Forms.Label();
            this.dfilmodTB = new System.Windows.Forms.TextBox();
            this.ixtdsizLabel = new System.Windows.Forms.Label();
            this.ixtdsizUD = new System.Windows.Forms.NumericUpDown();
            this.ifilmodLabel = new System.Windows.Forms.Label();
            this.ifilmodTB = new System.Windows.Forms.TextBox();
            this.rfstfldLabel = new System.Windows.Forms.Label();
            this.rfstfldTB = new System.Windows.Forms.TextBox();
            this.rlstfldLabel = new System.Windows.Forms.Label();
            this.rlstfldTB = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dreclenUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxtdsizUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ixtdsizUD)).BeginInit();
            this.SuspendLayout();
            // 
            // pfilnamLabel
            // 
            this.pfilnamLabel.AutoSize = true;
            this.pfilnamLabel.Location = new System.Drawing.Point(12, 18);
            this.pfilnamLabel.Name = "pfilnamLabel";
            this.pfilnamLabel.TabIndex = 0;
            this.pfilnamLabel.Text = "pfilnam (file name (w/o ext)):";
            // 
            // pfilnamTB
            // 
            this.pfilnamTB.Location = new System.Drawing.Point(200, 15);
            this.pfilnamTB.Name = "pfilnamTB";
            this.pfilnamTB.Size = new System.Drawing.Size(180, 20);
            this.pfilnamTB.TabIndex = 1;
            // 
            // dreclenLabel
            // 
            this.dreclenLabel.AutoSize = true;
            this.dreclenLabel.Location = new System.Drawing.Point(12, 46);
            this.dreclenLabel.Name = "dreclenLabel";
            this.dreclenLabel.TabIndex = 2;
            this.dreclenLabel.Text = "dreclen (data record length):";
            // 
            // dreclenUD
            // 
            this.dreclenUD.Location = new System.Drawing.Point(200, 43);
            this.dreclenUD.Name = "dreclenUD";
            this.dreclenUD.Size = new System.Drawing.Size(180, 20);
            this.dreclenUD.TabIndex = 3;
            this.dreclenUD.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // dxtdsizLabel
            // 
            this.dxtdsizLabel.AutoSize = true;
            this.dxtdsizLabel.Location = new System.Drawing.Point(12, 74);
            this.dxtdsizLabel.Name = "dxtdsizLabel";
            this.dxtdsizLabel.TabIndex = 4;
            this.dxtdsizLabel.Text = "dxtdsiz (data file ext size):";
            // 
            // dxtdsizUD
            // 
            this.dxtdsizUD.Location = new System.Drawing.Point(200, 71);
            this.dxtdsizUD.Name = "dxtdsizUD";
            this.dxtdsizUD.Size = new System.Drawing.Size(180, 20);
            this.dxtdsizUD.TabIndex = 5;
            this.dxtdsizUD.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // dfilmodLabel
            // 
            this.dfilmodLabel.AutoSize = true;
            this.dfilmodLabel.Location = new System.Drawing.Point(12, 102);
            this.dfilmodLabel.Name = "dfilmodLabel";
            this.dfilmodLabel.TabIndex = 6;
            this.dfilmodLabel.Text = "dfilmod (data file mode (hex)):";
            // 
            // dfilmodTB
            // 
            this.dfilmodTB.Location = new System.Drawing.Point(200, 99);
            this.dfilmodTB.Name = "dfilmodTB";
            this.dfilmodTB.Size = new System.Drawing.Size(180, 20);
            this.dfilmodTB.TabIndex = 7;
            // 
            // ixtdsizLabel
            // 
            this.ixtdsizLabel.AutoSize = true;
            this.ixtdsizLabel.Location = new System.Drawing.Point(12, 130);
            this.ixtdsizLabel.Name = "ixtdsizLabel";
            this.ixtdsizLabel.TabIndex = 8;
            this.ixtdsizLabel.Text = "ixtdsiz (index file ext size):";
            // 
            // ixtdsizUD
            // 
            this.ixtdsizUD.Location = new System.Drawing.Point(200, 127);
            this.ixtdsizUD.Name = "ixtdsizUD";
            this.ixtdsizUD.Size = new System.Drawing.Size(180, 20);
            this.ixtdsizUD.TabIndex = 9;
            this.ixtdsizUD.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // ifilmodLabel
            // 
            this.ifilmodLabel.AutoSize = true;
            this.ifilmodLabel.Location = new System.Drawing.Point(12, 158);
            this.ifilmodLabel.Name = "ifilmodLabel";
            this.ifilmodLabel.TabIndex = 10;
            this.ifilmodLabel.Text = "ifilmod (index file mode (hex)):";
            // 
            // ifilmodTB
            // 
            this.ifilmodTB.Location = new System.Drawing.Point(200, 155);
            this.ifilmodTB.Name = "ifilmodTB";
            this.ifilmodTB.Size = new System.Drawing.Size(180, 20);
            this.ifilmodTB.TabIndex = 11;
            // 
            // rfstfldLabel
            // 
            this.rfstfldLabel.AutoSize = true;
            this.rfstfldLabel.Location = new System.Drawing.Point(12, 186);
            this.rfstfldLabel.Name = "rfstfldLabel";
            this.rfstfldLabel.TabIndex = 12;
            this.rfstfldLabel.Text = "rfstfld (r-tree 1st fld name):";
            // 
            // rfstfldTB
            // 
            this.rfstfldTB.Location = new System.Drawing.Point(200, 183);
            this.rfstfldTB.Name = "rfstfldTB";
            this.rfstfldTB.Size = new System.Drawing.Size(180, 20);
            this.rfstfldTB.TabIndex = 13;
            // 
            // rlstfldLabel
            // 
            this.rlstfldLabel.AutoSize = true;
            this.rlstfldLabel.Location = new System.Drawing.Point(12, 214);
            this.rlstfldLabel.Name = "rlstfldLabel";
            this.rlstfldLabel.TabIndex = 14;
            this.rlstfldLabel.Text = "rlstfld (r-tree last fld name):";
            // 
            // rlstfldTB
            // 
            this.rlstfldTB.Location = new System.Drawing.Point(200, 211);
            this.rlstfldTB.Name = "rlstfldTB";
            this.rlstfldTB.Size = new System.Drawing.Size(180, 20);
            this.rlstfldTB.TabIndex = 15;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(224, 249);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 16;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 249);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 17;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // IfilEditor
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 284);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.pfilnamTB);
            this.Controls.Add(this.pfilnamLabel);
            this.Controls.Add(this.dreclenUD);
            this.Controls.Add(this.dreclenLabel);
            this.Controls.Add(this.dxtdsizUD);
            this.Controls.Add(this.dxtdsizLabel);
            this.Controls.Add(this.dfilmodTB);
            this.Controls.Add(this.dfilmodLabel);
            this.Controls.Add(this.ixtdsizUD);
            this.Controls.Add(this.ixtdsizLabel);
            this.Controls.Add(this.ifilmodTB);
            this.Controls.Add(this.ifilmodLabel);
            this.Controls.Add(this.rfstfldTB);
            this.Controls.Add(this.rfstfldLabel);
            this.Controls.Add(this.rlstfldTB);
            this.Controls.Add(this.rlstfldLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IfilEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IFIL Editor";
            ((System.ComponentModel.ISupportInitialize)(this.dreclenUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxtdsizUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ixtdsizUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label pfilnamLabel;
        private System.Windows.Forms.TextBox pfilnamTB;
        private System.Windows.Forms.Label dreclenLabel;
        private System.Windows.Forms.NumericUpDown dreclenUD;
        private System.Windows.Forms.Label dxtdsizLabel;
        private System.Windows.Forms.NumericUpDown dxtdsizUD;
        private System.Windows.Forms.Label dfilmodLabel;
        private System.Windows.Forms.TextBox dfilmodTB;
        private System.Windows.Forms.Label ixtdsizLabel;
        private System.Windows.Forms.NumericUpDown ixtdsizUD;
        private System.Windows.Forms.Label ifilmodLabel;
        private System.Windows.Forms.TextBox ifilmodTB;
        private System.Windows.Forms.Label rfstfldLabel;
        private System.Windows.Forms.TextBox rfstfldTB;
        private System.Windows.Forms.Label rlstfldLabel;
        private System.Windows.Forms.TextBox rlstfldTB;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
