/*
 * Turn parsed statement nodes into display strings. Most PSupportList subclasses collect child
 * nodes through addChild, which passes each request along the circular next chain until the node
 * whose nodeID equals parentID accepts it; the predicate list instead folds postfix nodes on a
 * private stack through addNode. getSuppNode then renders a node as an array of strings, with each
 * subclass using its own format. replaceNode first pushes replacement expressions down through
 * replacePexprs on the child lists, then renders again. Projection lists keep their pending line
 * text in static fields, so every instance shares that state.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Data.SqlTypes ;
using Veltalin.Data.SqlClient;

namespace veltalinSqlExplorer
{
    /// <summary>
    /// Binary operator node. Its left and right operands are separate child lists, and the sign of
    /// childNum decides which side a new child joins.
    /// </summary>
    class POpSupportList : PSupportList
    {
        //-------------------------
        protected PSupportList lexpr;
        /// <summary>
        /// Both operand lists start null and stay null until a child arrives. getSuppNode yields
        /// nothing while either side is still empty.
        /// </summary>
        protected PSupportList rexpr;

        //------------------------
        //Constructor
        internal POpSupportList(int nodeType, int nodeID, string suppInfo) : base(nodeType, nodeID, suppInfo)
        {
            lexpr = null;
            rexpr = null;
        }

        //-------------------
        //Utility Methods
        internal override bool addChild(PSupportList child, int parentID, int childNum, PSupportList listHead)
        {
            // Not the target: search the left operand, then the right only if the left did not
            // accept, then move along the chain. The walk stops at listHead, so the circular list
            // is visited once.
            if (nodeID != parentID)
            {
                bool retVal = false;
                if (lexpr != null)
                    retVal = lexpr.addChild(child, parentID, childNum);
                retVal = !retVal && rexpr != null ? rexpr.addChild(child, parentID, childNum) : retVal;

                if (retVal || next == listHead)
                    return retVal;
                return next.addChild(child, parentID, childNum, listHead);
            }

            // A negative childNum selects the left operand, and zero or positive selects the
            // right. A side that already holds a list gets the child appended with add.
            if (childNum < 0)
            {
                //Adding to the left side of the operator
                if (lexpr == null)
                    lexpr = child;
                else
                    lexpr.add(child);
            }
            else
            {
                //Adding to the right side of the operator
                if (rexpr == null)
                    rexpr = child;
                else
                    rexpr.add(child);
            }
            return true;

        }

        internal override string[] getSuppNode(PSupportList listHead, bool onePerLine)
        {
            // An operator with a missing side renders as null rather than as half an expression.
            if (lexpr == null || rexpr == null)
                return null;

            // Each side is joined with commas inside its own parentheses. For example, lexprs
            // {"a"}, rexprs {"b","c"} and suppInfo "=" give "((a) = (b, c))".
            string retVal = "((";
            string[] lexprs = lexpr.getSuppInfo(lexpr, true);
            string[] rexprs = rexpr.getSuppInfo(rexpr, true);

            for (int i = 0; i < lexprs.Length; i++)
            {
                if (i != 0)
                    retVal += ", ";
                retVal += lexprs[i];
            }

            retVal += ") " + suppInfo + " (";

            for (int i = 0; i < rexprs.Length; i++)
            {
                if (i != 0)
                    retVal += ", ";
                retVal += rexprs[i];
            }
            retVal += "))";

            return new string[1] {retVal};

        }

        internal override string[] replaceNode(PSupportList listHead, string[] pexprs)
        {
            // Replacement runs on both operands before rendering, so the returned string reflects
            // the substituted expressions.
            if (lexpr != null)
                lexpr.replacePexprs(lexpr, pexprs);
            
            if (rexpr != null)
                rexpr.replacePexprs(rexpr, pexprs);
            
            return getSuppNode(this, true);
        }

    }

    /// <summary>
    /// Function call node: suppInfo is the function name and args is a circular list of argument
    /// nodes.
    /// </summary>
    class PSfnSupportList : PSupportList
    {
        //---------------
        protected PSupportList args;

        //-------------
        //Constructor
        internal PSfnSupportList(int nodeType, int nodeID, string suppInfo) : base(nodeType, nodeID, suppInfo)
        {
            args = null;
        }

        //-------------------
        //Utility Methods
        internal override bool addChild(PSupportList child, int parentID, int childNum, PSupportList listHead)
        {
            // On the matching node, the child becomes the first argument or is appended after the
            // existing ones, so argument order follows the order of addChild calls.
            if (nodeID == parentID)
            {
                if (args != null)
                    args.add(child);
                else
                    args = child;
                return true;
            }
            else
            {
                if (args != null)
                {
                    // Search nodes nested inside the argument list before moving on to the next
                    // sibling. args is passed as the head so that walk stops after one lap.
                    bool retVal = args.addChild(child, parentID, childNum, args);
                    if (retVal)
                        return true;
                }

                if (next == listHead)
                    return false;
                else
                    return next.addChild(child, parentID, childNum, listHead);
            }
        }

        internal override string[] getSuppNode(PSupportList listHead, bool onePerLine)
        {
            string retVal = suppInfo + "(";

            if (args != null)
            {
                PSupportList node = args;
                // Walk the circular argument list exactly once, rendering each node on its own. A
                // comma goes before every string except the first string of the first node, so
                // name "SUBSTR" with arguments giving "x" and "1" becomes "SUBSTR(x, 1)".
                do
                {
                    string[] exprs = node.getSuppNode(node, true);
                    for (int i = 0; i < exprs.Length; i++)
                    {
                        if (node != args || i != 0)
                            retVal += ", ";
                        retVal += exprs[i];
                    }
                    node = node.next;
                } while (node != args);
            }

            retVal += ")";

            return new string[1] { retVal };

        }

        internal override string[] replaceNode(PSupportList listHead, string[] pexprs)
        {

            if (args != null)
                args.replacePexprs(args, pexprs);

            return getSuppNode(this, true);
        }

    }

    /// <summary>
    /// Index-style node holding two child lists: expressions (nodeType 18) and field IDs (nodeType
    /// 27).
    /// </summary>
    class PDIDXSupportList : PSupportList
    {
        protected PSupportList pexprs;
        protected PSupportList fldids;
        //---------------
        //Constructor
        internal PDIDXSupportList(int nodeType, int nodeID, string suppInfo) : base(nodeType, nodeID, suppInfo)
        {
            pexprs = null;
            fldids = null;
        }

        //-------------------
        //Utility Methods
        internal override bool addChild(PSupportList child, int parentID, int childNum, PSupportList listHead)
        {
            if (nodeID != parentID)
            {
                if (next == listHead)
                    return false;
                else
                    return next.addChild(child, parentID, childNum, listHead);
            }

            // Only the two recognised child types are accepted. Any other type returns false at
            // the matching node without trying later siblings.
            if (child.nodeType == 18 ) //Project Expr
            {
                if (pexprs != null)
                    pexprs.add(child);
                else
                    pexprs = child;
                return true;
            }
            else
                if (child.nodeType == 27) // FIELD ID for Functional Index Expr
                {
                    if (fldids != null)
                        fldids.add(child);
                    else
                        fldids = child;
                    return true;
                }
                else
                    return false;
        }

        internal override string[] getSuppNode(PSupportList listHead, bool onePerLine)
        {
            if (pexprs == null)
                return null;
            string[] retVal = null;

            // For nodeType 22 the result is suppInfo followed by the expression strings, with no
            // field IDs.
            if (nodeType == 22)
                return concat(new string[1] { suppInfo }, pexprs.getSuppInfo(pexprs, onePerLine));

            string[] exprs = pexprs.getSuppInfo(pexprs,true);  //Get the Expressions to be indexed.
            // Field IDs come from the next node in the chain, not from this one. That node has to
            // be a PDIDXSupportList with fldids set, giving at least as many strings as exprs.
            // Entries pair by position, so {"a+b"} with {"3"} gives "a+b : 3".
            string[] fids = (next as PDIDXSupportList).fldids.getSuppInfo((next as PDIDXSupportList).fldids, true);

            retVal = new string[exprs.Length];
            for (int i = 0; i < retVal.Length; i++)
                retVal[i] = exprs[i] + " : " + fids[i];
            return retVal;
        }

        internal override string[] replaceNode(PSupportList listHead, string[] pexprs)
        {
            if (this.pexprs != null)
                this.pexprs.replacePexprs(this.pexprs, pexprs);
            if (fldids != null)
                fldids.replacePexprs(fldids, pexprs);

            // Non-22 nodes return the replaced expressions themselves, without the field ID
            // pairing that getSuppNode adds.
            if (nodeType != 22)
            {
                if (this.pexprs != null)
                    return this.pexprs.getSuppInfo(this.pexprs, true);
            }
            return null;  //There should not be anything to be replaced for TABLE OPTION. So return null
        }
    }

    /// <summary>
    /// Predicate node built from postfix input. Operands are pushed, and each operator node pops
    /// its operands and pushes the combined text, so the top of the stack holds the predicate built
    /// so far.
    /// </summary>
    class PPFSupportList : PSupportList //Predicate factor support list
    {
        //Stack implementation of a list.
        protected PPFStackNode top;

        //Constructor
        internal PPFSupportList(int nodeType, int nodeID, string suppInfo) : base (nodeType, nodeID, suppInfo)
        {
            // The stack starts with one entry holding this node's own suppInfo, which sits beneath
            // everything pushed later.
            top = new PPFStackNode(suppInfo);
        }

        //-------------------------
        //Utility Methods
        internal override bool addNode(PSupportList node)
        {
            // Nodes of other types fall back to the base list behaviour; only predicate nodes
            // touch the stack.
            if ((node is PPFSupportList) == false)
                return base.addNode(node);

            if (node.nodeType == 29) //OP nodes
            {
                // Operator names are compared in lower case, so "IS NULL" and "is null" take the
                // same branch. This unary form pops one operand.
                if (node.suppInfo.ToLower() == "is null" || node.suppInfo.ToLower() == "is not null")
                {
                    PPFStackNode pred = pop();
                    string newPF = "(" + pred.pfNodeInfo + " " +  node.suppInfo + ")";
                    push(new PPFStackNode(newPF));
                }
                else if (node.suppInfo.ToLower() == "between" || node.suppInfo.ToLower() == "not between")
                {
                    //Two predicates following the predicate factors
                    PPFStackNode upper = pop();
                    // BETWEEN pops the upper bound first, then the lower bound, then the tested
                    // value. For example, a stack of "10", "1", "x" from the top down gives "(x
                    // between [1, 10])".
                    PPFStackNode lower = pop();
                    PPFStackNode pred = pop();

                    string newPF = "(" + pred.pfNodeInfo + " " + node.suppInfo + " [" + lower.pfNodeInfo + ", " + upper.pfNodeInfo + "])";
                    push(new PPFStackNode(newPF));
                }
                else if (node.suppInfo.ToLower() == "in" || node.suppInfo.ToLower() == "not in")
                {
                    // The top entry holds the item count. The tested value is popped next, then
                    // that many items, appended in pop order. For example, "2", "col", "5", "7"
                    // from the top down with "in" gives "(col in (5, 7))".
                    int cnt = Convert.ToInt32(pop().pfNodeInfo);

                    PPFStackNode pred = pop();
                    string newPF = "(" + pred.pfNodeInfo + " " + node.suppInfo + " (";

                    for (int i = 0; i < cnt; i++)
                    {
                        PPFStackNode itm = pop();
                        if (i == 0)
                        {
                            newPF = newPF + itm.pfNodeInfo;
                        }
                        else
                        {
                            newPF = newPF + ", " + itm.pfNodeInfo;
                        }
                    }
                    newPF = newPF + "))";
                    push(new PPFStackNode(newPF));
                }
                else
                {
                    //Two preds following the predicate factors
                    PPFStackNode right = pop();
                    // Any other operator is binary, with the right operand on top and the left
                    // below it. For example, pushing "a" then "5" and applying ">" gives
                    // "Condition = (a > 5)".
                    PPFStackNode left = pop();
                    string newPF = "Condition = (" + left.pfNodeInfo + " " + node.suppInfo + " " + right.pfNodeInfo + ")";
                    push(new PPFStackNode(newPF));
                }
            }
            else //Simple node of PRED Factor
            {
                // Non-operator nodes are pushed as plain text and wait for an operator to consume
                // them.
                push(new PPFStackNode(node.suppInfo));
            }

            return true;

        }

        internal override string[] getSuppNode(PSupportList listHead, bool onePerLine)
        {
            if (top == null)
                return null;

            // Only the top entry is returned; anything left below it stays unrendered.
            return new string[1] { top.pfNodeInfo };
        }

        protected void push(PPFStackNode node)
        {
            node.next = top;
            top = node;
        }

        protected PPFStackNode pop()
        {
            // Popping an empty stack returns null instead of throwing.
            PPFStackNode retVal = top;
            if (top != null)
            {
                top = top.next;
            }

            return retVal;
        }

        internal class PPFStackNode
        {
            internal string pfNodeInfo;
            internal PPFStackNode next;

            internal PPFStackNode (string pfNodeInfo)
            {
                this.pfNodeInfo = pfNodeInfo;
                next = null;
            }
        }
    }

    /// <summary>
    /// Projection expression node. Consecutive projection nodes are packed several to a line, using
    /// text and a counter kept in static fields shared by every instance, so pending text carries
    /// into the next call on any instance.
    /// </summary>
    public class PProjectSupportList : PSupportList
    {
        /// <summary>
        /// Default number of expressions per output line, used by the two-argument getSuppNode.
        /// </summary>
        protected static int nExprsPerLine = 2;
        protected static string pexprs = "";
        protected static int count = 0;

        //------------------
        //Constructor
        internal PProjectSupportList(int nodeType, int nodeID, string suppInfo) : base(nodeType, nodeID, suppInfo)
        {

        }

        internal override string[] getSuppNode(PSupportList listHead, bool onePerLine)
        {
            return getSuppNode(listHead, onePerLine, nExprsPerLine);
        }

        protected string[] getSuppNode(PSupportList listHead, bool onePerLine, int nExprsPerLine)
        {
            
            // Example with three type-18 nodes a, b, c and two per line. a sets count to 1 and
            // next is b, so "a, " is held and null is returned. b sets count to 0 and flushes "a,
            // b". c sets count to 1, but next is the head, so it flushes "c".
            count = (count+1)%nExprsPerLine;

            // A line also ends when the next node is not a projection (type 18 or 25), so pending
            // text never spills into a different kind of node.
            if (onePerLine || count == 0 || ( next == listHead || (next.nodeType != 18 && next.nodeType != 25))) //End of a line or end of the list
            {
                pexprs += suppInfo;
                string[] retVal = new string[1] { pexprs };
                pexprs = "";
                count = 0;
                return retVal;
            }

            // Returning null signals that this expression is held in the shared buffer and has not
            // produced a line yet.
            pexprs += suppInfo + ", ";
            return null;
        }

        internal override string[] replaceNode(PSupportList listHead, string[] pexprs)
        {
            base.replaceNode(listHead, pexprs);
            // After the base replacement, rendering with one per line and a group size of 1
            // flushes this expression at once.
            return getSuppNode(listHead, true, 1);
        }

        /// <summary>
        /// getSuppNode compares next against listHead to find the end of the list, so this node
        /// reports that it needs the head.
        /// </summary>
        protected override bool needsListHead()
        {
            return true;
        }
    }

    class PSortBySupportList : PSupportList  //Used for Perm Option's Body List, Populate Option Field List, Populate Option SortBy Field List, Transaction Option's Sortby field list
    {
        /// <summary>
        /// Sort list node holding a list of projection expressions plus a flag for descending
        /// order.
        /// </summary>
        protected PProjectSupportList sortExprs;
        protected bool sortDesc;

        //------------------
        //Constructor
        internal PSortBySupportList(int nodeType, int nodeID, string suppInfo) : base(nodeType, nodeID, suppInfo)
        {
            sortExprs = null;
            sortDesc = false;
        }

        //-----------------
        //Utility Methods
        internal override bool addChild(PSupportList child, int parentID, int childNum, PSupportList listHead)
        {
            if (nodeID != parentID)
            {
                if (next == listHead)
                    return false;
                else
                    return next.addChild(child, parentID, childNum, listHead);
            }

            // Projection children must be PProjectSupportList instances, because the first one is
            // cast when stored. Later ones are appended, and the result of add is returned.
            if (child.nodeType == 18) //Project Expr
            {
                if (sortExprs != null)
                    return sortExprs.add(child);
                else
                    sortExprs = (PProjectSupportList)child;
                return true;
            }
            else if (child.nodeType == 53) //SORT ASC/DESC
            {
                // Any type-53 child sets the descending flag; the child's text is not examined.
                sortDesc = true;
                return true;
            }
            else
                return false;

        }

        internal override string[] getSuppNode(PSupportList listHead, bool onePerLine)
        {
            string[] retVal;

            retVal = new string[1] { "SORT BY" };
            // Only the first expression gets " DESC". The rest are rendered from sortExprs.next
            // with sortExprs as head, and a one-expression list passes null as the tail. For
            // example, a and b give "SORT BY", "a DESC", then b's strings.
            if (sortDesc) //append DESC to the end of Expressions
            {
                string[] sortExprList = sortExprs.next != sortExprs ? sortExprs.next.getSuppInfo(sortExprs) : null;
                return concat(retVal, concat(new string[1] { sortExprs.suppInfo + " DESC" }, sortExprList));
            }
            return concat(retVal, sortExprs.getSuppInfo(sortExprs));
        }

        internal override string[] replaceNode(PSupportList listHead, string[] pexprs)
        {
            // Replacement touches only the sort expressions; the descending flag is unchanged.
            if (sortExprs != null)
                sortExprs.replacePexprs(sortExprs, pexprs);
            return getSuppNode(this, true);
        }

    }
}
