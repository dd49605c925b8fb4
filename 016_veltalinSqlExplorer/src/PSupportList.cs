/*
 * Keeps a circular, doubly linked ring of nodes that each hold one support string, and turns those
 * strings into text drawn beside a tree node. The walk methods (getSuppInfo, replacePexprs,
 * addChild) follow next from a node until the following node is the given list head, so started on
 * the head they cover the whole ring in order. formatSuppInfo collects the strings, word-wraps
 * them with measured widths and stores the lines, which drawSuppNode later paints. replacePexprs
 * either extracts the comma-separated expressions of a statement (getPexprs) or substitutes
 * "pexprN" placeholders with them.
 */
using System;
using System.Drawing;
using System.Collections;

namespace veltalinSqlExplorer
{
  public class PSupportList
  {
    /// <summary>
    /// Selects the drawing side via isLSuppInfo and, when it is 5, makes replaceNode parse suppInfo
    /// as a statement.
    /// </summary>
    internal int nodeType;
    internal int nodeID;
    internal String suppInfo;
    /// <summary>
    /// Null until formatSuppInfo runs; drawSuppNode draws nothing while it is null.
    /// </summary>
    internal String[] formattedSuppInfo;
    /// <summary>
    /// Ring links; a new node points to itself both ways, so a lone node is already a valid
    /// one-node ring.
    /// </summary>
    internal PSupportList next;
    internal PSupportList prev;

    internal PSupportList( int nodeType, int nodeID, String suppInfo )
    {
      this.nodeType = nodeType;
      this.nodeID = nodeID;
      this.suppInfo = suppInfo;
      this.formattedSuppInfo = null;
      this.next = this;
      this.prev = this;
    }
    /// <summary>
    /// True for exactly the eight nodeType values listed, false for every other value.
    /// </summary>
    internal bool isLSuppInfo()
    {
      switch( this.nodeType )
      {
      case 21:
      case 24:
      case 26:
      case 32:
      case 33:
      case 38:
      case 51:
      case 52:
        return true;
      }

      return false;
    }

    /// <summary>
    /// Inserts node just before this one, after this.prev; on the head that appends to the end.
    /// Example: head H alone, add(N) gives H,N; add(M) then calls N.addNode and gives H,N,M.
    /// </summary>
    internal bool add( PSupportList node )
    {
      return this.prev.addNode( node );
    }

    internal int getNodeID()
    {
      return this.nodeID;
    }

    internal virtual bool addNode ( PSupportList node )
    {
      node.prev = this;
      node.next = this.next;
      this.next.prev = node;
      this.next = node;

      return true;
    }
    
    /// <summary>
    /// Moves x one node width left or right of the node, draws the lines, and returns how many
    /// whole vertical arc lengths the text spans, by integer division of the last line's top offset
    /// from y. With no formatted lines the offset is 0, so it returns 0.
    /// </summary>
    internal int drawSuppInfo( System.Drawing.Graphics g, int x, int y, bool isLSuppInfo )
    {
      if( isLSuppInfo )
      {
        x -= PaintTree.nodeWidth;
      }else
      {
        x += PaintTree.nodeWidth;
      }
      return ( this.drawSuppNode( g, x, y, isLSuppInfo ).Y - y ) / PaintTree.vertArcLen;
    }
  
    /// <summary>
    /// Starts one line above y so the first line lands on y. Left-side text is right-aligned by
    /// drawing at x minus its width. When PaintTree.paint is false it only measures. Returns x plus
    /// the last line's width and the last line's top.
    /// </summary>
    protected Point drawSuppNode( System.Drawing.Graphics g, int x, int y, bool isLSuppInfo )
    {
      if( this.formattedSuppInfo == null )
      {
        return new Point( x, y );
      }
      Font font = new Font("Tahoma", 8.25f);
      int w = 0;
      int fontHeight = (int)font.GetHeight();
        
      y -= fontHeight;
      for( int n=0; n < this.formattedSuppInfo.Length; n++ )
      {
        w = (int)g.MeasureString( this.formattedSuppInfo[n], font ).Width;
        y += fontHeight;
        SolidBrush brush = new SolidBrush(Color.Black);
        
        if(PaintTree.paint)
        {
          if(isLSuppInfo)
            g.DrawString( this.formattedSuppInfo[n], 
                          font,
                          brush,
                          (float)(x-w),
                          (float)y);
          else
            g.DrawString( this.formattedSuppInfo[n],
                          font,
                          brush,
                          (float)x,
                          (float)y);
        }
      }
      return new Point(x + w, y); 
    }

    /// <summary>
    /// Walks the ring starting and stopping at this node. It appends each string's wrapped lines to
    /// any lines already held, so a second call adds them again.
    /// </summary>
    internal void formatSuppInfo( PSupportList listHead, System.Drawing.Graphics g )
    {
      String[] array = this.getSuppInfo( this );
    
      if( array == null )
      {
        return; 
      }
      for( int n = 0; n < array.Length; n++ )
      {
        this.formattedSuppInfo = 
          concat( this.formattedSuppInfo, split( array[n], PaintTree.horzArcLen - PaintTree.nodeWidth, g ) );
      }
    }

    /// <summary>
    /// Null gives null and "" gives one empty line. Otherwise getLine is called repeatedly from the
    /// end of the previous line until it returns null.
    /// </summary>
    public static String[] split( String text, int maxWidth, System.Drawing.Graphics g )
    {
      if( text == null )
      {
        return null;
      }
      String line;
      ArrayList list;
      int startPos;
      
      if( text == "" )
      {
        String[] blankStr = new String[1];
        blankStr[0] = text;
        return blankStr;
      }
      list = new ArrayList();
      
      for( startPos = 0;
           (line=getLine( text, startPos, maxWidth, g )) != null;
           startPos += line.Length )
      {
        list.Add( line );
      }
      String[] array = new String[list.Count];
      int i;
      
      for( i = 0; i < list.Count; i++ )
      {
        array[i] = (String)list[i];
      }
      return array;
    }

    /// <summary>
    /// Adds words while their summed separate widths fit maxWidth. If the first word alone is too
    /// wide it becomes the whole line, so split still advances. Returns null only at the end of
    /// text.
    /// </summary>
    protected static String getLine( String text, int startPos, int maxWidth, System.Drawing.Graphics g )
    {
      String line = "";
      String word;
      int width = 0;
      int size = 0;
      Font font = new Font("Tahoma", 8.25f);

      while( (word=getWord( text, startPos )) != null )
      {
        size = (int)g.MeasureString(word, font).Width;
        if( width+size > maxWidth )
        {
          break;
        }
        line += word;
        width += size;
        startPos += word.Length;
      }
      if( (word != null) && (line == "") )
      {
        line = word;
      }
      if( line == "" )
      {
        return null;
      }
      return line;
    }
    
    /// <summary>
    /// Returns the characters from startPos up to and including the first of space, tab, newline,
    /// comma or ')'. Example: "a, b)c" yields "a,", " ", "b)", "c", then null.
    /// </summary>
    protected static String getWord( String text, int startPos )
    {
      String delim = " \t\n,)";
      String s = "";
      int max;
      char c;

      for( max=text.Length;
           startPos < max;
         )
      {
        c = text[startPos++];
        s += c;
        if( delim.IndexOf( c ) != -1 )
        {
          break;
        }
      }
      if( s == "" )
      {
        return null;
      }
      return s;
    }
    
    /// <summary>
    /// When only one argument is null, the other array itself is returned rather than a new one.
    /// </summary>
    public static String[] concat( String[] array1, String[] array2 )
    {
      String[] array = null;

      if(( array1 == null ) && ( array2 == null ))
      {
        return null;
      }
      if( array1 == null )
      {
        array = array2;
      } else if( array2 == null )
      {
        array = array1;
      } else
      {
        array = new String[ array1.Length + array2.Length ];
        for( int i = 0; i < array.Length; i++ )
        {
          array[i] = ( i < array1.Length ) ? array1[i] : array2[i - array1.Length];
        }
      }
      return array;
    }

    protected virtual bool needsListHead()
    {
      return false;
    }
    

    /// <summary>
    /// The base version only walks the ring. It returns false at the node whose nodeID equals
    /// parentID or at the last node before listHead, and otherwise forwards the call to next.
    /// </summary>
    internal virtual bool addChild( PSupportList child, int parentID, int childNum )
    {
      return this.addChild( child, parentID, childNum, this );
    }
    
    internal virtual bool addChild( PSupportList child, int parentID, int childNum,
        PSupportList listHead )
    {
      if( ( this.nodeID == parentID )||( this.next == listHead ) )
      {
        return false;
      }
      return this.next.addChild( child, parentID, childNum, listHead );
    }
    
    internal String[] getSuppInfo( PSupportList listHead )
    {
      return this.getSuppInfo( listHead, false );
    }

    internal String[] getSuppInfo( PSupportList listHead, bool onePerLine )
    {
      // needsListHead decides whether getSuppNode is given the ring's head or this node.
      String[] retval = needsListHead() ?
          getSuppNode( listHead, onePerLine ) : this.getSuppNode( this, onePerLine );;

      if( this.next == listHead )
      {
        return retval;
      }
      return concat( retval, this.next.getSuppInfo( listHead, onePerLine ) );
    }

    internal String[] replacePexprs( PSupportList listHead, String[] pexprs )
    {
      String[] retval = needsListHead() ?
        this.replaceNode( listHead, pexprs ) : this.replaceNode( this, pexprs );;

       if( this.next == listHead )
       {
         return retval;
       }
       return concat( retval, this.next.replacePexprs( listHead, pexprs ) );
    }
   
    internal virtual String[] getSuppNode( PSupportList listHead, bool onePerLine )
    {
      String[] retVal = new String[1];
      retVal[0] = suppInfo;
      return retVal;
    }
  
    /// <summary>
    /// With pexprs null, a node of type 5 returns the expressions parsed from its statement. With
    /// an array, a case-insensitive "pexprN" is replaced for good by the 1-based pexprs[N-1].
    /// Example: "pexpr2" with {"a","b+c"} becomes "b+c". An out-of-range N or a non-numeric suffix
    /// leaves the text unchanged.
    /// </summary>
    internal virtual String[] replaceNode( PSupportList listHead, String[] pexprs )
    {
      int num;
      
      if( pexprs == null )
      {
        if( this.nodeType == 5 )
        {
          return this.getPexprs( this.suppInfo );
        }
      }else
      {
        if( suppInfo.ToLower().StartsWith( "pexpr" ))
        {
          try
          {
            num = System.Convert.ToInt32( this.suppInfo.Substring( 5 ) );
            if(( num > 0 )&&( num <= pexprs.Length ))
            {
              this.suppInfo = pexprs[num-1];
            }
          } catch( FormatException)
          {
          }
        }
      }
      String[] retVal = new String[1];
      retVal[0] = suppInfo; 
      return retVal;
    }

    internal String[] getPexprs( String remtStmt )
    {
      char[] array = remtStmt.ToCharArray();
      ArrayList pexprList = new ArrayList();
      int start = 0;
      int level = 0;
      bool inString1 = false;
      bool inString2 = false;
      int i = 0;
      
      // Finds the first lowercase "from" with whitespace on both sides; if none exists i ends at
      // -1 and null is returned.
      while( ( i = remtStmt.IndexOf("from", i) ) != -1 )
      {
        if( Char.IsWhiteSpace( array[i - 1] ) && Char.IsWhiteSpace( array[i + "from".Length] ) )
        {
          break;
        }
        i += "from".Length;
      }
      if( i == -1 )
      {
        return null;
      }
      // Takes the text between the first six characters and that "from". Example: "select a,
      // f(b,c), 'x,y' from t" gives "a, f(b,c), 'x,y'".
      array = remtStmt.Substring(6, i - 6).Trim().ToCharArray();
      start =  i = 0;
      // Runs one step past the end so the last item is flushed. Commas split only at parenthesis
      // level 0 outside quotes, so the example yields "a", "f(b,c)" and "'x,y'".
      while( i <= array.Length )
      {
        if( ( (i == array.Length) || ((array[i] == ',') && (level == 0) && (inString1 == false)
              && (inString2 == false)) ))
        {
          pexprList.Add( new String( array, start, i-start ) );
          start = i+1;
        }else switch( array[i] )
        {
          case '\'' :
            if( (inString2) || ((i == start) && (i > 0) && (array[i-1] == '\'')) )
            {
              break;
            }
            inString1 = !inString1;
            break;
          case '"':
            if((inString1) ||( (i == start) && (i > 0) && (array[i-1] == '"')) )
            {
              break;
            }
            inString2 = !inString2;
            break;
          case '(':
            if( (inString1) ||( inString2 ) )
            {
              break;
            }
            level++;
            break;
          case ')':
            if( (!inString1) && (!inString2) )
            {
              level--;
            }
            break;
        }
        i++;
      }
      String[] retVal = new String[pexprList.Count];
      for( i = 0; i < retVal.Length; i++ )
      {
        String val = (String)pexprList[i];
        // A leading "distinct" is matched case-insensitively, removed, and the rest trimmed.
        if( val.ToLower().StartsWith("distinct") )
        {
          val = val.Substring("distinct".Length);
        }
        retVal[i] = val.Trim();
      }
      return retVal;
    }

  
  }
}
