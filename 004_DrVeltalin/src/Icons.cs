using System;
using System.IO;
using System.Reflection;
using TorraTra.Helper;

namespace DrVeltalin
{

    /// <summary>
    /// A class for serving up an Icon stream.
    /// </summary>
    public class Icons : MarshalByRefObject, ITools
    {
        /// <summary>
        /// Caller owns the returned stream and should dispose it.
        /// </summary>
        public Stream GetImages()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name is namespace plus file name; returns null if no such embedded
            // resource exists.
            Stream imageStream = assembly.GetManifestResourceStream("DrVeltalin.DrVeltalin.ico");
            return imageStream;
        }
    }
}
