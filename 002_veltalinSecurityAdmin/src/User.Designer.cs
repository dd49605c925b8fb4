namespace veltalinSecurityAdmin
{
    partial class User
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
            this.userId = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.userDesc = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.userMemory = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.userMemrule = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.userGroups = new System.Windows.Forms.CheckedListBox();
            this.advancedButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.advancedBox = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.userBegDate = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.userEndDate = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.userLogonLimit = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.userMustLogon = new System.Windows.Forms.TextBox();
            this.advancedBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "User Id";
            // 
            // userId
            // 
            this.userId.Location = new System.Drawing.Point(120, 12);
            this.userId.Name = "userId";
            this.userId.Size = new System.Drawing.Size(200, 20);
            this.userId.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Description";
            // 
            // userDesc
            // 
            this.userDesc.Location = new System.Drawing.Point(120, 40);
            this.userDesc.Name = "userDesc";
            this.userDesc.Size = new System.Drawing.Size(200, 20);
            this.userDesc.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Memory";
            // 
            // userMemory
            // 
            this.userMemory.Location = new System.Drawing.Point(120, 68);
            this.userMemory.Name = "userMemory";
            this.userMemory.Size = new System.Drawing.Size(80, 20);
            this.userMemory.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(210, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(66, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Memory Rule";
            // 
            // userMemrule
            // 
            this.userMemrule.Location = new System.Drawing.Point(290, 68);
            this.userMemrule.Name = "userMemrule";
            this.userMemrule.Size = new System.Drawing.Size(30, 20);
            this.userMemrule.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(41, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Groups";
            // 
            // userGroups
            // 
            this.userGroups.CheckOnClick = true;
            this.userGroups.FormattingEnabled = true;
            this.userGroups.Location = new System.Drawing.Point(120, 96);
            this.userGroups.Name = "userGroups";
            this.userGroups.Size = new System.Drawing.Size(200, 94);
            this.userGroups.TabIndex = 9;
            // 
            // advancedButton
            // 
            this.advancedButton.Location = new System.Drawing.Point(12, 200);
            this.advancedButton.Name = "advancedButton";
            this.advancedButton.Size = new System.Drawing.Size(75, 23);
            this.advancedButton.TabIndex = 10;
            this.advancedButton.Text = "Advanced >>";
            this.advancedButton.UseVisualStyleBackColor = true;
            this.advancedButton.Click += new System.EventHandler(this.advancedButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(164, 200);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(245, 200);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // advancedBox
            // 
            this.advancedBox.Controls.Add(this.label6);
            this.advancedBox.Controls.Add(this.userBegDate);
            this.advancedBox.Controls.Add(this.label7);
            this.advancedBox.Controls.Add(this.userEndDate);
            this.advancedBox.Controls.Add(this.label8);
            this.advancedBox.Controls.Add(this.userLogonLimit);
            this.advancedBox.Controls.Add(this.label9);
            this.advancedBox.Controls.Add(this.userMustLogon);
            this.advancedBox.Location = new System.Drawing.Point(12, 232);
            this.advancedBox.Name = "advancedBox";
            this.advancedBox.Size = new System.Drawing.Size(308, 128);
            this.advancedBox.TabIndex = 13;
            this.advancedBox.TabStop = false;
            this.advancedBox.Text = "Extended Information";
            this.advancedBox.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 23);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "First Valid Date";
            // 
            // userBegDate
            // 
            this.userBegDate.Location = new System.Drawing.Point(180, 20);
            this.userBegDate.Name = "userBegDate";
            this.userBegDate.Size = new System.Drawing.Size(120, 20);
            this.userBegDate.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 49);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "Last Valid Date";
            // 
            // userEndDate
            // 
            this.userEndDate.Location = new System.Drawing.Point(180, 46);
            this.userEndDate.Name = "userEndDate";
            this.userEndDate.Size = new System.Drawing.Size(120, 20);
            this.userEndDate.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(8, 75);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(94, 13);
            this.label8.TabIndex = 4;
            this.label8.Text = "Invalid Logon Limit";
            // 
            // userLogonLimit
            // 
            this.userLogonLimit.Location = new System.Drawing.Point(180, 72);
            this.userLogonLimit.Name = "userLogonLimit";
            this.userLogonLimit.Size = new System.Drawing.Size(120, 20);
            this.userLogonLimit.TabIndex = 5;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(8, 101);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 13);
            this.label9.TabIndex = 6;
            this.label9.Text = "Must Logon Limit";
            // 
            // userMustLogon
            // 
            this.userMustLogon.Location = new System.Drawing.Point(180, 98);
            this.userMustLogon.Name = "userMustLogon";
            this.userMustLogon.Size = new System.Drawing.Size(120, 20);
            this.userMustLogon.TabIndex = 7;
            // 
            // User
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(332, 235);
            this.Controls.Add(this.advancedBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.advancedButton);
            this.Controls.Add(this.userGroups);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.userMemrule);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.userMemory);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.userDesc);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.userId);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "User";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User";
            this.advancedBox.ResumeLayout(false);
            this.advancedBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox userId;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox userDesc;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox userMemory;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox userMemrule;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckedListBox userGroups;
        private System.Windows.Forms.Button advancedButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.GroupBox advancedBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox userBegDate;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox userEndDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox userLogonLimit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox userMustLogon;
    }
}
