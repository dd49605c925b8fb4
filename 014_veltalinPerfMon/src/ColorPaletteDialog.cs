/*
 * Shows a small fixed dialog holding a grid of 40 named-color swatches and returns the one the
 * user picks. The constructor lays out the swatch panels through BuildPalette, and every panel
 * shares the same mouse and paint handlers. Those handlers redraw a bevelled border through
 * DrawPanel to show the hover and pressed states. Releasing the mouse on a swatch stores its
 * BackColor, sets DialogResult to OK and closes the dialog. The Close button closes without
 * storing anything, so Color keeps its default value.
 */
namespace veltalinPerfMon
{
  using System;
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  public class ColorPaletteDialog : Form
  {
    Color selectedColor;
    /// <summary>
    /// Number of swatches built, matching the length of both panel and colorName.
    /// </summary>
    byte max = 40;
    Panel[] panel = new Panel[40];
    Button closeButton = new Button();

    /// <summary>
    /// Each name is turned into a swatch color with Color.FromName and also serves as that swatch's
    /// tooltip text.
    /// </summary>
    string[] colorName = new string[] {
                                        "Black", "DimGray", "Gray", "DarkGray", "Silver", 
                                        "Maroon", "FireBrick", "Red", "Salmon", "Tomato", 
                                        "SaddleBrown", "Chocolate", "Peru", "BurlyWood", "Wheat", 
                                        "DarkGoldenrod", "GoldenRod", "Orange", "Gold", "Yellow", 
                                        "DarkGreen", "ForestGreen", "DarkOliveGreen", "Olive", "LimeGreen", 
                                        "Teal", "DarkTurquoise", "Cyan", "CadetBlue", "SteelBlue", 
                                        "Navy", "MediumBlue", "SlateBlue", "RoyalBlue", "CornflowerBlue", 
                                        "Indigo", "DarkViolet", "Purple", "Magenta", "HotPink"
                                      };

    /// <summary>
    /// The point passed in gives the centre of the dialog's top edge: x = 300 puts the left edge at
    /// 300 - 124 / 2 = 238, with the top at y.
    /// </summary>
    public ColorPaletteDialog(int x, int y)
    {
      int width = 124;
      this.Size = new Size(width, 220);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MinimizeBox = this.MaximizeBox = this.ControlBox = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.Manual;
      this.Location = new Point(x - width / 2, y);

      BuildPalette();

      this.closeButton.Text = "Close";
      this.closeButton.Size = new Size(100, 22);
      this.closeButton.Location = new Point(10, 185);
      this.closeButton.Click += new EventHandler(cancelButton_Click);
      this.Controls.Add(this.closeButton);
    }

    /// <summary>
    /// Holds the picked swatch color after an OK result; if the dialog was closed through the
    /// button, it is still the default Color.
    /// </summary>
    public Color Color
    {
      get
      {
        return (this.selectedColor);
      }
    }

    void BuildPalette()
    {
      byte height = 20;
      byte width = 20;
      byte delta = 2;
      byte margin = 5;
      int x = margin;
      int y = margin;
      ToolTip toolTip = new ToolTip();

      // Each panel is placed first and only then is x advanced, giving five columns at x = 5, 27,
      // 49, 71 and 93. At 93 the test against 88 fails, so the next panel wraps to a new row 22
      // pixels lower. That makes 8 rows.
      for (int i = 0; i < max; i++)
      {
        this.panel[i] = new Panel();
        this.panel[i].Height = height;
        this.panel[i].Width = width;
        this.panel[i].Location = new Point(x, y);
        toolTip.SetToolTip(this.panel[i], this.colorName[i]);
        Controls.Add(this.panel[i]);

        if (x < 4 * (height + delta))
          x += height + delta;
        else
        {
          x = margin;
          y += width + delta;
        }

        this.panel[i].BackColor = Color.FromName(this.colorName[i]);

        this.panel[i].MouseEnter += new System.EventHandler(OnMouseEnterPanel);
        this.panel[i].MouseLeave += new System.EventHandler(OnMouseLeavePanel);
        this.panel[i].MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDownPanel);
        this.panel[i].MouseUp += new System.Windows.Forms.MouseEventHandler(OnMouseUpPanel);
        this.panel[i].Paint += new System.Windows.Forms.PaintEventHandler(OnPanelPaint);

      }
    }

    void cancelButton_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    void OnMouseEnterPanel(object sender, EventArgs e)
    {
      DrawPanel(sender, 1);
    }

    void OnMouseLeavePanel(object sender, EventArgs e)
    {
      DrawPanel(sender, 0);
    }

    void OnMouseDownPanel(object sender, MouseEventArgs e)
    {
      DrawPanel(sender, 2);
    }

    void OnMouseUpPanel(object sender, MouseEventArgs e)
    {
      Panel panel = (Panel)sender;
      this.selectedColor = panel.BackColor;
      this.DialogResult = DialogResult.OK;
      Close();
    }

    /// <summary>
    /// state 1 draws a raised edge with light top and left sides, 2 draws a sunken edge with those
    /// colors swapped, and any other value draws a flat dark frame.
    /// </summary>
    void DrawPanel(object sender, byte state)
    {
      Panel panel = (Panel)sender;
      // Drawing happens outside a Paint event, so the next repaint erases it; OnPanelPaint then
      // restores the flat frame.
      Graphics g = panel.CreateGraphics();
      Pen p, shadow;

      if (state == 1)
      {
        p = new Pen(SystemColors.ControlLightLight);
        shadow = new Pen(SystemColors.ControlDarkDark);
      }
      else if (state == 2)
      {
        p = new Pen(SystemColors.ControlDarkDark);
        shadow = new Pen(SystemColors.ControlLightLight);
      }
      else
      {
        p = new Pen(SystemColors.ControlDark);
        shadow = new Pen(SystemColors.ControlDark);
      }

      Rectangle a = panel.ClientRectangle;
      Point topLeft = new Point(a.Left, a.Top);
      // Right and Bottom lie one pixel past the client area, so 1 is subtracted to keep the lines
      // visible.
      Point topRight = new Point(a.Right - 1, a.Top);
      Point bottomLeft = new Point(a.Left, a.Bottom - 1);
      Point bottomRight = new Point(a.Right - 1, a.Bottom - 1);

      g.DrawLine(p, topLeft, topRight);
      g.DrawLine(p, topLeft, bottomLeft);
      g.DrawLine(shadow, topRight, bottomRight);
      g.DrawLine(shadow, bottomLeft, bottomRight);
    }

    void OnPanelPaint(object sender, PaintEventArgs e)
    {
      DrawPanel(sender, 0);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.SuspendLayout();
      this.ClientSize = new System.Drawing.Size(118, 214);
      this.ControlBox = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ColorPaletteDialog";
      this.ResumeLayout(false);
    }

    #endregion
  }
}
