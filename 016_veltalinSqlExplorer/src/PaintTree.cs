namespace veltalinSqlExplorer
{
	using System.Drawing;
	using System.Windows.Forms;
	
	public class PaintTree
	{
		internal static PMatrix matrix;
		
		internal static int horzArcLen = 300;
		
		internal static int vertArcLen = 50;
		
		internal static int nodeWidth = 50;
		
		
		/// <summary> node height in pixels</summary>
		protected static int nodeHeight = 50;
		
		/// <summary> flag for update of matrix</summary>
		protected static bool updateMatrix;
		
		/// <summary> draw or update of matrix</summary>
		internal static bool paint = false;
		
		/// <summary> scrollbars to control extension of the paint area</summary>
		private System.Windows.Forms.VScrollBar vSB;
		
		private System.Windows.Forms.HScrollBar hSB;
		
		/// <summary> part of the paint area to be displayed</summary>
		private int clipWidth;
		
		private int clipHeight;
		
		/// <summary> most postive X and Y points of the percieved paint area (might differ from a true maximum)</summary>
		private System.Drawing.Point maxLPoint;
		
		private System.Drawing.Point maxPoint;
		
		private float zoomFactor;
		
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.TabPage tabPage;
		
		public bool firstTime = true;
		
		private int hSBMax;
		private int vSBMax;
		private int leftOffset;
		
		// BLACK
		private static System.Drawing.Pen blackPen = new Pen(System.Drawing.Color.Black, 1);
		
		/// <summary> Constructor of PaintTree - PaintService class</summary>
		public PaintTree(System.Drawing.Graphics g, PTree plan, System.Windows.Forms.VScrollBar vSB, System.Windows.Forms.HScrollBar hSB, System.Windows.Forms.ToolTip toolTip, System.Windows.Forms.TabPage tabPage)
		{
			this.vSB = vSB;
			this.hSB = hSB;
			
			// default
			vSB.Visible = hSB.Visible = false;
			
			this.toolTip = toolTip;
			this.tabPage = tabPage;
			
			// Initialise boundaries of scroll bars
			clipWidth = (int) g.VisibleClipBounds.Width;
			clipHeight = (int) g.VisibleClipBounds.Height;
		}
		
		/// <summary> Paint plan in right dimension</summary>
		public virtual void  Paint(System.Drawing.Graphics g, PTree tree, int zoom)
		{
			zoomFactor = zoom / 100.0F;
			
			g.ScaleTransform(zoomFactor, zoomFactor);
			g.TranslateTransform(- hSB.Value, - vSB.Value);
			
			// check if we need to create a new matrix
			updateMatrix = (matrix == null);
			clipWidth = (int) g.VisibleClipBounds.Width;
			clipHeight = (int) g.VisibleClipBounds.Height;
			
			// Update scroll bars if display has changed seriously
			if (firstTime)
			{
				// Init maxLPoint
				maxLPoint = new Point(0, 0);
				
				// Get paint boundaries of interest
				clipWidth = (int) g.VisibleClipBounds.Width;
				// Scroll bars take space from the drawing area, so their width or height is
				// subtracted while they are visible.
				if (vSB.Visible)
				{
					clipWidth -= System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
				}
				clipHeight = (int) g.VisibleClipBounds.Height;
				if (hSB.Visible)
				{
					clipHeight -= System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight;
				}
				
				// create & store a matrix of geometric positions
				matrix = null;
				updateMatrix = true;
				paint = false;
				// First pass runs with paint false, so nothing is drawn and no matrix entries are
				// made; it only measures extents. The start X is zero because maxLPoint was just
				// reset, and maxLPoint ends up holding the leftmost node reached.
				maxPoint = DrawTree(g, ref maxLPoint, tree, - maxLPoint.X, (int) (vertArcLen / zoomFactor));
				
				// Adapt scroll bar to Offset
				leftOffset = - maxLPoint.X;
				
				// Create scroll bar values
				hSBMax = maxPoint.X + (horzArcLen * 2) + leftOffset - clipWidth;
				vSBMax = maxPoint.Y - vertArcLen - clipHeight;
				
				if (hSBMax < 0)
				{
					hSB.Visible = false;
					hSB.Value = 0;
				}
				else
				{
					hSB.Visible = true;
					// Range is stretched by half again and the thumb starts in the middle; with
					// hSBMax 800 the Maximum is 1200 and Value is 600.
					hSB.Maximum = (int) (hSBMax * 1.5);
					hSB.Value = hSB.Maximum / 2;
				}
				
				// Vertical bar is shown only when the tree, less one arc, is taller than the
				// visible area. Unlike the horizontal bar, its Value is not centred.
				if (clipHeight > maxPoint.Y - vertArcLen)
				{
					vSB.Visible = false;
					vSB.Value = vSB.Minimum = 0;
				}
				else
				{
					vSB.Visible = true;
					vSB.Maximum = (int) (vSBMax * 1.5);
				}
				
				firstTime = false;
			}
			
			g.Clear(System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window));
			// draw the image
			paint = true;
			// Second pass draws at leftOffset plus one horizontal arc so the leftmost subtree has
			// a margin. Because updateMatrix is only true when matrix is null here, hover
			// positions are recorded on the first painted pass and reused afterwards.
			DrawTree(g, ref maxLPoint, tree, leftOffset + horzArcLen, (int) (vertArcLen / zoomFactor));
		}
		
		/// <summary> Method that operates the tree</summary>
		protected static System.Drawing.Point DrawTree(System.Drawing.Graphics g, ref System.Drawing.Point maxLPoint, PTree root, int x, int y)
		{
			// traverse the tree
			
			// internal variables
			System.Drawing.Point rootMaxPoint = new Point(x, y);
			System.Drawing.Point rChildsMaxPoint = new Point(x, y);
			System.Drawing.Point rootPoint = new Point(0, 0);
			
			// base case -> Tree eventually empty
			if (root != null)
			{
				// are trees to be updated
				if (updateMatrix && paint)
				{
					// Update matrix
					PMatrix newMatrix = new PMatrix(x - (nodeWidth >> 1), y, root);
					// Each drawn node is added to the hover matrix at its left edge, half a node
					// width left of its centre X.
					matrix = (matrix == null)?newMatrix:(PMatrix) matrix.insert(newMatrix);
				}
				
				rootPoint = DrawNode(g, root, x, y);
				
				// recursive call for lChilds tree
				rootMaxPoint = DrawTree(g, ref maxLPoint, root.lchildF(), rootPoint.X, rootPoint.Y);
				
				if (root.hasRChildF())
				{
					// recursive call for rChilds tree
					int width = PTree.lWidthOf(root.rchildF());
					// Right child is placed one horizontal arc per unit of left width of the right
					// subtree, plus half a node width per unit when that width exceeds one, plus
					// half a node. For width 2 this is 300*2 + 50 + 25 = 675.
					int rChildXOffset = horzArcLen * width + ((width > 1)?(nodeWidth * width >> 1):0) + (nodeWidth >> 1);
					
					x += (nodeWidth >> 1) + rChildXOffset; // relative
					y = rootPoint.Y;
					rChildsMaxPoint = DrawTree(g, ref maxLPoint, root.rchildF(), x, y);
				}
			}
			
			// Extent of this subtree is the larger X and larger Y of the left and right results;
			// an empty subtree returns its own start point.
			System.Drawing.Point maxPoint = new Point((rootMaxPoint.X > rChildsMaxPoint.X)?rootMaxPoint.X:rChildsMaxPoint.X, (rootMaxPoint.Y > rChildsMaxPoint.Y)?rootMaxPoint.Y:rChildsMaxPoint.Y);
			
			//Find the tree's leftmost position
			if (maxLPoint.X > rootPoint.X)
			{
				maxLPoint = new Point(rootPoint.X, rootPoint.Y);
			}
			
			return maxPoint;
		}
		
		/// <summary> calls the node-drawMethod</summary>
		protected static System.Drawing.Point DrawNode(System.Drawing.Graphics g, PTree node, int x, int y)
		{
			// Supplementary info is drawn first; its count sets how many extra vertical arcs
			// follow the node.
			int countVarcs = node.drawSuppInfo(g, x, y);
			
			switch (node.getType())
			{
				
				case 1:  return drawProject(g, x, y, countVarcs);
				
				case 2:  return drawRestrict(g, x, y, countVarcs);
				
				case 3:  return drawJoin(g, node, x, y, countVarcs);
				
				
				case 4: 
				
				case 5: 
				
				case 6: 
					
					return drawScan(g, node.getType(), x, y, countVarcs);
				
				case 54: 
					
					return drawHash(g, x, y, countVarcs);
				
				case 7:  return drawSort(g, x, y, countVarcs);
				
				case 8:  return drawDidx(g, x, y, countVarcs);
				
				case 9: 
				
				case 10: 
				
				case 11: 
				
				case 40: 
				
				case 41: 
					
					return drawSetop(g, node, x, y, countVarcs);
				
				// Unknown types are not drawn and give their start point back, so children below
				// them start at the same place.
				default: 
					return new Point(x, y);
				}
		}
		
		/*
		 * Following are all singular NodeDraw methods
		 */
		
		/// <summary> draws the root-node</summary>
		protected static System.Drawing.Point drawProject(System.Drawing.Graphics g, int x, int y, int nVArcs)
		{
			// dimension  of root - triangle
			int sum1 = nodeWidth;
			int sum2 = nodeHeight - 10;
			
			// halfwidth
			int halfsum1 = sum1 >> 1;
			
			int[] xArr = new int[3];
			int[] yArr = new int[3];
			
			// apex of root triangle
			xArr[0] = x;
			yArr[0] = y;
			
			// left corner of root triangle
			xArr[1] = x - halfsum1;
			yArr[1] = yArr[0] + sum2;
			
			// right corner of root triangle
			xArr[2] = x + halfsum1;
			yArr[2] = yArr[0] + sum2;
			
			// for abbreviation
			System.Drawing.Point p1 = new Point(xArr[0], yArr[0]);
			System.Drawing.Point p2 = new Point(xArr[1], yArr[1]);
			System.Drawing.Point p3 = new Point(xArr[2], yArr[2]);
			
			System.Drawing.Point[] points = new System.Drawing.Point[]{p1, p2, p3};
			
			if (paint)
			{
				// draw the triangle
				SolidBrush cyanBrush = new SolidBrush(System.Drawing.Color.Cyan);
				g.FillPolygon(cyanBrush, points);
				g.DrawPolygon(blackPen, points);
				
				// draw the following vertical line
				g.DrawLine(blackPen, x, yArr[1], x, yArr[1] + 10 + (vertArcLen * (nVArcs + 1)));
			}
			// return new maxPoint
			return new Point(x, yArr[1] + 10 + (vertArcLen * (nVArcs + 1)));
		}
		
		/// <summary> draws a restrict-node</summary>
		protected static System.Drawing.Point drawRestrict(System.Drawing.Graphics g, int x, int y, int nVArcs)
		{
			// dimension  of restrict - triangle
			int sum1 = nodeWidth - 10;
			int sum2 = nodeHeight;
			
			// halfwidth and halfheight
			int halfsum1 = sum1 >> 1;
			int halfsum2 = sum2 >> 1;
			
			int[] xArr = new int[3];
			int[] yArr = new int[3];
			
			// draw a separating line to the root node
			if (paint)
			{
				// Short stub from above reaches down a quarter of the node height before the
				// sideways triangle starts.
				g.DrawLine(blackPen, x, y, x, y + (halfsum2 >> 1));
			}
			
			// apex of restrict triangle
			xArr[0] = x + halfsum1;
			yArr[0] = y + halfsum2;
			
			// left corner of restrict triangle
			xArr[1] = xArr[0] - sum1;
			yArr[1] = y;
			
			// right corner of restrict triangle
			xArr[2] = xArr[0] - sum1;
			yArr[2] = y + sum2;
			
			// for abbreviation
			System.Drawing.Point p1 = new Point(xArr[0], yArr[0]);
			System.Drawing.Point p2 = new Point(xArr[1], yArr[1]);
			System.Drawing.Point p3 = new Point(xArr[2], yArr[2]);
			
			System.Drawing.Point[] points = new System.Drawing.Point[]{p1, p2, p3};
			
			if (paint)
			{
				// draw the triangle
				SolidBrush restrictBrush = new SolidBrush(System.Drawing.Color.LightSteelBlue);
				g.FillPolygon(restrictBrush, points);
				g.DrawPolygon(blackPen, points);
				
				// draw the following vertical line
				g.DrawLine(blackPen, x, y + (3 * halfsum2 >> 1) + 1, x, yArr[2] + (vertArcLen * (nVArcs + 1)));
			}
			// return new maxPoint
			return new Point(x, yArr[2] + (vertArcLen * (nVArcs + 1)));
		}
		
		/// <summary> draws a join-node</summary>
		protected static System.Drawing.Point drawJoin(System.Drawing.Graphics g, PTree node, int x, int y, int nVArcs)
		{
			// dimension  of join - Trapezoid
			int sum1 = nodeWidth;
			int sum2 = nodeHeight;
			
			// halfwidth and halfheight
			int halfsum1 = sum1 >> 1;
			int halfsum2 = sum2 >> 1;
			
			int[] xArr = new int[4];
			int[] yArr = new int[4];
			
			// draw a separating line to the root node
			if (paint)
			{
				g.DrawLine(blackPen, x, y, x, y + halfsum2);
			}
			
			// left-upper vertex of join Trapezoid
			xArr[0] = x - halfsum1;
			yArr[0] = y;
			
			// left-lower vertex of join Trapezoid
			xArr[1] = xArr[0];
			yArr[1] = y + sum2;
			
			// right-upper vertex of join Trapezoid
			xArr[2] = xArr[0] + sum1;
			yArr[2] = y;
			
			// right-lower vertex of join Trapezoid
			xArr[3] = xArr[0] + sum1;
			yArr[3] = y + sum2;
			
			// for abbriviation
			System.Drawing.Point p1 = new Point(xArr[0], yArr[0]);
			System.Drawing.Point p2 = new Point(xArr[1], yArr[1]);
			System.Drawing.Point p3 = new Point(xArr[2], yArr[2]);
			System.Drawing.Point p4 = new Point(xArr[3], yArr[3]);
			
			System.Drawing.Point[] points = new System.Drawing.Point[]{p1, p2, p3, p4}; // => Trapezoid
			
			if (paint)
			{
				// draw the trapezoid
				SolidBrush vioBrush = new SolidBrush(System.Drawing.Color.Violet);
				g.FillPolygon(vioBrush, points);
				g.DrawPolygon(blackPen, points);
			}
			
			// Child-node separating lines
			y += sum2;
			
			if (paint)
			{
				g.DrawLine(blackPen, xArr[0], y, xArr[0], y + (nVArcs * vertArcLen));
				g.DrawLine(blackPen, xArr[2], y, xArr[2], y + (nVArcs * vertArcLen));
			}
			
			y += nVArcs * vertArcLen;
			
			// Right branch offset uses the left width of the right subtree, and the left branch
			// uses the right width of the left subtree, so the two branches clear the facing
			// halves of their subtrees.
			int width = PTree.lWidthOf(node.rchildF());
			int rChildXOffset = horzArcLen * width + ((width > 1)?(nodeWidth * width >> 1):0) + (nodeWidth >> 1);
			
			if (paint)
			{
				// Horizontal arms start one pixel outside the trapezoid so they do not overwrite
				// its border.
				g.DrawLine(blackPen, xArr[2] + 1, y, xArr[2] + rChildXOffset, y);
				g.DrawLine(blackPen, xArr[2] + rChildXOffset, y, xArr[2] + rChildXOffset, y + vertArcLen);
			}
			
			width = PTree.rWidthOf(node.lchildF());
			int lChildXOffset = horzArcLen * width + ((width > 1)?(nodeWidth * width >> 1):0) + (nodeWidth >> 1);
			
			if (paint)
			{
				g.DrawLine(blackPen, xArr[0] - lChildXOffset, y, xArr[0] - 1, y);
				g.DrawLine(blackPen, xArr[0] - lChildXOffset, y, xArr[0] - lChildXOffset, y + vertArcLen);
			}
			
			// return new maxPoint
			// this node only needs to know how wide its subtree is; therefore the Only X uses lWidthOf/rWidthOf
			// this node returns its parent node the top left point of its subtree
			return new Point(xArr[0] - lChildXOffset, y + vertArcLen);
		}
		
		/// <summary> draws a scan-node</summary>
		protected static System.Drawing.Point drawScan(System.Drawing.Graphics g, int nodeType, int x, int y, int nVArcs)
		{
			// dimensions of scan - circle
			int diameter = nodeWidth;
			int height = nodeHeight;
			
			// Ellipse is drawn from its top-left corner, so X is moved left by half the diameter
			// to centre it on the arc.
			x -= diameter >> 1;
			
			// scan differences
			string letter = "";
			System.Drawing.Color scanColor = System.Drawing.Color.Red; // table
			switch (nodeType)
			{
				
				case 4: 
					letter = "T";
					scanColor = System.Drawing.Color.LightSalmon; 
					break;
				
				case 5: 
					scanColor = System.Drawing.Color.LightYellow; 
					letter = "R"; 
					break; // direct
				
				case 6: 
					scanColor = System.Drawing.Color.LightGreen; 
					letter = "I"; 
					break; // index
				}
			// draw circle
			if (paint)
			{
				SolidBrush brush = new SolidBrush(scanColor);
				g.FillEllipse(brush, x, y, diameter, height);
				g.DrawEllipse(blackPen, x, y, diameter, height);
			}
			
			// If there is a scan letter we draw it in the circle
			if ((letter != null) && (letter.Length > 0))
			{
				SolidBrush letterBrush = new SolidBrush(System.Drawing.Color.Black);
				System.Drawing.Font letterFont = new System.Drawing.Font("Tahoma", 30, System.Drawing.FontStyle.Bold);
				float letterWidth = g.MeasureString(letter, letterFont).Width;
				
				// Transform X and Y relative to the font's top left point
				if (paint)
				{
					// Letter is placed by dividing the spare width by 1.7 rather than 2, which
					// puts it slightly right of exact centre.
					g.DrawString(letter, letterFont, letterBrush, x + ((diameter - letterWidth) / 1.7f), y);
				}
			}
			// the only following node is the child-node -> has the only new maxPoint
			return new Point(x, y + nodeHeight + (vertArcLen * (nVArcs + 1)));
		}
		
		/// <summary> draws a setop-node </summary>
		protected static System.Drawing.Point drawSetop(System.Drawing.Graphics g, PTree node, int x, int y, int nVArcs)
		{
			// dimension of Setop - circle
			int diameter = nodeWidth;
			int height = nodeHeight - 10;
			
			// halfwidth and halfheight
			int halfWidth = diameter >> 1;
			int halfHeight = height >> 1;
			
			if (paint)
			{
				// draw line to root node
				g.DrawLine(blackPen, x, y, x, y + 5);
			}
			
			x -= halfWidth;
			// Ellipse is 10 pixels shorter than a node, so it is pushed down 5 pixels to stay
			// centred in the node slot; the stub above fills that gap.
			y += ((nodeHeight - height) >> 1);
			
			// draw circle
			if (paint)
			{
				SolidBrush setopBrush = new SolidBrush(System.Drawing.Color.SkyBlue);
				g.FillEllipse(setopBrush, x, y, diameter, height);
				g.DrawEllipse(blackPen, x, y, diameter, height);
			}
			
			// draw setop differences
			int type = node.getType();
			
			// init font options
			SolidBrush letterBrush = new SolidBrush(System.Drawing.Color.Black);
			System.Drawing.Font letterFont = new System.Drawing.Font("Tahoma", 30, System.Drawing.FontStyle.Bold);
			string setop;
			
			if (paint)
			{
				if (type == 9)
				{
					setop = "U";
				}
				else if (type == 40)
				{
					setop = "u";
				}
				else if (type == 10)
				{
					setop = "I";
				}
				else if (type == 41)
				{
					// Leading space moves the narrow letter toward the middle of the circle.
					setop = " i";
				}
				else
				{
					setop = "-";
				}
				
				// Transform X and Y relative to the font's top left point
				g.DrawString(setop, letterFont, letterBrush, x + halfWidth - 20, y - 3);
			}
			
			// Child tree separating lines
			x += diameter;
			// Branch lines leave from the ellipse's vertical middle; X was moved to its right edge
			// first.
			y += halfHeight;
			
			int width = PTree.lWidthOf(node.rchildF());
			int rChildXOffset = horzArcLen * width + ((width > 1)?(nodeWidth * width >> 1):0) + (nodeWidth >> 1);
			
			if (paint)
			{
				g.DrawLine(blackPen, x, y, x + rChildXOffset, y);
				// Both drops are half a node longer than an arc; the left one uses nodeWidth and
				// the right one nodeHeight, which agree while both are 50.
				g.DrawLine(blackPen, x + rChildXOffset, y, x + rChildXOffset, y + vertArcLen + (int) (nodeHeight >> 1));
			}
			
			// restore x to reference r tree
			x -= diameter;
			
			width = PTree.rWidthOf(node.lchildF());
			int lChildXOffset = horzArcLen * width + ((width > 1)?(nodeWidth * width >> 1):0) + (nodeWidth >> 1);
			
			if (paint)
			{
				g.DrawLine(blackPen, x, y, x - lChildXOffset, y);
				g.DrawLine(blackPen, x - lChildXOffset, y, x - lChildXOffset, y + vertArcLen + (nodeWidth >> 1));
			}
			
			// return new maxPoint
			// this node only needs to know how wide its subtree is; therefore the Only X uses lWidthOf/rWidthOf
			// this node returns its parent node the top left point of its subtree
			return new Point(x - lChildXOffset, y + vertArcLen + (int) (nodeWidth >> 1));
		}
		
		/// <summary> draws a sort-node </summary>
		protected static System.Drawing.Point drawSort(System.Drawing.Graphics g, int x, int y, int nVArcs)
		{
			// dimension of sort - rhombus
			int sum1 = nodeWidth;
			int sum2 = nodeHeight;
			
			// halfwidth and halfheight
			int halfsum1 = sum1 >> 1;
			int halfsum2 = sum2 >> 1;
			
			int[] xArr = new int[4];
			int[] yArr = new int[4];
			
			// apex of sort rhombus
			xArr[0] = x;
			yArr[0] = y;
			
			// left corner of sort rhombus
			xArr[1] = xArr[0] - halfsum1;
			yArr[1] = yArr[0] + halfsum2;
			
			// lower corner of sort rhombus
			xArr[2] = xArr[0];
			yArr[2] = yArr[0] + sum2;
			
			// right corner of sort rhombus
			xArr[3] = xArr[0] + halfsum1;
			yArr[3] = yArr[0] + halfsum2;
			
			// for abbreviation
			System.Drawing.Point p1 = new Point(xArr[0], yArr[0]);
			System.Drawing.Point p2 = new Point(xArr[1], yArr[1]);
			System.Drawing.Point p3 = new Point(xArr[2], yArr[2]);
			System.Drawing.Point p4 = new Point(xArr[3], yArr[3]);
			System.Drawing.Point[] points = new System.Drawing.Point[]{p1, p2, p3, p4};
			
			// draw the rhombus
			if (paint)
			{
				SolidBrush navBrush = new SolidBrush(System.Drawing.Color.NavajoWhite);
				g.FillPolygon(navBrush, points);
				g.DrawPolygon(blackPen, points);
				// draw the following vertical line
				g.DrawLine(blackPen, x, yArr[2], x, yArr[2] + (vertArcLen * (nVArcs + 1)));
			}
			
			// the only following node is the child-node -> has the only new maxPoint
			return new Point(x, yArr[2] + (vertArcLen * (nVArcs + 1)));
		}
		
		/// <summary> draws a hash-node </summary>
		protected static System.Drawing.Point drawHash(System.Drawing.Graphics g, int x, int y, int nVArcs)
		{
			// dimension of hash - rhombus
			int sum1 = nodeWidth;
			int sum2 = nodeHeight;
			
			// halfwidth and halfheight
			int halfsum1 = sum1 >> 1;
			int halfsum2 = sum2 >> 1;
			
			int[] xArr = new int[4];
			int[] yArr = new int[4];
			
			// apex of hash rhombus
			xArr[0] = x;
			yArr[0] = y;
			
			// left corner of hash rhombus
			xArr[1] = xArr[0] - halfsum1;
			yArr[1] = yArr[0] + halfsum2;
			
			// lower corner of hash rhombus
			xArr[2] = xArr[0];
			yArr[2] = yArr[0] + sum2;
			
			// right corner of hash rhombus
			xArr[3] = xArr[0] + halfsum1;
			yArr[3] = yArr[0] + halfsum2;
			
			// for abbreviation
			System.Drawing.Point p1 = new Point(xArr[0], yArr[0]);
			System.Drawing.Point p2 = new Point(xArr[1], yArr[1]);
			System.Drawing.Point p3 = new Point(xArr[2], yArr[2]);
			System.Drawing.Point p4 = new Point(xArr[3], yArr[3]);
			System.Drawing.Point[] points = new System.Drawing.Point[]{p1, p2, p3, p4};
			
			// draw the rhombus
			if (paint)
			{
				SolidBrush lightblueBrush = new SolidBrush(System.Drawing.Color.LightBlue);
				g.FillPolygon(lightblueBrush, points);
				g.DrawPolygon(blackPen, points);
				// draw the following vertical line
				g.DrawLine(blackPen, x, yArr[2], x, yArr[2] + (vertArcLen * (nVArcs + 1)));
			}
			
			// the only following node is the child-node -> has the only new maxPoint
			return new Point(x, yArr[2] + (vertArcLen * (nVArcs + 1)));
		}
		
		/// <summary> draws a didx-node</summary>
		protected static System.Drawing.Point drawDidx(System.Drawing.Graphics g, int x, int y, int nVArcs)
		{
			// dimension of DIDX - Triangle
			int sum1 = nodeWidth;
			int sum2 = nodeHeight - 10;
			
			// halfwidth and halfheight
			int halfsum1 = sum1 >> 1;
			int halfsum2 = sum2 >> 1;
			
			int[] xArr = new int[3];
			int[] yArr = new int[3];
			
			// apex of DIDX triangle
			xArr[0] = x;
			yArr[0] = y;
			
			// left corner of DIDX triangle
			xArr[1] = x - halfsum1;
			yArr[1] = yArr[0] + sum2;
			
			// right corner of DIDX triangle
			xArr[2] = x + halfsum1;
			yArr[2] = yArr[0] + sum2;
			
			// for abbreviation
			System.Drawing.Point p1 = new Point(xArr[0], yArr[0]);
			System.Drawing.Point p2 = new Point(xArr[1], yArr[1]);
			System.Drawing.Point p3 = new Point(xArr[2], yArr[2]);
			
			System.Drawing.Point[] points = new System.Drawing.Point[]{p1, p2, p3};
			
			if (paint)
			{
				// draw the triangle
				SolidBrush lightblueBrush = new SolidBrush(System.Drawing.Color.LightBlue);
				g.FillPolygon(lightblueBrush, points);
				g.DrawPolygon(blackPen, points);
				
				// draw the differences
				SolidBrush letterBrush = new SolidBrush(System.Drawing.Color.Black);
				System.Drawing.Font letterFont = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold);
				float letterWidth = g.MeasureString("DIDX", letterFont).Width;
				// Label is centred horizontally across the triangle and dropped roughly halfway
				// down, lowered by half the font height.
				g.DrawString("DIDX", letterFont, letterBrush, xArr[1] + ((sum1 - letterWidth) / 2), y + ((2 * halfsum2) + letterFont.GetHeight()) / 2);
				
				// draw the following vertical line
				g.DrawLine(blackPen, x, yArr[1], x, yArr[1] + 10 + (vertArcLen * (nVArcs + 1)));
			}
			
			// return new maxPoint
			return new Point(x, yArr[1] + 10 + (vertArcLen * (nVArcs + 1)));
		}
		
		/* The additional mouse method for the PaintTree
		* works as ToolTip-provider
		*/
		
		/// <summary> method for the event mouseMoved</summary>
		public virtual void  mouseMoved(System.Windows.Forms.MouseEventArgs e)
		{
			// Until a painted pass has built the matrix there are no positions to look up.
			if (matrix == null)
			{
				return;
			}
			
			string oldText = toolTip.GetToolTip(tabPage);
			
			PTree node;
			string[] descr;
			string toolTipText;
			
			// Adapt the values of X and Y to the current zoom factor
			int hSBValue = hSB.Value;
			int vSBValue = vSB.Value;
			float x1 = e.X;
			float y1 = e.Y;
			float x2;
			float y2;
			
			// translate to the origin
			x1 = (e.X / zoomFactor) + hSBValue;
			y1 = (e.Y / zoomFactor) + vSBValue;
			
			// phase out X GAPS FOR DETERMINATION !
			x2 = (float) (((int) x1) / ((int) (nodeWidth >> 1))) * ((int) (nodeWidth >> 1));
			y2 = (float) (((int) y1) / ((int) (nodeHeight >> 1))) * ((int) (nodeHeight >> 1));
			
			node = matrix.getNode((int) x2, (int) y2);
			
			if (node == null)
			{
				// Tooltip is cleared only when it holds text, and set only when the text changes,
				// which avoids resetting it on every mouse move.
				if (!oldText.Equals(""))
					toolTip.SetToolTip(tabPage, "");
				return ;
			}
			else
			{
				// Last null entry becomes an empty line, separating the fixed fields from the
				// argument list.
				descr = new string[]{"Node: " + node.getTypeStr(), "Logarithmic Cost: " + node.getCost(), "Logarithmic Cardinality: " + node.getCard(), null};
				
				string[] args = node.getToolTipText();
				if (args != null)
				{
					descr = PSupportList.concat(descr, PSupportList.concat(new string[]{"Args:"}, args));
				}
				toolTipText = "";
				for (int i = 0; i < descr.Length; i++)
				{
					toolTipText = toolTipText + ((descr[i] == null)?"":descr[i]) + "\n";
				}
				
				if (!oldText.Equals(toolTipText))
					toolTip.SetToolTip(tabPage, toolTipText);
			}
		}
	}
}
