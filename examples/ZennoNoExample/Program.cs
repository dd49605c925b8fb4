using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TorraTra.Helper;

namespace ZennoNoExample
{
    /// <summary>
    /// Hosts the ZennoNo control on a form. The control lists the tools of a folder (the first
    /// argument, else this program's own folder) and meters the server process (the second
    /// argument, else ctreesql.exe); "text" as the third argument shows the tools as text buttons.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string dir = args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory;
            string server = args.Length > 1 ? args[1] : "ctreesql.exe";
            string textMode = (args.Length > 2 && args[2] == "text") ? "true" : "false";

            ZennoNo.ZennoNo control = new ZennoNo.ZennoNo();
            control.SetOptions(dir, server, textMode);
            Form form = new Form();
            form.Text = "ZennoNo";
            form.ClientSize = control.Size;
            form.Controls.Add(control);
            Application.Run(form);
        }
    }

    /// <summary>
    /// This program is a tool as well: it serves its icon the way the tools do, so the control
    /// lists it in its own folder.
    /// </summary>
    public class Icons : MarshalByRefObject, ITools
    {
        public Stream GetImages()
        {
            MemoryStream stream = new MemoryStream();
            SystemIcons.Application.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
