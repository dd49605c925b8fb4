/*
 * Builds and queries an in-memory tree of a query execution plan, read row by row from a
 * VeltalinSqlDataReader. BuildTree turns each plan row into a PTree node and attaches it under its
 * parent with insert. Every supporting row (operators, field references, sort keys and similar)
 * goes onto the left or right PSupportList of the node it belongs to, through addSuppInfo. Once
 * all rows are read, replacePexprs passes expression strings from the leaves upward, and
 * formatSuppInfo measures the text with a Graphics from the target page. PNodeTypes maps the
 * server's node labels to integer codes, and maps codes back to display names and one-letter
 * mnemonics used by the other methods.
 */
using System;
using System.Text;
using System.Collections;
using Veltalin.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// One plan operator together with its two child operators and its two lists of supporting
    /// details. The root returned by BuildTree is the entry point for every later insert and
    /// addSuppInfo call, which search the tree from there by node id.
    /// </summary>
    public class PTree		
    {
        /** node type with one of the NT_ constants */
        internal int nodeType;
        /** node id is the table id in c-tree PQL. */
        internal int nodeID;
        /** parent id is the tables parent node, i.e. the table being joined too */
        internal int parentID;
        /// <summary>
        /// Cost and cardinality as read from columns 4 and 5 of the plan row; they are stored as
        /// given and returned by getCost and getCard.
        /// </summary>
        internal double cost;
        internal double card;
        /// <summary>
        /// Recomputed by insert: 0 for a leaf, one more than the larger child for two-input nodes,
        /// and the child's value for one-input nodes.
        /// </summary>
        internal int width;
        /// <summary>
        /// Counts to the left and right, recomputed by insert from the children; a new node starts
        /// at 1 on each side, and an absent child counts as -1 through lWidthOf and rWidthOf.
        /// </summary>
        internal int lWidth;
        internal int rWidth;
        /// <summary>
        /// The entry's isLSuppInfo chooses the list: left-side entries go here, others into
        /// rSuppList. The first entry becomes the list head and later ones are added to it.
        /// </summary>
        internal PSupportList lSuppList;
        internal PSupportList rSuppList;
        /// <summary>
        /// Ids of every supporting entry placed in lSuppList, including nested ones, so that a
        /// later row whose parent is one of those entries can be routed to this node.
        /// </summary>
        internal ArrayList lSuppNodeIDs;
        internal ArrayList rSuppNodeIDs;
        /// <summary>
        /// Input operators: one-input nodes use only lchild, while nodes for which hasRChildF is
        /// true use both.
        /// </summary>
        internal PTree lchild;
        internal PTree rchild;
	    public PTree()
	    {
	    }
        /// <summary>
        /// Creates an unattached node with no details. Width 0 marks a leaf until insert gives it
        /// children, and the id lists start empty so that addSuppInfo can call Contains on them at
        /// once.
        /// </summary>
        internal PTree(int nodeType, int nodeID, int parentID, double cost, double card)
        {
            this.nodeType = nodeType;
            this.nodeID = nodeID;
            this.parentID = parentID;
            this.cost = cost;
            this.card = card;
            width = 0;
            lWidth = 1;
            rWidth = 1;
            lSuppList = null;
            rSuppList = null;
            lSuppNodeIDs = new ArrayList();
            rSuppNodeIDs = new ArrayList();
            lchild = null;
            rchild = null;
        }
        internal PTree lchildF()
        {
            return lchild;
        }
        internal PTree rchildF()
        {
            return rchild;
        }
        /// <summary>
        /// Columns read per row are 0 type label, 1 node id, 2 parent id, 3 supporting flag, 4
        /// cost, 5 cardinality, 6 text and 7 child number. Any exception not caught inside the loop
        /// ends reading and returns the tree built so far, which is null when no plan row was read.
        /// </summary>
        public static PTree BuildTree(ServerConnection sql, VeltalinSqlDataReader rdr, TabPage page)
        {
            PTree ptreeParent = null;
            try
            {
                int rdr_nodeType = 0;
                int nodeId = 0;
                int parentId = 0;
                string isSuppInfo = "";
                bool isSupportingInfo;
                double cost = 0, card = 0;
                PTree curNode = null;
                while (rdr.Read())
                {
                    // A VeltalinSqlException here shows a message but leaves the variables holding
                    // the previous row's values, so the row is still processed with those values.
                    try
                    {
                        rdr_nodeType = PNodeTypes.getNodeType(rdr.GetString(0));
                        nodeId = rdr.GetInt32(1);
                        parentId = rdr.GetInt32(2);
                        isSuppInfo = rdr.GetString(3);
                        cost = rdr.GetFloat(4);
                        card = rdr.GetFloat(5);
                    }
                    catch (VeltalinSqlException exCol) { ShowException(exCol); };
                    // Only the exact string "Y" marks a supporting row; anything else, including
                    // null, makes the row a plan node.
                    isSupportingInfo = isSuppInfo != null && isSuppInfo == "Y";
                    String rdr_text;

                    // Unknown labels are dropped unless the text column is "*", in which case the
                    // row is kept as a constant; for example, a row with an empty label and text
                    // "*" becomes NT_CONST.
                    if (rdr_nodeType == PNodeTypes.NT_UNKNOWN)
                    {
                        rdr_text = "";
                        try { rdr_text = rdr.GetString(6); }
                        catch (VeltalinSqlException exCol) { ShowException(exCol); }
                        if (rdr_text != null && rdr_text == "*")
                            rdr_nodeType = PNodeTypes.NT_CONST;
                        else
                            continue;
                    }
                    // The first plan row becomes the root and every later one is placed through
                    // the root, so a node's parent row must come before it.
                    if (!isSupportingInfo)
                    {
                        curNode = new PTree(rdr_nodeType, nodeId, parentId, cost, card);
                        if (ptreeParent != null)
                        {
                            ptreeParent.insert(curNode);
                        }
                        else
                        {
                            ptreeParent = curNode;
                        }
                        // Scan nodes also carry their own text as a detail. Passing nodeId as the
                        // parent id makes addSuppInfo attach it to the node just inserted.
                        switch (rdr_nodeType)
                        {
                            case PNodeTypes.NT_TBL_SCAN:
                            case PNodeTypes.NT_REMT_SCAN:
                            case PNodeTypes.NT_IDX_SCAN:
                                // This read is outside the inner try, so a failure here goes to
                                // the outer catch and stops the build.
                                int index = rdr.GetInt32(7);
                                try
                                {
                                    ptreeParent.addSuppInfo(new PSupportList(
                                            rdr_nodeType, nodeId, rdr.GetString(6)),
                                            nodeId, index);
                                }
                                catch (VeltalinSqlException exCol) { ShowException(exCol); }
                                break;
                        }
                    }
                    else
                    {
                        // Supporting rows that arrive before any plan row have nowhere to go and
                        // are skipped.
                        if (ptreeParent != null)
                        {
                            String text = "";
                            try { text = rdr.GetString(6); }
                            catch (VeltalinSqlException exCol) { ShowException(exCol); }
                            int childNum = rdr.GetInt32(7);

                            // The label decides which PSupportList subclass holds the entry.
                            // parentId may name either a plan node or an earlier supporting entry,
                            // and childNum gives the entry's position under that parent.
                            switch (rdr_nodeType)
                            {
                                case PNodeTypes.NT_PEXPR:
                                case PNodeTypes.NT_FLDREF:
                                    ptreeParent.addSuppInfo(new PProjectSupportList(
                                                rdr_nodeType, nodeId, text),
                                            parentId, childNum);
                                    break;

                                case PNodeTypes.NT_SORT_BY:
                                    ptreeParent.addSuppInfo(new PSortBySupportList(rdr_nodeType,
                                            nodeId, text), parentId, childNum);
                                    break;

                                case PNodeTypes.NT_LOGOP:
                                case PNodeTypes.NT_RELOP:
                                case PNodeTypes.NT_ARITHOP:
                                case PNodeTypes.NT_JN_OP:
                                    ptreeParent.addSuppInfo(new POpSupportList(rdr_nodeType,
                                            nodeId, text), parentId, childNum);
                                    break;

                                case PNodeTypes.NT_FNOP:
                                case PNodeTypes.NT_SFN:
                                    ptreeParent.addSuppInfo(new PSfnSupportList(rdr_nodeType,
                                            nodeId, text), parentId, childNum);
                                    break;

                                case PNodeTypes.NT_DIDX_PEXPRIDX:
                                case PNodeTypes.NT_DIDX_PEXPRS:
                                case PNodeTypes.NT_DIDX_FLDIDS:
                                    ptreeParent.addSuppInfo(new PDIDXSupportList(rdr_nodeType,
                                            nodeId, text), parentId, childNum);
                                    break;

                                case PNodeTypes.NT_PF_FLDREF:
                                case PNodeTypes.NT_PF_OP:
                                case PNodeTypes.NT_PF_VALUE:
                                case PNodeTypes.NT_PF_SFN:
                                    ptreeParent.addSuppInfo(new PPFSupportList(rdr_nodeType,
                                            nodeId, text), parentId, childNum);
                                    break;

                                // Labels with no special subclass, including constants turned from
                                // "*" above, use the base PSupportList.
                                default:
                                    ptreeParent.addSuppInfo(new PSupportList(rdr_nodeType,
                                            nodeId, text), parentId, childNum);
                                    break;
                            }
                        }
                    }
                }

                // Expression strings are substituted before measuring, since formatSuppInfo sizes
                // the final text.
                if (ptreeParent != null)
                {
                    ptreeParent.replacePexprs();
                    // A temporary Graphics from the page is used to measure text and is released
                    // right after.
                    Graphics g = page.CreateGraphics();
                    ptreeParent.formatSuppInfo(g);
                    g.Dispose();

                }
            }
            catch (Exception)
            {
            }
            return ptreeParent;
        }
        /// <summary>
        /// Walks the tree in pre-order: each node's left list and then its right list format
        /// themselves with g, and then the walk recurses into lchild and rchild.
        /// </summary>
        protected void formatSuppInfo(Graphics g)
        {
            g.ScaleTransform(1, 1);

            if (lSuppList != null)
            {
                lSuppList.formatSuppInfo(lSuppList, g);
            }
            if (rSuppList != null)
            {
                rSuppList.formatSuppInfo(rSuppList, g);
            }

            if (lchild != null)
            {
                lchild.formatSuppInfo(g);
            }
            if (rchild != null)
            {
                rchild.formatSuppInfo(g);
            }
        }
        /// <summary>
        /// Draws both detail lists at the same x and y and returns the wider result; for example,
        /// widths 120 and 80 give 120. The locals shadow the node's width and rWidth fields, which
        /// stay unchanged.
        /// </summary>
        internal int drawSuppInfo(Graphics g, int x, int y)
        {
            int width = 0;
            int rWidth = 0;

            if (lSuppList != null)
            {
                width = lSuppList.drawSuppInfo(g, x, y, true);
            }
            if (rSuppList != null)
            {
                rWidth = rSuppList.drawSuppInfo(g, x, y, false);
            }
            return (width > rWidth ? width : rWidth);
        }
        /// <summary>
        /// Post-order pass: the children's returned arrays are concatenated, left before right,
        /// into lexprs, and both detail lists of this node receive lexprs for substitution. What
        /// goes to the parent depends on the type: PROJECT and REMOTE SCAN pass their right list's
        /// result, and DYNAMIC INDEX passes its left list's result, each falling back to the
        /// children's array when that result is null. All other types pass the children's array
        /// through unchanged.
        /// </summary>
        protected String[] replacePexprs()
        {
            String[] lexprs = null;
            String[] rexprs = null;
            String[] sfnexprs = null;

            if (lchild != null)
            {
                lexprs = lchild.replacePexprs();
            }
            if (rchild != null)
            {
                // The right child's array is appended after the left child's, so the combined
                // order follows the children.
                lexprs = PSupportList.concat(lexprs, rchild.replacePexprs());
            }
            if (lSuppList != null)
            {
                sfnexprs = lSuppList.replacePexprs(lSuppList, lexprs);
            }
            if (rSuppList != null)
            {
                rexprs = rSuppList.replacePexprs(rSuppList, lexprs);
            }

            switch (nodeType)
            {
                case PNodeTypes.NT_PROJECT:
                case PNodeTypes.NT_REMT_SCAN:
                    return (rexprs != null ? rexprs : lexprs);

                case PNodeTypes.NT_DIDX:
                    return (sfnexprs != null ? sfnexprs : lexprs);

                default:
                    return lexprs;
            }

        }
        /// <summary>
        /// Places node below this one by matching node.parentID to nodeID. When this node is the
        /// parent, a two-input node fills lchild first and then rchild, while other nodes take it
        /// as lchild. Otherwise the search goes into rchild once a two-input node has one, and into
        /// lchild in every other case, so all rows of a left subtree must arrive before the right
        /// child's row.
        /// </summary>
        internal void insert(PTree node)
        {
            bool hasRChild = hasRChildF();

            if (nodeID == node.parentID)
            {
                if (hasRChild && lchild != null)
                {
                    rchild = node;
                }
                else
                {
                    lchild = node;
                }
            }
            else if (hasRChild && rchild != null)
            {
                rchild.insert(node);
            }
            else
            {
                lchild.insert(node);
            }

            // Recomputed on every node along the insertion path as the recursion unwinds. For
            // example, a join whose two children are leaves gets max(0, 0) + 1 = 1. Before its
            // right child arrives, widthOf returns -1 for that child and the result is max(0, -1)
            // + 1 = 1.
            width = (hasRChild ?
                Math.Max(widthOf(lchild), widthOf(rchild)) + 1
                : widthOf(lchild));

            // A two-input node sums each child's own left and right counts, so a join over two new
            // leaves gets lWidth 1 + 1 = 2 and rWidth 2. A one-input node copies its child's
            // counts.
            if (hasRChild)
            {
                lWidth = lWidthOf(lchild) + rWidthOf(lchild);
                rWidth = lWidthOf(rchild) + rWidthOf(rchild);
            }
            else
            {
                lWidth = lWidthOf(lchild);
                rWidth = rWidthOf(lchild);
            }
        }
        /// <summary>
        /// True for join and the set operators, which take two inputs; insert and the width fields
        /// rely on this to decide whether rchild is used.
        /// </summary>
        internal bool hasRChildF()
        {
            switch (nodeType)
            {
                case PNodeTypes.NT_JOIN:
                case PNodeTypes.NT_UNION:
                case PNodeTypes.NT_INTERSECT:
                case PNodeTypes.NT_MINUS:
                case PNodeTypes.NT_TID_UNION:
                case PNodeTypes.NT_TID_INTER:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// An absent child counts as -1, so taking the max with an existing child's width picks the
        /// child.
        /// </summary>
        protected static int widthOf(PTree node)
        {
            return (node != null ? node.width : -1);
        }
        internal static int lWidthOf(PTree node)
        {
            return (node != null ? node.lWidth : -1);
        }
        internal static int rWidthOf(PTree node)
        {
            return (node != null ? node.rWidth : -1);
        }
        internal int getType() { return nodeType; }
        internal double getCost() { return cost; }
        internal double getCard() { return card; }
        /// <summary>
        /// Returns true once suppNode has been placed at this node or below it. A match on nodeID
        /// puts the entry directly into the left or right list. A match on an id already recorded
        /// in a list nests the entry there through addChild at position childNum, and appends it to
        /// the list when addChild returns false. The new entry's id is recorded in either case, so
        /// that its own children can find it. If nothing matches here, the left subtree is tried
        /// before the right.
        /// </summary>
        internal bool addSuppInfo(PSupportList suppNode, int parentID, int childNum)
        {
            // A hack for c-tree PQL, since I didn't test for it when imlemented it.
            int parentID2 = parentID;
            if (nodeID == parentID)
            {
                if (suppNode.isLSuppInfo())
                {
                    if (lSuppList != null)
                    {
                        lSuppList.add(suppNode);
                    }
                    else
                    {
                        lSuppList = suppNode;
                    }
                    lSuppNodeIDs.Add(suppNode.getNodeID());
                }
                else
                {
                    if (rSuppList != null)
                    {
                        rSuppList.add(suppNode);
                    }
                    else
                    {
                        rSuppList = suppNode;
                    }

                    rSuppNodeIDs.Add(suppNode.getNodeID());
                }
            }
            else if (lSuppNodeIDs.Contains(parentID2))
            {
                if (!lSuppList.addChild(suppNode, parentID, childNum))
                {
                    lSuppList.add(suppNode);
                }
                lSuppNodeIDs.Add(suppNode.getNodeID());
            }
            else if (rSuppNodeIDs.Contains(parentID2))
            {
                if (!rSuppList.addChild(suppNode, parentID, childNum))
                {
                    rSuppList.add(suppNode);
                }
                rSuppNodeIDs.Add(suppNode.getNodeID());
            }
            else
            {
                bool addStatus = false;
                if (lchild != null)
                {
                    addStatus = lchild.addSuppInfo(suppNode, parentID, childNum);
                }
                if (!addStatus && rchild != null)
                {
                    addStatus = rchild.addSuppInfo(suppNode, parentID, childNum);
                }
                return addStatus;
            }

            return true;
        }
        /// <summary>
        /// Returns the tooltip lines: the right list for project, restrict, scans and dynamic
        /// index; the left list for sort and hash; both lists, left first, for joins. It returns
        /// null for set operators, for other types, or when the chosen list is absent.
        /// </summary>
        internal String[] getToolTipText()
        {
            switch (nodeType)
            {
                case PNodeTypes.NT_PROJECT:
                case PNodeTypes.NT_RESTRICT:
                case PNodeTypes.NT_TBL_SCAN:
                case PNodeTypes.NT_REMT_SCAN:
                case PNodeTypes.NT_IDX_SCAN:
                case PNodeTypes.NT_DIDX:
                    return (rSuppList != null ?
                            rSuppList.getSuppInfo(rSuppList) : null);

                case PNodeTypes.NT_JOIN:
                    String[] retVal = null;
                    if (lSuppList == null)
                    {
                        retVal = (rSuppList != null ?
                                rSuppList.getSuppInfo(rSuppList) : null);
                    }
                    else
                    {
                        if (rSuppList == null)
                        {
                            retVal = (lSuppList != null ?
                                    lSuppList.getSuppInfo(lSuppList) : null);
                        }
                        else
                        {
                            retVal = PSupportList.concat(
                                     lSuppList.getSuppInfo(lSuppList),
                                     rSuppList.getSuppInfo(rSuppList));
                        }
                    }
                    return retVal;

                case PNodeTypes.NT_SORT:
                case PNodeTypes.NT_HASH:
                    return (lSuppList != null ?
                            lSuppList.getSuppInfo(lSuppList) : null);

                case PNodeTypes.NT_UNION:
                case PNodeTypes.NT_INTERSECT:
                case PNodeTypes.NT_MINUS:
                case PNodeTypes.NT_TID_UNION:
                case PNodeTypes.NT_TID_INTER:
                    return null;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Upper-case label for a plan node type; types not listed fall back to the numeric code as
        /// text, for example "16" for a constant.
        /// </summary>
        internal String getTypeStr()
        {
            switch (nodeType)
            {
                case PNodeTypes.NT_PROJECT:
                    return "PROJECT";

                case PNodeTypes.NT_RESTRICT:
                    return "RESTRICT";

                case PNodeTypes.NT_JOIN:
                    return "JOIN";

                case PNodeTypes.NT_TBL_SCAN:
                    return "TABLE SCAN";

                case PNodeTypes.NT_REMT_SCAN:
                    return "REMOTE TABLE SCAN";

                case PNodeTypes.NT_IDX_SCAN:
                    return "INDEX SCAN";

                case PNodeTypes.NT_SORT:
                    return "SORT";

                case PNodeTypes.NT_HASH:
                    return "HASH";

                case PNodeTypes.NT_DIDX:
                    return "DYNAMIC INDEX";

                case PNodeTypes.NT_UNION:
                    return "UNION";

                case PNodeTypes.NT_TID_UNION:
                    return "TID UNION";

                case PNodeTypes.NT_INTERSECT:
                    return "INTERSECT";

                case PNodeTypes.NT_TID_INTER:
                    return "TID INTERSECT";

                case PNodeTypes.NT_MINUS:
                    return "MINUS";

                default:
                    return nodeType.ToString();
            }
        }
        /// <summary>
        /// Used for column read errors inside BuildTree, after which reading continues.
        /// </summary>
        public static void ShowException(VeltalinSqlException e)
        {
            MessageBox.Show("Error : " + e.ErrorNumber + "\n\nMessage : " + e.ErrorMessage, "Error");
        }
    }
    /// <summary>
    /// Integer codes for plan and supporting node types; PTree switches on them, and they are
    /// passed to the PSupportList constructors.
    /// </summary>
    class PNodeTypes
    {
        internal const int NT_UNKNOWN = 0;
        internal const int NT_PROJECT = 1;
        internal const int NT_RESTRICT = 2;
        internal const int NT_JOIN = 3;
        internal const int NT_TBL_SCAN = 4;
        internal const int NT_REMT_SCAN = 5;
        internal const int NT_IDX_SCAN = 6;
        internal const int NT_SORT = 7;
        internal const int NT_DIDX = 8;
        internal const int NT_UNION = 9;
        internal const int NT_INTERSECT = 10;
        internal const int NT_MINUS = 11;
        internal const int NT_LOGOP = 12;
        internal const int NT_RELOP = 13;
        internal const int NT_ARITHOP = 14;
        internal const int NT_FNOP = 15;
        internal const int NT_CONST = 16;
        internal const int NT_PARAM = 17;
        internal const int NT_PEXPR = 18;
        internal const int NT_SFN = 19;
        internal const int NT_DBTBL = 20;
        internal const int NT_GRP_BY = 21;
        internal const int NT_DIDX_PEXPRIDX = 22;
        internal const int NT_IXOP = 23;
        internal const int NT_DIDX_PEXPRS = 24;
        internal const int NT_FLDREF = 25;
        internal const int NT_DIDX_FLDIDS = 26;
        internal const int NT_FLDID = 27;
        internal const int NT_PF_FLDREF = 28;
        internal const int NT_PF_OP = 29;
        internal const int NT_PF_VALUE = 30;
        internal const int NT_PF_SFN = 31;
        internal const int NT_JN_TYPE = 32;
        internal const int NT_JN_COND = 33;
        internal const int NT_JN_OP = 34;
        internal const int NT_JN_OPT = 35;
        internal const int NT_EXPR = 37;
        internal const int NT_SORT_BY = 38;
        internal const int NT_TID_NODE = 39;
        internal const int NT_TID_UNION = 40;
        internal const int NT_TID_INTER = 41;
        internal const int NT_DELETE = 42;
        internal const int NT_INSERT = 43;
        internal const int NT_SELECT = 44;
        internal const int NT_UPDATE = 45;
        internal const int NT_CRTBL = 46;
        internal const int NT_FLD_NAME = 47;
        internal const int NT_OP = 48;
        internal const int NT_CONSTANT = 49;
        internal const int NT_TREEID_PENUM = 50;
        internal const int NT_DISTINCT = 51;

        internal const int NT_SORT_EXPR = 52;
        internal const int NT_SORT_DESC = 53;

        internal const int NT_HASH = 54;

        /// <summary>
        /// The label is lower-cased before matching, so case is ignored. Labels starting with "sort
        /// in temp" or "hash" are matched by prefix before the exact table, so extra text after
        /// them still gives NT_SORT or NT_HASH. Null, empty and unlisted labels give NT_UNKNOWN,
        /// which BuildTree drops unless the text is "*".
        /// </summary>
        internal static int getNodeType(String nodeType)
        {
            if (nodeType == null || nodeType == "")
            {
                return NT_UNKNOWN;
            }

            if (nodeType.ToLower().StartsWith("sort in temp")) return NT_SORT;
            if (nodeType.ToLower().StartsWith("hash")) return NT_HASH;
            switch (nodeType.ToLower())
            {
                case "project":
                    return NT_PROJECT;

                case "restrict":
                    return NT_RESTRICT;

                case "join":
                    return NT_JOIN;

                case "table scan":
                    return NT_TBL_SCAN;

                case "remote table scan":
                    return NT_REMT_SCAN;

                case "index scan":
                    return NT_IDX_SCAN;

                case "index scan of dyn. index":
                    return NT_DIDX;


                case "union":
                    return NT_UNION;

                case "intersect":
                    return NT_INTERSECT;

                case "minus":
                    return NT_MINUS;

                case "logical operator":
                    return NT_LOGOP;

                case "relational operator":
                    return NT_RELOP;

                case "arithmetic operator":
                    return NT_ARITHOP;

                case "functional operator":
                    return NT_FNOP;

                case "field referred":
                    return NT_FLDREF;

                case "const":
                    return NT_CONST;

                case "param":
                    return NT_PARAM;

                case "pexpr":
                    return NT_PEXPR;

                // Both labels share one code.
                case "sfn":
                case "udf":
                    return NT_SFN;

                case "dyn. idx on pexprs":
                    return NT_DIDX_PEXPRIDX;

                case "pexprs":
                    return NT_DIDX_PEXPRS;

                case "fldids":
                    return NT_DIDX_FLDIDS;

                case "fldid":
                    return NT_FLDID;

                case "pf_fldref":
                    return NT_PF_FLDREF;

                case "pf_operator":
                    return NT_PF_OP;

                case "pf_value":
                    return NT_PF_VALUE;

                case "pf_sfn":
                    return NT_PF_SFN;

                case "join type":
                    return NT_JN_TYPE;

                case "join condn":
                    return NT_JN_COND;

                case "join operator":
                    return NT_JN_OP;

                case "sort by":
                    return NT_SORT_BY;

                case "tidunion":
                    return NT_TID_UNION;

                case "tidinter":
                    return NT_TID_INTER;

                case "group by":
                    return NT_GRP_BY;

                case "distinct":
                    return NT_DISTINCT;

                case "desc":
                    return NT_SORT_DESC;

                default:
                    return NT_UNKNOWN;
            }
        }

        /// <summary>
        /// Title-case names for plan node types; sort and hash share "Sort", and every other code
        /// gives "Unknown".
        /// </summary>
        internal static String getNodeType(int nodeType)
        {
            switch (nodeType)
            {
                case NT_PROJECT:
                    return "Project";

                case NT_RESTRICT:
                    return "Restrict";

                case NT_JOIN:
                    return "Join";

                case NT_SORT:
                case NT_HASH:
                    return "Sort";

                case NT_TBL_SCAN:
                    return "Table Scan";

                case NT_REMT_SCAN:
                    return "Remote Scan";

                case NT_IDX_SCAN:
                    return "Index Scan";

                case NT_DIDX:
                    return "DIDX";

                case NT_UNION:
                    return "Union";

                case NT_TID_UNION:
                    return "Tid Union";

                case NT_INTERSECT:
                    return "Intersect";

                case NT_TID_INTER:
                    return "Tid Intersect";

                case NT_MINUS:
                    return "Minus";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// One-character tag per plan node type; union and TID union share 'n', and any other code
        /// returns the null character.
        /// </summary>
        internal static char getMnemonic(int nodeType)
        {
            switch (nodeType)
            {
                case NT_PROJECT:
                    return 'P';

                case NT_RESTRICT:
                    return 'c';

                case NT_JOIN:
                    return 'J';

                case NT_SORT:
                case NT_HASH:
                    return 'o';

                case NT_TBL_SCAN:
                    return 'T';

                case NT_REMT_SCAN:
                    return 'e';

                case NT_IDX_SCAN:
                    return 'x';

                case NT_DIDX:
                    return 'D';

                case NT_UNION:
                    return 'n';

                case NT_TID_UNION:
                    return 'n';

                case NT_INTERSECT:
                    return 'I';

                case NT_TID_INTER:
                    return 'i';

                case NT_MINUS:
                    return 'M';

                default:
                    return '\0';
            }
        }

    }
}
