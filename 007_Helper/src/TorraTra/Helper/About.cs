using System.Drawing;
using System.Windows.Forms;

namespace TorraTra.Helper
{
    /// <summary>
    /// The programs' About box: the caller's image and product name, with the version of the
    /// running program.
    /// </summary>
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            versionLabel.Text = "Version " + Application.ProductVersion;
        }

        public Bitmap Bmp
        {
            get { return (Bitmap)pictureBox1.Image; }
            set { pictureBox1.Image = value; }
        }

        public string Product
        {
            get { return productLabel.Text; }
            set
            {
                productLabel.Text = value;
                this.Text = "About " + value;
            }
        }
    }
}
