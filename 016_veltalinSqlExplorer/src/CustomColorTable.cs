/*
 * Supplies the colors that a professional tool strip renderer reads when it paints menu, status
 * and tool strips, by overriding ProfessionalColorTable properties. Each getter returns a fixed
 * color, either a system color or one of the static fields below. The fields are shared by every
 * instance. Several properties return the same field, so one field sets the look of more than one
 * state or strip.
 */
namespace veltalinSqlExplorer;
using System.Drawing;
using System.Windows.Forms;

///<summary>
///Professional Color Table for MenuStrip, StatusStrip and ToolStrip.
///</summary>
class CustomColorTable : ProfessionalColorTable
{
  /// <summary>
  /// The GradientBegin and GradientEnd pair is used by the tool strip panel, the menu strip and the
  /// status strip, so changing either color recolors all three backgrounds together.
  /// </summary>
  private static Color GradientBegin = Color.FromArgb (229, 229, 215);
  private static Color GradientEnd = Color.FromArgb (243, 242, 231);
  private static Color TSBorder = Color.FromArgb (163, 163, 124);
  private static Color TSGradBegin = Color.FromArgb (250, 249, 245);
  private static Color TSGradMid = Color.FromArgb (235, 231, 224);
  private static Color TSGradEnd = Color.FromArgb (192, 192, 168);
  /// <summary>
  /// BtnPressed ends the checked, pressed and selected button gradients, so only the start color
  /// (Gray or White) tells these states apart.
  /// </summary>
  private static Color BtnPressed = Color.FromArgb (154, 181, 224);
  /// <summary>
  /// BtnSelected is both the flat selected menu item color and the end of the selected menu item
  /// gradient, so the two selection styles match.
  /// </summary>
  private static Color BtnSelected = Color.FromArgb (186, 205, 245);

  public override Color ButtonCheckedGradientBegin
  {
    get
    {
      return Color.Gray;
    }
  }

  public override Color ButtonCheckedGradientEnd
  {
    get
    {
      return BtnPressed;
    }
  }

  public override Color ButtonPressedGradientBegin
  {
    get
    {
      return Color.Gray;
    }
  }

  public override Color ButtonPressedGradientEnd
  {
    get
    {
      return BtnPressed;
    }
  }

  public override Color ButtonSelectedGradientBegin
  {
    get
    {
      return Color.White;
    }
  }

  public override Color ButtonSelectedGradientEnd
  {
    get
    {
      return BtnPressed;
    }
  }

  public override Color MenuItemSelected
  {
    get
    {
      return BtnSelected;
    }
  }

  public override Color MenuItemSelectedGradientBegin
  {
    get
    {
      return Color.White;
    }
  }

  public override Color MenuItemSelectedGradientEnd
  {
    get
    {
      return BtnSelected;
    }
  }

  public override Color ToolStripBorder
  {
    get
    {
      return TSBorder;
    }
  }

  public override Color ToolStripGradientBegin
  {
    get
    {
      return TSGradBegin;
    }
  }

  /// <summary>
  /// Tool strips take a three-stop gradient (TSGradBegin, TSGradMid, TSGradEnd), while the panel
  /// and menu strips use two stops.
  /// </summary>
  public override Color ToolStripGradientMiddle
  {
    get
    {
      return TSGradMid;
    }
  }

  public override Color ToolStripGradientEnd
  {
    get
    {
      return TSGradEnd;
    }
  }

  public override Color ToolStripPanelGradientBegin
  {
    get
    {
      return GradientBegin;
    }
  }

  public override Color ToolStripPanelGradientEnd
  {
    get
    {
      return GradientEnd;
    }
  }

  public override Color MenuStripGradientBegin
  {
    get
    {
      return GradientBegin;
    }
  }

  public override Color MenuStripGradientEnd
  {
    get
    {
      return GradientEnd;
    }
  }

  public override Color StatusStripGradientBegin
  {
    get
    {
      return GradientBegin;
    }
  }

  public override Color StatusStripGradientEnd
  {
    get
    {
      return GradientEnd;
    }
  }
}
