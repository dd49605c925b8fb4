/*
 * Drives the performance monitor's main window, DisplayForm, by calling its private handlers with
 * Call and reading or setting its fields with Get and Set, rather than through real input. Start
 * shows the form and raises its Activated handler, and an Answer callback armed beforehand fills
 * in and confirms the log-on dialog that handler opens. The same Answer mechanism closes the
 * message boxes and value grids that later handlers show modally, so every Answer or AnswerMessage
 * must be armed before the call that opens its window. Each test checks a category in the counter
 * tree to get a tab of charts, then drives ticks, menu items and side-panel controls and asserts
 * on series, status labels and files. The form is closed and disposed in finally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dundas.Charting.WinControl;
using TorraTra.Helper;
using TorraTra.ServerCounters;
using veltalinPerfMon;
using Xunit;
using static Tests.Private;

namespace Tests.PerfMon
{
    /// <summary>
    /// The main window's jobs, run through DisplayForm's own handlers on the engine stand-in.
    /// </summary>
    public class PerfMonJobTests
    {
        /// <summary>
        /// Answers the next visible window that match picks, while a handler holds it modally.
        /// </summary>
        internal static void Answer(Predicate<Form> match, Action<Form> answer)
        {
            // A Windows Forms Timer ticks through the UI thread's message loop, which a modal
            // dialog keeps running, so the tick can find and answer the window while the handler
            // that opened it is still blocked.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        // The timer is stopped and disposed before answer runs, so one Answer call
                        // handles one window; until a match appears it keeps ticking every 50 ms.
                        timer.Stop();
                        timer.Dispose();
                        answer(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Closes the next message box, keeping its text in said.</summary>
        internal static void AnswerMessage(List<string> said)
        {
            // The message box is matched by its type name; its private msgbox_text field is copied
            // into said before the box closes, so the test can assert on what it showed.
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                said.Add((string)Get(f, "msgbox_text"));
                f.Close();
            });
        }

        /// <summary>
        /// The window as the program starts it, shown, logged on through the log-on dialog as its
        /// first activation does (a bare Xvfb has no window manager to activate it).
        /// </summary>
        internal static DisplayForm Start()
        {
            DisplayForm form = new DisplayForm();
            // Armed before Show, so the dialog that the Activated handler opens gets the server,
            // machine and credentials and is confirmed through its OK button.
            Answer(f => f is ServerConnect, f =>
            {
                ServerConnect c = (ServerConnect)f;
                c.ServerName = "VELTALIN";
                c.MachineName = "127.0.0.1";
                c.UserName = "ADMIN";
                c.UserPassword = "ADMIN";
                ((Button)Get(c, "okButton")).PerformClick();
            });
            form.Show();
            // The Activated handler waits until the dialog closes, so the form is logged on by the
            // time Start returns.
            Call(form, "DisplayForm_Activated", form, EventArgs.Empty);
            return form;
        }

        internal static TreeNode Category(DisplayForm form, string type, string category)
        {
            // Looks for the top-level node whose text is type, then for its child named category.
            // If either is missing, it throws ArgumentException with "type/category" as the
            // message.
            TreeView tree = (TreeView)Get(form, "CountersTree");
            foreach (TreeNode t in tree.Nodes)
                if (t.Text == type)
                    foreach (TreeNode c in t.Nodes)
                        if (c.Text == category)
                            return c;
            throw new ArgumentException(type + "/" + category);
        }

        internal static List<Chart> Charts(DisplayForm form, TabPage page)
        {
            List<Chart> charts = new List<Chart>();
            // Returns the charts in FlowPanel control order; the cast expects that panel to hold
            // nothing but charts.
            foreach (Chart c in page.Controls["FlowPanel"].Controls)
                charts.Add(c);
            return charts;
        }

        [Fact]
        public void LogsOnThroughTheDialogAndOffOnClosing()
        {
            DisplayForm form = Start();
            try
            {
                Assert.Equal("VELTALIN@127.0.0.1", form.Text);
                // After log-on, Logged is set and the title reads server@machine; the instance
                // field starts with the same text.
                Assert.True((bool)Get(form, "Logged"));
                Assert.Equal("VELTALIN@127.0.0.1", form.Text);
                Assert.StartsWith("VELTALIN@127.0.0.1", (string)Get(form, "instance"));
                Assert.Equal("Connected", ((ToolStripStatusLabel)Get(form, "StatusLabel1")).ToolTipText);
                // A later activation offers no second log-on.
                Call(form, "DisplayForm_Activated", form, EventArgs.Empty);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void CheckingACategoryChartsItsCountersAndUncheckingRemovesThem()
        {
            DisplayForm form = Start();
            try
            {
                TreeView tree = (TreeView)Get(form, "CountersTree");
                // The tree lists the counter types that the monitor shows, each with its categories.
                Assert.Contains(tree.Nodes.Cast<TreeNode>(), n => n.Text == "System Snapshot");
                TreeNode locks = Category(form, "System Snapshot", "Locks");
                // Checking the category creates one tab named after it, with one chart per counter
                // node in node order, each chart named after its node's Tag.
                locks.Checked = true;

                TabControl tabs = (TabControl)Get(form, "GraphicTabControl");
                TabPage page = Assert.Single(tabs.TabPages.Cast<TabPage>());
                Assert.Equal("Locks", page.Text);
                List<Chart> charts = Charts(form, page);
                Assert.Equal(locks.Nodes.Count, charts.Count);
                for (int i = 0; i < charts.Count; i++)
                {
                    Assert.Equal((string)locks.Nodes[i].Tag, charts[i].Name);
                    // Each chart is a copy of the designer's template chart.
                    Assert.Equal(2, charts[i].Series.Count);
                    Assert.Equal(Color.RoyalBlue, charts[i].Series[0].Color);
                    Assert.Equal(AxisType.Secondary, charts[i].Series[1].YAxisType);
                }

                // Unchecking one counter removes its chart; the category's last one removes the tab.
                locks.Nodes[0].Checked = false;
                Assert.Equal(charts.Count - 1, Charts(form, page).Count);
                Assert.DoesNotContain(Charts(form, page), c => c.Name == (string)locks.Nodes[0].Tag);
                // Closing a chart from its menu unchecks its counter in the tree.
                Call(form, "chart_MouseDown", charts[1], new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Call(form, "closeToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.False(locks.Nodes[1].Checked);
                // Unchecking the category removes its remaining charts and the tab with them.
                locks.Checked = false;
                Assert.Empty(tabs.TabPages);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void EachTickPollsTheServerAndKeepsTheLastPointsWithMinMaxAndCurrent()
        {
            DisplayForm form = Start();
            try
            {
                Category(form, "System Snapshot", "Locks").Checked = true;
                // Checking a counter starts timer1.
                Assert.True(((Timer)Get(form, "timer1")).Enabled);
                Chart chart = Charts(form, ((TabControl)Get(form, "GraphicTabControl")).SelectedTab)[0];
                for (int i = 0; i < 3; i++)
                    Call(form, "timer1_Tick", form, EventArgs.Empty);
                // The first pass fills the chart with 60 zero points; later ones drop the oldest.
                Assert.Equal(60, chart.Series[0].Points.Count);

                // Selects the chart, so the status labels report its points.
                Call(form, "chart_MouseDown", chart, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // Three extra points with known values; the labels must show -2 as the minimum, 7
                // as the maximum and the last point, 3, as the current value.
                chart.Series[0].Points.AddXY(0, 7);
                chart.Series[0].Points.AddXY(0, -2);
                chart.Series[0].Points.AddXY(0, 3);
                Call(form, "UpdateCharts", false);
                // A scaled series (the default scale here is above 1) shows three decimals.
                Assert.True(((CounterTag)((Counter)chart.Tag).Tag).CurrentScaling > 1);
                Assert.Equal("Min. Value = " + (-2.0).ToString("N3"), ((ToolStripStatusLabel)Get(form, "StatusLabelMin")).Text);
                Assert.Equal("Max. Value = " + 7.0.ToString("N3"), ((ToolStripStatusLabel)Get(form, "StatusLabelMax")).Text);
                Assert.Equal("Current Value = " + 3.0.ToString("N3"), ((ToolStripStatusLabel)Get(form, "StatusLabelCurrent")).Text);
                // The graph time matches the 60 points the series holds.
                Assert.Equal("Graph Time = 60 sec.", ((ToolStripStatusLabel)Get(form, "StatusLabelGraphTime")).Text);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void ScaleGridHideColourLayoutAndPointCountChangeTheSelectedChart()
        {
            DisplayForm form = Start();
            try
            {
                Set(form, "initializing", false);
                Category(form, "System Snapshot", "Locks").Checked = true;
                TabPage page = ((TabControl)Get(form, "GraphicTabControl")).SelectedTab;
                Chart chart = Charts(form, page)[0];
                // One tick fills the series with 60 points, so the point added below sits at index
                // 60.
                Call(form, "timer1_Tick", form, EventArgs.Empty);
                Call(form, "chart_MouseDown", chart, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Counter counter = (Counter)chart.Tag;
                CounterTag tag = (CounterTag)counter.Tag;

                // Scale: the drawn points and the counter's divisor follow the chosen scale.
                chart.Series[0].Points.AddXY(0, 500);
                ComboBox scale = (ComboBox)Get(form, "scaleCB");
                long before = tag.CurrentScaling;
                // Moving from the earlier scale to 10 redraws the points: with a scale of 100, a
                // drawn 500 becomes 500 * 100 / 10 = 5000. The counter's Divisor and the series
                // name follow the new scale, and Default is cleared.
                scale.SelectedIndex = scale.Items.IndexOf(10.ToString("N0"));
                Assert.Equal(10, tag.CurrentScaling);
                Assert.Equal(10, counter.Divisor);
                Assert.False(tag.Default);
                Assert.Equal(500.0 * before / 10, chart.Series[0].Points[60].YValues[0]);
                Assert.Equal("Total / 10", chart.Series[0].Name);
                // Restores the default scale, setting the Divisor back to DefaultScaling and
                // Default back to true.
                Call(form, "defaultScalingToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.True(tag.Default);
                Assert.Equal(tag.DefaultScaling, counter.Divisor);

                // Grid and hide.
                ((CheckBox)Get(form, "gridCB")).Checked = false;
                Assert.False(chart.ChartAreas["Default"].AxisY.MajorGrid.Enabled);
                Assert.False(tag.Grid);
                ((CheckBox)Get(form, "hideCB")).Checked = true;
                Assert.False(chart.Series[0].Enabled);
                Assert.True(tag.Hidden);

                // Colour: the palette's pick colours the series, its axis and the tag.
                Button colour = (Button)Get(form, "colorBTN");
                // Armed before colorBTN_Click opens the palette. It raises the protected OnMouseUp
                // of the eighth swatch through reflection, which the palette takes as the choice;
                // the series, its axis labels and the tag all turn red.
                Answer(f => f is ColorPaletteDialog, f =>
                {
                    Panel swatch = ((Panel[])Get(f, "panel"))[7];
                    swatch.GetType().GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(swatch, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0) });
                });
                Call(form, "colorBTN_Click", colour, EventArgs.Empty);
                Assert.Equal(Color.Red, chart.Series[0].Color);
                Assert.Equal(Color.Red, chart.ChartAreas["Default"].AxisY.LabelStyle.FontColor);
                Assert.Equal(Color.Red, tag.Color);

                // Layout: each chart gets an equal share of the page.
                ((ComboBox)Get(form, "Rows")).SelectedIndex = 2;
                ((ComboBox)Get(form, "Columns")).SelectedIndex = 3;
                Panel panel = (Panel)page.Controls["FlowPanel"];
                Assert.Equal(panel.ClientSize.Height / 3, chart.Height);
                Assert.Equal(panel.ClientSize.Width / 4, chart.Width);

                // Point count: every series holds the new number of points.
                ((NumericUpDown)Get(form, "points")).Value = 30;
                // Both series of the chart hold exactly the new count of 30 points.
                Assert.Equal(30, chart.Series[0].Points.Count);
                Assert.Equal(30, chart.Series[1].Points.Count);

                // Frequency: the interval follows the first word of the choice.
                ComboBox frequency = (ComboBox)Get(form, "Frequency");
                frequency.SelectedIndex = frequency.Items.Count - 1;
                // A choice that reads, for example, "10 seconds" sets the interval to 10000 ms.
                Assert.Equal(int.Parse(frequency.Text.Split()[0]) * 1000, ((Timer)Get(form, "timer1")).Interval);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void PauseStopsThePollingAndStartResumesIt()
        {
            DisplayForm form = Start();
            try
            {
                Category(form, "System Snapshot", "Locks").Checked = true;
                Timer timer = (Timer)Get(form, "timer1");
                // The pause item toggles the polling: the first call stops timer1 and shows
                // Paused, and the second starts it again.
                Call(form, "pauseGraphicsToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.False(timer.Enabled);
                Assert.Equal("Paused", ((ToolStripStatusLabel)Get(form, "StatusLabel1")).Text);
                // Checking another counter while paused starts no polling.
                Category(form, "System Snapshot", "Logs").Checked = true;
                Assert.False(timer.Enabled);
                Call(form, "pauseGraphicsToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.True(timer.Enabled);
                Call(form, "pauseGraphicsToolStripMenuItem_Click", form, EventArgs.Empty);
                // After another pause, the start item also resumes the polling and shows Running.
                Call(form, "starttGraphicsToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.True(timer.Enabled);
                Assert.Equal("Running", ((ToolStripStatusLabel)Get(form, "StatusLabel1")).Text);
            }
            finally
            {
                form.Close();
                form.Dispose();
            }
        }

        [Fact]
        public void APresetSavedIsLoadedBackWithItsChartsAndSettings()
        {
            // A random file in the temp folder, deleted in finally.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            DisplayForm form = Start();
            try
            {
                Category(form, "System Snapshot", "Locks").Checked = true;
                TabPage page = ((TabControl)Get(form, "GraphicTabControl")).SelectedTab;
                Chart chart = Charts(form, page)[0];
                int count = Charts(form, page).Count;
                Call(form, "chart_MouseDown", chart, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                ComboBox scale = (ComboBox)Get(form, "scaleCB");
                // A scale of 100 and no grid are the settings the loaded preset must bring back.
                scale.SelectedIndex = scale.Items.IndexOf(100.ToString("N0"));
                ((CheckBox)Get(form, "gridCB")).Checked = false;

                // presetFileName is set directly, so the save handler writes the preset to the
                // temporary file.
                Set(form, "presetFileName", file);
                List<string> said = new List<string>();
                // Armed before the save, whose message confirms that the file was written.
                AnswerMessage(said);
                Call(form, "saveToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Contains("Preset saved to XML file", said);

                // Open reads the file and does what follows with it.
                global::TorraTra.XML.XMLSerializer serializer = new global::TorraTra.XML.XMLSerializer();
                // The file is loaded as CounterTypes with the same serializer, and the serializer
                // is closed before the form uses the file.
                CounterTypes nodes = (CounterTypes)serializer.Load(typeof(CounterTypes), file);
                serializer.Close();
                // clearAll removes every tab and chart, so whatever appears next comes from the
                // preset.
                Call(form, "clearAll_Click", form, EventArgs.Empty);
                Assert.Empty(((TabControl)Get(form, "GraphicTabControl")).TabPages);
                // As in a new session, the counter reads in its own scale until the preset is applied.
                Counter counter = (Counter)chart.Tag;
                counter.Divisor = ((CounterTag)counter.Tag).DefaultScaling;
                // SetNodes rebuilds the tabs and charts from the loaded nodes and applies each
                // counter's saved scale and grid setting.
                Call(form, "SetNodes", nodes);

                page = ((TabControl)Get(form, "GraphicTabControl")).SelectedTab;
                Assert.Equal("Locks", page.Text);
                Assert.Equal(count, Charts(form, page).Count);
                // The charts are new controls after loading, so the saved one is found by its
                // name.
                Chart loaded = Charts(form, page).Find(c => c.Name == chart.Name);
                CounterTag tag = (CounterTag)((Counter)loaded.Tag).Tag;
                Assert.Equal(100, tag.CurrentScaling);
                Assert.Equal(100, ((Counter)loaded.Tag).Divisor);
                Assert.False(tag.Grid);
                Assert.False(loaded.ChartAreas["Default"].AxisY.MajorGrid.Enabled);
            }
            finally
            {
                form.Close();
                form.Dispose();
                File.Delete(file);
            }
        }

        [Fact]
        public void ARecordingIsPlayedBackTickByTickAndItsValuesShownInTheGrid()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            DisplayForm form = Start();
            try
            {
                Category(form, "System Snapshot", "Locks").Checked = true;
                // recordFileName is set directly, so recording writes to the temporary file.
                Set(form, "recordFileName", file);
                // The start record item toggles recording: the first call sets saveRecord and
                // disables the counter tree, and the second clears saveRecord.
                Call(form, "startRecordToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.True((bool)Get(form, "saveRecord"));
                Assert.False(((TreeView)Get(form, "CountersTree")).Enabled);
                // Three ticks record three sample sets.
                for (int i = 0; i < 3; i++)
                    Call(form, "timer1_Tick", form, EventArgs.Empty);
                Call(form, "startRecordToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.False((bool)Get(form, "saveRecord"));

                // Playback rebuilds the recorded charts and replays one sample set a tick.
                List<string> said = new List<string>();
                AnswerMessage(said);
                // Playback loads the file, shows a message, sets playBack and rebuilds the
                // recorded charts.
                Call(form, "playbackToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Contains("Data loaded from file !", said);
                Assert.True((bool)Get(form, "playBack"));
                TabPage page = ((TabControl)Get(form, "GraphicTabControl")).SelectedTab;
                Chart chart = Charts(form, page)[0];
                // currentChart is the chart that the value views below read from.
                Set(form, "currentChart", chart);

                // The recorded values of the chart: one row a sample set.
                int rows = -1;
                Answer(f => f is ValuesGrid, f =>
                {
                    rows = ((DataGridView)Get(f, "ValuesDataGridView")).Rows.Count;
                    f.Close();
                });
                Call(form, "viewPlaybackValuesToolStripMenuItem_Click", form, EventArgs.Empty);
                // One row for each of the three recorded ticks.
                Assert.Equal(3, rows);

                // The chart's own points in the grid.
                Answer(f => f is ValuesGrid, f =>
                {
                    rows = ((DataGridView)Get(f, "ValuesDataGridView")).Rows.Count;
                    f.Close();
                });
                Call(form, "viewChartValuesToolStripMenuItem_Click", form, EventArgs.Empty);
                // The chart values view lists one row per point of series 0.
                Assert.Equal(chart.Series[0].Points.Count, rows);

                // Each tick replays a set (so does any redraw); after the last one the playback ends.
                said.Clear();
                AnswerMessage(said);
                // Runs at most five ticks and stops as soon as playBack is cleared, so a playback
                // that never ends fails the asserts instead of looping.
                for (int i = 0; i < 5 && (bool)Get(form, "playBack"); i++)
                    Call(form, "timer1_Tick", form, EventArgs.Empty);
                Assert.Contains("Playback ended", said);
                Assert.False((bool)Get(form, "playBack"));

                // A file that is no recording is refused with a message.
                File.WriteAllText(file, "<other/>");
                said.Clear();
                AnswerMessage(said);
                Call(form, "viewPlaybackValuesToolStripMenuItem_Click", form, EventArgs.Empty);
                Assert.Contains("Invalid file format", said);
            }
            finally
            {
                form.Close();
                form.Dispose();
                File.Delete(file);
            }
        }
    }
}
