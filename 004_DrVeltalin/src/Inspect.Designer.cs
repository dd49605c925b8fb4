namespace DrVeltalin {
    partial class Inspect {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.showDetailsCB = new System.Windows.Forms.CheckBox();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.indexLabel = new System.Windows.Forms.Label();
            this.membersCB = new System.Windows.Forms.ComboBox();
            this.allMembersCB = new System.Windows.Forms.CheckBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.itemTB = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(207, 11);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 5;
            this.button2.Text = "Start";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(310, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 4;
            this.button1.Text = "Exit";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 346);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(592, 46);
            this.panel1.TabIndex = 6;
            // 
            // showDetailsCB
            // 
            this.showDetailsCB.AutoSize = true;
            this.showDetailsCB.Location = new System.Drawing.Point(398, 35);
            this.showDetailsCB.Name = "showDetailsCB";
            this.showDetailsCB.Size = new System.Drawing.Size(153, 17);
            this.showDetailsCB.TabIndex = 6;
            this.showDetailsCB.Text = "Show Delete Stack Details";
            this.showDetailsCB.UseVisualStyleBackColor = true;
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.White;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 75);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(592, 225);
            this.richTextBox1.TabIndex = 7;
            this.richTextBox1.Text = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.showDetailsCB);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(592, 75);
            this.panel2.TabIndex = 8;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.indexLabel);
            this.groupBox1.Controls.Add(this.membersCB);
            this.groupBox1.Controls.Add(this.allMembersCB);
            this.groupBox1.Location = new System.Drawing.Point(14, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(315, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Index Scan";
            // 
            // indexLabel
            // 
            this.indexLabel.AutoSize = true;
            this.indexLabel.Location = new System.Drawing.Point(124, 24);
            this.indexLabel.Name = "indexLabel";
            this.indexLabel.Size = new System.Drawing.Size(39, 13);
            this.indexLabel.TabIndex = 2;
            this.indexLabel.Text = "Index :";
            // 
            // membersCB
            // 
            this.membersCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.membersCB.Enabled = false;
            this.membersCB.FormattingEnabled = true;
            this.membersCB.Location = new System.Drawing.Point(169, 19);
            this.membersCB.Name = "membersCB";
            this.membersCB.Size = new System.Drawing.Size(134, 21);
            this.membersCB.TabIndex = 1;
            // 
            // allMembersCB
            // 
            this.allMembersCB.AutoSize = true;
            this.allMembersCB.Checked = true;
            this.allMembersCB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.allMembersCB.Location = new System.Drawing.Point(15, 23);
            this.allMembersCB.Name = "allMembersCB";
            this.allMembersCB.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.allMembersCB.Size = new System.Drawing.Size(77, 17);
            this.allMembersCB.TabIndex = 0;
            this.allMembersCB.Text = "All Indexes";
            this.allMembersCB.UseVisualStyleBackColor = true;
            this.allMembersCB.CheckedChanged += new System.EventHandler(this.allMembersCB_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.itemTB);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 300);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(592, 46);
            this.panel3.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Item # / Progress % :";
            // 
            // itemTB
            // 
            this.itemTB.Enabled = false;
            this.itemTB.Location = new System.Drawing.Point(138, 14);
            this.itemTB.Name = "itemTB";
            this.itemTB.Size = new System.Drawing.Size(100, 20);
            this.itemTB.TabIndex = 0;
            // 
            // Inspect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 392);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Inspect";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inspect File :";
            this.Shown += new System.EventHandler(this.Inspect_Shown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.CheckBox showDetailsCB;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox allMembersCB;
        private System.Windows.Forms.Label indexLabel;
        private System.Windows.Forms.ComboBox membersCB;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox itemTB;
    }
}
