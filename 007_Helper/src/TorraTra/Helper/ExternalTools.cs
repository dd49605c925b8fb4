/*
 * Builds a tools menu from the executables in the current directory. SetMenu is the entry point:
 * it calls LoadPlugins, which loads each candidate into a separate AppDomain and adds one menu
 * item per tool, captioned with its file name and showing its icon. After the loop it unloads that
 * domain. A file that fails at any step is skipped silently, so SetMenu disables the menu when
 * nothing was added.
 */
using System.IO;
using System.Windows.Forms;
using System;
using System.Drawing;

namespace TorraTra.Helper
{
    public class ExternalTools
    {
        public bool SetMenu(ToolStripMenuItem menu)
        {
            LoadPlugins(menu);

            if (menu.DropDownItems.Count == 0)
                menu.Enabled = false;

            return true;
        }

        private void LoadPlugins(ToolStripMenuItem menu)
        {
            var ad = AppDomain.CreateDomain("AD #2");
            string dir = Directory.GetCurrentDirectory();
            string[] files = Directory.GetFiles(dir, "*.exe");
            foreach (string s in files)
            {
                try
                {
                    string assemblyName = Path.GetFileNameWithoutExtension(s);
                    if (assemblyName.Contains("vshost"))
                        continue;
                    // Only hyphens are stripped for the type name: "my-tool.exe" loads assembly
                    // "my-tool" and looks up type "mytool.Icons".
                    string type = assemblyName.Replace("-", "") + ".Icons";
                    // A type that does not implement ITools makes this cast throw, and that file
                    // is skipped.
                    ITools assembly = (ITools)ad.CreateInstanceAndUnwrap(assemblyName,type);
                    Stream imagestream = LocalCopy(assembly.GetImages());
                    // This Icon constructor picks the image closest to 24x24 in the copied stream.
                    Icon icon = new Icon(imagestream, 24,24);
                    Bitmap toolBitmap = icon.ToBitmap();

                    // Now use this to create our menu item.
                    var toolItem = menu.DropDownItems.Add(assemblyName);
                    toolItem.Padding = new Padding(1);
                    toolItem.Image = toolBitmap;
                }
                catch(Exception )
                {
                }
            }

            AppDomain.Unload(ad);
        }

        /// <summary>
        /// Copies a stream served from the tools' domain into this one: through the domain
        /// boundary Mono's Stream.Read hands back no bytes, so they are read one at a time.
        /// </summary>
        public static Stream LocalCopy(Stream remote)
        {
            if (remote == null)
                return null;
            MemoryStream local = new MemoryStream();
            int b;
            while ((b = remote.ReadByte()) != -1)
                local.WriteByte((byte)b);
            local.Position = 0;
            return local;
        }
    }
}
