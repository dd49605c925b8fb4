namespace TorraTra.Helper
{
    partial class ServerConnect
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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.serverCB = new System.Windows.Forms.ComboBox();
            this.serverPanel = new System.Windows.Forms.Panel();
            this.serverNameTB = new System.Windows.Forms.TextBox();
            this.isamPortTB = new System.Windows.Forms.TextBox();
            this.machineNameLabel = new System.Windows.Forms.Label();
            this.machineNameTB = new System.Windows.Forms.TextBox();
            this.sqlPortLabel = new System.Windows.Forms.Label();
            this.sqlPortTB = new System.Windows.Forms.TextBox();
            this.databaseLabel = new System.Windows.Forms.Label();
            this.databaseTB = new System.Windows.Forms.TextBox();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.userNameTB = new System.Windows.Forms.TextBox();
            this.userPasswordLabel = new System.Windows.Forms.Label();
            this.userPasswordTB = new System.Windows.Forms.TextBox();
            this.filePasswordLabel = new System.Windows.Forms.Label();
            this.filePasswordTB = new System.Windows.Forms.TextBox();
            this.timeOutLabel = new System.Windows.Forms.Label();
            this.timeOutTB = new System.Windows.Forms.TextBox();
            this.sslLabel = new System.Windows.Forms.Label();
            this.sslCB = new System.Windows.Forms.ComboBox();
            this.sslCertLabel = new System.Windows.Forms.Label();
            this.sslCertTB = new System.Windows.Forms.TextBox();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.serverPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.Controls.Add(this.serverCB, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.serverPanel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.machineNameLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.machineNameTB, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.sqlPortLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.sqlPortTB, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.databaseLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.databaseTB, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.userNameLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.userNameTB, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.userPasswordLabel, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.userPasswordTB, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.filePasswordLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.filePasswordTB, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.timeOutLabel, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.timeOutTB, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.sslLabel, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.sslCB, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.sslCertLabel, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.sslCertTB, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.buttonPanel, 0, 10);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(8, 8);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(300, 297);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // serverCB
            // 
            this.serverCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.serverCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.serverCB.FormattingEnabled = true;
            this.serverCB.Items.AddRange(new object[] {
            "Server Name",
            "ISAM Port"});
            this.serverCB.Location = new System.Drawing.Point(3, 3);
            this.serverCB.Name = "serverCB";
            this.serverCB.Size = new System.Drawing.Size(94, 21);
            this.serverCB.TabIndex = 0;
            this.serverCB.SelectedIndexChanged += new System.EventHandler(this.serverCB_SelectedIndexChanged);
            // 
            // serverPanel
            // 
            this.serverPanel.Controls.Add(this.serverNameTB);
            this.serverPanel.Controls.Add(this.isamPortTB);
            this.serverPanel.Location = new System.Drawing.Point(103, 3);
            this.serverPanel.Name = "serverPanel";
            this.serverPanel.Size = new System.Drawing.Size(194, 21);
            this.serverPanel.TabIndex = 1;
            // 
            // serverNameTB
            // 
            this.serverNameTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverNameTB.Location = new System.Drawing.Point(0, 0);
            this.serverNameTB.Name = "serverNameTB";
            this.serverNameTB.Size = new System.Drawing.Size(194, 20);
            this.serverNameTB.TabIndex = 0;
            // 
            // isamPortTB
            // 
            this.isamPortTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.isamPortTB.Location = new System.Drawing.Point(0, 0);
            this.isamPortTB.Name = "isamPortTB";
            this.isamPortTB.Size = new System.Drawing.Size(194, 20);
            this.isamPortTB.TabIndex = 1;
            // 
            // machineNameLabel
            // 
            this.machineNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.machineNameLabel.AutoSize = true;
            this.machineNameLabel.Location = new System.Drawing.Point(3, 34);
            this.machineNameLabel.Name = "machineNameLabel";
            this.machineNameLabel.Size = new System.Drawing.Size(80, 13);
            this.machineNameLabel.TabIndex = 2;
            this.machineNameLabel.Text = "&Machine / IP :";
            // 
            // machineNameTB
            // 
            this.machineNameTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.machineNameTB.Location = new System.Drawing.Point(103, 30);
            this.machineNameTB.Name = "machineNameTB";
            this.machineNameTB.Size = new System.Drawing.Size(194, 20);
            this.machineNameTB.TabIndex = 3;
            // 
            // sqlPortLabel
            // 
            this.sqlPortLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sqlPortLabel.AutoSize = true;
            this.sqlPortLabel.Location = new System.Drawing.Point(3, 61);
            this.sqlPortLabel.Name = "sqlPortLabel";
            this.sqlPortLabel.Size = new System.Drawing.Size(80, 13);
            this.sqlPortLabel.TabIndex = 4;
            this.sqlPortLabel.Text = "&Port :";
            // 
            // sqlPortTB
            // 
            this.sqlPortTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sqlPortTB.Location = new System.Drawing.Point(103, 57);
            this.sqlPortTB.Name = "sqlPortTB";
            this.sqlPortTB.Size = new System.Drawing.Size(194, 20);
            this.sqlPortTB.TabIndex = 5;
            // 
            // databaseLabel
            // 
            this.databaseLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.databaseLabel.AutoSize = true;
            this.databaseLabel.Location = new System.Drawing.Point(3, 88);
            this.databaseLabel.Name = "databaseLabel";
            this.databaseLabel.Size = new System.Drawing.Size(80, 13);
            this.databaseLabel.TabIndex = 6;
            this.databaseLabel.Text = "&Database :";
            // 
            // databaseTB
            // 
            this.databaseTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.databaseTB.Location = new System.Drawing.Point(103, 84);
            this.databaseTB.Name = "databaseTB";
            this.databaseTB.Size = new System.Drawing.Size(194, 20);
            this.databaseTB.TabIndex = 7;
            // 
            // userNameLabel
            // 
            this.userNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(3, 115);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(80, 13);
            this.userNameLabel.TabIndex = 8;
            this.userNameLabel.Text = "&User :";
            // 
            // userNameTB
            // 
            this.userNameTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.userNameTB.Location = new System.Drawing.Point(103, 111);
            this.userNameTB.Name = "userNameTB";
            this.userNameTB.Size = new System.Drawing.Size(194, 20);
            this.userNameTB.TabIndex = 9;
            // 
            // userPasswordLabel
            // 
            this.userPasswordLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.userPasswordLabel.AutoSize = true;
            this.userPasswordLabel.Location = new System.Drawing.Point(3, 142);
            this.userPasswordLabel.Name = "userPasswordLabel";
            this.userPasswordLabel.Size = new System.Drawing.Size(80, 13);
            this.userPasswordLabel.TabIndex = 10;
            this.userPasswordLabel.Text = "Pass&word :";
            // 
            // userPasswordTB
            // 
            this.userPasswordTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.userPasswordTB.Location = new System.Drawing.Point(103, 138);
            this.userPasswordTB.Name = "userPasswordTB";
            this.userPasswordTB.PasswordChar = '*';
            this.userPasswordTB.Size = new System.Drawing.Size(194, 20);
            this.userPasswordTB.TabIndex = 11;
            // 
            // filePasswordLabel
            // 
            this.filePasswordLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.filePasswordLabel.AutoSize = true;
            this.filePasswordLabel.Location = new System.Drawing.Point(3, 169);
            this.filePasswordLabel.Name = "filePasswordLabel";
            this.filePasswordLabel.Size = new System.Drawing.Size(80, 13);
            this.filePasswordLabel.TabIndex = 12;
            this.filePasswordLabel.Text = "&File Password :";
            // 
            // filePasswordTB
            // 
            this.filePasswordTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.filePasswordTB.Location = new System.Drawing.Point(103, 165);
            this.filePasswordTB.Name = "filePasswordTB";
            this.filePasswordTB.PasswordChar = '*';
            this.filePasswordTB.Size = new System.Drawing.Size(194, 20);
            this.filePasswordTB.TabIndex = 13;
            // 
            // timeOutLabel
            // 
            this.timeOutLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.timeOutLabel.AutoSize = true;
            this.timeOutLabel.Location = new System.Drawing.Point(3, 196);
            this.timeOutLabel.Name = "timeOutLabel";
            this.timeOutLabel.Size = new System.Drawing.Size(80, 13);
            this.timeOutLabel.TabIndex = 14;
            this.timeOutLabel.Text = "&Timeout :";
            // 
            // timeOutTB
            // 
            this.timeOutTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.timeOutTB.Location = new System.Drawing.Point(103, 192);
            this.timeOutTB.Name = "timeOutTB";
            this.timeOutTB.Size = new System.Drawing.Size(194, 20);
            this.timeOutTB.TabIndex = 15;
            // 
            // sslLabel
            // 
            this.sslLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sslLabel.AutoSize = true;
            this.sslLabel.Location = new System.Drawing.Point(3, 223);
            this.sslLabel.Name = "sslLabel";
            this.sslLabel.Size = new System.Drawing.Size(80, 13);
            this.sslLabel.TabIndex = 16;
            this.sslLabel.Text = "&SSL :";
            // 
            // sslCB
            // 
            this.sslCB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sslCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sslCB.FormattingEnabled = true;
            this.sslCB.Items.AddRange(new object[] {
            "None",
            "Basic",
            "Peer Authentication"});
            this.sslCB.Location = new System.Drawing.Point(103, 219);
            this.sslCB.Name = "sslCB";
            this.sslCB.Size = new System.Drawing.Size(194, 21);
            this.sslCB.TabIndex = 17;
            this.sslCB.SelectedIndexChanged += new System.EventHandler(this.sslCB_SelectedIndexChanged);
            // 
            // sslCertLabel
            // 
            this.sslCertLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.sslCertLabel.AutoSize = true;
            this.sslCertLabel.Location = new System.Drawing.Point(3, 250);
            this.sslCertLabel.Name = "sslCertLabel";
            this.sslCertLabel.Size = new System.Drawing.Size(80, 13);
            this.sslCertLabel.TabIndex = 18;
            this.sslCertLabel.Text = "&Certificate :";
            // 
            // sslCertTB
            // 
            this.sslCertTB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.sslCertTB.Location = new System.Drawing.Point(103, 246);
            this.sslCertTB.Name = "sslCertTB";
            this.sslCertTB.Size = new System.Drawing.Size(194, 20);
            this.sslCertTB.TabIndex = 19;
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.buttonPanel, 2);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonPanel.Location = new System.Drawing.Point(3, 273);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.buttonPanel.Size = new System.Drawing.Size(294, 35);
            this.buttonPanel.TabIndex = 20;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // ServerConnect
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(316, 313);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServerConnect";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Connect to Server";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.serverPanel.ResumeLayout(false);
            this.serverPanel.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox serverCB;
        private System.Windows.Forms.Panel serverPanel;
        private System.Windows.Forms.TextBox serverNameTB;
        private System.Windows.Forms.TextBox isamPortTB;
        private System.Windows.Forms.Label machineNameLabel;
        private System.Windows.Forms.TextBox machineNameTB;
        private System.Windows.Forms.Label sqlPortLabel;
        private System.Windows.Forms.TextBox sqlPortTB;
        private System.Windows.Forms.Label databaseLabel;
        private System.Windows.Forms.TextBox databaseTB;
        private System.Windows.Forms.Label userNameLabel;
        private System.Windows.Forms.TextBox userNameTB;
        private System.Windows.Forms.Label userPasswordLabel;
        private System.Windows.Forms.TextBox userPasswordTB;
        private System.Windows.Forms.Label filePasswordLabel;
        private System.Windows.Forms.TextBox filePasswordTB;
        private System.Windows.Forms.Label timeOutLabel;
        private System.Windows.Forms.TextBox timeOutTB;
        private System.Windows.Forms.Label sslLabel;
        private System.Windows.Forms.ComboBox sslCB;
        private System.Windows.Forms.Label sslCertLabel;
        private System.Windows.Forms.TextBox sslCertTB;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
    }
}
