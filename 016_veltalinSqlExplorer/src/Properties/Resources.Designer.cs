namespace veltalinSqlExplorer.Properties
{
    /// <summary>
    /// The pictures of the connect, disconnect, refresh and zoom commands. The art is not
    /// shipped: each is a blank placeholder of toolbar size, made once at first use.
    /// </summary>
    internal class Resources
    {
        private static global::System.Collections.Generic.Dictionary<string, global::System.Drawing.Bitmap> images =
            new global::System.Collections.Generic.Dictionary<string, global::System.Drawing.Bitmap>();

        internal Resources()
        {
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            global::System.Drawing.Bitmap image;
            if (!images.TryGetValue(name, out image))
            {
                image = new global::System.Drawing.Bitmap(16, 16);
                images[name] = image;
            }
            return image;
        }

        /// <summary>
        /// count blank images for an image list whose art is not shipped.
        /// </summary>
        internal static global::System.Drawing.Image[] BlankImages(int count)
        {
            global::System.Drawing.Image[] blank = new global::System.Drawing.Image[count];
            for (int i = 0; i < count; i++)
                blank[i] = new global::System.Drawing.Bitmap(16, 16);
            return blank;
        }

        /// <summary>
        /// The program's icon, embedded in the assembly (a blank placeholder).
        /// </summary>
        internal static global::System.Drawing.Icon ProgramIcon
        {
            get
            {
                global::System.IO.Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("veltalinSqlExplorer.c-treeSqlExplorer.ico");
                return stream == null ? null : new global::System.Drawing.Icon(stream);
            }
        }

        internal static global::System.Drawing.Bitmap Connect
        {
            get { return GetBitmap("Connect"); }
        }

        internal static global::System.Drawing.Bitmap Disconnect
        {
            get { return GetBitmap("Disconnect"); }
        }

        internal static global::System.Drawing.Bitmap Refresh
        {
            get { return GetBitmap("Refresh"); }
        }

        internal static global::System.Drawing.Bitmap Zoomin
        {
            get { return GetBitmap("Zoomin"); }
        }

        internal static global::System.Drawing.Bitmap Zoomout
        {
            get { return GetBitmap("Zoomout"); }
        }
    }
}
