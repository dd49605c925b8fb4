/*
 * Lays out and draws a browsable picture of an index tree on a Windows Forms panel, and fills the
 * form's node and key grids from a VeltalinFile. Nodes holds a flat list of Node objects ordered
 * level by level. AddNode and ExpandNode append to that list and RemoveNodes trims it. Paint walks
 * the list once per level to work out positions, scroll offsets and connector lines, then has each
 * Node paint itself. Selection is tracked per level in selectedNode, and Paint needs a selected
 * parent at every level above the deepest. Hit-testing (SelectNode, ToolTip) reads the positions
 * the last Paint stored on each Node.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using TorraTra.Isam;

namespace DrVeltalin
{
    public class Nodes
    {
        const int ROOT = 1;
        const int NODE = 2;
        const int LEAF = 3;
        /// <summary>
        /// Paint reads this list as consecutive runs, one per level and in increasing level order,
        /// so entries must be appended level by level; a child added to a shallower level after
        /// deeper ones breaks the startItem/endItem ranges.
        /// </summary>
        public System.Collections.ArrayList nodes = new System.Collections.ArrayList();
        HScrollBar hSb;
        VScrollBar vSb;
        Form1 frm;
        Color bgColor = Color.LemonChiffon;
        Color vbgColor = Color.LightCyan;
        System.Windows.Forms.ToolTip tooltip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Static, so shared by every Nodes instance; Paint uses it and endItem as the inclusive
        /// index range of the current level's run inside nodes.
        /// </summary>
        private static int startItem = 0;
        private static int endItem = 0;
        private int nKeys = 0;
        private int level = 0;
        /// <summary>
        /// Indexed by Level and holding one selected Node per level, so trees deeper than 63 levels
        /// overflow it; Paint uses entry level-1 as the parent of each row it connects.
        /// </summary>
        private Node[] selectedNode = new Node[64];
        /// <summary>
        /// Filled by ExpandNode with nKeys*2 rows of three strings; column 0 starts with a hex
        /// pointer and may carry a transaction code and argument as further whitespace-separated
        /// tokens, columns 1 and 2 are shown as the two grid rows per key.
        /// </summary>
        private String[,] keys = null;
        /// <summary>
        /// Starts as a dummy node rather than null so the first hover always differs from it and
        /// sets a tooltip.
        /// </summary>
        private Node oldNode = new Node(0, 0, 0);
        private String[] values = new String[20];
        /// <summary>
        /// Deepest level seen by the last Paint; SelectNode uses it to decide whether a level's
        /// scroll position is saved or restored.
        /// </summary>
        private int levels = 0;
        /// <summary>
        /// Two parallel strings filled by _ReadRecord; RefreshLeaf slices both over the same
        /// ranges, so the second must be at least as long as the first.
        /// </summary>
        private String[] leafValues = new String[2];
        /// <summary>
        /// Saved horizontal scroll value per level; Paint scales each level's centring offset by
        /// hSBar[level] / 50, so 50 keeps a row centred and 0 pins it to the left edge.
        /// </summary>
        double[] hSBar = new double[128];

        public Nodes(Form1 form)
        {
            frm = form;
            hSb = frm.treeViewHScrollBar;
            vSb = frm.treeViewVScrollBar;
            tooltip.SetToolTip(frm.treeViewPanel, "");
            tooltip.AutomaticDelay = 1000;
            tooltip.AutoPopDelay = 1000;
            // Gives the root level the centred value; other entries start at 0 until SelectNode
            // stores one.
            hSBar[0] = 50;
        }

        /// <summary>
        /// Reads the node at rootNode from the file, copies its header fields and appends it; with
        /// selected set it also becomes the selection for its level without clearing an earlier
        /// selection there.
        /// </summary>
        public Node AddNode(VeltalinFile veltalinFile, int memberNo, ulong rootNode, bool selected)
        {
            Node aNode = new Node(rootNode, 0, 0);
            nodeTreeBuf ntb;

            ntb = veltalinFile.GetNode(rootNode, memberNo);
            FillNodeStruct(aNode, ntb);
            if (selected)
            {
                aNode.Selected = true;
                selectedNode[aNode.Level] = aNode;
            }
            aNode.ItemNum = memberNo;
            nodes.Add(aNode);
            return aNode;
        }

        public Node GetSelectedNode(int Level)
        {
            return selectedNode[Level];
        }

        /// <summary>
        /// Keeps only nodes at or above the given level, preserving their order, so collapsing a
        /// branch drops every deeper row at once.
        /// </summary>
        public void RemoveNodes(int level)
        {
            System.Collections.ArrayList nodes2 = new System.Collections.ArrayList();

            foreach (Node aNode in nodes)
            {
                if (aNode.Level <= level)
                {
                    nodes2.Add(aNode);
                }
            }
            nodes = nodes2;
        }

        /// <summary>
        /// Rereads node n from the file, refreshes its header fields and writes them as eight
        /// label/value rows into the node grid; it returns 0 in every case.
        /// </summary>
        public int UpdateNodeListView(VeltalinFile veltalinFile, int memberNo, Node n)
        {
            int rc = 0;
            nodeTreeBuf ntb;

            frm.indexNodeDataGridView.Rows.Clear();
            values.Initialize();
            Array.Clear(values, 0, values.Length);

            ntb = veltalinFile.GetNode(n.Pointer, memberNo);
            FillNodeStruct(n, ntb);

            frm.indexNodeDataGridView.Rows.Add("Cur. Node", "0x" + n.Pointer.ToString("X"));
            frm.indexNodeDataGridView.Rows.Add("Member #: ", n.Bmem.ToString());
            frm.indexNodeDataGridView.Rows.Add("# of Bytes: ", n.Nkb.ToString());
            frm.indexNodeDataGridView.Rows.Add("# of Entries: ", n.Nkv.ToString());
            frm.indexNodeDataGridView.Rows.Add("Succ. Node: ", "0x" + n.Sucesr.ToString("X"));
            frm.indexNodeDataGridView.Rows.Add("Pred. Node: ", "0x" + n.Predsr.ToString("X"));
            // Leaf and Numexc show "Yes" only for the exact value 1; any other value shows "No".
            if (n.Leaf == 1)
                frm.indexNodeDataGridView.Rows.Add("Leaf Node: ", "Yes");
            else
                frm.indexNodeDataGridView.Rows.Add("Leaf Node: ", "No");
            if (n.Numexc == 1)
                frm.indexNodeDataGridView.Rows.Add("Trans Active: ", "Yes");
            else
                frm.indexNodeDataGridView.Rows.Add("Trans Active: ", "No");

            return rc;
        }

        /// <summary>
        /// Sets up the three key-grid columns for a record dump, reads the record at rootNode into
        /// leafValues and hands the read's return code to RefreshLeaf.
        /// </summary>
        public void ExpandLeaf(Form1 frm, VeltalinFile veltalinFile, int memberNo, ulong rootNode, int level)
        {
            int rc = 0;

            frm.indexKeyDataGridView.Rows.Clear();
            DataGridViewColumn dgc = frm.indexKeyDataGridView.Columns[0];
            dgc.Width = 50;
            dgc.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgc.HeaderText = "#";
            dgc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgc = frm.indexKeyDataGridView.Columns[1];
            dgc.Width = 60;
            dgc.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgc.HeaderText = "Offset";
            dgc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgc = frm.indexKeyDataGridView.Columns[2];
            dgc.Width = 100;
            dgc.HeaderText = "Record Content";

            rc = veltalinFile._ReadRecord(rootNode, leafValues);

            RefreshLeaf(rc);
        }

        /// <summary>
        /// Lays leafValues out as pairs of grid rows, splitting the strings into slices that fit
        /// the content column; callers also use it to redraw after a resize.
        /// </summary>
        public void RefreshLeaf(int Error)
        {
            int width = 0;
            int amount = 0;
            int i = 0;
            int j = 0;
            SizeF size;

            // Code 158 replaces both strings with a fixed two-line message, padded so the two
            // slices line up.
            if (Error == 158)
            {
                leafValues[0] = "Error = 158             ";
                leafValues[1] = "Record not marked active";
            }
            // Nothing has been read yet, so there is nothing to lay out.
            if (leafValues[0] == null)
                return;
            frm.updatingInxedGrid = true;
            frm.indexKeyDataGridView.Refresh();
            width = frm.indexKeyDataGridView.Columns[0].Width;
            width += frm.indexKeyDataGridView.Columns[1].Width;
            // Stretches the content column over the space left by the first two columns and a
            // vertical scrollbar.
            frm.indexKeyDataGridView.Columns[2].MinimumWidth = frm.indexKeyDataGridView.Width - width - SystemInformation.VerticalScrollBarWidth - 4;
            frm.indexKeyDataGridView.Refresh();
            width = frm.indexKeyDataGridView.Columns[2].MinimumWidth;
            Graphics g;
            g = frm.indexKeyDataGridView.CreateGraphics();
            size = new SizeF();
            // Measures three characters, the width of one displayed byte group, to size each row.
            size = g.MeasureString("000", frm.indexKeyDataGridView.Font, 100000);
            size.Width = width / size.Width;
            // Example: a 300-pixel column and a 20-pixel "000" give 15 groups, so amount is 45
            // characters and offsets run 0, 15, 30.
            amount = (int)size.Width * 3;
            i = 0;
            j = 0;
            // Each pass adds two rows covering the same character range, numbered by j and offset
            // by i/3.
            while (i < leafValues[0].Length)
            {
                if (i + amount > leafValues[0].Length)
                    amount = leafValues[0].Length - i;
                // The offset column is the row index times bytes per row. On the final, shorter
                // row amount has been reduced, so its offset is computed from the characters
                // already shown.
                frm.indexKeyDataGridView.Rows.Add(new string[]{ (j + 1).ToString(),
                         (i / 3).ToString(),
                          leafValues[0].Substring(i, amount)});
                // The companion row has no number or offset and shows the matching slice of the
                // second string.
                frm.indexKeyDataGridView.Rows.Add(new string[]{ "",
                         "", 
                         leafValues[1].Substring(i, amount)});
                i += amount;
                j++;
            }
            frm.updatingInxedGrid = false;
        }

        /// <summary>
        /// Loads the keys of the given node, appends one child Node per key at the next level, and
        /// rebuilds the key grid as a key table.
        /// </summary>
        public void ExpandNode(Form1 frm, VeltalinFile veltalinFile, int memberNo, Node node)
        {
            ulong pointer = 0;
            ulong keyPointer;
            String[] xsplit = null;
            int rc;
            bool isLeaf;

            level = node.Level;
            pointer = node.Pointer;

            nKeys = veltalinFile.GetNumberOfNodeKeys(pointer, memberNo);
            if (nKeys > 0)
            {
                // Sized for twice the key count, though only the first nKeys rows are read back.
                keys = new String[nKeys * 2, 3];
                rc = veltalinFile._GetNodeKeys(pointer, memberNo, keys);
                if (rc >= 0)
                {
                    // Only the first key's child pointer is probed, and its answer decides the
                    // Leaf flag for every child created below.
                    xsplit = keys[0, 0].Split();
                    keyPointer = 0;
                    try
                    {
                        // On a bad hex token the message is shown and keyPointer stays 0, so a
                        // child with pointer 0 is still added.
                        keyPointer = Convert.ToUInt64(xsplit[0], 16);
                    }
                    catch (Exception fe)
                    {
                        MessageBox.Show(fe.Message + "\nExpandNode: " + xsplit[0], "Error");
                    }

                    isLeaf = veltalinFile.IsNodeLeaf(keyPointer, memberNo);

                    for (int i = 0; i < nKeys; i++)
                    {
                        xsplit = keys[i, 0].Split();
                        keyPointer = 0;
                        try
                        {
                            keyPointer = Convert.ToUInt64(xsplit[0], 16);
                        }
                        catch (Exception fe)
                        {
                            MessageBox.Show(fe.Message + "\nExpandNode: " + xsplit[0], "Error");
                        }
                        // The child records the expanded node as its parent pointer.
                        Node aNode = new Node(keyPointer, level + 1, node.Pointer);
                        if (isLeaf)
                            aNode.Leaf = 1;
                        // Children of a node flagged as a leaf become key entries, which changes
                        // their icon and tooltip.
                        if (node.Leaf == 1)
                            aNode.Key = 1;
                        nodes.Add(aNode);
                    }

                    //// Let's fill in the Key Table Page
                    frm.indexKeyDataGridView.Rows.Clear();
                    DataGridViewColumn dgc = frm.indexKeyDataGridView.Columns[0];
                    dgc.Width = 50;
                    dgc.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgc.HeaderText = "#";
                    dgc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    dgc = frm.indexKeyDataGridView.Columns[1];
                    dgc.Width = 140;
                    dgc.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    // xsplit still holds the tokens of the last key, so a transaction column
                    // header appears when that key carries extra tokens.
                    if (xsplit.Length > 1)
                        dgc.HeaderText = "Transac. / Offset";
                    else
                        dgc.HeaderText = "Offset";
                    dgc.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    dgc = frm.indexKeyDataGridView.Columns[2];
                    dgc.HeaderText = "Key Value";

                    RefreshNode();
                }
            }
        }

        /// <summary>
        /// Writes two grid rows per loaded key: the number, padded hex pointer and column 1 text,
        /// then a transaction label and column 2 text.
        /// </summary>
        public void RefreshNode()
        {
            String[] xsplit;
            int i;
            long pointer;
            String icons = "";
            int width;

            for (i = 0; i < nKeys; i++)
            {
                xsplit = keys[i, 0].Split();
                pointer = 0;
                try
                {
                    pointer = Convert.ToInt64(xsplit[0], 16);
                }
                catch (Exception fe)
                {
                    MessageBox.Show(fe.Message + "\nRefreshNode: " + xsplit[0], "Error");
                }
                frm.updatingInxedGrid = true;

                // A pointer that fails to parse is shown as 0 after the message.
                frm.indexKeyDataGridView.Rows.Add((i + 1).ToString(),
                    pointer.ToString("X").PadLeft(16),
                    keys[i, 1]);

                icons = "";
                // Token 1 is a two-digit code mapped to a short label, with token 2 appended for
                // codes 01 to 06; unknown codes leave the cell blank.
                if (xsplit.Length > 1)
                {
                    switch (xsplit[1])
                    {
                        case "00":
                            icons = "SRCH ";
                            break;
                        case "01":
                            icons = "ADDR " + xsplit[2];
                            break;
                        case "02":
                            icons = "DLTR " + xsplit[2];
                            break;
                        case "03":
                            icons = "RVRS " + xsplit[2];
                            break;
                        case "04":
                            icons = "TADR " + xsplit[2];
                            break;
                        case "05":
                            icons = "TDLT " + xsplit[2];
                            break;
                        case "06":
                            icons = "DLTRexc " + xsplit[2];
                            break;
                    }
                }
                frm.indexKeyDataGridView.Rows.Add("",
                    icons,
                    keys[i, 2]);

                // The first key's column 1 text becomes the form's current key.
                if (i == 0)
                    frm.currentKey = keys[i, 1];
            }
            frm.indexKeyDataGridView.Refresh();
            width = frm.indexKeyDataGridView.Columns[0].Width;
            width += frm.indexKeyDataGridView.Columns[1].Width;
            frm.indexKeyDataGridView.Columns[2].MinimumWidth = frm.indexKeyDataGridView.Width - width - SystemInformation.VerticalScrollBarWidth - 4;
            frm.updatingInxedGrid = false;
        }

        /// <summary>
        /// Selects the node under point p, replacing the previous selection at that level, then
        /// syncs the horizontal scrollbar and repaints the panel.
        /// </summary>
        public Node SelectNode(Point p, Panel pnl)
        {
            Node aNode = FindNode(p);

            if (aNode != null)
            {
                if (selectedNode[aNode.Level] != null)
                {
                    selectedNode[aNode.Level].Selected = false;
                }
                aNode.Selected = true;
                selectedNode[aNode.Level] = aNode;
                // Above the deepest level the saved scroll value for that level is restored; at
                // the deepest level the current scrollbar value is saved instead.
                if (aNode.Level < levels)
                    hSb.Value = (int)hSBar[aNode.Level];
                else
                    hSBar[aNode.Level] = hSb.Value;
                pnl.Invalidate();
                return aNode;
            }
            return null;
        }

        /// <summary>
        /// With Next 0 returns the list entry just before the first node with this pointer (null if
        /// it is first); otherwise the entry just after it (null if it is last); null when no node
        /// matches.
        /// </summary>
        public Node GetNode(ulong Pointer, int Next)
        {
            Node previous = null;
            bool found = false;

            foreach (Node aNode in nodes)
            {
                if (found)
                    return aNode;
                if (aNode.Pointer == Pointer)
                {
                    if (Next == 0)
                        return previous;
                    found = true;
                }
                previous = aNode;
            }
            return null;
        }

        /// <summary>
        /// Selects every node with the given pointer, the last match ending up in selectedNode, and
        /// scrolls so the last match comes into view; returns that match or null.
        /// </summary>
        public Node SelectNode(ulong Pointer, bool IsFindKey)
        {
            Node aNode2 = null;
            bool found = false;
            int width = 0;
            int i = 0;

            foreach (Node aNode in nodes)
            {
                if (aNode.Pointer == Pointer)
                {
                    found = true;
                    aNode2 = aNode;
                    if (selectedNode[aNode.Level] != null)
                    {
                        selectedNode[aNode.Level].Selected = false;
                    }
                    aNode.Selected = true;
                    selectedNode[aNode.Level] = aNode;
                }
                // After a match, width ends as the X location of the final list entry, which
                // serves as the scroll range.
                if (aNode2 != null)
                    width = aNode.Location.X;
                i++;
            }
            if (found && width > 0)
            {
                if (IsFindKey)
                {
                    if (aNode2.Level < levels)
                        hSb.Value = (int)hSBar[aNode2.Level];
                    else
                    {
                        // A row wider than the panel gets a percentage position; example: X 300
                        // with width 600 stores and applies 50.
                        if (width > frm.treeViewPanel.Width)
                        {
                            hSBar[aNode2.Level] = aNode2.Location.X * 100 / width;
                            hSb.Value = (int)hSBar[aNode2.Level];
                        }
                        else
                            hSBar[aNode2.Level] = 50;
                    }
                }
                else
                {
                    // Scales the match's X into 0 to 100 of the final entry's X and caps it at 100
                    // before scrolling and repainting.
                    int val = aNode2.Location.X * 100 / width;
                    if (val > 100)
                        val = 100;
                    hSb.Value = val;
                    frm.treeViewPanel.Invalidate();
                }
            }

            return aNode2;
        }

        /// <summary>
        /// Shows a tooltip describing the node under the mouse, choosing the text by leaf, root,
        /// key or plain node flags in that order, and clears it off any node.
        /// </summary>
        public void ToolTip(MouseEventArgs p, Panel pnl)
        {
            Point p2 = new Point(p.X, p.Y);
            Node node;

            node = FindNode(p2);
            if (node != null)
            {
                // The text is only reset when the hovered node changes, so moving inside one node
                // does not restart the tooltip.
                if (oldNode != node)
                {
                    oldNode = node;
                    if (node.Leaf == 1)
                        tooltip.SetToolTip(pnl, "Leaf: " + node.ItemNum.ToString() + "\nPointer: " + node.Pointer.ToString("X"));
                    else if (node.Root == 1)
                        tooltip.SetToolTip(pnl, "Pointer: " + node.Pointer.ToString("X"));
                    else if (node.Key == 1)
                        tooltip.SetToolTip(pnl, "Key: " + node.ItemNum.ToString() + "\nPointer: " + node.Pointer.ToString("X"));
                    else
                        tooltip.SetToolTip(pnl, "Node: " + node.ItemNum.ToString() + "\nPointer: " + node.Pointer.ToString("X"));
                }
            }
            else
            {
                tooltip.SetToolTip(pnl, "");
            }
        }

        /// <summary>
        /// Returns the first node in list order whose box, shifted by its offsets and inclusive on
        /// every edge, contains the point.
        /// </summary>
        private Node FindNode(Point p)
        {
            foreach (Node node in nodes)
            {
                if (p.X >= node.Location.X + node.XOffset &&
                    p.X <= node.Location.X + node.XOffset + node.Size.Width &&
                    p.Y >= node.Location.Y + node.YOffset &&
                    p.Y <= node.Location.Y + node.YOffset + node.Size.Height)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Lays out each level as one row, with big 16-pixel icons at sampled positions and 8-pixel
        /// dots between, centres it with the scrollbar offsets, draws the parent-to-children
        /// connectors, paints every node and toggles the scrollbars; returns the widest row's
        /// width.
        /// </summary>
        public int Paint(Graphics g, Panel pnl)
        {
            int[] items = new int[128];
            int width = 16;
            int height = 16;
            int smallWidth = 8;
            int smallHeight = 8;
            int yDelta = 44;
            int totalWidth = 0;
            int totalHeight = 0;
            int w = 0;
            int count;
            int level = 0;
            int stepW = 0;
            int rootW = 0;
            int rootWc = 0;
            int rootHc = 0;
            int count2 = 0;
            int step = 0;
            int top = yDelta / 4;
            bool hasSelect = false;
            bool inTree = false;
            int outBefore = 0;
            int outAfter = 0;
            int parent_X;
            int selected_V;
            int start;
            int end;
            int lineStart;
            int lineEnd;

            // Counts nodes per level; levels ends as the level of the last list entry.
            foreach (Node node in nodes)
            {
                items[node.Level]++;
                levels = node.Level;
            }

            // Stops at the first level with no nodes, so levels must be contiguous from 0.
            while (items[level] > 0)
            {
                w = 0;
                stepW = 0;
                inTree = false;
                outBefore = 0;
                outAfter = 0;
                count = items[level];
                if (level == 0)
                {
                    count2 = 0;
                    rootW = width;
                    startItem = 0;
                    endItem = count - 1;
                }
                else
                {
                    count2 = 1;
                    rootW = 0;
                    // Each level's run starts right after the previous one, relying on the level
                    // ordering of nodes.
                    startItem = endItem + 1;
                    endItem += count;
                }
                // Example: a 540-pixel panel fits 30 big icons; 100 nodes give step (100-2)/30 =
                // 3, so entries 0, 1, 3, 6 … and 99 are drawn big.
                int amount = pnl.ClientSize.Width / (width + 2);
                step = (count - 2) / amount;
                if (step == 0)
                    step = 1;
                for (int i = 0; i < count; i++)
                {
                    Node nd = (Node)nodes[startItem + i];
                    // Out-of-tree nodes get number 0 and are counted before or after the in-tree
                    // run so the connector skips them; in-tree nodes on levels below the root are
                    // numbered from 1.
                    if (level == 0)
                        nd.Root = 1;
                    else if (nd.OutTree)
                    {
                        if (inTree)
                        {
                            outAfter++;
                            ((Node)nodes[startItem + i - 1]).OutTreeTick = true;
                        }
                        else
                        {
                            outBefore++;
                        }
                        nd.ItemNum = 0;
                    }
                    else
                    {
                        inTree = true;
                        nd.ItemNum = count2;
                        count2++;
                    }
                    // The first, second, last, selected and every step-th entry are big; the rest
                    // are dots.
                    if ((i % step) == 0 || i == 1 || i == count - 1 || nd.Selected)
                    {
                        nd.Location.X = w;
                        nd.Location.Y = top;
                        nd.Size.Width = width;
                        nd.Size.Height = height;
                        nd.Big = true;
                        if (step == 1 && i != count - 1)
                        {
                            nd.Tick = smallWidth;
                        }
                        else
                        {
                            nd.Tick = 0;
                        }
                        if (nd.Selected && i != count - 1)
                        {
                            nd.Tick = smallWidth;
                            // if the Selected comes after in a list
                            // we need to move it to before
                            if ((startItem + i) > 1 && step != 1)
                            {
                                nd.Location.X = w + smallWidth;
                                Node nd2 = (Node)nodes[startItem + i - 1];
                                nd2.Tick = smallWidth;
                                w += smallWidth;
                            }
                        }
                        stepW = width;
                        w += stepW + nd.Tick + rootW;
                    }
                    else
                    {
                        nd.Location.X = w;
                        // Dots are vertically centred on the big-icon row: 16/2 - 8/2 puts them 4
                        // pixels lower.
                        nd.Location.Y = top + (int)(height / 2) - (int)(smallHeight / 2);
                        nd.Size.Width = smallWidth;
                        nd.Size.Height = smallHeight;
                        nd.Big = false;
                        stepW = smallWidth;
                        w += stepW;
                    }
                }
                // A scrollbar value of 50 gives dX 1.0; the vertical value is scaled by a tenth.
                double dX = (double)hSb.Value / 50;
                double dY = ((double)vSb.Value / 10);
                // Centring offset: half the usable panel width minus half the row width, plus half
                // a root icon on level 0.
                rootWc = (int)((pnl.Size.Width - SystemInformation.VerticalScrollBarWidth - 2) / 2) - (int)(w / 2) + (int)(rootW / 2);
                rootHc = (int)((pnl.Size.Height - SystemInformation.HorizontalScrollBarHeight - (yDelta * (levels + 1)) - (yDelta / 4)) * dY);
                hasSelect = false;
                Pen blackPen = new Pen(Color.Olive, 1);
                foreach (Node nd in nodes)
                {
                    if (nd.Level == level)
                    {
                        // Levels above the deepest scale by their saved hSBar value; the deepest
                        // level follows the live scrollbar.
                        nd.XOffset = (int)(rootWc * (hSBar[level] / 50));
                        if (nd.Level == levels)
                            nd.XOffset = (int)(rootWc * dX);
                        nd.YOffset = rootHc;
                        if (nd.Selected && !nd.OutTree)
                        {
                            hasSelect = true;
                            blackPen.Color = Color.Red;
                            blackPen.Width = 2;
                        }
                    }
                }
                if (totalWidth < w)
                    totalWidth = w;
                if (totalHeight < top)
                    totalHeight = top;
                // Needs selectedNode[level - 1] to be set, since its position anchors the
                // connector.
                if (level > 0)
                {
                    Node parent = selectedNode[level - 1];
                    parent_X = 0;
                    lineStart = parent.Location.X + parent.XOffset + (width / 2);
                    if (hasSelect)
                        parent_X = selectedNode[level].Location.X + selectedNode[level].XOffset + (width / 2);
                    // The horizontal connector sits 15 pixels (yDelta/4 + 4) below the parent's
                    // bottom edge, and a vertical stub rises from it to the parent.
                    lineEnd = parent.Location.Y + parent.YOffset + parent.Size.Height + (yDelta / 4) + 4;

                    g.DrawLine(blackPen,
                        lineStart,
                        lineEnd,
                        lineStart,
                        lineEnd - (yDelta / 4) - 4);

                    // The horizontal line spans the first to last in-tree child and is stretched
                    // to reach the parent's stub if that lies outside.
                    Node first = (Node)nodes[startItem + outBefore];
                    Node last = (Node)nodes[endItem - outAfter];
                    start = first.Location.X + first.XOffset + (width / 2);
                    end = last.Location.X + last.XOffset + (width / 2);
                    if (end < lineStart)
                        end = lineStart;
                    if (start > lineStart)
                        start = lineStart;
                    g.DrawLine(new Pen(Color.Olive),
                        start, lineEnd, end, lineEnd);

                    if (hasSelect)
                    {
                        // The red segment from parent stub to the selected child is inset by one
                        // pixel on each end, the direction chosen by which side the child lies.
                        selected_V = 1;
                        if (lineStart <= parent_X)
                            selected_V = -1;
                        g.DrawLine(new Pen(Color.Red, 2), lineStart + selected_V, lineEnd, parent_X - selected_V, lineEnd);
                    }
                }
                level++;
                top += yDelta;
            }
            // Drawing happens only after every level is positioned, so icons paint over the
            // connector lines.
            foreach (Node aNode in nodes)
            {
                aNode.Paint(g, pnl, step);
            }
            // When the widest row fits, the horizontal scrollbar is hidden and reset to the
            // centred value 50.
            if (totalWidth < pnl.Width - SystemInformation.VerticalScrollBarWidth - 2)
            {
                hSb.Visible = false;
                hSb.Value = 50;
            }
            else
            {
                hSb.Visible = true;
            }
            // The vertical scrollbar is hidden and reset to 0 when the lowest row plus its icon
            // and a margin fits.
            if ((totalHeight + height + 15) < pnl.Height - SystemInformation.HorizontalScrollBarHeight - 2)
            {
                vSb.Visible = false;
                vSb.Value = 0;
            }
            else
            {
                vSb.Visible = true;
            }
            return totalWidth;
        }

        /// <summary>
        /// Copies header fields from a file buffer into a Node, joining each pair of 32-bit halves
        /// into one 64-bit value; example: high 0x1 and low 0x20 give 0x100000020.
        /// </summary>
        private void FillNodeStruct(Node n, nodeTreeBuf ntb)
        {
            n.Bmem = ntb.bmem;
            n.Leaf = ntb.leaf;
            n.Nkb = ntb.nkb;
            n.Nkv = ntb.nkv;
            n.Numexc = ntb.numexc;
            n.Predsr = ((ulong)ntb.predsr2) << 32;
            n.Predsr += (ulong)ntb.predsr1;
            n.Sucesr = ((ulong)ntb.sucesr2) << 32;
            n.Sucesr += (ulong)ntb.sucesr1;
        }
    }

    /// <summary>
    /// One drawn tree entry: its file pointer and header fields, display flags and the layout
    /// values Nodes.Paint writes before calling Paint.
    /// </summary>
    public class Node
    {
        public System.Drawing.Size Size;
        public System.Drawing.Point Location;
        public System.Drawing.Color Color;
        public ulong Pointer;
        public int Level;

        public int Numexc;
        public ulong Predsr;
        /// <summary>
        /// Root, Leaf and Key are 0/1 flags; Paint and the tooltip only test for the value 1.
        /// </summary>
        public int Root;
        public int Leaf;
        public int Key;
        public ulong Sucesr;
        public int Nkv;
        public uint Nkb;
        public int Bmem;

        /// <summary>
        /// ItemNum is the shown number (0 hides it), Tick the length of the line drawn to the
        /// right, and XOffset/YOffset the scroll shifts added to Location.
        /// </summary>
        public int ItemNum;
        public int Tick;
        public bool OutTreeTick;
        public int XOffset;
        public int YOffset;
        public bool OutTree;
        public bool Big;
        public bool Selected;
        public ulong ParentPointer;
        /// <summary>
        /// Static, so they hold the position of whichever selected node painted last.
        /// </summary>
        static private int selectedX = 0;
        static private int selectedY = 0;

        static private Image rootImg;
        static private Image nodeImg;
        static private Image leafImg;
        static private Image yLeafImg;
        static private Image keyImg;
        /// <summary>
        /// One timer shared by all nodes; only the node last passed to Flash blinks.
        /// </summary>
        static public System.Windows.Forms.Timer t1 = new System.Windows.Forms.Timer();
        static private Node flashing;
        static Color color = Color.Blue;
        static Panel panel;
        static Font drawFont = new Font("Arial", 8);
        static SolidBrush drawBrush = new SolidBrush(Color.Black);


        /// <summary>
        /// Loads the shared icons on the first construction.
        /// </summary>
        public Node(ulong Pointer, int Level, ulong Parent)
        {
            Size = new System.Drawing.Size(20, 20);
            Color = System.Drawing.Color.Blue;

            this.Pointer = Pointer;
            this.ParentPointer = Parent;
            this.Level = Level;
            OutTree = false;

            if (rootImg == null)
                LoadImages();
        }

        /// <summary>
        /// Draws the icon chosen by level and flags, an olive, red or orange border, the right-hand
        /// tick line and the stub up to the connector.
        /// </summary>
        public void Paint(Graphics g, Panel pnl, int step)
        {
            Image img;
            Color col;
            int rootW = 0;
            int rootH = 0;
            Pen blackPen = new Pen(Color);
            Rectangle rect;

            if (panel == null)
                panel = pnl;
            rootW = Location.X + XOffset;
            rootH = Location.Y + YOffset;

            col = Color.Olive;

            // Later checks override earlier ones, so an out-of-tree icon wins over key, and key
            // over leaf.
            if (this.Level == 0)
                img = rootImg;
            else
            {
                img = nodeImg;
                if (ItemNum != 0 && Big)
                    g.DrawString(ItemNum.ToString(), pnl.Font, drawBrush, rootW, rootH + Size.Height + 1);
                if (Leaf == 1)
                    img = leafImg;
                if (Key == 1)
                    img = keyImg;
                if (OutTree)
                    img = yLeafImg;
            }

            g.DrawImage(img, rootW + 1, rootH + 1, Size.Width, Size.Height);

            blackPen.Color = col;
            // Selected nodes get a 3-pixel border, red or orange when out of tree; others a
            // 1-pixel olive or orange one.
            if (Selected)
            {
                selectedX = rootW;
                selectedY = rootH;
                blackPen.Width = 3;
                blackPen.Color = Color.Red;
                if (OutTree)
                    blackPen.Color = Color.Orange;
                rect = new Rectangle(rootW, rootH, Size.Width, Size.Height);
            }
            else
            {
                blackPen.Width = 1;
                if (OutTree)
                    blackPen.Color = Color.Orange;
                rect = new Rectangle(rootW, rootH, Size.Width, Size.Height);
            }
            g.DrawRectangle(blackPen, rect);

            blackPen.Color = col;
            if (this.Level > 0)
            {
                // The tick is skipped for key and out-of-tree nodes and for nodes marked by an
                // out-of-tree neighbour.
                if (Tick > 0 && this.Key != 1 && !OutTree && !OutTreeTick)
                {
                    blackPen.Width = 1;
                    g.DrawLine(blackPen,
                        rootW + Size.Width + 1,
                        rootH + (Size.Width / 2),
                        rootW + Size.Width + Tick,
                        rootH + (Size.Width / 2));
                }
                if (ItemNum > 0)
                {
                    if (Selected)
                    {
                        blackPen.Color = Color.Red;
                        blackPen.Width = 2;
                    }
                    // Both stub lengths end at the same height: a big icon's top is at row top, so
                    // 12 reaches row top - 12; a dot's top is 4 lower, so 16 also reaches row top
                    // - 12, one pixel below the connector.
                    int dy = Size.Height == 16 ? 12 : 16;
                    g.DrawLine(blackPen,
                        Location.X + XOffset + (Size.Height / 2),
                        rootH - 1,
                        Location.X + XOffset + (Size.Height / 2),
                        rootH - dy);
                }
            }
        }

        /// <summary>
        /// Builds a rounded outline from four quarter arcs, each in a box half the node's size, one
        /// per corner.
        /// </summary>
        private void DrawRectangle(Graphics g, int X, int Y)
        {
            Pen p = new Pen(Color.Red);
            p.Width = 3;

            int width = Size.Width;
            int height = Size.Height;

            System.Drawing.Drawing2D.GraphicsPath myPath = new System.Drawing.Drawing2D.GraphicsPath();
            myPath.StartFigure();
            myPath.AddArc(new Rectangle(X, Y, width / 2, height / 2), 180, 90);
            myPath.AddArc(new Rectangle(X + width / 2, Y, width / 2, height / 2), -90, 90);
            myPath.AddArc(new Rectangle(X + width / 2, Y + height / 2, width / 2, height / 2), 0, 90);
            myPath.AddArc(new Rectangle(X, Y + height / 2, width / 2, height / 2), 90, 90);
            myPath.CloseFigure();
            g.DrawPath(p, myPath);
            myPath.Dispose();
        }

        /// <summary>
        /// Makes this node the flashing one and starts or stops the 500 ms timer; the tick handler
        /// is attached on the first call only.
        /// </summary>
        public void Flash(bool State)
        {
            if (flashing == null)
            {
                t1.Tick += new EventHandler(TimerEventProcessor);
                t1.Interval = 500;
            }
            flashing = this;
            if (State)
                t1.Start();
            else
                t1.Stop();
        }

        /// <summary>
        /// Alternates the border between blue and red each tick, drawing directly on the stored
        /// panel.
        /// </summary>
        private static void TimerEventProcessor(Object myObject, EventArgs myEventArgs)
        {
            if (color == Color.Blue)
                color = Color.Red;
            else
                color = Color.Blue;

            Rectangle rect = new Rectangle(flashing.Location.X + flashing.XOffset,
                 flashing.Location.Y + flashing.YOffset, flashing.Size.Width, flashing.Size.Height);
            Graphics g;

            // Uses the panel remembered by the first Node.Paint call, so a node must have been
            // painted before flashing starts.
            g = panel.CreateGraphics();
            g.DrawRectangle(new Pen(color, 3), rect);
            g.Dispose();
        }

        /// <summary>
        /// Converts the icon resources to bitmaps once; every node shares them.
        /// </summary>
        public static void LoadImages()
        {
            rootImg = DrVeltalin.Properties.Resources.Tree.ToBitmap();
            nodeImg = DrVeltalin.Properties.Resources.Node.ToBitmap();
            leafImg = DrVeltalin.Properties.Resources.Leaf.ToBitmap();
            yLeafImg = DrVeltalin.Properties.Resources.YLeaf.ToBitmap();
            keyImg = DrVeltalin.Properties.Resources.Key.ToBitmap();
        }
    }
}
