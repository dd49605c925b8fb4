using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// Edits one key segment (ISEG). A field of the DODA can be picked: a schema segment then
    /// takes the field's number as its offset, any other segment the field's byte position, and
    /// both its length.
    /// </summary>
    public partial class IsegEditor : Form
    {
        private List<DATOBJ_STRUCT> doda;
        private bool initializing;

        public IsegEditor()
        {
            InitializeComponent();
            foreach (SEG_MODE mode in Enum.GetValues(typeof(SEG_MODE)))
            {
                if (!segmodeCB.Items.Contains(mode))
                    segmodeCB.Items.Add(mode);
            }
            fieldCB.SelectedIndexChanged += new EventHandler(fieldCB_SelectedIndexChanged);
        }

        /// <summary>
        /// Shows the segment and copies the edits back into it; OK only when something changed.
        /// </summary>
        public DialogResult ShowDialog(ref ISEG_STRUCT iseg, List<DATOBJ_STRUCT> doda)
        {
            initializing = true;
            this.doda = doda;
            fieldCB.Items.Clear();
            fieldCB.Enabled = doda != null;
            if (doda != null)
            {
                foreach (DATOBJ_STRUCT field in doda)
                    fieldCB.Items.Add(field.fsymb);
            }
            soffsetUD.Value = iseg.soffset;
            slengthUD.Value = iseg.slength;
            if (!segmodeCB.Items.Contains(iseg.segmode))
                segmodeCB.Items.Add(iseg.segmode);
            segmodeCB.SelectedItem = iseg.segmode;
            initializing = false;

            DialogResult result = base.ShowDialog();
            if (result != DialogResult.OK)
                return DialogResult.Cancel;

            bool modified = false;
            if ((short)soffsetUD.Value != iseg.soffset)
            {
                iseg.soffset = (short)soffsetUD.Value;
                modified = true;
            }
            if ((short)slengthUD.Value != iseg.slength)
            {
                iseg.slength = (short)slengthUD.Value;
                modified = true;
            }
            if (segmodeCB.SelectedItem != null && (SEG_MODE)segmodeCB.SelectedItem != iseg.segmode)
            {
                iseg.segmode = (SEG_MODE)segmodeCB.SelectedItem;
                modified = true;
            }
            return modified ? DialogResult.OK : DialogResult.Cancel;
        }

        private void fieldCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (initializing || doda == null || fieldCB.SelectedIndex < 0)
                return;

            int index = fieldCB.SelectedIndex;
            int position = 0;
            for (int i = 0; i < index; i++)
                position += doda[i].flen;

            // The low four bits are the segment type; 12 to 15 are the schema segments, whose
            // offset is a field number.
            int type = segmodeCB.SelectedItem == null ? 0 : (int)(SEG_MODE)segmodeCB.SelectedItem & 0x0F;
            soffsetUD.Value = (type >= (int)SEG_MODE.SCHSEG_) ? index : Math.Min(position, (int)soffsetUD.Maximum);
            slengthUD.Value = Math.Min((int)doda[index].flen, (int)slengthUD.Maximum);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
