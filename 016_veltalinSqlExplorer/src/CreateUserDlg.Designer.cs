namespace veltalinSqlExplorer
{
    partial class CreateUserDlg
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
            this.pwdTB = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pwd2TB = new System.Windows.Forms.TextBox();
            this.dbaCB = new System.Windows.Forms.CheckBox();
            this.resourceCB = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "User name :";
            this.label1.Name = "label1";
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(110, 12);
            this.nameTB.Size = new System.Drawing.Size(208, 20);
            this.nameTB.TabIndex = 0;
            this.nameTB.Name = "nameTB";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Text = "Password :";
            this.label2.Name = "label2";
            // 
            // pwdTB
            // 
            this.pwdTB.Location = new System.Drawing.Point(110, 38);
            this.pwdTB.Size = new System.Drawing.Size(208, 20);
            this.pwdTB.TabIndex = 1;
            this.pwdTB.UseSystemPasswordChar = true;
            this.pwdTB.Name = "pwdTB";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Text = "Confirm :";
            this.label3.Name = "label3";
            // 
            // pwd2TB
            // 
            this.pwd2TB.Location = new System.Drawing.Point(110, 64);
            this.pwd2TB.Size = new System.Drawing.Size(208, 20);
            this.pwd2TB.TabIndex = 2;
            this.pwd2TB.UseSystemPasswordChar = true;
            this.pwd2TB.Name = "pwd2TB";
            // 
            // dbaCB
            // 
            this.dbaCB.AutoSize = true;
            this.dbaCB.Location = new System.Drawing.Point(110, 94);
            this.dbaCB.TabIndex = 3;
            this.dbaCB.Text = "DBA";
            this.dbaCB.UseVisualStyleBackColor = true;
            this.dbaCB.Name = "dbaCB";
            // 
            // resourceCB
            // 
            this.resourceCB.AutoSize = true;
            this.resourceCB.Location = new System.Drawing.Point(170, 94);
            this.resourceCB.TabIndex = 4;
            this.resourceCB.Text = "Resource";
            this.resourceCB.UseVisualStyleBackColor = true;
            this.resourceCB.Name = "resourceCB";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(162, 150);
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
            this.cancelButton.Location = new System.Drawing.Point(243, 150);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Name = "cancelButton";
            // 
            // CreateUserDlg
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(330, 190);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pwdTB);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.pwd2TB);
            this.Controls.Add(this.dbaCB);
            this.Controls.Add(this.resourceCB);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateUserDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create User";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox nameTB;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox pwdTB;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TextBox pwd2TB;
        internal System.Windows.Forms.CheckBox dbaCB;
        internal System.Windows.Forms.CheckBox resourceCB;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Button cancelButton;
    }
}
