/*
 * Checks two performance-monitor rules: the XML serializer must refuse a file that holds only an
 * empty SamplesSet element and must report a failed save with false instead of throwing, and
 * DisplayForm's private SetLabelsColor must derive the status-label colours from the series and
 * background colours.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using veltalinPerfMon;
using Xunit;

namespace Tests.PerfMon
{
    /// <summary>
    /// The rules the monitor's jobs rest on: a recording's file read only from its header, and
    /// the colours of the status bar.
    /// </summary>
    public class PerfMonRuleTests
    {
        [Fact]
        public void ARecordingWithoutItsHeaderIsRefusedAndAnUnwritableOneIsNotSaved()
        {
            // A random name in the temp folder keeps separate runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                File.WriteAllText(file, "<SamplesSet />");
                // Any exception type passes; the test only requires that Load does not return
                // normally.
                Assert.ThrowsAny<Exception>(() => new global::TorraTra.XML.XMLSerializer().Load(typeof(CounterTypes), file));
                // This path places a folder under an ordinary file, so it can never be created;
                // Save must answer false rather than throw.
                Assert.False(new global::TorraTra.XML.XMLSerializer().Save(new CounterTypes(), Path.Combine(file, "no", "such.xml")));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheStatusBarDarkensTheSeriesColourAndLightensTheBackground()
        {
            DisplayForm form = new DisplayForm();
            try
            {
                // RoyalBlue is 65,105,225, so taking 50 from each channel gives the 15,55,175
                // asserted below.
                Private.Call(form, "SetLabelsColor", Color.RoyalBlue, Color.Silver);
                ToolStripStatusLabel min = (ToolStripStatusLabel)Private.Get(form, "StatusLabelMin");
                // Each channel 50 darker, floored at 0; the background at alpha 125.
                Assert.Equal(Color.FromArgb(255, 15, 55, 175), min.ForeColor);
                Assert.Equal(Color.FromArgb(125, Color.Silver.R, Color.Silver.G, Color.Silver.B), min.BackColor);
                Private.Call(form, "SetLabelsColor", Color.FromArgb(20, 200, 40), Color.White);
                // 20 and 40 both fall below zero after subtracting 50 and are floored to 0, while
                // 200 becomes 150.
                Assert.Equal(Color.FromArgb(255, 0, 150, 0), min.ForeColor);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
