/*
 * Dialog that edits the file-level members of an IFIL passed by reference. ShowDialog loads the
 * members into controls and shows the form modally. okButton_Click parses the two hex modes into
 * fields and closes with OK only when both parse. ShowDialog then copies back each member that
 * differs and reports OK only if at least one changed.
 */
using System;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// Edits the members of an IFIL; its indexes are edited with IidxEditor.
    /// </summary>
    public partial class IfilEditor : Form
    {
        /// <summary>
        /// Written by okButton_Click on a successful parse and read by ShowDialog after the dialog
        /// closes with OK.
        /// </summary>
        private FILE_MODE dfilmod;
        private FILE_MODE ifilmod;

        public IfilEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the IFIL and copies the edits back into it. As DodaEditor, it returns OK only when
        /// something changed.
        /// </summary>
        public DialogResult ShowDialog(ref IFIL_STRUCT ifil)
        {
            pfilnamTB.Text = ifil.pfilnam;
            // The up-downs range from 0 to 65535, so these values fit and the ushort casts back
            // cannot overflow.
            dreclenUD.Value = ifil.dreclen;
            dxtdsizUD.Value = ifil.dxtdsiz;
            // Modes are shown as four hex digits, for example 0x10 as "0010".
            dfilmodTB.Text = ((int)ifil.dfilmod).ToString("X4");
            ixtdsizUD.Value = ifil.ixtdsiz;
            ifilmodTB.Text = ((int)ifil.ifilmod).ToString("X4");
            rfstfldTB.Text = ifil.rfstfld;
            rlstfldTB.Text = ifil.rlstfld;

            DialogResult result = base.ShowDialog();
            // Cancel or the close box returns Cancel and leaves ifil unchanged.
            if (result != DialogResult.OK)
                return DialogResult.Cancel;

            bool modified = false;
            if (pfilnamTB.Text != ifil.pfilnam)
            {
                ifil.pfilnam = pfilnamTB.Text;
                modified = true;
            }
            if ((ushort)dreclenUD.Value != ifil.dreclen)
            {
                ifil.dreclen = (ushort)dreclenUD.Value;
                modified = true;
            }
            if ((ushort)dxtdsizUD.Value != ifil.dxtdsiz)
            {
                ifil.dxtdsiz = (ushort)dxtdsizUD.Value;
                modified = true;
            }
            if (dfilmod != ifil.dfilmod)
            {
                ifil.dfilmod = dfilmod;
                modified = true;
            }
            if ((ushort)ixtdsizUD.Value != ifil.ixtdsiz)
            {
                ifil.ixtdsiz = (ushort)ixtdsizUD.Value;
                modified = true;
            }
            if (ifilmod != ifil.ifilmod)
            {
                ifil.ifilmod = ifilmod;
                modified = true;
            }
            if (rfstfldTB.Text != ifil.rfstfld)
            {
                ifil.rfstfld = rfstfldTB.Text;
                modified = true;
            }
            if (rlstfldTB.Text != ifil.rlstfld)
            {
                ifil.rlstfld = rlstfldTB.Text;
                modified = true;
            }
            // OK signals that ifil was changed and needs saving; an unchanged dialog reports
            // Cancel.
            return modified ? DialogResult.OK : DialogResult.Cancel;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // The file modes are entered in hex; the dialog stays open until both parse.
            try
            {
                // Convert.ToUInt16 in base 16 turns "1A" into 26; text that is not hex, or above
                // FFFF, throws.
                dfilmod = (FILE_MODE)Convert.ToUInt16(dfilmodTB.Text.Trim(), 16);
                ifilmod = (FILE_MODE)Convert.ToUInt16(ifilmodTB.Text.Trim(), 16);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\nThe file modes are 4 hex digits.", "Error");
                // None keeps the dialog open so the mode can be corrected and OK pressed again.
                DialogResult = DialogResult.None;
            }
        }
    }
}
