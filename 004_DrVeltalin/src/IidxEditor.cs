/*
 * Loads one IIDX_STRUCT's key settings and names into the controls, shows the form modally, then
 * copies back only the members whose control value differs from the struct. The struct is passed
 * by ref so those writes reach the caller's variable. OK is returned only when at least one member
 * changed; cancelling and confirming with no edits both give Cancel.
 */
using System;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// Edits the members of one index (IIDX) of an IFIL; its segments are edited with IsegEditor,
    /// so inumseg is left to the segment list.
    /// </summary>
    public partial class IidxEditor : Form
    {
        public IidxEditor()
        {
            InitializeComponent();
            // The list holds only these four key types, so a struct value outside them selects
            // nothing when loaded.
            ikeytypCB.Items.AddRange(new object[] {
                KEY_TYPE.FIXED_, KEY_TYPE.LEADING_, KEY_TYPE.PADDING_, KEY_TYPE.LEADPAD_ });
        }

        /// <summary>
        /// Shows the index and copies the edits back into it; OK only when something changed.
        /// </summary>
        public DialogResult ShowDialog(ref IIDX_STRUCT iidx)
        {
            // Each up-down is bounded to -32768..32767, the short range, so the casts back to
            // short below cannot overflow.
            ikeylenUD.Value = iidx.ikeylen;
            ikeytypCB.SelectedItem = iidx.ikeytyp;
            ikeydupUD.Value = iidx.ikeydup;
            inulkeyUD.Value = iidx.inulkey;
            iempchrUD.Value = iidx.iempchr;
            ridxnamTB.Text = iidx.ridxnam;
            aidxnamTB.Text = iidx.aidxnam;

            DialogResult result = base.ShowDialog();
            if (result != DialogResult.OK)
                return DialogResult.Cancel;

            bool modified = false;
            if ((short)ikeylenUD.Value != iidx.ikeylen)
            {
                iidx.ikeylen = (short)ikeylenUD.Value;
                modified = true;
            }
            // A null selection, as for an unlisted key type, leaves ikeytyp unchanged.
            if (ikeytypCB.SelectedItem != null && (KEY_TYPE)ikeytypCB.SelectedItem != iidx.ikeytyp)
            {
                iidx.ikeytyp = (KEY_TYPE)ikeytypCB.SelectedItem;
                modified = true;
            }
            if ((short)ikeydupUD.Value != iidx.ikeydup)
            {
                iidx.ikeydup = (short)ikeydupUD.Value;
                modified = true;
            }
            if ((short)inulkeyUD.Value != iidx.inulkey)
            {
                iidx.inulkey = (short)inulkeyUD.Value;
                modified = true;
            }
            if ((short)iempchrUD.Value != iidx.iempchr)
            {
                iidx.iempchr = (short)iempchrUD.Value;
                modified = true;
            }
            if (ridxnamTB.Text != iidx.ridxnam)
            {
                iidx.ridxnam = ridxnamTB.Text;
                modified = true;
            }
            if (aidxnamTB.Text != iidx.aidxnam)
            {
                iidx.aidxnam = aidxnamTB.Text;
                modified = true;
            }
            // For example, editing only aidxnam returns OK, while pressing OK without edits
            // returns Cancel.
            return modified ? DialogResult.OK : DialogResult.Cancel;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and base.ShowDialog then returns OK.
            DialogResult = DialogResult.OK;
        }
    }
}
