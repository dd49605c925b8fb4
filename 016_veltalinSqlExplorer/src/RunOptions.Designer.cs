namespace veltalinSqlExplorer
{
    partial class RunOptions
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.browseBTN = new System.Windows.Forms.Button();
            this.fileNameTB = new System.Windows.Forms.TextBox();
            this.fileRB = new System.Windows.Forms.RadioButton();
            this.screenRB = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.noOut_RB = new System.Windows.Forms.RadioButton();
            this.OKBTN = new System.Windows.Forms.Button();
            this.cancelBTN = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.scriptLabel = new System.Windows.Forms.TextBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(138, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "You are about to run script :";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.browseBTN);
            this.groupBox1.Controls.Add(this.fileNameTB);
            this.groupBox1.Controls.Add(this.fileRB);
            this.groupBox1.Controls.Add(this.screenRB);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.noOut_RB);
            this.groupBox1.Location = new System.Drawing.Point(12, 70);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 138);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // browseBTN
            // 
            this.browseBTN.Location = new System.Drawing.Point(393, 97);
            this.browseBTN.Name = "browseBTN";
            this.browseBTN.Size = new System.Drawing.Size(25, 24);
            this.browseBTN.TabIndex = 4;
            this.browseBTN.Text = "...";
            this.browseBTN.UseVisualStyleBackColor = true;
            this.browseBTN.Click += new System.EventHandler(this.browseBTN_Click);
            // 
            // fileNameTB
            // 
            this.fileNameTB.Location = new System.Drawing.Point(71, 99);
            this.fileNameTB.Name = "fileNameTB";
            this.fileNameTB.Size = new System.Drawing.Size(316, 20);
            this.fileNameTB.TabIndex = 1;
            // 
            // fileRB
            // 
            this.fileRB.AutoSize = true;
            this.fileRB.Checked = true;
            this.fileRB.Location = new System.Drawing.Point(20, 69);
            this.fileRB.Name = "fileRB";
            this.fileRB.Size = new System.Drawing.Size(88, 17);
            this.fileRB.TabIndex = 0;
            this.fileRB.TabStop = true;
            this.fileRB.Text = "Output to File";
            this.fileRB.UseVisualStyleBackColor = true;
            this.fileRB.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            // 
            // screenRB
            // 
            this.screenRB.AutoSize = true;
            this.screenRB.Location = new System.Drawing.Point(20, 44);
            this.screenRB.Name = "screenRB";
            this.screenRB.Size = new System.Drawing.Size(106, 17);
            this.screenRB.TabIndex = 0;
            this.screenRB.Text = "Output to Screen";
            this.screenRB.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 102);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Filename : ";
            // 
            // noOut_RB
            // 
            this.noOut_RB.AutoSize = true;
            this.noOut_RB.Location = new System.Drawing.Point(20, 19);
            this.noOut_RB.Name = "noOut_RB";
            this.noOut_RB.Size = new System.Drawing.Size(74, 17);
            this.noOut_RB.TabIndex = 0;
            this.noOut_RB.Text = "No Output";
            this.noOut_RB.UseVisualStyleBackColor = true;
            // 
            // OKBTN
            // 
            this.OKBTN.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKBTN.Location = new System.Drawing.Point(125, 222);
            this.OKBTN.Name = "OKBTN";
            this.OKBTN.Size = new System.Drawing.Size(75, 23);
            this.OKBTN.TabIndex = 3;
            this.OKBTN.Text = "&OK";
            this.OKBTN.UseVisualStyleBackColor = true;
            this.OKBTN.Click += new System.EventHandler(this.OKBTN_Click);
            // 
            // cancelBTN
            // 
            this.cancelBTN.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBTN.Location = new System.Drawing.Point(249, 222);
            this.cancelBTN.Name = "cancelBTN";
            this.cancelBTN.Size = new System.Drawing.Size(75, 23);
            this.cancelBTN.TabIndex = 3;
            this.cancelBTN.Text = "&Cancel";
            this.cancelBTN.UseVisualStyleBackColor = true;
            // 
            // toolTip1
            // 
            this.toolTip1.AutomaticDelay = 200;
            this.toolTip1.ShowAlways = true;
            // 
            // scriptLabel
            // 
            this.scriptLabel.Location = new System.Drawing.Point(16, 39);
            this.scriptLabel.Name = "scriptLabel";
            this.scriptLabel.ReadOnly = true;
            this.scriptLabel.Size = new System.Drawing.Size(420, 20);
            this.scriptLabel.TabIndex = 4;
            // 
            // RunOptions
            // 
            this.AcceptButton = this.OKBTN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelBTN;
            this.ClientSize = new System.Drawing.Size(448, 258);
            this.Controls.Add(this.scriptLabel);
            this.Controls.Add(this.cancelBTN);
            this.Controls.Add(this.OKBTN);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RunOptions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Run Script Options";
            this.Load += new System.EventHandler(this.RunOptions_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button OKBTN;
        private System.Windows.Forms.Button cancelBTN;
        private System.Windows.Forms.Button browseBTN;
        private System.Windows.Forms.TextBox fileNameTB;
        private System.Windows.Forms.RadioButton fileRB;
        private System.Windows.Forms.RadioButton screenRB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton noOut_RB;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox scriptLabel;
    }
}
