namespace veltalinSqlExplorer
{
    partial class CreateTable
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
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColSize = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColScale = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColNull = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ColDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grid = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.pkTB = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Text = "Table name :";
            this.label1.Name = "label1";
            // 
            // nameTB
            // 
            this.nameTB.Location = new System.Drawing.Point(100, 12);
            this.nameTB.Size = new System.Drawing.Size(250, 20);
            this.nameTB.TabIndex = 0;
            this.nameTB.Name = "nameTB";
            // 
            // ColName
            // 
            this.ColName.HeaderText = "Column";
            this.ColName.Name = "ColName";
            this.ColName.Width = 150;
            // 
            // ColType
            // 
            this.ColType.HeaderText = "Type";
            this.ColType.Items.AddRange(new object[] {
            "char",
            "varchar",
            "lvarchar",
            "integer",
            "smallint",
            "tinyint",
            "bigint",
            "numeric",
            "money",
            "real",
            "float",
            "double precision",
            "date",
            "time",
            "timestamp",
            "bit",
            "binary",
            "varbinary",
            "lvarbinary"});
            this.ColType.Name = "ColType";
            this.ColType.Width = 110;
            // 
            // ColSize
            // 
            this.ColSize.HeaderText = "Size";
            this.ColSize.Name = "ColSize";
            this.ColSize.Width = 60;
            // 
            // ColScale
            // 
            this.ColScale.HeaderText = "Scale";
            this.ColScale.Name = "ColScale";
            this.ColScale.Width = 60;
            // 
            // ColNull
            // 
            this.ColNull.HeaderText = "Null";
            this.ColNull.Name = "ColNull";
            this.ColNull.Width = 40;
            // 
            // ColDefault
            // 
            this.ColDefault.HeaderText = "Default";
            this.ColDefault.Name = "ColDefault";
            this.ColDefault.Width = 100;
            // 
            // grid
            // 
            this.grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColName,
            this.ColType,
            this.ColSize,
            this.ColScale,
            this.ColNull,
            this.ColDefault});
            this.grid.Location = new System.Drawing.Point(12, 40);
            this.grid.Size = new System.Drawing.Size(576, 300);
            this.grid.TabIndex = 1;
            this.grid.Name = "grid";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 352);
            this.label2.Text = "Primary key :";
            this.label2.Name = "label2";
            // 
            // pkTB
            // 
            this.pkTB.Location = new System.Drawing.Point(100, 349);
            this.pkTB.Size = new System.Drawing.Size(250, 20);
            this.pkTB.TabIndex = 2;
            this.pkTB.Name = "pkTB";
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(432, 384);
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
            this.cancelButton.Location = new System.Drawing.Point(513, 384);
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "&Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Name = "cancelButton";
            // 
            // CreateTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(600, 420);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameTB);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.pkTB);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateTable";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Table";
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox nameTB;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        internal System.Windows.Forms.DataGridViewComboBoxColumn ColType;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColSize;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColScale;
        internal System.Windows.Forms.DataGridViewCheckBoxColumn ColNull;
        internal System.Windows.Forms.DataGridViewTextBoxColumn ColDefault;
        internal System.Windows.Forms.DataGridView grid;
        internal System.Windows.Forms.Label label2;
        internal System.Windows.Forms.TextBox pkTB;
        internal System.Windows.Forms.Button okButton;
        internal System.Windows.Forms.Button cancelButton;
    }
}
