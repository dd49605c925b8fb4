namespace veltalinSqlExplorer
{
    partial class Warnings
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
            this.closeBT = new System.Windows.Forms.Button();
            this.textBox = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.surroundWithDoubleQuoteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeDoubleQuotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.infoTB = new System.Windows.Forms.RichTextBox();
            this.zoomInBT = new System.Windows.Forms.Button();
            this.zoomOutBT = new System.Windows.Forms.Button();
            this.executeBT = new System.Windows.Forms.Button();
            this.saveToFileBT = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.nextBT = new System.Windows.Forms.Button();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // closeBT
            // 
            this.closeBT.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeBT.Location = new System.Drawing.Point(297, 13);
            this.closeBT.Name = "closeBT";
            this.closeBT.Size = new System.Drawing.Size(90, 23);
            this.closeBT.TabIndex = 0;
            this.closeBT.Text = "&Close";
            this.closeBT.UseVisualStyleBackColor = true;
            // 
            // textBox
            // 
            this.textBox.ContextMenuStrip = this.contextMenuStrip1;
            this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox.Location = new System.Drawing.Point(0, 73);
            this.textBox.Name = "textBox";
            this.textBox.Size = new System.Drawing.Size(549, 245);
            this.textBox.TabIndex = 1;
            this.textBox.Text = "";
            this.textBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.surroundWithDoubleQuoteToolStripMenuItem,
            this.removeDoubleQuotesToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(227, 48);
            // 
            // surroundWithDoubleQuoteToolStripMenuItem
            // 
            this.surroundWithDoubleQuoteToolStripMenuItem.Name = "surroundWithDoubleQuoteToolStripMenuItem";
            this.surroundWithDoubleQuoteToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.surroundWithDoubleQuoteToolStripMenuItem.Text = "Surround with Double Quotes";
            this.surroundWithDoubleQuoteToolStripMenuItem.Click += new System.EventHandler(this.surroundWithDoubleQuoteToolStripMenuItem_Click);
            // 
            // removeDoubleQuotesToolStripMenuItem
            // 
            this.removeDoubleQuotesToolStripMenuItem.Name = "removeDoubleQuotesToolStripMenuItem";
            this.removeDoubleQuotesToolStripMenuItem.Size = new System.Drawing.Size(226, 22);
            this.removeDoubleQuotesToolStripMenuItem.Text = "Remove Double Quotes";
            this.removeDoubleQuotesToolStripMenuItem.Click += new System.EventHandler(this.removeDoubleQuotesToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.textBox);
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.nextBT);
            this.splitContainer1.Panel2.Controls.Add(this.executeBT);
            this.splitContainer1.Panel2.Controls.Add(this.saveToFileBT);
            this.splitContainer1.Panel2.Controls.Add(this.closeBT);
            this.splitContainer1.Size = new System.Drawing.Size(549, 371);
            this.splitContainer1.SplitterDistance = 318;
            this.splitContainer1.TabIndex = 2;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.infoTB);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.zoomInBT);
            this.splitContainer2.Panel2.Controls.Add(this.zoomOutBT);
            this.splitContainer2.Size = new System.Drawing.Size(549, 73);
            this.splitContainer2.SplitterDistance = 478;
            this.splitContainer2.TabIndex = 4;
            // 
            // infoTB
            // 
            this.infoTB.BackColor = System.Drawing.SystemColors.Control;
            this.infoTB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.infoTB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.infoTB.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoTB.ForeColor = System.Drawing.Color.MediumBlue;
            this.infoTB.Location = new System.Drawing.Point(0, 0);
            this.infoTB.Name = "infoTB";
            this.infoTB.Size = new System.Drawing.Size(478, 73);
            this.infoTB.TabIndex = 2;
            this.infoTB.Text = "";
            // 
            // zoomInBT
            // 
            this.zoomInBT.Image = global::veltalinSqlExplorer.Properties.Resources.Zoomin;
            this.zoomInBT.Location = new System.Drawing.Point(34, 24);
            this.zoomInBT.Name = "zoomInBT";
            this.zoomInBT.Size = new System.Drawing.Size(25, 25);
            this.zoomInBT.TabIndex = 0;
            this.zoomInBT.UseVisualStyleBackColor = true;
            this.zoomInBT.Click += new System.EventHandler(this.zoomInBT_Click);
            // 
            // zoomOutBT
            // 
            this.zoomOutBT.Image = global::veltalinSqlExplorer.Properties.Resources.Zoomout;
            this.zoomOutBT.Location = new System.Drawing.Point(3, 24);
            this.zoomOutBT.Name = "zoomOutBT";
            this.zoomOutBT.Size = new System.Drawing.Size(25, 25);
            this.zoomOutBT.TabIndex = 0;
            this.zoomOutBT.UseVisualStyleBackColor = true;
            this.zoomOutBT.Click += new System.EventHandler(this.zoomOutBT_Click);
            // 
            // executeBT
            // 
            this.executeBT.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.executeBT.Location = new System.Drawing.Point(45, 13);
            this.executeBT.Name = "executeBT";
            this.executeBT.Size = new System.Drawing.Size(75, 23);
            this.executeBT.TabIndex = 2;
            this.executeBT.Text = "&Execute";
            this.executeBT.UseVisualStyleBackColor = true;
            // 
            // saveToFileBT
            // 
            this.saveToFileBT.Location = new System.Drawing.Point(161, 13);
            this.saveToFileBT.Name = "saveToFileBT";
            this.saveToFileBT.Size = new System.Drawing.Size(90, 23);
            this.saveToFileBT.TabIndex = 1;
            this.saveToFileBT.Text = "&Save To File";
            this.saveToFileBT.UseVisualStyleBackColor = true;
            this.saveToFileBT.Click += new System.EventHandler(this.button2_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "txt";
            this.saveFileDialog1.Filter = "Log Files|*.txt|All files|*.*";
            this.saveFileDialog1.RestoreDirectory = true;
            this.saveFileDialog1.Title = "Save Log To File";
            // 
            // nextBT
            // 
            this.nextBT.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.nextBT.Location = new System.Drawing.Point(435, 13);
            this.nextBT.Name = "nextBT";
            this.nextBT.Size = new System.Drawing.Size(75, 23);
            this.nextBT.TabIndex = 2;
            this.nextBT.Text = "&Next View";
            this.nextBT.UseVisualStyleBackColor = true;
            // 
            // Warnings
            // 
            this.AcceptButton = this.closeBT;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(549, 371);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Warnings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Conversion Warnings";
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button closeBT;
        internal System.Windows.Forms.RichTextBox textBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button saveToFileBT;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.RichTextBox infoTB;
        private System.Windows.Forms.Button executeBT;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem surroundWithDoubleQuoteToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button zoomInBT;
        private System.Windows.Forms.Button zoomOutBT;
        private System.Windows.Forms.ToolStripMenuItem removeDoubleQuotesToolStripMenuItem;
        private System.Windows.Forms.Button nextBT;
    }
}
