using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using veltalinPerfMon;
using Xunit;

namespace Tests.PerfMon
{
    /// <summary>
    /// The rules the monitor's jobs rest on: a recording kept through the XML serializer, and
    /// the colours of the status bar.
    /// </summary>
    public class PerfMonRuleTests
    {
        private static SamplesSet Set(string time, string name, string value, string perSecond)
        {
            SamplesSet set = new SamplesSet();
            set.DateTime = time;
            Sample sample = new Sample();
            sample.Name = name;
            sample.Value = value;
            sample.ValuePerSecond = perSecond;
            set.Add(sample);
            return set;
        }

        [Fact]
        public void ARecordingReadsBackItsHeaderThenEachSampleSetInOrder()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            try
            {
                CounterTypes header = new CounterTypes();
                CheckedNodes type = new CheckedNodes();
                type.Name = "System Snapshot";
                InnerNodes category = new InnerNodes();
                category.Name = "Locks";
                InnerNode node = new InnerNode();
                node.Name = "Locks held";
                node.CurrentScaling = 1000;
                node.Color = "RoyalBlue";
                category.checkedNodes.Add(node);
                type.RootNodes.Add(category);
                header.Types.Add(type);

                global::TorraTra.XML.XMLSerializer writer = new global::TorraTra.XML.XMLSerializer();
                Assert.True(writer.Save(header, file));
                Assert.True(writer.SaveObject(Set("12/1/2026 10:00:00 AM", "sctlokcur", "1,234.500", "2.000")));
                Assert.True(writer.SaveObject(Set("12/1/2026 10:00:01 AM", "sctlokcur", "7.000", null)));
                writer.Close();

                global::TorraTra.XML.XMLSerializer reader = new global::TorraTra.XML.XMLSerializer();
                CounterTypes read = (CounterTypes)reader.Load(typeof(CounterTypes), file);
                InnerNode readNode = read.Types[0].RootNodes[0].checkedNodes[0];
                Assert.Equal("Locks held", readNode.Name);
                Assert.Equal(1000, readNode.CurrentScaling);
                Assert.Equal("RoyalBlue", readNode.Color);
                SamplesSet first = (SamplesSet)reader.LoadObject(typeof(SamplesSet));
                Assert.Equal("1,234.500", first.RootNodes[0].Value);
                Assert.Equal("2.000", first.RootNodes[0].ValuePerSecond);
                SamplesSet second = (SamplesSet)reader.LoadObject(typeof(SamplesSet));
                Assert.Equal("12/1/2026 10:00:01 AM", second.DateTime);
                Assert.Null(second.RootNodes[0].ValuePerSecond);
                Assert.Null(reader.LoadObject(typeof(SamplesSet)));
                reader.Close();

                // A file that does not start with the header is refused; an unwritable one is not saved.
                File.WriteAllText(file, "<SamplesSet />");
                Assert.ThrowsAny<Exception>(() => new global::TorraTra.XML.XMLSerializer().Load(typeof(CounterTypes), file));
                Assert.False(new global::TorraTra.XML.XMLSerializer().Save(header, Path.Combine(file, "no", "such.xml")));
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
                PerfMonJobTests.Call(form, "SetLabelsColor", Color.RoyalBlue, Color.Silver);
                ToolStripStatusLabel min = (ToolStripStatusLabel)PerfMonJobTests.Get(form, "StatusLabelMin");
                // Each channel 50 darker, floored at 0; the background at alpha 125.
                Assert.Equal(Color.FromArgb(255, 15, 55, 175), min.ForeColor);
                Assert.Equal(Color.FromArgb(125, Color.Silver.R, Color.Silver.G, Color.Silver.B), min.BackColor);
                PerfMonJobTests.Call(form, "SetLabelsColor", Color.FromArgb(20, 200, 40), Color.White);
                Assert.Equal(Color.FromArgb(255, 0, 150, 0), min.ForeColor);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
