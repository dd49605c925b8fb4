namespace veltalinSqlExplorer
{
    partial class StorageAttr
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.noRecbytRB = new System.Windows.Forms.RadioButton();
            this.recbytRB = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.noRowIdRB = new System.Windows.Forms.RadioButton();
            this.rowIdRB = new System.Windows.Forms.RadioButton();
            this.preimgCB = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.blfBits = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.blfUD = new System.Windows.Forms.NumericUpDown();
            this.encrCB = new System.Windows.Forms.ComboBox();
            this.noneRB = new System.Windows.Forms.RadioButton();
            this.encrRB = new System.Windows.Forms.RadioButton();
            this.camoRB = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.defaultHugeRB = new System.Windows.Forms.RadioButton();
            this.notHugeRB = new System.Windows.Forms.RadioButton();
            this.hugeRB = new System.Windows.Forms.RadioButton();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blfUD)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox4);
            this.groupBox1.Controls.Add(this.preimgCB);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Location = new System.Drawing.Point(13, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(278, 356);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Storage Attributes";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton4);
            this.groupBox5.Controls.Add(this.noRecbytRB);
            this.groupBox5.Controls.Add(this.recbytRB);
            this.groupBox5.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox5.Location = new System.Drawing.Point(8, 59);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(264, 52);
            this.groupBox5.TabIndex = 4;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Recbyt_Idx";
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton4.Location = new System.Drawing.Point(174, 19);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(59, 17);
            this.radioButton4.TabIndex = 0;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Default";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // noRecbytRB
            // 
            this.noRecbytRB.AutoSize = true;
            this.noRecbytRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.noRecbytRB.Location = new System.Drawing.Point(85, 19);
            this.noRecbytRB.Name = "noRecbytRB";
            this.noRecbytRB.Size = new System.Drawing.Size(73, 17);
            this.noRecbytRB.TabIndex = 0;
            this.noRecbytRB.TabStop = true;
            this.noRecbytRB.Text = "NoRecbyt";
            this.noRecbytRB.UseVisualStyleBackColor = true;
            // 
            // recbytRB
            // 
            this.recbytRB.AutoSize = true;
            this.recbytRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.recbytRB.Location = new System.Drawing.Point(9, 19);
            this.recbytRB.Name = "recbytRB";
            this.recbytRB.Size = new System.Drawing.Size(59, 17);
            this.recbytRB.TabIndex = 0;
            this.recbytRB.TabStop = true;
            this.recbytRB.Text = "Recbyt";
            this.recbytRB.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.radioButton3);
            this.groupBox4.Controls.Add(this.noRowIdRB);
            this.groupBox4.Controls.Add(this.rowIdRB);
            this.groupBox4.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox4.Location = new System.Drawing.Point(7, 117);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(264, 52);
            this.groupBox4.TabIndex = 4;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "RowID_Fld";
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Checked = true;
            this.radioButton3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButton3.Location = new System.Drawing.Point(174, 19);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(59, 17);
            this.radioButton3.TabIndex = 0;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Default";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // noRowIdRB
            // 
            this.noRowIdRB.AutoSize = true;
            this.noRowIdRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.noRowIdRB.Location = new System.Drawing.Point(85, 19);
            this.noRowIdRB.Name = "noRowIdRB";
            this.noRowIdRB.Size = new System.Drawing.Size(70, 17);
            this.noRowIdRB.TabIndex = 0;
            this.noRowIdRB.TabStop = true;
            this.noRowIdRB.Text = "NoRowId";
            this.noRowIdRB.UseVisualStyleBackColor = true;
            // 
            // rowIdRB
            // 
            this.rowIdRB.AutoSize = true;
            this.rowIdRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rowIdRB.Location = new System.Drawing.Point(9, 19);
            this.rowIdRB.Name = "rowIdRB";
            this.rowIdRB.Size = new System.Drawing.Size(58, 17);
            this.rowIdRB.TabIndex = 0;
            this.rowIdRB.TabStop = true;
            this.rowIdRB.Text = "RowID";
            this.rowIdRB.UseVisualStyleBackColor = true;
            // 
            // preimgCB
            // 
            this.preimgCB.AutoSize = true;
            this.preimgCB.Location = new System.Drawing.Point(16, 28);
            this.preimgCB.Name = "preimgCB";
            this.preimgCB.Size = new System.Drawing.Size(68, 17);
            this.preimgCB.TabIndex = 3;
            this.preimgCB.Text = "PREIMG";
            this.preimgCB.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.blfBits);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.blfUD);
            this.groupBox3.Controls.Add(this.encrCB);
            this.groupBox3.Controls.Add(this.noneRB);
            this.groupBox3.Controls.Add(this.encrRB);
            this.groupBox3.Controls.Add(this.camoRB);
            this.groupBox3.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox3.Location = new System.Drawing.Point(7, 238);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(264, 100);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Encryption";
            // 
            // blfBits
            // 
            this.blfBits.AutoSize = true;
            this.blfBits.ForeColor = System.Drawing.SystemColors.ControlText;
            this.blfBits.Location = new System.Drawing.Point(213, 60);
            this.blfBits.Name = "blfBits";
            this.blfBits.Size = new System.Drawing.Size(44, 13);
            this.blfBits.TabIndex = 4;
            this.blfBits.Text = "(64 bits)";
            this.blfBits.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(134, 59);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "->";
            this.label1.Visible = false;
            // 
            // blfUD
            // 
            this.blfUD.Location = new System.Drawing.Point(160, 57);
            this.blfUD.Maximum = new decimal(new int[] {
            56,
            0,
            0,
            0});
            this.blfUD.Minimum = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.blfUD.Name = "blfUD";
            this.blfUD.Size = new System.Drawing.Size(43, 20);
            this.blfUD.TabIndex = 2;
            this.blfUD.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            this.blfUD.Visible = false;
            this.blfUD.ValueChanged += new System.EventHandler(this.blfUD_ValueChanged);
            // 
            // encrCB
            // 
            this.encrCB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.encrCB.Enabled = false;
            this.encrCB.FormattingEnabled = true;
            this.encrCB.Items.AddRange(new object[] {
            "AES16 (128 bits)",
            "AES24 (192 bits)",
            "AES32 (256 bits)",
            "DES8 (16 bits)",
            "DES16 (128 bits)",
            "DES24 (192 bits)",
            "BLF",
            "TWF16 (128 bits)",
            "TWF24 (192 bits)",
            "TWF32 (256 bits)"});
            this.encrCB.Location = new System.Drawing.Point(16, 57);
            this.encrCB.Name = "encrCB";
            this.encrCB.Size = new System.Drawing.Size(112, 21);
            this.encrCB.TabIndex = 1;
            this.encrCB.SelectedIndexChanged += new System.EventHandler(this.encrCB_SelectedIndexChanged);
            // 
            // noneRB
            // 
            this.noneRB.AutoSize = true;
            this.noneRB.Checked = true;
            this.noneRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.noneRB.Location = new System.Drawing.Point(174, 25);
            this.noneRB.Name = "noneRB";
            this.noneRB.Size = new System.Drawing.Size(51, 17);
            this.noneRB.TabIndex = 0;
            this.noneRB.TabStop = true;
            this.noneRB.Text = "None";
            this.noneRB.UseVisualStyleBackColor = true;
            // 
            // encrRB
            // 
            this.encrRB.AutoSize = true;
            this.encrRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.encrRB.Location = new System.Drawing.Point(9, 25);
            this.encrRB.Name = "encrRB";
            this.encrRB.Size = new System.Drawing.Size(55, 17);
            this.encrRB.TabIndex = 0;
            this.encrRB.Text = "ENCR";
            this.encrRB.UseVisualStyleBackColor = true;
            this.encrRB.CheckedChanged += new System.EventHandler(this.encrRB_CheckedChanged);
            // 
            // camoRB
            // 
            this.camoRB.AutoSize = true;
            this.camoRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.camoRB.Location = new System.Drawing.Point(85, 25);
            this.camoRB.Name = "camoRB";
            this.camoRB.Size = new System.Drawing.Size(56, 17);
            this.camoRB.TabIndex = 0;
            this.camoRB.Text = "CAMO";
            this.camoRB.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.defaultHugeRB);
            this.groupBox2.Controls.Add(this.notHugeRB);
            this.groupBox2.Controls.Add(this.hugeRB);
            this.groupBox2.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.groupBox2.Location = new System.Drawing.Point(6, 175);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(265, 56);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Huge Mode";
            // 
            // defaultHugeRB
            // 
            this.defaultHugeRB.AutoSize = true;
            this.defaultHugeRB.Checked = true;
            this.defaultHugeRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.defaultHugeRB.Location = new System.Drawing.Point(175, 25);
            this.defaultHugeRB.Name = "defaultHugeRB";
            this.defaultHugeRB.Size = new System.Drawing.Size(59, 17);
            this.defaultHugeRB.TabIndex = 0;
            this.defaultHugeRB.TabStop = true;
            this.defaultHugeRB.Text = "Default";
            this.defaultHugeRB.UseVisualStyleBackColor = true;
            // 
            // notHugeRB
            // 
            this.notHugeRB.AutoSize = true;
            this.notHugeRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.notHugeRB.Location = new System.Drawing.Point(86, 25);
            this.notHugeRB.Name = "notHugeRB";
            this.notHugeRB.Size = new System.Drawing.Size(68, 17);
            this.notHugeRB.TabIndex = 0;
            this.notHugeRB.Text = "NotHuge";
            this.notHugeRB.UseVisualStyleBackColor = true;
            // 
            // hugeRB
            // 
            this.hugeRB.AutoSize = true;
            this.hugeRB.ForeColor = System.Drawing.SystemColors.ControlText;
            this.hugeRB.Location = new System.Drawing.Point(10, 25);
            this.hugeRB.Name = "hugeRB";
            this.hugeRB.Size = new System.Drawing.Size(51, 17);
            this.hugeRB.TabIndex = 0;
            this.hugeRB.Text = "Huge";
            this.hugeRB.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(171, 378);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 8;
            this.button2.Text = "Cancel";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(43, 378);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 7;
            this.button1.Text = "Ok";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // StorageAttr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(301, 415);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StorageAttr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Options";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blfUD)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton defaultHugeRB;
        private System.Windows.Forms.RadioButton notHugeRB;
        private System.Windows.Forms.RadioButton hugeRB;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton camoRB;
        private System.Windows.Forms.ComboBox encrCB;
        private System.Windows.Forms.RadioButton noneRB;
        private System.Windows.Forms.RadioButton encrRB;
        private System.Windows.Forms.NumericUpDown blfUD;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label blfBits;
        private System.Windows.Forms.CheckBox preimgCB;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton4;
        private System.Windows.Forms.RadioButton noRecbytRB;
        private System.Windows.Forms.RadioButton recbytRB;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton noRowIdRB;
        private System.Windows.Forms.RadioButton rowIdRB;
    }
}
