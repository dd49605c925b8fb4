namespace veltalinSqlExplorer
{
    partial class DumpRows
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cancelBTN;
        private System.Windows.Forms.Button OKBTN;
        private System.Windows.Forms.Button browseBTN;
        private System.Windows.Forms.TextBox fileNameTB;
        private System.Windows.Forms.CheckBox colHeadersCB;
        private System.Windows.Forms.CheckBox appendCB;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label objectTypeLabel;
        private System.Windows.Forms.Label objectLabel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox formatCB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox oneFileCB;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox useObjectNameCB;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.CheckBox quoteNumerics;
        private System.Windows.Forms.TextBox fieldsQuoteTB;
        private System.Windows.Forms.Label fieldsSeparator;
        private System.Windows.Forms.TextBox fieldsSeparatorTB;
        private System.Windows.Forms.Label fieldsSepTB;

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
            this.components = new System.ComponentModel.Container();
            this.cancelBTN = new System.Windows.Forms.Button();
            this.OKBTN = new System.Windows.Forms.Button();
            this.browseBTN = new System.Windows.Forms.Button();
            this.fileNameTB = new System.Windows.Forms.TextBox();
            this.colHeadersCB = new System.Windows.Forms.CheckBox();
            this.appendCB = new System.Windows.Forms.CheckBox();
            this.fileLabel = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.label3 = new System.Windows.Forms.Label();
            this.objectTypeLabel = new System.Windows.Forms.Label();
            this.objectLabel = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.oneFileCB = new System.Windows.Forms.CheckBox();
            this.useObjectNameCB = new System.Windows.Forms.CheckBox();
            this.formatCB = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.quoteNumerics = new System.Windows.Forms.CheckBox();
            this.fieldsQuoteTB = new System.Windows.Forms.TextBox();
            this.fieldsSeparator = new System.Windows.Forms.Label();
            this.fieldsSeparatorTB = new System.Windows.Forms.TextBox();
            this.fieldsSepTB = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelBTN
            // 
            this.cancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBTN.Location = new System.Drawing.Point(212, 381);
            this.cancelBTN.Name = "cancelBTN";
            this.cancelBTN.Size = new System.Drawing.Size(75, 23);
            this.cancelBTN.TabIndex = 5;
            this.cancelBTN.Text = "&Cancel";
            this.cancelBTN.UseVisualStyleBackColor = true;
            // 
            // OKBTN
            // 
            this.OKBTN.Location = new System.Drawing.Point(88, 381);
            this.OKBTN.Name = "OKBTN";
            this.OKBTN.Size = new System.Drawing.Size(75, 23);
            this.OKBTN.TabIndex = 3;
            this.OKBTN.Text = "&OK";
            this.OKBTN.UseVisualStyleBackColor = true;
            this.OKBTN.Click += new System.EventHandler(this.OKBTN_Click);
            // 
            // browseBTN
            // 
            this.browseBTN.Location = new System.Drawing.Point(307, 108);
            this.browseBTN.Name = "browseBTN";
            this.browseBTN.Size = new System.Drawing.Size(25, 24);
            this.browseBTN.TabIndex = 8;
            this.browseBTN.Text = "...";
            this.browseBTN.UseVisualStyleBackColor = true;
            this.browseBTN.Click += new System.EventHandler(this.browseBTN_Click);
            // 
            // fileNameTB
            // 
            this.fileNameTB.Location = new System.Drawing.Point(18, 110);
            this.fileNameTB.Name = "fileNameTB";
            this.fileNameTB.Size = new System.Drawing.Size(275, 20);
            this.fileNameTB.TabIndex = 0;
            // 
            // colHeadersCB
            // 
            this.colHeadersCB.AutoSize = true;
            this.colHeadersCB.Location = new System.Drawing.Point(12, 54);
            this.colHeadersCB.Name = "colHeadersCB";
            this.colHeadersCB.Size = new System.Drawing.Size(205, 17);
            this.colHeadersCB.TabIndex = 1;
            this.colHeadersCB.Text = "Include Column's Names In Ouput File";
            this.colHeadersCB.UseVisualStyleBackColor = true;
            // 
            // appendCB
            // 
            this.appendCB.AutoSize = true;
            this.appendCB.Location = new System.Drawing.Point(157, 64);
            this.appendCB.Name = "appendCB";
            this.appendCB.Size = new System.Drawing.Size(133, 17);
            this.appendCB.TabIndex = 2;
            this.appendCB.Text = "Append To Output File";
            this.appendCB.UseVisualStyleBackColor = true;
            // 
            // fileLabel
            // 
            this.fileLabel.AutoSize = true;
            this.fileLabel.Location = new System.Drawing.Point(15, 84);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(67, 13);
            this.fileLabel.TabIndex = 11;
            this.fileLabel.Text = "Output File : ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 342);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Exporting :";
            // 
            // objectTypeLabel
            // 
            this.objectTypeLabel.AutoSize = true;
            this.objectTypeLabel.Location = new System.Drawing.Point(77, 342);
            this.objectTypeLabel.Name = "objectTypeLabel";
            this.objectTypeLabel.Size = new System.Drawing.Size(38, 13);
            this.objectTypeLabel.TabIndex = 13;
            this.objectTypeLabel.Text = "Object";
            // 
            // objectLabel
            // 
            this.objectLabel.AutoSize = true;
            this.objectLabel.Location = new System.Drawing.Point(132, 342);
            this.objectLabel.Name = "objectLabel";
            this.objectLabel.Size = new System.Drawing.Size(66, 13);
            this.objectLabel.TabIndex = 14;
            this.objectLabel.Text = "ObjectName";
            // 
            // oneFileCB
            // 
            this.oneFileCB.AutoSize = true;
            this.oneFileCB.Location = new System.Drawing.Point(15, 32);
            this.oneFileCB.Name = "oneFileCB";
            this.oneFileCB.Size = new System.Drawing.Size(118, 17);
            this.oneFileCB.TabIndex = 17;
            this.oneFileCB.Text = "One File Per Object";
            this.toolTip1.SetToolTip(this.oneFileCB, "Each object will be saved in a different file");
            this.oneFileCB.UseVisualStyleBackColor = true;
            this.oneFileCB.CheckedChanged += new System.EventHandler(this.oneFileCB_CheckedChanged);
            // 
            // useObjectNameCB
            // 
            this.useObjectNameCB.AutoSize = true;
            this.useObjectNameCB.Location = new System.Drawing.Point(157, 32);
            this.useObjectNameCB.Name = "useObjectNameCB";
            this.useObjectNameCB.Size = new System.Drawing.Size(175, 17);
            this.useObjectNameCB.TabIndex = 18;
            this.useObjectNameCB.Text = "Use Object Name As File Name";
            this.toolTip1.SetToolTip(this.useObjectNameCB, "The file name will be the object name with the appropriate extension");
            this.useObjectNameCB.UseVisualStyleBackColor = true;
            this.useObjectNameCB.CheckedChanged += new System.EventHandler(this.useObjectNameCB_CheckedChanged);
            // 
            // formatCB
            // 
            this.formatCB.FormattingEnabled = true;
            this.formatCB.Items.AddRange(new object[] {
            "Comma Separated Value (CSV)",
            "eXtensible Markup Language (XML)"});
            this.formatCB.Location = new System.Drawing.Point(101, 17);
            this.formatCB.Name = "formatCB";
            this.formatCB.Size = new System.Drawing.Size(230, 21);
            this.formatCB.TabIndex = 15;
            this.formatCB.Text = "Comma Separated Value (CSV)";
            this.formatCB.SelectedIndexChanged += new System.EventHandler(this.formatCB_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 16;
            this.label2.Text = "Output Format :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.useObjectNameCB);
            this.groupBox1.Controls.Add(this.fileLabel);
            this.groupBox1.Controls.Add(this.oneFileCB);
            this.groupBox1.Controls.Add(this.fileNameTB);
            this.groupBox1.Controls.Add(this.browseBTN);
            this.groupBox1.Controls.Add(this.appendCB);
            this.groupBox1.Location = new System.Drawing.Point(12, 164);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(347, 148);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Output File(s)";
            // 
            // quoteNumerics
            // 
            this.quoteNumerics.AutoSize = true;
            this.quoteNumerics.Location = new System.Drawing.Point(12, 77);
            this.quoteNumerics.Name = "quoteNumerics";
            this.quoteNumerics.Size = new System.Drawing.Size(122, 17);
            this.quoteNumerics.TabIndex = 1;
            this.quoteNumerics.Text = "Quote numeric fields";
            this.quoteNumerics.UseVisualStyleBackColor = true;
            // 
            // fieldsQuoteTB
            // 
            this.fieldsQuoteTB.Location = new System.Drawing.Point(105, 107);
            this.fieldsQuoteTB.Name = "fieldsQuoteTB";
            this.fieldsQuoteTB.Size = new System.Drawing.Size(16, 20);
            this.fieldsQuoteTB.TabIndex = 19;
            this.fieldsQuoteTB.Text = "\"";
            // 
            // fieldsSeparator
            // 
            this.fieldsSeparator.AutoSize = true;
            this.fieldsSeparator.Location = new System.Drawing.Point(12, 110);
            this.fieldsSeparator.Name = "fieldsSeparator";
            this.fieldsSeparator.Size = new System.Drawing.Size(91, 13);
            this.fieldsSeparator.TabIndex = 20;
            this.fieldsSeparator.Text = "Fields Quote Char";
            // 
            // fieldsSeparatorTB
            // 
            this.fieldsSeparatorTB.Location = new System.Drawing.Point(105, 135);
            this.fieldsSeparatorTB.Name = "fieldsSeparatorTB";
            this.fieldsSeparatorTB.Size = new System.Drawing.Size(16, 20);
            this.fieldsSeparatorTB.TabIndex = 19;
            this.fieldsSeparatorTB.Text = ",";
            // 
            // fieldsSepTB
            // 
            this.fieldsSepTB.AutoSize = true;
            this.fieldsSepTB.Location = new System.Drawing.Point(12, 138);
            this.fieldsSepTB.Name = "fieldsSepTB";
            this.fieldsSepTB.Size = new System.Drawing.Size(83, 13);
            this.fieldsSepTB.TabIndex = 20;
            this.fieldsSepTB.Text = "Fields Separator";
            // 
            // DumpRows
            // 
            this.AcceptButton = this.OKBTN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBTN;
            this.ClientSize = new System.Drawing.Size(374, 423);
            this.Controls.Add(this.fieldsSepTB);
            this.Controls.Add(this.fieldsSeparatorTB);
            this.Controls.Add(this.fieldsSeparator);
            this.Controls.Add(this.fieldsQuoteTB);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.formatCB);
            this.Controls.Add(this.objectLabel);
            this.Controls.Add(this.objectTypeLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.quoteNumerics);
            this.Controls.Add(this.colHeadersCB);
            this.Controls.Add(this.cancelBTN);
            this.Controls.Add(this.OKBTN);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DumpRows";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dump Rows";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
