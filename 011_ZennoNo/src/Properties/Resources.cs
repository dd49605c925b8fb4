// The control's art (the page arrows and the green background) is not in the repository: these
// are blank placeholders drawn at run time under the resource names the control uses.
using System.Drawing;

namespace ZennoNo.Properties
{
    internal class Resources
    {
        internal static Bitmap leftArrow
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap rigthArrow
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Bitmap green_back
        {
            get
            {
                Bitmap bitmap = new Bitmap(8, 8);
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.Clear(Color.DarkGreen);
                return bitmap;
            }
        }
    }
}
