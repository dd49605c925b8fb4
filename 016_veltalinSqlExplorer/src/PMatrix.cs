/*
 * Stores PTree values in a two-level AVL structure keyed by row, then by column. PAVLTree does the
 * AVL insert and the rotations, and it calls back into compare, insertDuplicate and visitNode,
 * which the subclasses supply. Each PMatrix node is one row and owns a PColTree of that row's
 * columns. When a row key is inserted again, its column tree is merged into the existing row.
 * Lookups match a key inside a window around each stored key, not only an exact key. Callers must
 * keep the node returned by insert, because rotations can change which node is the root.
 */
namespace veltalinSqlExplorer;
using Veltalin.Data.SqlClient;

// AVL Tree.  The Btree is a large tree/matrix.  Multicolumn
// indexes will have multiple rows, thus this back structure.
abstract class PAVLTree
{
  /// <summary>
  /// A leaf has height 0. heightOf counts an empty child as -1, so leaf heights come out as max(-1,
  /// -1) + 1 = 0.
  /// </summary>
  protected int height;
  protected PAVLTree lchild;
  protected PAVLTree rchild;

  protected abstract int compare (PAVLTree node);

  protected abstract void insertDuplicate (PAVLTree node);

  protected abstract void visitNode ();

  protected PAVLTree ()
  {
    height = 0;
    lchild = null;
    rchild = null;
  }

  /// <summary>
  /// Returns the root of this subtree after the insert, which may be a different node after a
  /// rotation. Parents store it back into lchild or rchild.
  /// </summary>
  internal PAVLTree insert (PAVLTree node)
  {
    int compVal = compare (node);
    // compare returns this key minus the new key, so a positive value means the new node is
    // smaller and goes left.
    if (compVal > 0)
    {
      lchild = lchild == null ? node : lchild.insert (node);
    }
    else if (compVal < 0)
    {
      rchild = rchild == null ? node : rchild.insert (node);
    }
    else /* duplicate */

    {
      insertDuplicate (node);
    }
    PAVLTree top = this;
    // For example, inserting 30, then 20, then 10 gives node 30 a left height of 1 and a right
    // height of -1. The difference is 2, so a rotation makes 20 the root with children 10 and 30.
    if (System.Math.Abs (heightOf (lchild) - heightOf (rchild)) > 1) // need to rebalance

    {
      if (compVal > 0)
      {
        // The child's compare tells whether the new node went to the outer side of the child,
        // which needs a single rotation, or to the inner side, which needs a double rotation.
        top = lchild.compare (node) > 0 ? singleLeftRotation (top) : doubleLeftRotation (top);
      }
      else
      {
        top = rchild.compare (node) < 0 ? singleRightRotation (top) : doubleRightRotation (top);
      }
    }
    else // update height

    {
      height = System.Math.Max (heightOf (lchild), heightOf (rchild)) + 1;
    }
    return top;
  }

  protected static int heightOf (PAVLTree node)
  {
    return node != null ? node.height : -1;
  }

  /// <summary>
  /// Lifts the left child k2 above k1. k2's old right subtree becomes k1's left subtree. k1's
  /// height is recomputed first, because k2's height depends on it.
  /// </summary>
  protected PAVLTree singleLeftRotation (PAVLTree k1)
  {
    PAVLTree k2 = k1.lchild;
    PAVLTree tmp1 = k2.lchild;
    PAVLTree tmp2 = k2.rchild;
    k2.rchild = k1;
    k1.lchild = tmp2;
    k1.height = System.Math.Max (heightOf (k1.lchild), heightOf (k1.rchild)) + 1/* update height */;
    k2.height = System.Math.Max (heightOf (k1), heightOf (tmp1)) + 1;
    return k2;
  }

  /// <summary>
  /// Lifts k3, the right child of the left child, above both. k3's two subtrees are split between
  /// k2 and k1, and then heights are recomputed from the bottom up.
  /// </summary>
  protected PAVLTree doubleLeftRotation (PAVLTree k1)
  {
    PAVLTree k2 = k1.lchild;
    PAVLTree k3 = k2.rchild;
    PAVLTree tmp1 = k3.lchild;
    PAVLTree tmp2 = k3.rchild;
    k3.lchild = k2;
    k3.rchild = k1;
    k2.rchild = tmp1;
    k1.lchild = tmp2;
    k1.height = System.Math.Max (heightOf (k1.lchild), heightOf (k1.rchild)) + 1/* update height */;
    k2.height = System.Math.Max (heightOf (k2.lchild), heightOf (k2.rchild)) + 1;
    k3.height = System.Math.Max (heightOf (k1), heightOf (k2)) + 1;
    return k3;
  }

  /// <summary>
  /// Mirror of singleLeftRotation: it lifts the right child and hands its old left subtree to k1.
  /// </summary>
  protected PAVLTree singleRightRotation (PAVLTree k1)
  {
    PAVLTree k2 = k1.rchild;
    PAVLTree tmp1 = k2.rchild;
    PAVLTree tmp2 = k2.lchild;
    k2.lchild = k1;
    k1.rchild = tmp2;
    k1.height = System.Math.Max (heightOf (k1.lchild), heightOf (k1.rchild)) + 1/* update height */;
    k2.height = System.Math.Max (heightOf (k1), heightOf (tmp1)) + 1;
    return k2;
  }

  /// <summary>
  /// Mirror of doubleLeftRotation: it lifts the left child of the right child.
  /// </summary>
  protected PAVLTree doubleRightRotation (PAVLTree k1)
  {
    PAVLTree k2 = k1.rchild;
    PAVLTree k3 = k2.lchild;
    PAVLTree tmp1 = k3.lchild;
    PAVLTree tmp2 = k3.rchild;
    k3.rchild = k2;
    k3.lchild = k1;
    k2.lchild = tmp2;
    k1.rchild = tmp1;
    k1.height = System.Math.Max (heightOf (k1.lchild), heightOf (k1.rchild)) + 1/* update height */;
    k2.height = System.Math.Max (heightOf (k2.lchild), heightOf (k2.rchild)) + 1;
    k3.height = System.Math.Max (heightOf (k1), heightOf (k2)) + 1;
    return k3;
  }

  /// <summary>
  /// Visits the nodes in ascending key order: left subtree, then this node, then right subtree.
  /// </summary>
  internal void printTree ()
  {
    // recursively perform inOrder traversal of tree.
    if (lchild != null)
    {
      lchild.printTree ();
    }
    visitNode ();
    if (rchild != null)
    {
      rchild.printTree ();
    }
  }
}

// The matrix is an AVL tree of trees.
// The matrix is the tree's of columns
// This is the tree of rows.  The tree is
// inorder with rows in lchild or rchild
// respectively

class PMatrix : PAVLTree
{
  protected int row;
  protected PColTree cols;

  internal PMatrix (int row, int col, PTree node)
  {
    this.row = row;
    cols = new PColTree (col, node);
  }

  /// <summary>
  /// Matches a query row from this.row - 24 to this.row + 49. For example, a stored row of 100
  /// answers queries 76 to 149. A query of 75 goes left and a query of 150 goes right. The result
  /// is null when no node's window covers the query.
  /// </summary>
  internal PTree getNode (int row, int col)
  {
    int loffset = 50,
        roffset = 25;   // default if both rows exist

    if ((this.row > row - loffset) && (this.row < row + roffset))
    {
      return cols.getNode (col);
    }
    else if ((row < this.row) && (lchild != null))
    {
      return ((PMatrix)lchild).getNode (row, col);
    }
    else if ((row > this.row) && (rchild != null))
    {
      return ((PMatrix)rchild).getNode (row, col);
    }
    else
    {
      return null;
    }
  }

  /// <summary>
  /// Merges the incoming row's column tree into this row. The result is reassigned because insert
  /// can return a new root.
  /// </summary>
  protected override void insertDuplicate (PAVLTree node)
  {
    cols = (PColTree)cols.insert (((PMatrix)node).cols);
  }

  protected override int compare (PAVLTree node)
  {
    return row - ((PMatrix)node).row;
  }

  protected override void visitNode ()
  {
    cols.printTree ();
  }
}

/* Col tree within a row */
class PColTree : PAVLTree
{
  protected int col;
  protected PTree node;

  internal PColTree (int col, PTree node)
  {
    this.col = col;
    this.node = node;
  }

  internal PTree getNode (int col)
  {
    int loffset = 50,
        roffset = 25;

    // Uses the same asymmetric window as the row lookup: stored column 100 answers queries 76 to
    // 149.
    if ((this.col > col - loffset) && (this.col < col + roffset))
    {
      return node;
    }
    else if ((col < this.col) && (lchild != null))
    {
      return ((PColTree)lchild).getNode (col);
    }
    else if ((col > this.col) && (rchild != null))
    {
      return ((PColTree)rchild).getNode (col);
    }
    else
    {
      return null;
    }
  }

  /// <summary>
  /// The first node inserted for a column is kept, and later nodes with the same column are
  /// dropped.
  /// </summary>
  protected override void insertDuplicate (PAVLTree node)
  {
    /* do nothing Only one copy in this tree */
  }

  protected override int compare (PAVLTree node)
  {
    return col - ((PColTree)node).col;   // col are ints
  }

  protected override void visitNode ()
  {
    /* do nothing */
  }
}
