/*
 * Modal dialog that asks how a script run should report its output. The caller sets ScriptName and
 * FileName before showing it. The Load handler copies them into the read-only script box and the
 * file box. The OK handler turns the checked radio button into Mode and, only for file output,
 * into FileName.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    public partial class RunOptions : Form
    {
        /// <summary>
        /// Seeds the file box on load and, after OK, holds the chosen path. It is set to null when
        /// output goes to the screen or nowhere.
        /// </summary>
        public string FileName = "";
        public string ScriptName = "";
        
        public RUN_MODE Mode;

        public RunOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wired to the file option's CheckedChanged, so the file box and browse button are
        /// editable only while file output is selected.
        /// </summary>
        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {
            if (fileRB.Checked)
            {
                fileNameTB.ReadOnly = false;
                browseBTN.Enabled = true;
            }
            else
            {
                fileNameTB.ReadOnly = true;
                browseBTN.Enabled = false;
            }
        }

        /// <summary>
        /// Anything other than the no-output or screen option falls through to FILE. The file text
        /// is taken as typed, even when empty.
        /// </summary>
        private void OKBTN_Click(object sender, EventArgs e)
        {
            if (noOut_RB.Checked)
            {
                Mode = RUN_MODE.NO_OUTPUT;
                FileName = null;
            }
            else if (screenRB.Checked)
            {
                Mode = RUN_MODE.SCREEN;
                FileName = null;
            }
            else
            {
                Mode = RUN_MODE.FILE;
                FileName = fileNameTB.Text;
            }

            this.Close();
        }

        private void RunOptions_Load(object sender, EventArgs e)
        {
            scriptLabel.Text = ScriptName;
            fileNameTB.Text = FileName;
            toolTip1.SetToolTip(fileNameTB, FileName);
            toolTip1.SetToolTip(scriptLabel, ScriptName);
        }

        private void browseBTN_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                fileNameTB.Text = saveFileDialog1.FileName;
                toolTip1.SetToolTip(fileNameTB, fileNameTB.Text);
            }
        }
    }
}
