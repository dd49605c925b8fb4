namespace DrVeltalin
{
    partial class Rebuild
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
            this.modeGroupBox = new System.Windows.Forms.GroupBox();
            this.compactRadioButton = new System.Windows.Forms.RadioButton();
            this.rebuildRadioButton = new System.Windows.Forms.RadioButton();
            this.memoryLabel = new System.Windows.Forms.Label();
            this.memoryUD = new System.Windows.Forms.NumericUpDown();
            this.progressListBox = new System.Windows.Forms.ListBox();
            this.startButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.modeGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoryUD)).BeginInit();
            this.SuspendLayout();
            // 
            // modeGroupBox
            // 
            this.modeGroupBox.Controls.Add(this.compactRadioButton);
            this.modeGroupBox.Controls.Add(this.rebuildRadioButton);
            this.modeGroupBox.Location = new System.Drawing.Point(12, 12);
            this.modeGroupBox.Name = "modeGroupBox";
            this.modeGroupBox.Size = new System.Drawing.Size(180, 72);
            this.modeGroupBox.TabIndex = 0;
            this.modeGroupBox.TabStop = false;
            this.modeGroupBox.Text = "Action";
            // 
            // compactRadioButton
            // 
            this.compactRadioButton.Location = new System.Drawing.Point(16, 42);
            this.compactRadioButton.Name = "compactRadioButton";
            this.compactRadioButton.Size = new System.Drawing.Size(150, 24);
            this.compactRadioButton.TabIndex = 1;
            this.compactRadioButton.Text = "Compact";
            // 
            // rebuildRadioButton
            // 
            this.rebuildRadioButton.Checked = true;
            this.rebuildRadioButton.Location = new System.Drawing.Point(16, 18);
            this.rebuildRadioButton.Name = "rebuildRadioButton";
            this.rebuildRadioButton.Size = new System.Drawing.Size(150, 24);
            this.rebuildRadioButton.TabIndex = 0;
            this.rebuildRadioButton.TabStop = true;
            this.rebuildRadioButton.Text = "Rebuild";
            // 
            // memoryLabel
            // 
            this.memoryLabel.AutoSize = true;
            this.memoryLabel.Location = new System.Drawing.Point(210, 20);
            this.memoryLabel.Name = "memoryLabel";
            this.memoryLabel.Size = new System.Drawing.Size(128, 13);
            this.memoryLabel.TabIndex = 1;
            this.memoryLabel.Text = "Rebuild memory (bytes):";
            // 
            // memoryUD
            // 
            this.memoryUD.Increment = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.memoryUD.Location = new System.Drawing.Point(213, 40);
            this.memoryUD.Maximum = new decimal(new int[] {
            2147483647,
            0,
            0,
            0});
            this.memoryUD.Name = "memoryUD";
            this.memoryUD.Size = new System.Drawing.Size(150, 20);
            this.memoryUD.TabIndex = 2;
            // 
            // progressListBox
            // 
            this.progressListBox.FormattingEnabled = true;
            this.progressListBox.HorizontalScrollbar = true;
            this.progressListBox.Location = new System.Drawing.Point(12, 95);
            this.progressListBox.Name = "progressListBox";
            this.progressListBox.Size = new System.Drawing.Size(420, 160);
            this.progressListBox.TabIndex = 3;
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(276, 266);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(75, 23);
            this.startButton.TabIndex = 4;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.startButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(357, 266);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 5;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // Rebuild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(444, 301);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.startButton);
            this.Controls.Add(this.progressListBox);
            this.Controls.Add(this.memoryUD);
            this.Controls.Add(this.memoryLabel);
            this.Controls.Add(this.modeGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Rebuild";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rebuild";
            this.Shown += new System.EventHandler(this.Rebuild_Shown);
            this.modeGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoryUD)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox modeGroupBox;
        public System.Windows.Forms.RadioButton compactRadioButton;
        public System.Windows.Forms.RadioButton rebuildRadioButton;
        private System.Windows.Forms.Label memoryLabel;
        private System.Windows.Forms.NumericUpDown memoryUD;
        private System.Windows.Forms.ListBox progressListBox;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Button closeButton;
    }
}
