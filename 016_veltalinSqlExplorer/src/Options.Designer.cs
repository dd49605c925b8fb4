namespace veltalinSqlExplorer
{
    partial class Options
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
            this.connectGB = new System.Windows.Forms.GroupBox();
            this.autoConnect = new System.Windows.Forms.CheckBox();
            this.remPasswd = new System.Windows.Forms.CheckBox();
            this.multiConnCB = new System.Windows.Forms.CheckBox();
            this.listAllUsersCB = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.keepAlive = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.broadCastPort = new System.Windows.Forms.TextBox();
            this.transGB = new System.Windows.Forms.GroupBox();
            this.autoCommit = new System.Windows.Forms.RadioButton();
            this.manualCommit = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.isoLevelCB = new System.Windows.Forms.ComboBox();
            this.editGB = new System.Windows.Forms.GroupBox();
            this.singleLine = new System.Windows.Forms.RadioButton();
            this.multiLine = new System.Windows.Forms.RadioButton();
            this.askPlanOptions = new System.Windows.Forms.CheckBox();
            this.xpThemeCB = new System.Windows.Forms.CheckBox();
            this.englishLocaleCB = new System.Windows.Forms.CheckBox();
            this.resetGUICB = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.dfltMaxRowsCB = new System.Windows.Forms.ComboBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.connectGB.SuspendLayout();
            this.transGB.SuspendLayout();
            this.editGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // connectGB
            // 
            this.connectGB.Controls.Add(this.autoConnect);
            this.connectGB.Controls.Add(this.remPasswd);
            this.connectGB.Controls.Add(this.multiConnCB);
            this.connectGB.Controls.Add(this.listAllUsersCB);
            this.connectGB.Controls.Add(this.label1);
            this.connectGB.Controls.Add(this.keepAlive);
            this.connectGB.Controls.Add(this.label2);
            this.connectGB.Controls.Add(this.broadCastPort);
            this.connectGB.Location = new System.Drawing.Point(12, 12);
            this.connectGB.Size = new System.Drawing.Size(396, 96);
            this.connectGB.TabIndex = 0;
            this.connectGB.TabStop = false;
            this.connectGB.Text = "Connection";
            this.connectGB.Name = "connectGB";
            // 
            // autoConnect
            // 
            this.autoConnect.AutoSize = true;
            this.autoConnect.Location = new System.Drawing.Point(12, 20);
            this.autoConnect.TabIndex = 0;
            this.autoConnect.Text = "Connect at start";
            this.autoConnect.UseVisualStyleBackColor = true;
            this.autoConnect.Name = "autoConnect";
            // 
            // remPasswd
            // 
            this.remPasswd.AutoSize = true;
            this.remPasswd.Location = new System.Drawing.Point(12, 43);
            this.remPasswd.TabIndex = 1;
            this.remPasswd.Text = "Remember password";
            this.remPasswd.UseVisualStyleBackColor = true;
            this.remPasswd.Name = "remPasswd";
            // 
            // multiConnCB
            // 
            this.multiConnCB.AutoSize = true;
            this.multiConnCB.Location = new System.Drawing.Point(200, 20);
            this.multiConnCB.TabIndex = 2;
            this.multiConnCB.Text = "Several connections";
            this.multiConnCB.UseVisualStyleBackColor = true;
            this.multiConnCB.Name = "multiConnCB";
            // 
            // listAllUsersCB
            // 
            this.listAllUsersCB.AutoSize = true;
            this.listAllUsersCB.Location = new System.Drawing.Point(200, 43);
            this.listAllUsersCB.TabIndex = 3;
            this.listAllUsersCB.Text = "List all users";
            this.listAllUsersCB.UseVisualStyleBackColor = true;
            this.listAllUsersCB.Name = "listAllUsersCB";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 70);
            this.label1.Text = "Keep alive (minutes) :";
            this.label1.Name = "label1";
            // 
            // keepAlive
            // 
            this.keepAlive.Location = new System.Drawing.Point(140, 67);
            this.keepAlive.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.keepAlive.Size = new System.Drawing.Size(60, 20);
            this.keepAlive.TabIndex = 4;
            this.keepAlive.Name = "keepAlive";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(210, 70);
            this.label2.Text = "Discovery port :";
            this.label2.Name = "label2";
            // 
            // broadCastPort
            // 
            this.broadCastPort.Location = new System.Drawing.Point(300, 67);
            this.broadCastPort.Size = new System.Drawing.Size(80, 20);
            this.broadCastPort.TabIndex = 5;
            this.broadCastPort.Name = "broadCastPort";
            // 
            // transGB
            // 
            this.transGB.Controls.Add(this.autoCommit);
            this.transGB.Controls.Add(this.manualCommit);
            this.transGB.Controls.Add(this.label3);
            this.transGB.Controls.Add(this.isoLevelCB);
            this.transGB.Location = new System.Drawing.Point(12, 114);
            this.transGB.Size = new System.Drawing.Size(396, 76);
            this.transGB.TabIndex = 1;
            this.transGB.TabStop = false;
            this.transGB.Text = "Transactions";
            this.transGB.Name = "transGB";
            // 
            // autoCommit
            // 
            this.autoCommit.AutoSize = true;
            this.autoCommit.Checked = true;
            this.autoCommit.Location = new System.Drawing.Point(12, 20);
            this.autoCommit.TabIndex = 0;
            this.autoCommit.TabStop = true;
            this.autoCommit.Text = "Auto commit";
            this.autoCommit.UseVisualStyleBackColor = true;
            this.autoCommit.Name = "autoCommit";
            // 
            // manualCommit
            // 
            this.manualCommit.AutoSize = true;
            this.manualCommit.Location = new System.Drawing.Point(12, 43);
            this.manualCommit.TabIndex = 1;
            this.manualCommit.Text = "Manual commit";
            this.manualCommit.UseVisualStyleBackColor = true;
            this.manualCommit.Name = "manualCommit";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(160, 22);
            this.label3.Text = "Isolation level :";
            this.label3.Name = "label3";
            // 
            // isoLevelCB
            // 
            this.isoLevelCB.Items.AddRange(new object[] {
            "Read Uncommitted",
            "Read Committed",
            "Repeatable Read",
            "Serializable"});
            this.isoLevelCB.FormattingEnabled = true;
            this.isoLevelCB.Location = new System.Drawing.Point(250, 19);
            this.isoLevelCB.Size = new System.Drawing.Size(130, 21);
            this.isoLevelCB.TabIndex = 2;
            this.isoLevelCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.isoLevelCB.Name = "isoLevelCB";
            // 
            // editGB
            // 
            this.editGB.Controls.Add(this.singleLine);
            this.editGB.Controls.Add(this.multiLine);
            this.editGB.Controls.Add(this.askPlanOptions);
            this.editGB.Controls.Add(this.xpThemeCB);
            this.editGB.Controls.Add(this.englishLocaleCB);
            this.editGB.Controls.Add(this.resetGUICB);
            this.editGB.Controls.Add(this.label4);
            this.editGB.Controls.Add(this.dfltMaxRowsCB);
            this.editGB.Location = new System.Drawing.Point(12, 196);
            this.editGB.Size = new System.Drawing.Size(396, 140);
            this.editGB.TabIndex = 2;
            this.editGB.TabStop = false;
            this.editGB.Text = "Statements";
            this.editGB.Name = "editGB";
            // 
            // singleLine
            // 
            this.singleLine.AutoSize = true;
            this.singleLine.Checked = true;
            this.singleLine.Location = new System.Drawing.Point(12, 20);
            this.singleLine.TabIndex = 0;
            this.singleLine.TabStop = true;
            this.singleLine.Text = "Single line statements";
            this.singleLine.UseVisualStyleBackColor = true;
            this.singleLine.Name = "singleLine";
            // 
            // multiLine
            // 
            this.multiLine.AutoSize = true;
            this.multiLine.Location = new System.Drawing.Point(12, 43);
            this.multiLine.TabIndex = 1;
            this.multiLine.Text = "Multi line statements";
            this.multiLine.UseVisualStyleBackColor = true;
            this.multiLine.Name = "multiLine";
            // 
            // askPlanOptions
            // 
            this.askPlanOptions.AutoSize = true;
            this.askPlanOptions.Location = new System.Drawing.Point(200, 20);
            this.askPlanOptions.TabIndex = 2;
            this.askPlanOptions.Text = "Ask explain plan options";
            this.askPlanOptions.UseVisualStyleBackColor = true;
            this.askPlanOptions.Name = "askPlanOptions";
            // 
            // xpThemeCB
            // 
            this.xpThemeCB.AutoSize = true;
            this.xpThemeCB.Location = new System.Drawing.Point(200, 43);
            this.xpThemeCB.TabIndex = 3;
            this.xpThemeCB.Text = "Use XP theme";
            this.xpThemeCB.UseVisualStyleBackColor = true;
            this.xpThemeCB.Name = "xpThemeCB";
            // 
            // englishLocaleCB
            // 
            this.englishLocaleCB.AutoSize = true;
            this.englishLocaleCB.Location = new System.Drawing.Point(200, 66);
            this.englishLocaleCB.TabIndex = 4;
            this.englishLocaleCB.Text = "Use English locale";
            this.englishLocaleCB.UseVisualStyleBackColor = true;
            this.englishLocaleCB.Name = "englishLocaleCB";
            // 
            // resetGUICB
            // 
            this.resetGUICB.AutoSize = true;
            this.resetGUICB.Location = new System.Drawing.Point(12, 66);
            this.resetGUICB.TabIndex = 5;
            this.resetGUICB.Text = "Reset window layout";
            this.resetGUICB.UseVisualStyleBackColor = true;
            this.resetGUICB.Name = "resetGUICB";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 100);
            this.label4.Text = "Default max rows :";
            this.label4.Name = "label4";
            // 
            // dfltMaxRowsCB
            // 
            this.dfltMaxRowsCB.Items.AddRange(new object[] {
            "All",
            "100",
            "1000",
            "10000"});
            this.dfltMaxRowsCB.FormattingEnabled = true;
            this.dfltMaxRowsCB.Location = new System.Drawing.Point(120, 97);
            this.dfltMaxRowsCB.Size = new System.Drawing.Size(80, 21);
            this.dfltMaxRowsCB.TabIndex = 6;
            this.dfltMaxRowsCB.Name = "dfltMaxRowsCB";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(246, 350);
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "&OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(327, 350);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Name = "cancelButton";
            // 
            // Options
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(420, 390);
            this.Controls.Add(this.connectGB);
            this.Controls.Add(this.transGB);
            this.Controls.Add(this.editGB);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Options";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.editGB.ResumeLayout(false);
            this.editGB.PerformLayout();
            this.transGB.ResumeLayout(false);
            this.transGB.PerformLayout();
            this.connectGB.ResumeLayout(false);
            this.connectGB.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.GroupBox connectGB;
        internal System.Windows.Forms.CheckBox autoConnect;
        internal System.Windows.Forms.CheckBox remPasswd;
        internal System.Windows.Forms.CheckBox multiConnCB;
        internal System.Windows.Forms.CheckBox listAllUsersCB;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.NumericUpDown keepAlive;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox broadCastPort;
        internal System.Windows.Forms.GroupBox transGB;
        internal System.Windows.Forms.RadioButton autoCommit;
        internal System.Windows.Forms.RadioButton manualCommit;
        internal System.Windows.Forms.Label label3;
        internal System.Windows.Forms.ComboBox isoLevelCB;
        internal System.Windows.Forms.GroupBox editGB;
        internal System.Windows.Forms.RadioButton singleLine;
        internal System.Windows.Forms.RadioButton multiLine;
        internal System.Windows.Forms.CheckBox askPlanOptions;
        internal System.Windows.Forms.CheckBox xpThemeCB;
        internal System.Windows.Forms.CheckBox englishLocaleCB;
        internal System.Windows.Forms.CheckBox resetGUICB;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.ComboBox dfltMaxRowsCB;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Button cancelButton;
    }
}
