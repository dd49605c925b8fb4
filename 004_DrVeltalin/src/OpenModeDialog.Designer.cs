namespace DrVeltalin
{
    partial class OpenModeDialog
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
            this.accessGroupBox = new System.Windows.Forms.GroupBox();
            this.readOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.sharedRadioButton = new System.Windows.Forms.RadioButton();
            this.exclusiveRadioButton = new System.Windows.Forms.RadioButton();
            this.resourceCheckBox = new System.Windows.Forms.CheckBox();
            this.flagsButton = new System.Windows.Forms.Button();
            this.flagsLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.accessGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // accessGroupBox
            // 
            this.accessGroupBox.Controls.Add(this.readOnlyRadioButton);
            this.accessGroupBox.Controls.Add(this.sharedRadioButton);
            this.accessGroupBox.Controls.Add(this.exclusiveRadioButton);
            this.accessGroupBox.Location = new System.Drawing.Point(12, 12);
            this.accessGroupBox.Name = "accessGroupBox";
            this.accessGroupBox.Size = new System.Drawing.Size(130, 96);
            this.accessGroupBox.TabIndex = 0;
            this.accessGroupBox.TabStop = false;
            this.accessGroupBox.Text = "Access";
            // 
            // readOnlyRadioButton
            // 
            this.readOnlyRadioButton.Location = new System.Drawing.Point(16, 64);
            this.readOnlyRadioButton.Name = "readOnlyRadioButton";
            this.readOnlyRadioButton.Size = new System.Drawing.Size(100, 24);
            this.readOnlyRadioButton.TabIndex = 2;
            this.readOnlyRadioButton.Text = "Read only";
            // 
            // sharedRadioButton
            // 
            this.sharedRadioButton.Location = new System.Drawing.Point(16, 40);
            this.sharedRadioButton.Name = "sharedRadioButton";
            this.sharedRadioButton.Size = new System.Drawing.Size(100, 24);
            this.sharedRadioButton.TabIndex = 1;
            this.sharedRadioButton.Text = "Shared";
            // 
            // exclusiveRadioButton
            // 
            this.exclusiveRadioButton.Location = new System.Drawing.Point(16, 16);
            this.exclusiveRadioButton.Name = "exclusiveRadioButton";
            this.exclusiveRadioButton.Size = new System.Drawing.Size(100, 24);
            this.exclusiveRadioButton.TabIndex = 0;
            this.exclusiveRadioButton.Text = "Exclusive";
            // 
            // resourceCheckBox
            // 
            this.resourceCheckBox.Location = new System.Drawing.Point(160, 20);
            this.resourceCheckBox.Name = "resourceCheckBox";
            this.resourceCheckBox.Size = new System.Drawing.Size(150, 24);
            this.resourceCheckBox.TabIndex = 1;
            this.resourceCheckBox.Text = "Open with resources";
            // 
            // flagsButton
            // 
            this.flagsButton.Location = new System.Drawing.Point(160, 54);
            this.flagsButton.Name = "flagsButton";
            this.flagsButton.Size = new System.Drawing.Size(100, 23);
            this.flagsButton.TabIndex = 2;
            this.flagsButton.Text = "File Modes...";
            this.flagsButton.UseVisualStyleBackColor = true;
            this.flagsButton.Click += new System.EventHandler(this.flagsButton_Click);
            // 
            // flagsLabel
            // 
            this.flagsLabel.Location = new System.Drawing.Point(160, 84);
            this.flagsLabel.Name = "flagsLabel";
            this.flagsLabel.Size = new System.Drawing.Size(170, 24);
            this.flagsLabel.TabIndex = 3;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(94, 122);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(175, 122);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // OpenModeDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(344, 157);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.flagsLabel);
            this.Controls.Add(this.flagsButton);
            this.Controls.Add(this.resourceCheckBox);
            this.Controls.Add(this.accessGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OpenModeDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Open Mode";
            this.accessGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox accessGroupBox;
        private System.Windows.Forms.RadioButton readOnlyRadioButton;
        private System.Windows.Forms.RadioButton sharedRadioButton;
        private System.Windows.Forms.RadioButton exclusiveRadioButton;
        private System.Windows.Forms.CheckBox resourceCheckBox;
        private System.Windows.Forms.Button flagsButton;
        private System.Windows.Forms.Label flagsLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
