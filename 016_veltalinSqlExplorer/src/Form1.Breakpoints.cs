/*
 * Handles the breakpoint menu commands, a checkbox that enables the script-name controls, and form
 * disposal. Breakpoints live in the rowBreakPoint array in read-only mode and in the BreakP column
 * of ScriptStatements otherwise. Both breakpoint handlers repaint scriptsLeftPanel so it shows the
 * new state.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;
using TorraTra.Helper;

namespace veltalinSqlExplorer
{
    public partial class Form1 : Form, IPlugin
    {
        private void clearAllMI_Click(object sender, EventArgs e)
        {
            if (readOnly)
            {
                // In read-only mode the breakpoints are kept in the array, so only the array is
                // reset and the table is left alone.
                for(int i = 0; i < rowBreakPoint.Length; i++)
                {
                    rowBreakPoint[i] = false;
                }
            }
            else
            {
                foreach (System.Data.DataRow dr in ScriptStatements.Rows)
                {
                    dr["BreakP"] = System.DBNull.Value;
                }
            }
            scriptsLeftPanel.Invalidate();
        }

        private void disableBreakPointsMI_Click(object sender, EventArgs e)
        {
            // Flips the flag and swaps the menu text so the item offers the opposite action; the
            // breakpoints themselves stay set.
            if (breakPointsDisabled)
            {
                breakPointsDisabled = false;
                disableBreakPointsMI.Text = "Disable All Breakpoints";
            }
            else
            {
                breakPointsDisabled = true;
                disableBreakPointsMI.Text = "Enable All Breakpoints";
            }
            scriptsLeftPanel.Invalidate();
        }

        private void createScriptCB_CheckedChanged(object sender, EventArgs e)
        {
            // The script name box and its button can only be used while the checkbox is checked.
            if (createScriptCB.Checked)
            {
                scriptNameTB.Enabled = true;
                scriptNameBT.Enabled = true;
            }
            else
            {
                scriptNameTB.Enabled = false;
                scriptNameBT.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
