namespace DrVeltalin
{
    partial class AlternateSeq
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
            this.altseqGridView = new System.Windows.Forms.DataGridView();
            this.codeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.charColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weightColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.weightHexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.closeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.altseqGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // altseqGridView
            // 
            this.altseqGridView.AllowUserToAddRows = false;
            this.altseqGridView.AllowUserToDeleteRows = false;
            this.altseqGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.altseqGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.altseqGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codeColumn,
            this.charColumn,
            this.weightColumn,
            this.weightHexColumn});
            this.altseqGridView.Location = new System.Drawing.Point(12, 12);
            this.altseqGridView.Name = "altseqGridView";
            this.altseqGridView.ReadOnly = true;
            this.altseqGridView.RowHeadersVisible = false;
            this.altseqGridView.Size = new System.Drawing.Size(336, 380);
            this.altseqGridView.TabIndex = 0;
            // 
            // codeColumn
            // 
            this.codeColumn.HeaderText = "Byte";
            this.codeColumn.Name = "codeColumn";
            this.codeColumn.ReadOnly = true;
            this.codeColumn.Width = 60;
            // 
            // charColumn
            // 
            this.charColumn.HeaderText = "Char";
            this.charColumn.Name = "charColumn";
            this.charColumn.ReadOnly = true;
            this.charColumn.Width = 50;
            // 
            // weightColumn
            // 
            this.weightColumn.HeaderText = "Sequence";
            this.weightColumn.Name = "weightColumn";
            this.weightColumn.ReadOnly = true;
            this.weightColumn.Width = 90;
            // 
            // weightHexColumn
            // 
            this.weightHexColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.weightHexColumn.HeaderText = "Hex";
            this.weightHexColumn.Name = "weightHexColumn";
            this.weightHexColumn.ReadOnly = true;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(273, 402);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // AlternateSeq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(360, 437);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.altseqGridView);
            this.MinimizeBox = false;
            this.Name = "AlternateSeq";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Alternate Collating Sequence";
            ((System.ComponentModel.ISupportInitialize)(this.altseqGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView altseqGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn codeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn charColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn weightColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn weightHexColumn;
        private System.Windows.Forms.Button closeButton;
    }
}
