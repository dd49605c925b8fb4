namespace DrVeltalin
{
    partial class IidxEditor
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
            this.ikeylenLabel = new System.Windows.Forms.Label();
            this.ikeylenUD = new System.Windows.Forms.NumericUpDown();
            this.ikeytypLabel = new System.Windows.Forms.Label();
            this.ikeytypCB = new System.Windows.Forms.ComboBox();
            this.ikeydupLabel = new System.Windows.Forms.Label();
            this.ikeydupUD = new System.Windows.Forms.NumericUpDown();
            this.inulkeyLabel = new System.Windows.Forms.Label();
            this.inulkeyUD = new System.Windows.Forms.NumericUpDown();
            this.iempchrLabel = new System.Windows.Forms.Label();
            this.iempchrUD = new System.Windows.Forms.NumericUpDown();
            this.ridxnamLabel = new System.Windows.Forms.Label();
            this.ridxnamTB = new System.Windows.Forms.TextBox();
            this.aidxnamLabel = new System.Windows.Forms.Label();
            this.aidxnamTB = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.ikeylenUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ikeydupUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inulkeyUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iempchrUD)).BeginInit();
            this.SuspendLayout();
            // 
            // ikeylenLabel
            // 
            this.ikeylenLabel.AutoSize = true;
            this.ikeylenLabel.Location = new System.Drawing.Point(12, 18);
            this.ikeylenLabel.Name = "ikeylenLabel";
            this.ikeylenLabel.TabIndex = 0;
            this.ikeylenLabel.Text = "ikeylen (key length):";
            // 
            // ikeylenUD
            // 
            this.ikeylenUD.Location = new System.Drawing.Point(200, 15);
            this.ikeylenUD.Name = "ikeylenUD";
            this.ikeylenUD.Size = new System.Drawing.Size(180, 20);
            this.ikeylenUD.TabIndex = 1;
            this.ikeylenUD.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.ikeylenUD.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            // 
            // ikeytypLabel
            // 
            this.ikeytypLabel.AutoSize = true;
            this.ikeytypLabel.Location = new System.Drawing.Point(12, 46);
            this.ikeytypLabel.Name = "ikeytypLabel";
            this.ikeytypLabel.TabIndex = 2;
            this.ikeytypLabel.Text = "ikeytyp (key type):";
            // 
            // ikeytypCB
            // 
            this.ikeytypCB.Location = new System.Drawing.Point(200, 43);
            this.ikeytypCB.Name = "ikeytypCB";
            this.ikeytypCB.Size = new System.Drawing.Size(180, 20);
            this.ikeytypCB.TabIndex = 3;
            this.ikeytypCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // ikeydupLabel
            // 
            this.ikeydupLabel.AutoSize = true;
            this.ikeydupLabel.Location = new System.Drawing.Point(12, 74);
            this.ikeydupLabel.Name = "ikeydupLabel";
            this.ikeydupLabel.TabIndex = 4;
            this.ikeydupLabel.Text = "ikeydup (duplicate flag):";
            // 
            // ikeydupUD
            // 
            this.ikeydupUD.Location = new System.Drawing.Point(200, 71);
            this.ikeydupUD.Name = "ikeydupUD";
            this.ikeydupUD.Size = new System.Drawing.Size(180, 20);
            this.ikeydupUD.TabIndex = 5;
            this.ikeydupUD.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.ikeydupUD.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            // 
            // inulkeyLabel
            // 
            this.inulkeyLabel.AutoSize = true;
            this.inulkeyLabel.Location = new System.Drawing.Point(12, 102);
            this.inulkeyLabel.Name = "inulkeyLabel";
            this.inulkeyLabel.TabIndex = 6;
            this.inulkeyLabel.Text = "inulkey (null key flag):";
            // 
            // inulkeyUD
            // 
            this.inulkeyUD.Location = new System.Drawing.Point(200, 99);
            this.inulkeyUD.Name = "inulkeyUD";
            this.inulkeyUD.Size = new System.Drawing.Size(180, 20);
            this.inulkeyUD.TabIndex = 7;
            this.inulkeyUD.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.inulkeyUD.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            // 
            // iempchrLabel
            // 
            this.iempchrLabel.AutoSize = true;
            this.iempchrLabel.Location = new System.Drawing.Point(12, 130);
            this.iempchrLabel.Name = "iempchrLabel";
            this.iempchrLabel.TabIndex = 8;
            this.iempchrLabel.Text = "iempchr (empty character):";
            // 
            // iempchrUD
            // 
            this.iempchrUD.Location = new System.Drawing.Point(200, 127);
            this.iempchrUD.Name = "iempchrUD";
            this.iempchrUD.Size = new System.Drawing.Size(180, 20);
            this.iempchrUD.TabIndex = 9;
            this.iempchrUD.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.iempchrUD.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            // 
            // ridxnamLabel
            // 
            this.ridxnamLabel.AutoSize = true;
            this.ridxnamLabel.Location = new System.Drawing.Point(12, 158);
            this.ridxnamLabel.Name = "ridxnamLabel";
            this.ridxnamLabel.TabIndex = 10;
            this.ridxnamLabel.Text = "ridxnam (r-tree symbolic name):";
            // 
            // ridxnamTB
            // 
            this.ridxnamTB.Location = new System.Drawing.Point(200, 155);
            this.ridxnamTB.Name = "ridxnamTB";
            this.ridxnamTB.Size = new System.Drawing.Size(180, 20);
            this.ridxnamTB.TabIndex = 11;
            // 
            // aidxnamLabel
            // 
            this.aidxnamLabel.AutoSize = true;
            this.aidxnamLabel.Location = new System.Drawing.Point(12, 186);
            this.aidxnamLabel.Name = "aidxnamLabel";
            this.aidxnamLabel.TabIndex = 12;
            this.aidxnamLabel.Text = "aidxnam (index file name):";
            // 
            // aidxnamTB
            // 
            this.aidxnamTB.Location = new System.Drawing.Point(200, 183);
            this.aidxnamTB.Name = "aidxnamTB";
            this.aidxnamTB.Size = new System.Drawing.Size(180, 20);
            this.aidxnamTB.TabIndex = 13;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(224, 221);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 14;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 221);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 15;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // IidxEditor
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 256);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.ikeylenUD);
            this.Controls.Add(this.ikeylenLabel);
            this.Controls.Add(this.ikeytypCB);
            this.Controls.Add(this.ikeytypLabel);
            this.Controls.Add(this.ikeydupUD);
            this.Controls.Add(this.ikeydupLabel);
            this.Controls.Add(this.inulkeyUD);
            this.Controls.Add(this.inulkeyLabel);
            this.Controls.Add(this.iempchrUD);
            this.Controls.Add(this.iempchrLabel);
            this.Controls.Add(this.ridxnamTB);
            this.Controls.Add(this.ridxnamLabel);
            this.Controls.Add(this.aidxnamTB);
            this.Controls.Add(this.aidxnamLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IidxEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IIDX Editor";
            ((System.ComponentModel.ISupportInitialize)(this.ikeylenUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ikeydupUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inulkeyUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iempchrUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ikeylenLabel;
        private System.Windows.Forms.NumericUpDown ikeylenUD;
        private System.Windows.Forms.Label ikeytypLabel;
        private System.Windows.Forms.ComboBox ikeytypCB;
        private System.Windows.Forms.Label ikeydupLabel;
        private System.Windows.Forms.NumericUpDown ikeydupUD;
        private System.Windows.Forms.Label inulkeyLabel;
        private System.Windows.Forms.NumericUpDown inulkeyUD;
        private System.Windows.Forms.Label iempchrLabel;
        private System.Windows.Forms.NumericUpDown iempchrUD;
        private System.Windows.Forms.Label ridxnamLabel;
        private System.Windows.Forms.TextBox ridxnamTB;
        private System.Windows.Forms.Label aidxnamLabel;
        private System.Windows.Forms.TextBox aidxnamTB;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
