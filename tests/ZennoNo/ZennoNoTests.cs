/*
 * Checks that the ZennoNo control finds the tool executables in a folder and shows each as a
 * button with its icon. The test compiles executables from ToolSource at run time into a temporary
 * folder, then points the control at that folder. With 18 tools it clicks through the pages by
 * calling the private click handler. The control's timer is stopped before disposal.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.CSharp;
using TorraTra.Helper;
using Xunit;

namespace Tests.ZennoNo
{
    public class ZennoNoTests
    {
        /// <summary>A tool "my-tool.exe" whose mytool.Icons serves an icon, as the programs' Icons classes do.</summary>
        const string ToolSource = @"
namespace mytool
{
    public class Icons : System.MarshalByRefObject, TorraTra.Helper.ITools
    {
        public System.IO.Stream GetImages()
        {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            System.Drawing.SystemIcons.Application.Save(stream);
            stream.Position = 0;
            return stream;
        }

        static void Main()
        {
        }
    }
}";

        [Fact]
        public void ListsTheToolsOfAFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string helper = typeof(ITools).Assembly.Location;
            // The helper assembly is copied next to the tools, because their Icons type implements
            // ITools from it.
            File.Copy(helper, Path.Combine(dir, Path.GetFileName(helper)));
            CompilerParameters options = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", helper });
            // The source has an empty Main, so it can be compiled as an executable.
            options.GenerateExecutable = true;
            options.OutputAssembly = Path.Combine(dir, "my-tool.exe");
            // Every compile result must come back free of errors, or the folder holds fewer tools
            // than the asserts count.
            Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(options, ToolSource).Errors);
            // An executable without an Icons type is no tool.
            File.Copy(options.OutputAssembly, Path.Combine(dir, "other.exe"));

            global::ZennoNo.ZennoNo control = new global::ZennoNo.ZennoNo();
            try
            {
                control.SetOptions(dir, "ctreesql.exe", "false");
                Control panel = control.Controls.Find("flowLayoutPanel1", true)[0];
                // other.exe is a byte copy of my-tool.exe, yet only one button appears, so the
                // file name, not the content, decides which files count.
                Button tool = Assert.IsType<Button>(Assert.Single(panel.Controls));
                // The button's Tag holds the full path of its executable.
                Assert.Equal(options.OutputAssembly, tool.Tag);
                Assert.NotNull(tool.Image);

                // Icon mode pages by eight: with 18 tools the third page shows the last two.
                for (int i = 2; i <= 18; i++)
                {
                    options.OutputAssembly = Path.Combine(dir, "tool-" + i + ".exe");
                    // The namespace becomes "tool" + i to match each file name, in the same way
                    // that "my-tool.exe" carries mytool.Icons.
                    Assert.Empty(new CSharpCodeProvider().CompileAssemblyFromSource(options, ToolSource.Replace("mytool", "tool" + i)).Errors);
                }
                control.SetOptions(dir, "ctreesql.exe", "false");
                for (int i = 0; i < 2; i++)
                    Private.Call(control, "btn_Click", panel.Controls.Cast<Control>().First(c => (string)c.Tag == "Next"), System.EventArgs.Empty);
                // Only tool buttons have Tags ending in ".exe", so the paging buttons are left out
                // of the count.
                Assert.Equal(2, panel.Controls.Cast<Control>().Count(c => ((string)c.Tag).EndsWith(".exe")));
            }
            finally
            {
                // The meter's timer is no component of the control, so disposing leaves it running.
                ((System.Timers.Timer)typeof(global::ZennoNo.ZennoNo).GetField("timer1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control)).Stop();
                control.Dispose();
            }
        }
    }
}
