namespace veltalinPerfMon
{
	partial class ValuesGrid
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ValuesDataGridView = new System.Windows.Forms.DataGridView();
			this.TimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.PerSecondColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CloseButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.ValuesDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// ValuesDataGridView
			// 
			this.ValuesDataGridView.AllowUserToAddRows = false;
			this.ValuesDataGridView.AllowUserToDeleteRows = false;
			this.ValuesDataGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ValuesDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.ValuesDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TimeColumn,
            this.ValueColumn,
            this.PerSecondColumn});
			this.ValuesDataGridView.Location = new System.Drawing.Point(8, 8);
			this.ValuesDataGridView.Name = "ValuesDataGridView";
			this.ValuesDataGridView.ReadOnly = true;
			this.ValuesDataGridView.RowHeadersVisible = false;
			this.ValuesDataGridView.Size = new System.Drawing.Size(376, 318);
			this.ValuesDataGridView.TabIndex = 0;
			// 
			// TimeColumn
			// 
			this.TimeColumn.HeaderText = "Time";
			this.TimeColumn.Name = "TimeColumn";
			this.TimeColumn.ReadOnly = true;
			// 
			// ValueColumn
			// 
			this.ValueColumn.HeaderText = "Total";
			this.ValueColumn.Name = "ValueColumn";
			this.ValueColumn.ReadOnly = true;
			// 
			// PerSecondColumn
			// 
			this.PerSecondColumn.HeaderText = "Per Sec.";
			this.PerSecondColumn.Name = "PerSecondColumn";
			this.PerSecondColumn.ReadOnly = true;
			// 
			// CloseButton
			// 
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Location = new System.Drawing.Point(309, 334);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(75, 23);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "Close";
			this.CloseButton.UseVisualStyleBackColor = true;
			this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
			// 
			// ValuesGrid
			// 
			this.AcceptButton = this.CloseButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(392, 365);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.ValuesDataGridView);
			this.MinimizeBox = false;
			this.Name = "ValuesGrid";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Values";
			((System.ComponentModel.ISupportInitialize)(this.ValuesDataGridView)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.DataGridView ValuesDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn TimeColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ValueColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn PerSecondColumn;
		private System.Windows.Forms.Button CloseButton;
	}
}
