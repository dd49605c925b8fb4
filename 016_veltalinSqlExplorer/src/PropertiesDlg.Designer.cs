namespace veltalinSqlExplorer
{
    partial class PropertiesDlg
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
            this.propertiesGrid = new System.Windows.Forms.DataGridView();
            this.textTB = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // propertiesGrid
            // 
            this.propertiesGrid.AllowUserToAddRows = false;
            this.propertiesGrid.AllowUserToDeleteRows = false;
            this.propertiesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.propertiesGrid.Location = new System.Drawing.Point(12, 12);
            this.propertiesGrid.ReadOnly = true;
            this.propertiesGrid.Size = new System.Drawing.Size(456, 150);
            this.propertiesGrid.TabIndex = 0;
            this.propertiesGrid.Name = "propertiesGrid";
            // 
            // textTB
            // 
            this.textTB.Font = new System.Drawing.Font("Courier New", 9F);
            this.textTB.Location = new System.Drawing.Point(12, 168);
            this.textTB.Multiline = true;
            this.textTB.ReadOnly = true;
            this.textTB.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textTB.Size = new System.Drawing.Size(456, 150);
            this.textTB.TabIndex = 1;
            this.textTB.WordWrap = false;
            this.textTB.Name = "textTB";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(393, 326);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "&Close";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Name = "okButton";
            // 
            // PropertiesDlg
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.propertiesGrid);
            this.Controls.Add(this.textTB);
            this.Controls.Add(this.okButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PropertiesDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Properties";
            ((System.ComponentModel.ISupportInitialize)(this.propertiesGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.DataGridView propertiesGrid;
        internal System.Windows.Forms.TextBox textTB;
        internal System.Windows.Forms.Button okButton;
    }
}
