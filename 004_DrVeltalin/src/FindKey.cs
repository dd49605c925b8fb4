using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using TorraTra.Isam;

namespace DrVeltalin
{
    /// <summary>
    /// Looks a key up in an index member by walking its tree from the root. ShowDialog returns the
    /// pointer the key holds in its leaf (0 when it isn't there) and leaves in Nodes the nodes
    /// walked, root first, each as its high and low word in hex ("0 400 0 800").
    /// </summary>
    public partial class FindKey : Form
    {
        /// <summary>
        /// The nodes walked, as pairs of hex words; null when the dialog was cancelled.
        /// </summary>
        public string Nodes;

        private static Encoding iso = Encoding.GetEncoding("iso-8859-1");

        public FindKey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks for the key (the index grid's current key, in hex, is offered) and finds it in the
        /// open file's member memberNo.
        /// </summary>
        public ulong ShowDialog(VeltalinFile file, int memberNo, string currentKey)
        {
            Nodes = null;
            keyTextBox.Text = currentKey;
            hexCheckBox.Checked = currentKey != null && currentKey.Length > 0;

            if (base.ShowDialog() != DialogResult.OK)
                return 0;

            byte[] key;
            try
            {
                key = KeyBytes(keyTextBox.Text, hexCheckBox.Checked);
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message + "\nFindKey: " + keyTextBox.Text, "Error");
                return 0;
            }

            ulong result = Find(file, memberNo, key);
            if (result == 0)
                MessageBox.Show("Key not found", "Find Key");
            return result;
        }

        /// <summary>
        /// The key's bytes: hex bytes separated by blanks, or the text itself.
        /// </summary>
        internal static byte[] KeyBytes(string text, bool hex)
        {
            if (!hex)
                return iso.GetBytes(text);

            string[] parts = text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            byte[] bytes = new byte[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                bytes[i] = Convert.ToByte(parts[i], 16);
            return bytes;
        }

        /// <summary>
        /// Walks from the root: in a node, down the first entry whose key is not below the one
        /// searched (the last entry when all are below), in the leaf the entry that starts with it.
        /// </summary>
        internal ulong Find(VeltalinFile file, int memberNo, byte[] key)
        {
            HEADER_STRUCT header = file.GetHeader(memberNo);
            ulong node = file.Get64(header.root2, header.root1);
            ulong result = 0;
            StringBuilder path = new StringBuilder();

            // A tree is never deeper than the 64 levels the node list keeps.
            for (int level = 0; node != 0 && level < 64; level++)
            {
                path.Append((node >> 32).ToString("X") + " " + (node & 0xFFFFFFFF).ToString("X") + " ");

                int nKeys = file.GetNumberOfNodeKeys(node, memberNo);
                if (nKeys <= 0)
                    break;
                string[,] keys = new string[nKeys, 3];
                int count = file._GetNodeKeys(node, memberNo, keys);
                if (count <= 0)
                    break;
                bool leaf = file.IsNodeLeaf(node, memberNo);

                int entry = -1;
                for (int i = 0; i < count; i++)
                {
                    int cmp = Compare(KeyBytes(keys[i, 1], true), key);
                    if (cmp >= 0)
                    {
                        // In a leaf only an equal key is found; a greater one ends the search.
                        if (!leaf || cmp == 0)
                            entry = i;
                        break;
                    }
                }
                if (entry < 0 && !leaf)
                    entry = count - 1;
                if (entry < 0)
                    break;

                ulong pointer = Convert.ToUInt64(keys[entry, 0].Split()[0], 16);
                if (leaf)
                {
                    result = pointer;
                    break;
                }
                node = pointer;
            }

            Nodes = path.ToString().Trim();
            return result;
        }

        /// <summary>
        /// Compares an index entry with the key searched over the key's length, byte by byte.
        /// </summary>
        internal static int Compare(byte[] entry, byte[] key)
        {
            for (int i = 0; i < key.Length; i++)
            {
                if (i >= entry.Length)
                    return -1;
                if (entry[i] != key[i])
                    return entry[i] < key[i] ? -1 : 1;
            }
            return 0;
        }
    }
}
