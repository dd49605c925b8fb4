namespace veltalinSqlExplorer
{
    partial class CreateIndexDlg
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
            this.label1 = new System.Windows.Forms.Label();
            this.nameTB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tableCB = new System.Windows.Forms.ComboBox();
            this.columnsLB = new System.Windows.Forms.CheckedListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uniqueCB = new System.Windows.Forms.CheckBox();
            this.descCB = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "Index name :";
            this.label1.Name = "label1";
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(100, 12);
            this.nameTB.Size = new System.Drawing.Size(288, 20);
            this.nameTB.TabIndex = 0;
            this.nameTB.Name = "nameTB";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Text = "Table :";
            this.label2.Name = "label2";
            // 
            // tableCB
            // 
            this.tableCB.FormattingEnabled = true;
            this.tableCB.Location = new System.Drawing.Point(100, 38);
            this.tableCB.Size = new System.Drawing.Size(288, 21);
            this.tableCB.TabIndex = 1;
            this.tableCB.Name = "tableCB";
            this.tableCB.SelectedIndexChanged += new System.EventHandler(this.tableCB_SelectedIndexChanged);
            // 
            // columnsLB
            // 
            this.columnsLB.CheckOnClick = true;
            this.columnsLB.FormattingEnabled = true;
            this.columnsLB.Location = new System.Drawing.Point(100, 66);
            this.columnsLB.Size = new System.Drawing.Size(288, 184);
            this.columnsLB.TabIndex = 2;
            this.columnsLB.Name = "columnsLB";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 66);
            this.label3.Text = "Columns :";
            this.label3.Name = "label3";
            // 
            // uniqueCB
            // 
            this.uniqueCB.AutoSize = true;
            this.uniqueCB.Location = new System.Drawing.Point(100, 260);
            this.uniqueCB.TabIndex = 3;
            this.uniqueCB.Text = "Unique";
            this.uniqueCB.UseVisualStyleBackColor = true;
            this.uniqueCB.Name = "uniqueCB";
            // 
            // descCB
            // 
            this.descCB.AutoSize = true;
            this.descCB.Location = new System.Drawing.Point(180, 260);
            this.descCB.TabIndex = 4;
            this.descCB.Text = "Descending";
            this.descCB.UseVisualStyleBackColor = true;
            this.descCB.Name = "descCB";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(232, 292);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(313, 292);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Name = "cancelButton";
            // 
            // CreateIndexDlg
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(400, 330);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tableCB);
            this.Controls.Add(this.columnsLB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uniqueCB);
            this.Controls.Add(this.descCB);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateIndexDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Index";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox nameTB;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox tableCB;
        internal System.Windows.Forms.CheckedListBox columnsLB;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.CheckBox uniqueCB;
        internal System.Windows.Forms.CheckBox descCB;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Button cancelButton;
    }
}
