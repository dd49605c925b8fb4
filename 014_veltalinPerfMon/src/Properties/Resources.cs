using System.Collections.Generic;
using System.Drawing;

namespace veltalinPerfMon.Properties
{
	/// <summary>
	/// The pictures of the tool bar and the record menu. The art is not shipped: each is a blank
	/// placeholder of tool bar size, made once at first use.
	/// </summary>
	internal class Resources
	{
		private static Dictionary<string, Bitmap> images = new Dictionary<string, Bitmap>();

		private static Bitmap GetBitmap(string name)
		{
			Bitmap image;
			if (!images.TryGetValue(name, out image))
			{
				image = new Bitmap(16, 16);
				images[name] = image;
			}
			return image;
		}

		internal static Bitmap openFile
		{
			get { return GetBitmap("openFile"); }
		}

		internal static Bitmap Pause_H
		{
			get { return GetBitmap("Pause_H"); }
		}

		internal static Bitmap Clear
		{
			get { return GetBitmap("Clear"); }
		}

		internal static Bitmap HideOptions
		{
			get { return GetBitmap("HideOptions"); }
		}

		internal static Bitmap Record
		{
			get { return GetBitmap("Record"); }
		}

		internal static Bitmap Play_H
		{
			get { return GetBitmap("Play_H"); }
		}
	}
}
