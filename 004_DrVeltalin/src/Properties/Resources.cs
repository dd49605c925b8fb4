using System.Drawing;
using System.IO;
using System.Reflection;

namespace DrVeltalin.Properties
{
    /// <summary>
    /// The program's images. The art is missing: each image is a blank placeholder, the icons the
    /// embedded blank DrVeltalin.ico, the tree's strip one plain square an image in the colour its
    /// Images name tells.
    /// </summary>
    internal class Resources
    {
        internal static Icon DrVeltalin
        {
            get
            {
                Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("DrVeltalin.DrVeltalin.ico");
                return new Icon(s);
            }
        }

        internal static Icon Tree { get { return DrVeltalin; } }

        internal static Icon Node { get { return DrVeltalin; } }

        internal static Icon Leaf { get { return DrVeltalin; } }

        internal static Icon YLeaf { get { return DrVeltalin; } }

        internal static Icon Key { get { return DrVeltalin; } }

        /// <summary>
        /// The 19 images of the directory tree, 16 x 16 each, in the order of Form1.Images.
        /// </summary>
        internal static Bitmap TreeImages
        {
            get
            {
                string[] names = System.Enum.GetNames(typeof(Form1.Images));
                Bitmap strip = new Bitmap(16 * names.Length, 16);
                using (Graphics g = Graphics.FromImage(strip))
                {
                    for (int i = 0; i < names.Length; i++)
                    {
                        Color c = Color.Silver;
                        if (names[i].EndsWith("RED"))
                            c = Color.Red;
                        else if (names[i].EndsWith("GREEN"))
                            c = Color.Green;
                        else if (names[i].EndsWith("YELLOW"))
                            c = Color.Gold;
                        using (Brush brush = new SolidBrush(c))
                        {
                            g.FillRectangle(brush, i * 16 + 3, 3, 10, 10);
                        }
                    }
                }
                return strip;
            }
        }
    }
}
