namespace veltalinSqlExplorer
{
    partial class CreateSynonymDlg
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
            this.publicCB = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "Synonym :";
            this.label1.Name = "label1";
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(110, 12);
            this.nameTB.Size = new System.Drawing.Size(238, 20);
            this.nameTB.TabIndex = 0;
            this.nameTB.Name = "nameTB";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Text = "Table or view :";
            this.label2.Name = "label2";
            // 
            // tableCB
            // 
            this.tableCB.FormattingEnabled = true;
            this.tableCB.Location = new System.Drawing.Point(110, 38);
            this.tableCB.Size = new System.Drawing.Size(238, 21);
            this.tableCB.TabIndex = 1;
            this.tableCB.Name = "tableCB";
            // 
            // publicCB
            // 
            this.publicCB.AutoSize = true;
            this.publicCB.Location = new System.Drawing.Point(110, 68);
            this.publicCB.TabIndex = 2;
            this.publicCB.Text = "Public";
            this.publicCB.UseVisualStyleBackColor = true;
            this.publicCB.Name = "publicCB";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(192, 130);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Name = "okButton";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(273, 130);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Name = "cancelButton";
            // 
            // CreateSynonymDlg
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(360, 170);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tableCB);
            this.Controls.Add(this.publicCB);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateSynonymDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Synonym";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox nameTB;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.ComboBox tableCB;
        internal System.Windows.Forms.CheckBox publicCB;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Button cancelButton;
    }
}
