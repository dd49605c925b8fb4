/*
 * Modal dialog that edits a semicolon-separated string of storage option keywords. ShowDialog
 * checks controls for each keyword found in the given string, shows the form and returns storage.
 * Ok rebuilds storage from the controls in a fixed order, while Cancel restores the input. The
 * change handlers enable the encryption list only for ENCR and show the BLF size spinner only for
 * the BLF entry.
 */
using System;
using System.Windows.Forms;

namespace veltalinSqlExplorer
{
    public partial class StorageAttr : Form
    {
        /// <summary>
        /// Result returned by ShowDialog; oldStorage keeps the input so Cancel can restore it.
        /// </summary>
        private String storage ="";
        private String oldStorage = "";
        

        public StorageAttr()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Loads the controls from an existing option string, shows the form modally and returns
        /// the string set by Ok, or the original one otherwise. Each keyword is detected as a substring anywhere in the
        /// input.
        /// </summary>
        public String ShowDialog(String oldstorage, bool isTable)
        {
            oldStorage = oldstorage;
            rowIdRB.Checked = oldStorage.Contains("ROWID_FLD");
            noRowIdRB.Checked = oldStorage.Contains("NOROWID_FLD");
            recbytRB.Checked = oldStorage.Contains("RECBYT_IDX");
            noRecbytRB.Checked = oldStorage.Contains("NORECBYT_IDX");
            
            hugeRB.Checked = oldStorage.Contains("HUGE");
            notHugeRB.Checked = oldStorage.Contains("NOTHUGE");
            camoRB.Checked = oldStorage.Contains("CAMO");
            preimgCB.Checked = oldStorage.Contains("PREIMG");
            if (oldStorage.Contains("ENCR="))
            {
                String encrVal = "";
                encrRB.Checked = true;

                int start = oldStorage.IndexOf("ENCR=");
                if (start > -1)
                {
                    // Reads the value after "ENCR=" up to the next ';'. Example:
                    // "HUGE;ENCR=BLF16;PREIMG" gives "BLF16", so the list shows "BLF" and the
                    // spinner 16. A non-numeric suffix falls back to 8.
                    encrVal = oldStorage.Substring(start + 5).Split(';')[0];
                    if (encrVal.Contains("BLF"))
                    {
                        encrCB.Text = encrVal.Substring(0, 3);
                        String num = encrVal.Substring(3);
                        decimal value = new decimal(8);
                        try
                        {
                            value = Convert.ToDecimal(num);
                        }
                        catch
                        {
                        }
                        blfUD.Value=value;
                    }
                    else
                    {
                        // Selects the item whose text starts with the value, e.g. "AES24" selects
                        // "AES24 (192 bits)"; if several match, the last one wins.
                        for (int i = 0; i < encrCB.Items.Count; i++)
                        {
                            if (encrCB.Items[i].ToString().StartsWith(encrVal))
                            {
                                encrCB.SelectedIndex = i;
                            }
                        }
                    }
                }

            }
            
            // Preset to the input so closing the form without Ok or Cancel returns it unchanged.
            storage = oldStorage;
            this.ShowDialog();
            return storage;
        }

        private void encrRB_CheckedChanged(object sender, EventArgs e)
        {
            encrCB.Enabled = encrRB.Checked;
            if (encrCB.Enabled && encrCB.SelectedIndex == -1)
            {
                // Defaults to the second entry, "AES24 (192 bits)", when ENCR is chosen with
                // nothing selected.
                encrCB.SelectedIndex = 1;
            }
            if (encrCB.Enabled && encrCB.Text == "BLF")
            {
                label1.Visible = blfUD.Visible = blfBits.Visible = true;
            }
            else
            {
                label1.Visible = blfUD.Visible = blfBits.Visible = false;
            }
        }

        private void encrCB_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (encrCB.Text == "BLF")
            {
                label1.Visible = blfUD.Visible = blfBits.Visible = true;
            }
            else
            {
                label1.Visible = blfUD.Visible = blfBits.Visible = false;
            }
        }

        /// <summary>
        /// Appends each chosen keyword in this fixed order, with ';' written only between entries.
        /// Example: Huge, ENCR with AES16 and PREIMG give "HUGE;ENCR=AES16;PREIMG".
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            storage = "";
            if (rowIdRB.Checked)
            {
                storage = "ROWID_FLD";
            }
            if (noRowIdRB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "NOROWID_FLD";
            }
            if (recbytRB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "RECBYT_IDX";
            }
            if (noRecbytRB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "NORECBYT_IDX";
            }
            if (hugeRB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "HUGE";
            }
            if (notHugeRB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "NOTHUGE";
            }
            if (camoRB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "CAMO";
            }
            if (encrRB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "ENCR=";
                // Keeps the text before " (": for "AES16 (128 bits)" idx is 6 and the result is
                // "AES16". "BLF" has no '(' and gets its spinner value instead, e.g. "ENCR=BLF16".
                int idx = encrCB.Text.IndexOf('(');
                if (idx > 0)
                {
                    storage += encrCB.Text.Substring(0, idx-1);
                }
                if (encrCB.Text == "BLF")
                {
                    storage = storage + "BLF" + blfUD.Value.ToString();
                }
            }
            if (preimgCB.Checked)
            {
                if (storage.Length > 0)
                {
                    storage += ";";
                }
                storage += "PREIMG";
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            storage = oldStorage;
        }

        private void blfUD_ValueChanged(object sender, EventArgs e)
        {
            // Shows the spinner value times 8, e.g. 16 shows "(128 bits)".
            blfBits.Text = "(" +(blfUD.Value*8) + " bits)";
        }
    }
}
