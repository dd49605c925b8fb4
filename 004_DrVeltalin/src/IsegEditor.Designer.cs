namespace DrVeltalin
{
    partial class IsegEditor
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
            this.fieldLabel = new System.Windows.Forms.Label();
            this.fieldCB = new System.Windows.Forms.ComboBox();
            this.soffsetLabel = new System.Windows.Forms.Label();
            this.soffsetUD = new System.Windows.Forms.NumericUpDown();
            this.slengthLabel = new System.Windows.Forms.Label();
            this.slengthUD = new System.Windows.Forms.NumericUpDown();
            this.segmodeLabel = new System.Windows.Forms.Label();
            this.segmodeCB = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.soffsetUD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slengthUD)).BeginInit();
            this.SuspendLayout();
            // 
            // fieldLabel
            // 
            this.fieldLabel.AutoSize = true;
            this.fieldLabel.Location = new System.Drawing.Point(12, 18);
            this.fieldLabel.Name = "fieldLabel";
            this.fieldLabel.TabIndex = 0;
            this.fieldLabel.Text = "field (DODA field):";
            // 
            // fieldCB
            // 
            this.fieldCB.Location = new System.Drawing.Point(200, 15);
            this.fieldCB.Name = "fieldCB";
            this.fieldCB.Size = new System.Drawing.Size(180, 20);
            this.fieldCB.TabIndex = 1;
            this.fieldCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // soffsetLabel
            // 
            this.soffsetLabel.AutoSize = true;
            this.soffsetLabel.Location = new System.Drawing.Point(12, 46);
            this.soffsetLabel.Name = "soffsetLabel";
            this.soffsetLabel.TabIndex = 2;
            this.soffsetLabel.Text = "soffset (segment offset):";
            // 
            // soffsetUD
            // 
            this.soffsetUD.Location = new System.Drawing.Point(200, 43);
            this.soffsetUD.Name = "soffsetUD";
            this.soffsetUD.Size = new System.Drawing.Size(180, 20);
            this.soffsetUD.TabIndex = 3;
            this.soffsetUD.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.soffsetUD.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            // 
            // slengthLabel
            // 
            this.slengthLabel.AutoSize = true;
            this.slengthLabel.Location = new System.Drawing.Point(12, 74);
            this.slengthLabel.Name = "slengthLabel";
            this.slengthLabel.TabIndex = 4;
            this.slengthLabel.Text = "slength (segment length):";
            // 
            // slengthUD
            // 
            this.slengthUD.Location = new System.Drawing.Point(200, 71);
            this.slengthUD.Name = "slengthUD";
            this.slengthUD.Size = new System.Drawing.Size(180, 20);
            this.slengthUD.TabIndex = 5;
            this.slengthUD.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.slengthUD.Minimum = new decimal(new int[] {
            32768,
            0,
            0,
            -2147483648});
            // 
            // segmodeLabel
            // 
            this.segmodeLabel.AutoSize = true;
            this.segmodeLabel.Location = new System.Drawing.Point(12, 102);
            this.segmodeLabel.Name = "segmodeLabel";
            this.segmodeLabel.TabIndex = 6;
            this.segmodeLabel.Text = "segmode (segment mode):";
            // 
            // segmodeCB
            // 
            this.segmodeCB.Location = new System.Drawing.Point(200, 99);
            this.segmodeCB.Name = "segmodeCB";
            this.segmodeCB.Size = new System.Drawing.Size(180, 20);
            this.segmodeCB.TabIndex = 7;
            this.segmodeCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(224, 137);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(305, 137);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // IsegEditor
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(394, 172);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.fieldCB);
            this.Controls.Add(this.fieldLabel);
            this.Controls.Add(this.soffsetUD);
            this.Controls.Add(this.soffsetLabel);
            this.Controls.Add(this.slengthUD);
            this.Controls.Add(this.slengthLabel);
            this.Controls.Add(this.segmodeCB);
            this.Controls.Add(this.segmodeLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IsegEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ISEG Editor";
            ((System.ComponentModel.ISupportInitialize)(this.soffsetUD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slengthUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label fieldLabel;
        private System.Windows.Forms.ComboBox fieldCB;
        private System.Windows.Forms.Label soffsetLabel;
        private System.Windows.Forms.NumericUpDown soffsetUD;
        private System.Windows.Forms.Label slengthLabel;
        private System.Windows.Forms.NumericUpDown slengthUD;
        private System.Windows.Forms.Label segmodeLabel;
        private System.Windows.Forms.ComboBox segmodeCB;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
