/*
 * Shows live server performance counters as charts, one tab per counter category, and records or
 * replays their samples. On first activation Logon builds a server name from the connect dialog,
 * registers and switches to a per-form instance, and logs on. LoadTreeView lists counter types,
 * categories and counters as a checkable tree. Checking a counter creates a chart cloned from
 * chart1's serialized template. timer1 then drives UpdateCharts, which either polls the counters
 * or reads the next recorded sample set. chart_MouseDown sets currentChart and currentCounter,
 * which every option control, context-menu item and colour button acts on; presets and recordings
 * are XML files whose header is a CounterTypes built from the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using TorraTra.ServerCounters;
using TorraTra.Isam;
using TorraTra.VeltalinDb;
using Dundas.Charting.WinControl;
using TorraTra.Helper;
using System.ComponentModel;
using System.Xml.Serialization;
using TorraTra.XML;
using System.Globalization;
using System.Drawing.Drawing2D;
namespace veltalinPerfMon
{
	public partial class DisplayForm : Form,IPlugin
	{
		#region Public Interface

		//IPlugin members

		public event BeforeConnected BeforeConnection;
		//Dictionary del Perfmon Counter
		private Dictionary<ServerCounters.COUNTER_CATEGORY, string> Categories = new Dictionary<ServerCounters.COUNTER_CATEGORY, string>();
		//contains all performance monitor counters
		private Dictionary<ServerCounters.CounterType, ServerCounters> Counters = new Dictionary<ServerCounters.CounterType,ServerCounters>();
		private ServerCounters dummy = new ServerCounters();
		//MemoryStream for duplicating the chart
		private MemoryStream ms = new MemoryStream();
		//Filename used to save results to a veltalinPerfMon xml file
		private string presetFileName = "";
		//filename for record session
		private string recordFileName = "";

		//Is Initializaing
		bool initializing = true;
		//Status of column grid if the counter not loads preference (xml file)
		bool loadedGridStatus = true;
		//Status of column grid per second if the counter not loads preference (xml file)
        bool loadedGridPerSecondStatus = true;
		//Status of the counter if use in db file or a default only if the counter not loads preference (xml file)
		bool loadedDefault = true;
		//Status of the counter per second if use in db file or a default only if the counter not loads preference (xml file)
        bool loadedDefaultPerSecond = true;

		/// <summary>
		/// Colours painted into the three swatch buttons by colorBTN_Paint; chart_MouseDown and
		/// colorBTN_Click copy them from the selected counter's CounterTag, and a tab change resets
		/// them to gray.
		/// </summary>
		Color chartColor = Color.RoyalBlue;
		Color chartSecColor = Color.Tomato;
		Color chartBGColor = Color.Silver;
		/// <summary>
		/// Number of points each series keeps; it sets the initial zero fill, the trimming in
		/// UpdateCharts, the padding in points_ValueChanged and the "Graph Time" figure.
		/// </summary>
		int numberOfPointsInChart = 60;
		/// <summary>
		/// One serializer serves both modes: recording writes a CounterTypes header and then one
		/// SamplesSet per tick, and playback loads the header and then reads one SamplesSet per
		/// tick. It is closed whenever a mode starts, stops or a preset is opened.
		/// </summary>
		XMLSerializer recordXMLSerializer = new XMLSerializer();
		/// <summary>
		/// Fixed culture for recorded timestamps and values, so a file reads the same whatever the
		/// machine's regional settings.
		/// </summary>
		CultureInfo ci = CultureInfo.CreateSpecificCulture("en-US");
		/// <summary>
		/// Gate for panel_Layout; RemoveCounter clears it while it drops an emptied page so no
		/// resize pass runs on a panel with nothing left to size.
		/// </summary>
		bool redraw = true;
		#endregion
		#region public form methods
		/// <summary>
		/// Takes its instance number from the shared static counter and then advances it, so forms
		/// built this way get 0, 1, 2 and so on.
		/// </summary>
		public DisplayForm()
		{

			// The template save on the next line must come after InitializeComponent, because
			// chart1 gets its area, legend, both series and title there; ms then holds the layout
			// every new chart is loaded from.
			InitializeComponent();
			//this is a var to duplicate the charts, it contains a previos formatting chart.
			chart1.Serializer.Save(ms);
			// Fills Counters and Categories, which LoadTreeView reads later in the Load event.
			SetupTables();
			// Runs while initializing is still true, so setting the combo indexes here does not
			// trigger Combos_SelectedIndexChanged to resize or retime anything.
			InitControls();
			Instance = pluginInstance++;
		}

		/// <summary>
		/// Uses the given instance number as is and leaves the static counter untouched.
		/// </summary>
		public DisplayForm(int inst)
		{
			Instance = inst;
			InitializeComponent();
			//this is a var to duplicate the charts, it contains a previos formatting chart.
			chart1.Serializer.Save(ms);
			SetupTables();
			InitControls();
		}

		private void DisplayForm_Load(object sender, EventArgs e)
		{
			// Drops the built-in tabPage1 with chart1 on it; chart1 survives only as the
			// serialized template, and the tab control is left for pages that InsertCounter adds
			// per category.
			GraphicTabControl.TabPages.Clear();
			points.Text = numberOfPointsInChart.ToString();
			LoadTreeView();
		}

		/// <summary>
		/// Activated fires every time the form gains focus, so BeforeConnection is raised each
		/// time; Logon connects only once. Clearing initializing here turns on the combo, tab and
		/// redraw handlers.
		/// </summary>
		private void DisplayForm_Activated(object sender, EventArgs e)
		{
			if (BeforeConnection != null)
				BeforeConnection();
			Logon();
			initializing = false;
		}

		private void Logon()
		{
			// activated is set before the dialog opens, so a cancelled or failed logon is not
			// offered again on the next activation.
			if (!activated)
			{
				activated = true;
			   
			    ServerConnect connect = new ServerConnect(ServerConnect.MODE.LOGON);
			    if (DialogResult.OK == connect.ShowDialog())
			    {
					// Combo index 0 takes a server name; any other choice builds "#" plus the
					// port, so port 5597 on machine "host" gives "#5597@host".
					if (connect.ComboIndex == 0)
					{
						ServerName = connect.ServerName;
					}
					else
					{
						ServerName = "#" + connect.IsamPort;
					}

					if (connect.MachineName.Length > 0)
					{
						ServerName +="@" + connect.MachineName;
					}

					// Kept for the later ctmon.Logon call; SslMode also chooses the status-bar
					// icon below.
					UserName = connect.UserName;
					UserPassword = connect.UserPassword;
					SslCert = connect.SslIsamCert;
					SslMode = connect.SslIsamMode;

					// This name keys RegisterVeltalin, SwitchVeltalin and UnRegisterVeltalin, including the
					// calls in DisplayForm_FormClosing.
					instance = ServerName + Instance;
					
				    this.Cursor = Cursors.WaitCursor;
				    // Thread set-up and attach happen before the instance is registered, and
				    // RegisterVeltalin, SwitchVeltalin and Logon run in that order.
				    int err = ctdb.ThrdInit(5,0);
				    ctdb.ThrdAttach();
				    err = mVeltalin.RegisterVeltalin(instance);

				    // Error 518 from RegisterVeltalin is let through like success. Any other nonzero
				    // code stops the logon.
				    if ((err != 0) && (err != 518))
				    {
					    DisplayError(err);
					    return;
				    }
				   
				    err = mVeltalin.SwitchVeltalin(instance);
				    // After a failed logon the instance is unregistered, so its name is not left
				    // registered on an error path.
				    err = TorraTra.ServerMonitor.ctmon.Logon(UserName, UserPassword, ServerName,SslMode,SslCert);
				    if (err != 0)
				    {
					    DisplayError(err);
					    mVeltalin.UnRegisterVeltalin(instance);
					    return;
				    }
				    // Mode 0 clears the icon, mode 1 shows image 0 and mode 2 shows image 1 of
				    // loginImageList; any other mode leaves the label as it was.
				    if (SslMode == 0)
				    {
					    StatusLabel1.Image = null;
					    StatusLabel1.ToolTipText = "Connected";
				    }
				    else if (SslMode == 1)
				    {
					    StatusLabel1.Image = loginImageList.Images[0];
					    StatusLabel1.ToolTipText = "Connected with \"Basic\" SSL protocol";
				    }
				    else if (SslMode == 2)
				    {
					    StatusLabel1.Image = loginImageList.Images[1];
					    StatusLabel1.ToolTipText = "Connected with \"Peer Authentication\" SSL protocol";
				    }
				    TorraTra.ServerMonitor.ctmon.SetNode(System.Environment.MachineName); // call this once after creating connection 
				    this.Cursor = Cursors.Default;
				    // Logged gates resuming in both pause handlers and the logoff in
				    // DisplayForm_FormClosing.
				    Logged = true;
					// The title shows the composed name, for example "#5597@host".
					this.Text = ServerName;
			    }
			}
		}

		/// <summary>
		/// Only counter types and categories flagged InPerfMon are kept. Each kept type gets its
		/// own ServerCounters built from its ID. A repeated type or category ID would make
		/// Dictionary.Add throw here, inside the constructor.
		/// </summary>
		private void SetupTables()
		{
			foreach (ServerCounters.CounterType Tipo in ServerCounters.CountersTypes)
			{
				if (Tipo.InPerfMon)
				{
					Counters.Add(Tipo,new ServerCounters(Tipo.ID));
				}
			}
			foreach (ServerCounters.Category Tipo in ServerCounters.Categories )
			{
				if (Tipo.InPerfMon)
					Categories.Add(Tipo.ID, Tipo.Description);
			}
		}

		private void InitControls()
		{
			// Index 1 is "2" in both lists, so the first layout is a 2 x 2 grid; index 0 of
			// Frequency is "1 sec.", matching timer1's 1000 ms interval.
			Rows.SelectedIndex = 1;
			Columns.SelectedIndex = 1;
			Frequency.SelectedIndex = 0;
			scaleCB.Items.Add("Default");
			scaleSecCB.Items.Add("Default");
			// After "Default" at index 0 this adds 1, 10, and so on up to 1,000,000,000 (ten
			// entries), so index k holds 10 to the power k-1. The loop stops when i reaches
			// 10,000,000,000. "N0" inserts group separators, which is why the scale handlers strip
			// dots and commas before parsing.
			for (long i = 1; i < 10000000000; i = i * 10)
			{
				scaleCB.Items.Add(i.ToString("N0"));
				scaleSecCB.Items.Add(i.ToString("N0"));
			}
        
		}

		/// <summary>
		/// Splits the selected page's panel evenly into the chosen grid and then redraws without
		/// polling. A 600 x 400 panel with Rows index 1 and Columns index 1 gives charts of 300 x
		/// 200.
		/// </summary>
		private void RedrawDisplay()
		{
			int hSplit = 0;
			int wSplit = 0;
			if (!initializing)
			{
				//Get the current tabpage
				TabPage page = GraphicTabControl.SelectedTab;
				int rows = Rows.SelectedIndex;
				int columns = Columns.SelectedIndex;
				if (page != null)
				{
					// The panel is found by the name "FlowPanel" that InsertCounter gives it; a
					// page without one is only redrawn, not resized.
					Panel thisPanel = page.Controls["FlowPanel"] as System.Windows.Forms.Panel;    // get our panel after find it from name
					if (thisPanel != null)
					{
						hSplit = thisPanel.ClientSize.Height / (Rows.SelectedIndex + 1);
						wSplit = thisPanel.ClientSize.Width / (Columns.SelectedIndex + 1);
						foreach (Chart item in thisPanel.Controls)
						{
							// change height and width of the charts after combobox changes value
							item.Height = hSplit;
							item.Width = wSplit;
						}
					}
				}
				// Runs even with no selected page, so status labels and series names stay current
				// after any layout change.
				UpdateCharts(false);
			}
		}

		/// <summary>
		/// Builds three levels that CountersTree_AfterCheck tells apart by Level. Level 0 is a
		/// counter type tagged with its ServerCounters, level 1 a category tagged with its ID, and
		/// level 2 a counter shown by ShortDesc and tagged with its Name. Categories with no
		/// InPerfMon counters and types with no such categories are left out.
		/// </summary>
		private void LoadTreeView()
		{
			//load the counters on tree view
			int i = 0;
			foreach (KeyValuePair<ServerCounters.CounterType,ServerCounters> kvp in Counters )
			{
				TreeNode typeNode = new TreeNode();
				typeNode.Text = kvp.Key.Description;
				typeNode.Tag = kvp.Value;
				bool categOk = false;
				foreach (KeyValuePair<ServerCounters.COUNTER_CATEGORY, string> kvpCategory in Categories)
				{
					TreeNode categoryNode = new TreeNode();
					categoryNode.Text = kvpCategory.Value;
					categoryNode.Tag = kvpCategory.Key;
					bool counterOk = false;
					foreach (Counter cnt in kvp.Value.Counters)
					{
						if (cnt.InPerfMon && cnt.Category == kvpCategory.Key)
						{
							// The node text is ShortDesc while the tag is Name; SetNodes matches
							// presets on the text, and RemoveCounter and the chart lookup use the
							// tag.
							TreeNode node = categoryNode.Nodes.Add(cnt.ShortDesc);
							node.Tag = cnt.Name;
							node.ToolTipText = cnt.Name;
							counterOk = true;
							categOk = true;
						}
					}
					if (counterOk)
						typeNode.Nodes.Add(categoryNode);
				}
				if (categOk)
					CountersTree.Nodes.Add(typeNode);
				i += 1;
			}
		}


		/// <summary>
		/// Index 0 colours the primary Y axis and series 0 ("Total"), index 1 the secondary Y axis
		/// and series 1 ("Per Sec."), and any other index the chart background; callers pass 2 for
		/// the background.
		/// </summary>
		private void SetColors(Chart chart, Color color, int Index)
		{
			//change colors, grid and axis of the select chart
			if (Index == 0)
			{
				chart.ChartAreas["Default"].AxisY.LabelStyle.FontColor = color;
				chart.ChartAreas["Default"].AxisY.MajorGrid.LineColor = color;
				chart.ChartAreas["Default"].AxisY.MinorGrid.LineColor = color;
				chart.ChartAreas["Default"].AxisY.MajorTickMark.LineColor = color;
				chart.Series[0].Color = color;
			}
			else if (Index == 1)
			{
				chart.ChartAreas["Default"].AxisY2.LabelStyle.FontColor = color;
				chart.ChartAreas["Default"].AxisY2.MajorGrid.LineColor = color;
				chart.ChartAreas["Default"].AxisY2.MinorGrid.LineColor = color;
				chart.ChartAreas["Default"].AxisY2.MajorTickMark.LineColor = color;
				chart.Series[1].Color = color;
			}
			else
			{
				chart.BackColor = color;
			}

		}

		/// <summary>
		/// Codes 1001 and 1104 get their own messages; any other code is shown as a number.
		/// </summary>
		private void DisplayError(int err)
		{
			if (err == 1001)
				MessageBox.Show("Login Error", "Error");
			else if (err == 1104)
				MessageBox.Show("SSL connection attempt failed", "Error");
			else
				MessageBox.Show("Error :" + err.ToString(), "Error");
			return;
		}

		private void scaleCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			//change the counter scale
			TabPage page = GraphicTabControl.SelectedTab;
			if ((page != null) && (currentChart != null))
			{
				// currentCounter.Tag holds the CounterTag set when the counter's node was checked;
				// currscale keeps the old scaling so existing points can be converted.
				CounterTag tag = (CounterTag)currentCounter.Tag;
				long currscale = tag.CurrentScaling;
				// "Default" restores the counter's own default scaling; any other entry is
				// stripped of separators and parsed, so "1,000" becomes 1000. Text that fails to
				// parse leaves the scaling as it was.
				if (scaleCB.Text == "Default")
				{
					tag.CurrentScaling = tag.DefaultScaling;
					tag.Default = true;
				}
				else
				{
					try
					{
						string cScale = scaleCB.Text.Replace(".", "");
						cScale = cScale.Replace(",", "");
						tag.CurrentScaling = Convert.ToInt64(cScale);
						tag.Default = false;
					}
					catch (Exception)
					{
					}
				}
				// Future readings of ScaledValue use the new divisor.
				currentCounter.Divisor = tag.CurrentScaling;
				//make graph change of size of the points.
				foreach (DataPoint dp in currentChart.Series[0].Points)
				{
					// Rescales the points already drawn: a point of 500 at scale 1 moved to scale
					// 1000 becomes 0.5. Only positive results are written back. When
					// chart_MouseDown reselects the current value, the factor is 1 and nothing
					// changes.
					double val = dp.YValues[0] * currscale / tag.CurrentScaling;
					if (val > 0)
					{
						dp.YValues[0] = val;
					}
				}
				UpdateCharts(false);
			}
		}

		/// <summary>
		/// Same steps as scaleCB_SelectedIndexChanged, applied to the per-second divisor and series
		/// 1.
		/// </summary>
		private void scaleSecCB_SelectedIndexChanged(object sender, EventArgs e)
		{
			//change the counter per second scale
			TabPage page = GraphicTabControl.SelectedTab;
			if ((page != null) && (currentChart != null))
			{

				CounterTag tag = (CounterTag)currentCounter.Tag;
				long currscale = tag.CurrentScalingPerSecond;
				if (scaleSecCB.Text == "Default")
				{
					tag.CurrentScalingPerSecond = tag.DefaultScalingPerSecond;
					tag.DefaultPerSecond = true;
				}
				else
				{
					try
					{
						string cScale = scaleSecCB.Text.Replace(".", "");
						cScale = cScale.Replace(",", "");
						tag.CurrentScalingPerSecond = Convert.ToInt64(cScale);
						tag.DefaultPerSecond = false;
					}
					catch (Exception)
					{
						;
					}
				}
				currentCounter.DivisorPerSecond = tag.CurrentScalingPerSecond;
				//make graph change of size of the points.
				foreach (DataPoint dp in currentChart.Series[1].Points)
				{
					double val = dp.YValues[0] * currscale / tag.CurrentScalingPerSecond;
					if (val > 0)
					{
						dp.YValues[0] = val;
					}
				}
				UpdateCharts(false);
			}
		}

		/// <summary>
		/// The chained assignment sets the axis grid and stores the same flag in the tag, which a
		/// preset save reads. These handlers expect a selected chart; the checkboxes are enabled
		/// only after chart_MouseDown.
		/// </summary>
		private void gridCB_CheckedChanged(object sender, EventArgs e)
		{
			//show / hide grid.
			((CounterTag)currentCounter.Tag).Grid = currentChart.ChartAreas["Default"].AxisY.MajorGrid.Enabled = gridCB.Checked;
		}

		private void gridSecCB_CheckedChanged(object sender, EventArgs e)
		{
			//show / hide per second grid.
			((CounterTag)currentCounter.Tag).GridPerSecond = currentChart.ChartAreas["Default"].AxisY2.MajorGrid.Enabled = gridSecCB.Checked;
		}

		/// <summary>
		/// Hiding disables the series and records the flag for presets, then redraws without
		/// polling.
		/// </summary>
		private void hideCB_CheckedChanged(object sender, EventArgs e)
		{
			//show / hide chart (counter)
			currentChart.Series[0].Enabled = !hideCB.Checked;
			((CounterTag)currentCounter.Tag).Hidden = hideCB.Checked;
			UpdateCharts(false);
		}

		private void hideSecCB_CheckedChanged(object sender, EventArgs e)
		{
			//show / hide per second counters.
			currentChart.Series[1].Enabled = !hideSecCB.Checked;
			((CounterTag)currentCounter.Tag).HiddenPerSecond = hideSecCB.Checked;
			UpdateCharts(false);
		}

		private void Combos_SelectedIndexChanged(object sender, EventArgs e)
		{
			//if Counters Panel comboboxes change the value we try to resize all charts.
			if (!initializing)
			{
				// "10 sec." splits on white space into "10", which sets a 10000 ms interval.
				// Frequency is an editable combo, so typed text that is not a number leaves the
				// interval unchanged. Rows and Columns changes fall through to RedrawDisplay.
				string[] time = Frequency.Text.Split();
				try
				{
					int tim = Convert.ToInt32(time[0]);
					//modify the time updated
					timer1.Interval = tim * 1000;
				}
				catch { ;}
				RedrawDisplay();
			}
		}

		private void InsertCounter(string CategoryName, Counter cnt)
		{
			bool exists = false;
			TabPage page = null;
			//check if exists the selected page
			foreach (TabPage tbPage in GraphicTabControl.TabPages)
			{
				if (tbPage.Text.Equals(CategoryName))
				{
					exists = true;
					page = tbPage;
					break;
				}
			}
			//if not exits page we create a new one.
			if (!exists)
			{
				int rows = Rows.SelectedIndex;
				int columns = Columns.SelectedIndex;

				// A page is created only for a category name not yet present, and it is selected
				// right away.
				page = new TabPage(CategoryName);
				page.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
				page.Padding = new Padding(0);
				page.UseVisualStyleBackColor = true;
				//add page
				GraphicTabControl.TabPages.Add(page);
				//select the new page added
				GraphicTabControl.SelectedTab = page;
				FlowLayoutPanel thisPanel = new System.Windows.Forms.FlowLayoutPanel();
				// Every later layout of this panel runs panel_Layout, which resizes the charts
				// through RedrawDisplay.
				thisPanel.Layout += new LayoutEventHandler(panel_Layout);
				thisPanel.AutoSize = false;
				thisPanel.AutoScroll = false;
				// RedrawDisplay, RemoveCounter, UpdateCharts and the other lookups find the panel
				// by this name.
				thisPanel.Name = "FlowPanel";
				thisPanel.Dock = DockStyle.Fill;
				thisPanel.AutoScroll = true;
				thisPanel.Padding = new Padding(0);
				thisPanel.BackColor = System.Drawing.Color.Transparent;
				page.Controls.Add(thisPanel);

			}

			if (page != null)
			{
				//we create a new chart and add it in the page selected.
				
				Chart cht = new Chart();
				// Save and each Load leave the stream at its end, so it is rewound before every
				// clone is loaded from the template.
				this.ms.Seek(0, SeekOrigin.Begin);
				cht.Serializer.Load(ms);
				// The chart's Tag is the Counter and its Name is the counter's Name. RemoveCounter
				// finds charts by that name, and recording and playback use it as the sample key.
				cht.Tag = cnt;
				cht.Name = cnt.Name; 
				cht.Titles[0].Text = cnt.ShortDesc;
				cht.Margin = new Padding(0);
				// Clicking a chart selects it; right-clicking also raises MouseDown, which sets
				// currentChart for the context menu.
				cht.MouseDown += new MouseEventHandler(chart_MouseDown);
				cht.ContextMenuStrip = chartContextMenu;
				((CounterTag)cnt.Tag).Color = Color.RoyalBlue;
				((CounterTag)cnt.Tag).ColorPerSecond = Color.Tomato;
				((CounterTag)cnt.Tag).BGColor = Color.Silver;

				// if loaded preset xml file now we need to initialize charts with his parameters
				if (loading)
				{
				    // During a preset or playback load, SetNodes stores one counter's saved
				    // settings in the loaded fields just before checking its node. The check runs
				    // AfterCheck and then this method in the same call, so each chart picks up its
				    // own values. The divisors are set as well, so new readings use the loaded
				    // scale.
				    cht.ChartAreas["Default"].AxisY.MajorGrid.Enabled =loadedGridStatus;
				    cht.ChartAreas["Default"].AxisY2.MajorGrid.Enabled=loadedGridPerSecondStatus;
					cht.Series[0].Enabled = !loadedHidden;
					cht.Series[1].Enabled = !loadedHiddenPerSecond;
					((CounterTag)cnt.Tag).Default = loadedDefault;
                    ((CounterTag)cnt.Tag).DefaultPerSecond = loadedDefaultPerSecond;
                    ((CounterTag)cnt.Tag).CurrentScaling = loadedScaling;
				    ((CounterTag)cnt.Tag).CurrentScalingPerSecond=loadedScalingPerSecond;
                    ((CounterTag)cnt.Tag).Color=loadedColor;
				    ((CounterTag)cnt.Tag).ColorPerSecond  =loadedColorPerSecond ;
					((CounterTag)cnt.Tag).BGColor =loadedBGColor;
					((CounterTag)cnt.Tag).Grid = loadedGridStatus;
					((CounterTag)cnt.Tag).GridPerSecond = loadedGridPerSecondStatus;
					((CounterTag)cnt.Tag).Hidden = loadedHidden;
					((CounterTag)cnt.Tag).HiddenPerSecond = loadedHiddenPerSecond;
					// the counter reads in the loaded scale, as after a choice in the scale box
					cnt.Divisor = loadedScaling;
					cnt.DivisorPerSecond = loadedScalingPerSecond;
				}

				// Applies the tag colours, either the defaults just set or the loaded ones, to
				// both axes and the background.
				SetColors(cht, ((CounterTag)cnt.Tag).Color, 0);
				SetColors(cht, ((CounterTag)cnt.Tag).ColorPerSecond, 1);
				SetColors(cht, ((CounterTag)cnt.Tag).BGColor, 2);
				// check if counter is only 'Total' or has dual axes chart
				if (cnt.IsPerSecondValid == false)
				{
					// A counter without a per-second value never shows series 1, whatever hidden
					// flag was loaded.
					cht.Series[1].Enabled = false;
				}
				
				// Selects the page again, because an existing page found above was not selected
				// yet.
				GraphicTabControl.SelectedTab = page;
				//get the current page panel
				Panel thisPanel = (Panel)this.GraphicTabControl.SelectedTab.Controls["FlowPanel"];

				if (thisPanel != null)
				{
					// Widening the panel by one pixel on the next line forces a layout pass; with
					// redraw set, panel_Layout then sizes every chart on the page into the grid.
					thisPanel.Controls.Add(cht);
					redraw = true;
				    // trick the flowpanel to correctly position the charts
				    thisPanel.Size = new Size(thisPanel.Width + 1, thisPanel.Height);
				}
			}
		}

		
		private void panel_Layout(object sender, LayoutEventArgs e)
		{
			FlowLayoutPanel panel = (FlowLayoutPanel)sender;
			// Skips panels on hidden pages and any layout pass RemoveCounter makes while it drops
			// a page.
			if (redraw && panel.Visible)
			{
				RedrawDisplay();
			}
		}

		private void RemoveCounter(string CategoryName, string CounterName)
		{
			TabPage page = null;
			string key = CategoryName + CounterName;
			//check if page exists
			foreach (TabPage tbPage in GraphicTabControl.TabPages)
			{
				if (tbPage.Text.Equals(CategoryName))
				{
					page = tbPage;
					break;
				}
			}
			//if exists check if counter not was added in page and delete the counter, else deletes the page.
			if (page != null)
			{
				// Each counter has one chart, so the loop stops once it is found; another pass
				// over the changed collection would throw.
				foreach (Chart cht in page.Controls["FlowPanel"].Controls)
				{
					if (cht.Name == CounterName)
					{

						page.Controls["FlowPanel"].Controls.Remove(cht);
						// Removing the selected chart clears the selection and disables both
						// option groups.
						if (cht.Tag == currentCounter)
						{
							currentCounter = null;
							currentChart = null;
							SetControlsStatus(false, true);
						}
						// One chart a counter: the loop ends with the collection it has changed.
						break;
					}
				}
				// remove page if no charts were added on it
				if (page.Controls["FlowPanel"].Controls.Count == 0)
				{
					// The panel is laid out as its page goes; there is nothing left on it to size.
					redraw = false;
					// redraw is cleared around the removal so the panel's layout event does not
					// start RedrawDisplay.
					GraphicTabControl.TabPages.Remove(page);
					redraw = true;
				}
			}
			//after deletes the chart or the tabpage we must clear the tree view.
			foreach (TreeNode typeNode in CountersTree.Nodes)
			foreach (TreeNode node in typeNode.Nodes)
			{
				// Finds the category node by its text under each type and unchecks the counter.
				// removing makes CountersTree_AfterCheck ignore that change, so this method is not
				// entered again.
				if (node.Text == CategoryName)
				{
					foreach (TreeNode subNode in node.Nodes)
					{
						if ((string)subNode.Tag == CounterName)
						{
							removing = true;
							subNode.Checked = false;
							removing = false;
							break;
						}
					}
					break;
				}
			}
			// With no pages left, nothing can be selected, so the option controls are turned off.
			if (GraphicTabControl.TabPages.Count == 0)
				SetControlsStatus(false, true);
		}
		#endregion

		#region private event handlers 

		private void CountersTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			//select a page
			TreeView tree = (TreeView)sender;
			// Tabs are named after categories, so this matches when the selected node is a counter
			// whose parent is the category; nodes without a parent are skipped.
			if (tree.SelectedNode.Parent != null)
			{
				foreach (TabPage page in GraphicTabControl.TabPages)
				{
					if (page.Text == tree.SelectedNode.Parent.Text)
					{
						GraphicTabControl.SelectedTab = page;
						break;
					}
				}
			}
		}

		private void CountersTree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// removing is set while code changes check marks itself, so those changes do not
			// cascade here.
			if(!removing)
			{
				TreeNode selNode = e.Node;
				bool isChild = false;
				// Level 0, a type: checking expands it, and unchecking unchecks each category.
				// Each of those runs this handler again at level 1, which unchecks its counters
				// and removes their charts.
				if (selNode.Level == 0)
				{
					if (selNode.Checked)
						selNode.Expand();
					else
					{
						foreach (TreeNode subNode in selNode.Nodes)
						{
							if (subNode.Checked)
								subNode.Checked = false;
						}
					}
					CountersTree.SelectedNode = selNode;
				} else if (selNode.Level == 1)
				{
					// Checking a category checks its type and each counter in it, and each counter
					// check adds a chart through the level 2 branch.
					if (selNode.Checked)
					{
						selNode.Expand();
						if (!selNode.Parent.Checked)
							selNode.Parent.Checked = true;
						foreach (TreeNode subNode in selNode.Nodes)
						{
							if (!subNode.Checked)
								subNode.Checked = true;
						}
					}
					else
					{
						// Unchecking a category unchecks its counters. If no sibling category is
						// still checked, the type is unchecked as well and the handler returns
						// before the selection change below.
						foreach (TreeNode subNode in selNode.Nodes)
						{
							if (subNode.Checked)
								subNode.Checked = false;
						}
						isChild = false;
						foreach (TreeNode subNode in selNode.Parent.Nodes)
						{
							if (subNode.Checked)
							{
								isChild = true;
								break;
							}
						}
						if (!isChild)
						{
							if (selNode.Parent.Checked)
							{
								selNode.Parent.Checked = false;
							}
							return; //escape the tree view
						}
					}
				}
				else if (selNode.Level == 2)
				{
					if (selNode.Checked)
					{
						if (!selNode.Parent.Checked)
						{
							// The parent and grandparent are checked under removing, so their own
							// handlers do not run and check every sibling counter as well.
							removing = true;
							selNode.Parent.Checked = true;
							if (!selNode.Parent.Parent.Checked)
							{
								removing = true;
								selNode.Parent.Parent.Checked = true;
								removing = false;
							}
							removing = false;
						}
						ServerCounters counters = (ServerCounters)selNode.Parent.Parent.Tag;
						Counter cnt = counters.Counters[(string)selNode.Tag];
						if (cnt != null)
						{
							// A fresh tag takes the counter's present divisors as both default and
							// current scaling, with the default colours. InsertCounter replaces
							// these values when a preset is loading.
							CounterTag tag = new CounterTag();
							tag.CurrentScaling = tag.DefaultScaling = cnt.Divisor;
							tag.CurrentScalingPerSecond = tag.DefaultScalingPerSecond = cnt.DivisorPerSecond;
							tag.Color = Color.RoyalBlue;
							tag.ColorPerSecond = Color.Tomato;
							cnt.Tag = tag;
							InsertCounter(selNode.Parent.Text, cnt);
						}
						StatusLabel1.Text = "Running";
						// The timer is left alone while paused or while a playback file is being
						// loaded; playback starts it itself once loading ends.
						if (!paused && !loadingPlayback)
							timer1.Enabled = true;
					}
					else
					{
						// When the last checked counter of a category is unchecked, the category
						// is unchecked too. The chart is then removed.
						isChild = false;
						foreach (TreeNode subNode in selNode.Parent.Nodes)
						{
							if (subNode.Checked)
							{
								isChild = true;
								break;
							}
						}
						if (!isChild && selNode.Parent.Checked)
						{
							selNode.Parent.Checked = false;
						}
						RemoveCounter(selNode.Parent.Text, (string)selNode.Tag);
					}
					CountersTree.SelectedNode = selNode;
				}
			}
		}

		/// <summary>
		/// Double-clicking toggles the selected node's check mark, which runs
		/// CountersTree_AfterCheck.
		/// </summary>
		private void CountersTree_DoubleClick(object sender, EventArgs e)
		{
			if (((TreeView)sender).SelectedNode != null)
				((TreeView)sender).SelectedNode.Checked = !((TreeView)sender).SelectedNode.Checked;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			//when a timer ticks the chart is updated.
			if (playBack)
				UpdateCharts(false);
			else
				UpdateCharts(true);
		}

		/// <summary>
		/// With Update true the counters are polled and a new point is added to each chart. With
		/// Update false and playBack set, the next recorded set supplies the points. With Update
		/// false and no playback, the charts are only redrawn and the status bar refreshed;
		/// selection, scale and layout changes call it that way.
		/// </summary>
		private void UpdateCharts(bool Update)
		{
			SamplesSet samples = null;
			SamplesSet samplePlayBack = null;
			if (Update)
			{
				// Each counter type is updated on its own. Error 454 from one type is ignored, and
				// any other failure stops the timer and asks to retry; Cancel closes the form.
				try
				{
					//counters updated
					foreach (ServerCounters counters in Counters.Values)
					{
						// if we fail to find one of the counter types continue with ones that are found
						try { counters.Update(); }
						catch (TorraTra.Isam.VeltalinException error)
						{
							//dont show error, but whatch out for other errors...
							if (error.Error != 454) throw error;
						}
					}
				}
				catch (Exception)
				{
					timer1.Stop();
					DialogResult rst = MessageBox.Show("Server not Responding", "Error", MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
					if (rst == DialogResult.Cancel)
					{
						this.Close();
						return;
					}
					// After Retry the timer restarts and this tick goes on to draw with whatever
					// values the counters hold.
					timer1.Start();
				}
			}
			else
			{
				//when playback ends.
				if (playBack)
				{

					// Each tick reads the next SamplesSet from the reader ReadRecords opened. A
					// null means the file is at its end: the playback menu handler then takes its
					// stop branch, and the display is left paused.
					samplePlayBack = (SamplesSet)recordXMLSerializer.LoadObject(typeof(SamplesSet));
					if (samplePlayBack == null)
					{
						//finish the playback and restore the toolbars.
						playbackToolStripMenuItem_Click(new object(), new EventArgs());
						timer1.Enabled = false;
						pauseGraphicsToolStripMenuItem.Checked = pauseGraphicToolStripButton.Checked = true;
						StatusLabel1.Text = "Paused";
						paused = true;
						MessageBox.Show("Playback ended", "Playback");
						return;
					}
				}
			}
			//if playback or save record is activated i need to update a var to save or to playback.
			bool selectedIsRedraw = false;
			// One SamplesSet is built per tick while recording, stamped with the en-US formatted
			// time and filled with one sample per chart.
			if (saveRecord)
			{
				samples = new SamplesSet();
				samples.DateTime = DateTime.Now.ToString(ci);
			}
			string fmt = "N0";
			int n = 0;
			foreach (System.Windows.Forms.TabPage page in GraphicTabControl.TabPages)
			{
				Panel pPanel = (Panel)page.Controls["FlowPanel"];
				if (pPanel != null)
				{
					foreach (Chart cht in pPanel.Controls)
					{
						Counter counter = (Counter)cht.Tag;
						CounterTag tag = (CounterTag)counter.Tag;
						// A sample is created for every chart but is added to the set only while
						// recording live.
						Sample sample = new Sample();
						if (Update)
						{
							//if is recorded save the sample
							if (saveRecord)
							{
								sample.Name = cht.Name; 
								sample.Value = counter.ScaledValue.ToString("N3",ci);
								samples.Add(sample);
							}
						}
						// if scale change the 'cell' default values must be change for all counter.
						if (tag != null && tag.Initialize)
						{
							// A new tag starts with Initialize set, so the first pass fills both
							// series with numberOfPointsInChart zeros. The chart thus starts at
							// full width: 60 zeros plus the first reading make 61, and trimming
							// drops back to 60.
							int j = numberOfPointsInChart;
							while (j-- > 0)
							{
								cht.Series[0].Points.AddXY(0, 0);
								cht.Series[1].Points.AddXY(0, 0);
							}
							tag.Initialize = false;
						}
						//if change the scale, we need to change the cells, because if not it only change the new cells incoming
						if (tag != null && tag.ResetPoints == true)
						{
							//for per sec counters
							foreach (DataPoint dp in cht.Series[0].Points)
							{
								// When ResetPoints is set, every stored point is divided by the
								// current scaling once, and the flag is then cleared.
								dp.YValues[0] = dp.YValues[0] / tag.CurrentScaling;
							}
							// for counters
							foreach (DataPoint dp in cht.Series[1].Points)
							{
								dp.YValues[0] = dp.YValues[0] / tag.CurrentScalingPerSecond;
							}
							tag.ResetPoints = false;
						}
						Sample sm = null;
						if (Update)
						{
							// Live readings are plotted already divided by the counter's divisor.
							cht.Series[0].Points.AddXY(0, counter.ScaledValue);

						}
						else if (playBack)
						{
							//get the counter saved in playback file
							foreach (Sample spls in samplePlayBack.RootNodes)
							{
								// Playback finds this chart's value by matching the sample name to
								// the chart name; a chart with no entry in the set gets no new
								// point this tick.
								if (spls.Name == cht.Name)
								{
									sm = spls;
									cht.Series[0].Points.AddXY(0, spls.Value);
									break;
								}
							}
						}
						// create charts fields (Total in axisX and Per Sec in axisY2)
						n = cht.Series[0].Points.Count;
						// Series names are rebuilt on every pass, so the legend shows the scale in
						// use, for example "Total / 1,000".
						cht.Series[0].Name = "Total";
						if (tag.CurrentScaling > 1)
						{
							cht.Series[0].Name += " / " + tag.CurrentScaling.ToString("N0");
						}
						// Series 1 gets points and a name only for counters with a per-second
						// value; while recording, its reading goes into the same sample.
						if (counter.IsPerSecondValid)
						{
							if (Update)
							{
								cht.Series[1].Points.AddXY(0, counter.ScaledValuePerSecond);
								if (saveRecord)
								{
									sample.ValuePerSecond = counter.ScaledValuePerSecond.ToString("N3", ci);
								}
							}
							else if (playBack && sm != null)
							{
								cht.Series[1].Points.AddXY(0, sm.ValuePerSecond);
							}
							cht.Series[1].Name = "Per Sec.";
							if (tag.CurrentScalingPerSecond > 1)
							{
								cht.Series[1].Name += " / " + tag.CurrentScalingPerSecond.ToString("N0");
							}
						}
						// Lets the chart recompute its automatic axis ranges from the new points.
						cht.ResetAutoValues();
						// Only passes that added a point trim the series; the oldest point at
						// index 0 goes first until numberOfPointsInChart remain.
						if (Update || playBack)
						{
							//delete the first cell inserted in the chart.
							while (cht.Series[0].Points.Count > numberOfPointsInChart)
							{
								cht.Series[0].Points.RemoveAt(0);
							}
							if (counter.IsPerSecondValid)
							{
								while (cht.Series[1].Points.Count > numberOfPointsInChart)
								{
									cht.Series[1].Points.RemoveAt(0);
								}

							}
						}
						cht.Invalidate();
						//if the chart is selected we present values on the status bar.
						if (counter == currentCounter && page == this.GraphicTabControl.SelectedTab)
						{
							// The selected chart's values go to the status bar. Its border colour
							// shows which side chart_MouseDown picked: the Total colour means
							// series 0, anything else series 1. If both colours are the same,
							// Total is used.
							selectedIsRedraw = true;
							fmt = "N0";
							n = 0;
							StatusLabelCurrent.BackColor = tag.BGColor;
							if (((Chart)cht).BorderColor == tag.Color)
							{
								SetLabelsColor(tag.Color,tag.BGColor);
								// A scaling above 1 uses three decimals, so 1234 at scale 1000
								// shows as 1.234 rather than rounding to 1.
								if (tag.CurrentScaling > 1)
									fmt = "N3";
							}
							else
							{
								SetLabelsColor(tag.ColorPerSecond, tag.BGColor);
								if (tag.CurrentScalingPerSecond > 1)
									fmt = "N3";
								n = 1;
							}
							if (cht.Series[n].Points.Count > 0)
							{
								DataPoint dp = cht.Series[n].Points.FindMinValue();
								if (dp != null)
									StatusLabelMin.Text = "Min. Value = " + dp.YValues[0].ToString(fmt);
								dp = cht.Series[n].Points.FindMaxValue();
								if (dp != null)
									StatusLabelMax.Text = "Max. Value = " + dp.YValues[0].ToString(fmt);
								// The last point is the newest one, shown as the current value.
								dp = cht.Series[n].Points[cht.Series[n].Points.Count - 1];
								if (dp != null)
									StatusLabelCurrent.Text = "Current Value = " + dp.YValues[0].ToString(fmt);
							}
						}
					}
				}
			}

			// The whole tick's set is written as one record only while recording live.
			if(Update && saveRecord)
			{
				recordXMLSerializer.SaveObject(samples);
			}
			
			//clear status bar if no counter is selected
			if (!selectedIsRedraw && showValues)
			{
				// When values are shown but the selected chart is no longer drawn, the labels are
				// reset to black text and blank values.
				SetLabelsColor(Color.Black,SystemColors.Control);
				StatusLabelMin.Text = "Min. Value = ";
				StatusLabelMax.Text = "Max. Value = ";
				StatusLabelCurrent.Text = "Current Value = ";
			}
			// Integer seconds per tick times the number of points: 5000 ms and 60 points gives 300
			// sec.
			StatusLabelGraphTime.Text = "Graph Time = " + (((timer1.Interval / 1000) * numberOfPointsInChart)) + " sec.";
			StatusLabel1.Text = "Running";
		}

		/// <summary>
		/// The Total group, including the background button, always follows Enabled; the per-second
		/// group changes only when PerSecond is true. So SetControlsStatus(true, false) leaves it
		/// as the earlier call left it.
		/// </summary>
		private void SetControlsStatus(bool Enabled, bool PerSecond)
		{
			//enables or disables the counter controls.
			labelScale0.Enabled = labelColor0.Enabled = Enabled;
			chartBTN.Enabled = hideCB.Enabled = scaleCB.Enabled = numericUpDown1.Enabled = gridCB.Enabled = colorBTN.Enabled = Enabled;
			if (PerSecond)
			{
				labelScale1.Enabled = labelColor1.Enabled = Enabled;
				hideSecCB.Enabled = scaleSecCB.Enabled = numericUpDown2.Enabled = gridSecCB.Enabled = colorSecBTN.Enabled = Enabled;
			}
		}

		private void SetLabelsColor(Color foreground, Color background)
		{
			//change the status bar colors.
			StatusLabelCurrent.BackColor = background;
			StatusLabelMax.ForeColor = foreground;
			// The background keeps its colour but gets alpha 125, about half opacity.
			int A = background.A;
			int R = background.R;
			int G = background.G;
			int B = background.B;
			A = 125; // new lighter background color
			background = Color.FromArgb(A, R, G, B); // update background color
            
			A = foreground.A;
			R = foreground.R;
			G = foreground.G;
			B = foreground.B;

			// this is a more visible darker color for the texts with good white backgrounds
			int s = 50;
			// Each text channel is darkened by 50 and held at 0, so RoyalBlue (65,105,225) becomes
			// (15,55,175) and Tomato (255,99,71) becomes (205,49,21).
			R -= s;
			R = R < 0 ? 0 : R;
			G -= s;
			G = G < 0 ? 0 : G;
			B -= s;
			B = B < 0 ? 0 : B;
			foreground = Color.FromArgb(A, R, G, B);
			StatusLabelCurrent.ForeColor =StatusLabelMax.ForeColor =StatusLabelMin.ForeColor = foreground;
			StatusLabelCurrent.BackColor = StatusLabelMax.BackColor = StatusLabelMin.BackColor = background;
		}

		private void GraphicTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			//change the graph panel, putting the visible panel first.
			if (!initializing)
			{
				//if page is changed we disables the counter controls.
				SetControlsStatus(false, true);
				// Switching tabs disables the options and grays the swatches. They are turned back
				// on only if the selected counter's chart is on the new page.
				chartBGColor = chartColor = chartSecColor = Color.Gray;
				colorBTN.Invalidate();
				colorSecBTN.Invalidate();
				chartBTN.Invalidate();
				//select a chart
				TabPage page = GraphicTabControl.SelectedTab;
				// The control count check skips pages that have no panel; currentCounter stays set
				// when its chart is on another page.
				if (page != null && this.currentCounter != null && page.Controls.Count > 0)
				{
					Panel pPanel = (Panel)page.Controls["FlowPanel"];
					foreach (Chart cht in pPanel.Controls)
					{
						if (currentCounter == cht.Tag)
						{
							chartColor = ((CounterTag)currentCounter.Tag).Color;
							chartSecColor = ((CounterTag)currentCounter.Tag).ColorPerSecond;
							chartBGColor = ((CounterTag)currentCounter.Tag).BGColor;
							colorBTN.Invalidate();
							colorSecBTN.Invalidate();
							chartBTN.Invalidate();
							SetControlsStatus(true, currentCounter.IsPerSecondValid);
							break;
						}
					}
                
				}
			}
		}

		private void DisplayForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			//logoff
			ms.Close();
			recordXMLSerializer.Close();
			if (Logged)
			{
				// Switches to this form's instance before logging off and then unregisters it,
				// using the same name that Logon registered.
				mVeltalin.SwitchVeltalin(instance);
				TorraTra.ServerMonitor.ctmon.Logof();
				mVeltalin.UnRegisterVeltalin(instance);
			}
		}

		private void pauseGraphicsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//pause the chart.
			if (paused)
			{
				// Resuming needs a logged-on connection; pausing does not. The menu item and the
				// toolbar button share this handler, and their checked state is set here.
				if (Logged)
				{
					timer1.Enabled = true;
					pauseGraphicsToolStripMenuItem.Checked = pauseGraphicToolStripButton.Checked = false;
					StatusLabel1.Text = "Running";
					paused = false;
				}
			}
			else
			{
				timer1.Enabled = false;
				pauseGraphicsToolStripMenuItem.Checked = pauseGraphicToolStripButton.Checked = true;
				StatusLabel1.Text = "Paused";
				this.Refresh();
				paused = true;
			}
		}

		/// <summary>
		/// Resumes only when logged on and leaves the pause check marks untouched.
		/// </summary>
		private void starttGraphicsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Logged)
			{
				timer1.Enabled = true;
				StatusLabel1.Text = "Running";
				paused = false;
			}
		}

		/// <summary>
		/// The tree and tabs are cleared before closing, which also drops every chart.
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CountersTree.Nodes.Clear();
			GraphicTabControl.TabPages.Clear();
			this.Close();
		}

		/// <summary>
		/// Flips the menu check mark and collapses or shows the tree panel to match it.
		/// </summary>
		private void showHideLeftTreeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			showHideLeftTreeToolStripMenuItem.Checked = !showHideLeftTreeToolStripMenuItem.Checked;
			splitContainer1.Panel1Collapsed = !showHideLeftTreeToolStripMenuItem.Checked;
		}

		private void showOptionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			showOptionsToolStripMenuItem.Checked = !showOptionsToolStripMenuItem.Checked;
			splitContainer2.Panel1Collapsed = !showOptionsToolStripMenuItem.Checked;
		}

		/// <summary>
		/// The up-down box serves only as a spinner. A value above the last one steps scaleCB one
		/// entry up, and any other value steps it one entry down, within the list bounds. The
		/// change in scaleCB then rescales the chart, and UpDownValue keeps the value for the next
		/// comparison.
		/// </summary>
		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			//increase or decrease the scale
			if (numericUpDown1.Value > UpDownValue)
			{
				if (scaleCB.SelectedIndex < (scaleCB.Items.Count - 1))
					scaleCB.SelectedIndex += 1;
			}
			else
			{
				if (scaleCB.SelectedIndex > 0)
					scaleCB.SelectedIndex -= 1;
			}
			UpDownValue = numericUpDown1.Value;
		}

		/// <summary>
		/// Same stepping as numericUpDown1_ValueChanged, applied to the per-second scale list.
		/// </summary>
		private void numericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			if (numericUpDown2.Value > UpDownValueSec)
			{
				if (scaleSecCB.SelectedIndex < (scaleSecCB.Items.Count - 1))
					scaleSecCB.SelectedIndex += 1;
			}
			else
			{
				if (scaleSecCB.SelectedIndex > 0)
					scaleSecCB.SelectedIndex -= 1;
			}
			UpDownValueSec = numericUpDown2.Value;
		}
		#endregion

		#region Preset Fuctions

		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//loads a file xml with all preset of counters controls
			CounterTypes nodes = null;
			OpenFileDialog d = new OpenFileDialog();
			d.Filter = "Preset files (*.xml)|*.xml";
			d.FilterIndex = 1;
			d.RestoreDirectory = true;
			// presetFileName is replaced with the chosen name once the dialog returns OK.
			this.presetFileName = d.FileName;
			if (d.ShowDialog() == DialogResult.OK)
			{
                this.presetFileName = d.FileName;
				// Opening a preset ends any recording or playback flag and closes the shared
				// serializer before the new charts are built.
				saveRecord = false;
				playBack = false;
				recordXMLSerializer.Close();
				XMLSerializer tempXMLSerializer = new XMLSerializer();
				try
				{
					nodes = (CounterTypes)tempXMLSerializer.Load(typeof(CounterTypes), d.FileName);
					tempXMLSerializer.Close();
				}
				catch
				{
					MessageBox.Show("Invalid file format", "Error");
					tempXMLSerializer.Close();
					return;
				}
				// A file that parses but holds no types is rejected before the current charts are
				// cleared.
				if (nodes.Types.Count == 0)
				{
					MessageBox.Show("Unable to load preset", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// Existing charts are removed by unchecking the tree; SetNodes then checks the
				// preset's counters again.
				clearAll_Click(sender, e);
				SetNodes(nodes);
				MessageBox.Show("Preset loaded from file !", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With no file name yet, Save goes through Save As, which asks for one and calls back
			// here.
			if (presetFileName.Length > 0)
			{
				CounterTypes nodes = new CounterTypes();
				nodes.BuildNodes(CountersTree,Counters);
				XMLSerializer tempXMLSerialier = new XMLSerializer();
				// Save returns false on failure, and that is the case reported as an error.
				bool error = tempXMLSerialier.Save(nodes, presetFileName);
				tempXMLSerialier.Close();
				if (!error)
				{
					MessageBox.Show("Unable to save preset file!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				MessageBox.Show("Preset saved to XML file", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				saveAsToolStripMenuItem_Click(sender, e);
			}
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveFileDialog d = new SaveFileDialog();
			d.Filter = "Preset files (*.xml)|*.xml";
			d.FilterIndex = 1;
			// The dialog starts on the current preset name; cancelling keeps it and saves nothing.
			d.FileName = this.presetFileName;
			d.RestoreDirectory = true;
			if (d.ShowDialog() == DialogResult.OK)
			{
				this.presetFileName = d.FileName;
				saveToolStripMenuItem_Click(sender,e);
			}
		}
		/// <summary>
		/// Walks the file's types, categories and counters and matches them to tree nodes by
		/// display text, so counters are matched on ShortDesc. For each match it stores the saved
		/// settings in the loaded fields and checks the node. loading stays true until the walk
		/// ends, so InsertCounter applies those settings to each chart.
		/// </summary>
		private void SetNodes(CounterTypes nodes)
		{
			//preset load. First let's stop the counters update.
			loading = true;
			foreach (CheckedNodes node in nodes.Types)
			{
				string cntType = node.Name;
				foreach (TreeNode typeNode in CountersTree.Nodes)
				{
					if (typeNode.Text == cntType)
					{
						foreach (InnerNodes type in node.RootNodes)
						{
							string cntCategory = type.Name;
							foreach (TreeNode categoryNode in typeNode.Nodes)
							{
								if (categoryNode.Text == cntCategory)
								{
									foreach (InnerNode cnt in type.checkedNodes)
									{
										foreach (TreeNode cntNode in categoryNode.Nodes)
										{
											if (cntNode.Text == cnt.Name)
											{
												//counter controls parameters are loaded from xml and puts in var for a last change. We need to draw all charts first. (InserCounter function)
												loadedGridStatus = cnt.Grid;
												loadedGridPerSecondStatus = cnt.GridPerSecond;
												loadedDefault = cnt.Default;
												loadedDefaultPerSecond = cnt.DefaultPerSecond;
												loadedScaling = cnt.CurrentScaling;
												loadedScalingPerSecond = cnt.CurrentScalingPerSecond;
												loadedHidden = cnt.Hidden;
												loadedHiddenPerSecond = cnt.HiddenPerSecond;
												loadedBGColor = Color.FromName(cnt.BGColor);
												loadedColor = Color.FromName(cnt.Color);
												loadedColorPerSecond = Color.FromName(cnt.ColorPerSecond);
												// Checking a counter node runs
												// CountersTree_AfterCheck, which checks its
												// ancestors under removing and calls InsertCounter.
												cntNode.Checked = true;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			//counter update restore.
			loading = false;
		}

		/// <summary>
		/// Unchecking a category cascades to its counters and removes their charts; the type is
		/// unchecked afterwards.
		/// </summary>
		private void clearAll_Click(object sender, EventArgs e)
		{
			foreach (TreeNode node in CountersTree.Nodes)
			{
				foreach (TreeNode subNode in node.Nodes)
				{
					if (subNode.Checked)
						subNode.Checked = false;
				}
				node.Checked = false;
			}
			StatusLabel1.Text = "Ready";
		}

		#endregion

		#region Charts Controls

		private void chart_MouseDown(object sender, MouseEventArgs e)
		{
			//show counter controls
			Chart cht = (Chart)sender;
			// Selecting a chart turns on the value labels in the status bar and hides the help
			// text.
			currentChart = cht;
			showValues = true;
			StatusLabelCurrent.Visible = StatusLabelMax.Visible = StatusLabelMin.Visible = true;
			StatusLabelHelp.Visible = false;
			// Every chart on every page goes back to a thin black border before the clicked one is
			// highlighted.
			foreach (TabPage page in this.GraphicTabControl.TabPages)
			{
				foreach (Chart item in page.Controls["FlowPanel"].Controls)
				{
					item.BorderColor = Color.Black;
					item.BorderLineWidth = 1;
				}
			}
			currentCounter = (Counter)cht.Tag;
			if (currentCounter != null)
			{
				//Function for 2 areas (Total or Per Sec. value)
				if (currentCounter.IsPerSecondValid && cht.Size.Width / 2 < e.X)
				{
					// On a dual-axis chart a click in the right half selects the per-second side:
					// on a 300-pixel-wide chart, x = 200 is past 150. The border takes that side's
					// colour, which UpdateCharts reads to pick the series for the status bar.
					cht.BorderColor = ((CounterTag)currentCounter.Tag).ColorPerSecond;
				}
				else
				{
							
					//if a counter not is double area, we cant show selected counter control in border chart.
					cht.BorderColor = ((CounterTag)currentCounter.Tag).Color;
				}
				cht.BorderLineWidth = 3;
				// Setting these controls runs their change handlers, which write the same values
				// back to the chart and tag.
				gridCB.Checked = currentChart.ChartAreas["Default"].AxisY.MajorGrid.Enabled;
				gridSecCB.Checked = currentChart.ChartAreas["Default"].AxisY2.MajorGrid.Enabled;
				// A default scale shows as "Default"; otherwise the stored scaling is formatted
				// like the list entries, for example "1,000".
				if (((CounterTag)currentCounter.Tag).Default)
				{
					scaleCB.Text = "Default";
				}
				else
				{
					scaleCB.Text = ((CounterTag)currentCounter.Tag).CurrentScaling.ToString("N0");
				}
				if (((CounterTag)currentCounter.Tag).DefaultPerSecond)
				{
					scaleSecCB.Text = "Default";
				}
				else
				{
					scaleSecCB.Text = ((CounterTag)currentCounter.Tag).CurrentScalingPerSecond.ToString("N0");
				}
				// Enables the per-second group only for counters that have a per-second value.
				SetControlsStatus(true, currentCounter.IsPerSecondValid);
				hideCB.Checked = !currentChart.Series[0].Enabled;
				hideSecCB.Checked = !currentChart.Series[1].Enabled;
				chartColor = ((CounterTag)currentCounter.Tag).Color;
				chartSecColor = ((CounterTag)currentCounter.Tag).ColorPerSecond;
				chartBGColor = ((CounterTag)currentCounter.Tag).BGColor;
				colorBTN.Invalidate();
				colorSecBTN.Invalidate();
				chartBTN.Invalidate();
			}
			// Refreshes the status bar at once for the new selection, without polling.
			UpdateCharts(false);
		}
		#endregion

		#region ChartsContextMenu

		/// <summary>
		/// Steps the scale list one entry up, which runs scaleCB_SelectedIndexChanged; at the last
		/// entry nothing happens.
		/// </summary>
		private void scaleUpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (scaleCB.SelectedIndex < (scaleCB.Items.Count - 1))
				scaleCB.SelectedIndex += 1;
		}

		private void scaleDownToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (scaleCB.SelectedIndex > 0)
				scaleCB.SelectedIndex -= 1;
		}

		/// <summary>
		/// Index 0 is the "Default" entry InitControls added first.
		/// </summary>
		private void defaultScalingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			scaleCB.SelectedIndex = 0;//"Default";
		}

		private void gridToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Flipping gridCB runs its handler, which sets the axis grid and the tag.
			gridToolStripMenuItem.Checked = gridCB.Checked = !gridCB.Checked;
		}

		private void chartContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Shows the chart name and syncs both grid check marks with the option checkboxes
			// before the menu appears.
			nameStripMenuItem.Text = "Counter : " + currentChart.Name;
			gridToolStripMenuItem.Checked = gridCB.Checked;
			gridSecToolStripMenuItem.Checked = gridSecCB.Checked;
		}

		private void scaleSecUpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (scaleSecCB.SelectedIndex < (scaleSecCB.Items.Count - 1))
				scaleSecCB.SelectedIndex += 1;
		}

		private void scaleSecDownToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (scaleSecCB.SelectedIndex > 0)
				scaleSecCB.SelectedIndex -= 1;
		}

		private void defaultSecScalingToolStripMenuItem_Click(object sender, EventArgs e)
		{
			scaleSecCB.SelectedIndex = 0;//"Default";
		}

		private void gridSecToolStripMenuItem_Click(object sender, EventArgs e)
		{
			gridSecToolStripMenuItem.Checked = gridSecCB.Checked = !gridSecCB.Checked;
		}

		private void viewPlaybackValuesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Without a record file name, a file is asked for; cancelling leaves nothing to show.
			if (this.recordFileName.Length == 0)
			{
				OpenFileDialog d = new OpenFileDialog();
				d.Filter = "Record files (*.xml)|*.xml";
				d.FilterIndex = 1;
				d.FileName = this.recordFileName;
				d.RestoreDirectory = true;

				if (d.ShowDialog() == DialogResult.OK)
				{
					this.recordFileName = d.FileName;
				}
			}
			if (this.recordFileName.Length > 0)
			{
				
				ArrayList DTimes = new ArrayList();
				ArrayList DValues = new ArrayList();
				ArrayList DPSValues = new ArrayList();
				XMLSerializer tempSerializer = new XMLSerializer();
				try
				{
				// Reads the header first, then each SamplesSet until none is left. DTimes gains an
				// entry for every set, while DValues and DPSValues grow only for sets holding this
				// chart, so the lists can differ in length.
				CounterTypes nodes = (CounterTypes)tempSerializer.Load(typeof(CounterTypes), this.recordFileName);
				SamplesSet sample = (SamplesSet)tempSerializer.LoadObject(typeof(SamplesSet));
				//reads the file xml and puts the counter values on arrays.
				while (sample != null)
				{
					DTimes.Add(sample.DateTime);
					foreach (Sample sp in sample.RootNodes)
					{
						if (sp.Name == currentChart.Name)
						{
							DValues.Add(sp.Value);
							DPSValues.Add(sp.ValuePerSecond);
							break;
						}
					}
					sample = (SamplesSet)tempSerializer.LoadObject(typeof(SamplesSet));
				}
				tempSerializer.Close();
				}
				catch
				{
					MessageBox.Show("Invalid file format", "Error");
					tempSerializer.Close();
					return;
				}
				//execute a grid
				ValuesGrid grid = new ValuesGrid();
				// The chart's name and the collected values go to the values dialog.
				grid.ShowDialog(currentChart.Name, DTimes, DValues, DPSValues);
			}
		}   
		
		private void viewChartValuesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//execute a grid to show chart values.
			ValuesGrid grid = new ValuesGrid();
			// Hands the selected chart itself to the values dialog.
			grid.ShowDialog(currentChart);
		}

		/// <summary>
		/// Uses the selected tab's text and the counter name, which equals the chart name that
		/// RemoveCounter searches for.
		/// </summary>
		private void closeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//remove this chart
			RemoveCounter(GraphicTabControl.SelectedTab.Text, currentCounter.Name);
		}

		#endregion

		#region Color Buttons


		
		/// <summary>
		/// The three swatch buttons share this handler, which tells them apart by Name; any name
		/// other than the two colour buttons sets the background.
		/// </summary>
		private void colorBTN_Click(object sender, EventArgs e)
		{
			//color palette execution
			Button t = (Button)sender;
			// The palette opens centred under the button and 25 pixels below it. For colorBTN
			// (Left 107, Width 113) inside a group box at x 211, x = 107 + 56 + 211 = 374 in form
			// coordinates before the screen conversion.
			Point currentPos = new Point(t.Left + t.Width / 2 + t.Parent.Location.X, t.Top + t.Height + 25);
			currentPos = this.PointToScreen(currentPos);
			
			ColorPaletteDialog colorPicker = new ColorPaletteDialog(currentPos.X, currentPos.Y);
			colorPicker.ShowDialog();
			if (colorPicker.DialogResult == DialogResult.OK)
			{
				if (t.Name == "colorBTN")
				{
					chartColor = colorPicker.Color;
					SetColors(currentChart, chartColor, 0);
					((CounterTag)currentCounter.Tag).Color = chartColor;
				}
				else if (t.Name == "colorSecBTN")
				{
					chartSecColor = colorPicker.Color;
					SetColors(currentChart, chartSecColor,1);
					((CounterTag)currentCounter.Tag).ColorPerSecond = chartSecColor;
				}
				else{
					chartBGColor = colorPicker.Color;
					SetColors(currentChart, chartBGColor,2);
					((CounterTag)currentCounter.Tag).BGColor = chartBGColor;
				}
				// The new colour goes to the selected chart and its tag so presets keep it; the
				// display is then redrawn.
				RedrawDisplay();
			}
			colorPicker.Dispose();
		}

		private void colorBTN_Paint(object sender, PaintEventArgs e)
		{
			Button b = (Button)sender; //our custom buttons to draw owner draw.
			Graphics dc = e.Graphics;
			Rectangle r = b.ClientRectangle;
			Rectangle outerR = new Rectangle(r.Left, r.Top, r.Width - 1, r.Height - 1);
			Rectangle innerR = new Rectangle(r.Left + 1, r.Top + 1, r.Width - 2, r.Height - 2);
			// The swatch is inset 4 pixels and leaves a 15-pixel strip on the right for the arrow.
			// On a 113 x 24 button it is the rectangle (4, 4, 93, 15).
			byte border = 4;
			byte z = 15;
			Rectangle rBtn = new Rectangle(r.Left + border, r.Top + border, r.Width - border - z - 1, r.Height - border*2 - 1);
			SolidBrush brush;
			if (b.Name == "colorBTN")
			{
				//square color
				brush = new SolidBrush(chartColor);
				dc.FillRectangle(brush, rBtn);
			}
			else if (b.Name == "colorSecBTN")
			{
				//square color
				brush = new SolidBrush(chartSecColor);
				dc.FillRectangle(brush, rBtn);

			}
			else if (b.Name == "chartBTN")
			{
				//sets degraded colors from the color chosen to white background
				LinearGradientBrush brushb = new LinearGradientBrush(rBtn, chartBGColor, Color.White, LinearGradientMode.Vertical);
				// The background swatch fades from the chosen colour to white, top to bottom, as
				// the chart backgrounds do.
				dc.FillRectangle(brushb, rBtn);
			}
			//draw's a gray square
			Pen newpen = new Pen(SystemColors.ControlDark);
			dc.DrawRectangle(newpen, rBtn);
			
			newpen = new Pen(Color.Black);
			if (!b.Enabled)
				newpen = new Pen(SystemColors.ControlDark);
			Point p1 = new Point(r.Width - (z - 6), r.Height / 2 - 1);
			Point p2 = new Point(r.Width - (z - 10), r.Height / 2 - 1);
			//draw arrow
			dc.DrawLine(newpen, p1, p2);
			p1 = new Point(r.Width - (z - 7), r.Height / 2);
			p2 = new Point(r.Width - (z - 9), r.Height / 2);
			dc.DrawLine(newpen, p1, p2);
			p1 = new Point(r.Width - (z - 8), r.Height / 2);
			p2 = new Point(r.Width - (z - 8), r.Height / 2 + 1);
			dc.DrawLine(newpen, p1, p2);
			//draw a white border
			newpen = new Pen(SystemColors.ControlDark);
			// A dark line and a light line, 12 and 11 pixels from the right edge, separate the
			// arrow strip from the swatch.
			p1 = new Point(r.Width - (z - 3), border);
			p2 = new Point(r.Width - (z - 3), r.Height - (border + 1));
			dc.DrawLine(newpen, p1, p2);
			newpen = new Pen(SystemColors.ControlLightLight);
			p1 = new Point(r.Width - (z - 4), border);
			p2 = new Point(r.Width - (z - 4), r.Height - (border + 1));
			dc.DrawLine(newpen, p1, p2);
		}
		#endregion

		#region Record and Playback

		private void selectFileToolStripMenuItem_Click(object sender, EventArgs e)
		{

			OpenFileDialog d = new OpenFileDialog();
			// The file need not exist, so a new name can be chosen for a recording; cancelling
			// keeps the earlier name.
			d.CheckFileExists = false;
			d.Filter = "Record files (*.xml)|*.xml";
			d.FilterIndex = 1;
			d.FileName = this.recordFileName;
			d.RestoreDirectory = true;

			if (d.ShowDialog() == DialogResult.OK)
			{
				this.recordFileName = d.FileName;
			}
			this.Refresh();
		}

		private void startRecordToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//sets the toolbar and start the record (saveRecord = true)
			if (this.recordFileName.Length == 0)
			{
				// With no record file, the file dialog runs first; if it is cancelled, recording
				// does not start.
				selectFileToolStripMenuItem_Click(sender, e);
			}
			if (this.recordFileName.Length > 0)
			{
								
				// Starting disables playback, file selection and the tree and preset menus, so the
				// set of charts cannot change while samples are written against the header.
				if (saveRecord == false)
				{
					saveRecord = true;
					playBack = false;
					this.playbackToolStripMenuItem.Enabled = false;
					playBackToolStripButton.Checked = playBackToolStripButton.Enabled = false;
					selectFileToolStripButton.Enabled = selectFileToolStripMenuItem.Enabled = false;
					viewPlaybackValuesToolStripMenuItem.Enabled = false;
					recordXMLSerializer.Close();
					startRecordToolStripMenuItem.Text = "&Stop";
					startRecordToolStripButton.ToolTipText = "Stop";
					startRecordToolStripButton.Checked = true;
					playbackToolStripMenuItem.Text = "&Playback";
					recordToolStripLabel.BackColor = recordToolStripMenuItem.BackColor = Color.Tomato;
					CountersTree.Enabled = false;
					clearAll.Enabled = openToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled = saveAsToolStripMenuItem.Enabled = false;
					CounterTypes nodes = new CounterTypes();
					nodes.BuildNodes(CountersTree, Counters);
					// The header lists the checked counters with their settings. Every later tick
					// appends one SamplesSet after it, and the timer is started for those ticks.
					recordXMLSerializer.Save(nodes, this.recordFileName);
					timer1.Start();

				}
				else
				{
					// Stopping closes the file and unlocks the controls; the timer keeps running,
					// so live sampling goes on without writing.
					saveRecord = false;
					playBackToolStripButton.Enabled = playbackToolStripMenuItem.Enabled = true;
					startRecordToolStripMenuItem.Text = "&Start";
					startRecordToolStripButton.Checked = false;
					startRecordToolStripButton.ToolTipText = "Start";
					selectFileToolStripButton.Enabled = selectFileToolStripMenuItem.Enabled = true;
					recordToolStripLabel.BackColor = recordToolStripMenuItem.BackColor = SystemColors.Control;
					recordXMLSerializer.Close();
					CountersTree.Enabled = true;
					clearAll.Enabled = openToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled = saveAsToolStripMenuItem.Enabled = true;
				}
			}
		}

		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			//this function is for configure record options, but is ununsed.
		}

		private void playbackToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With no record file name, the file dialog runs first; cancelling leaves playback
			// off.
			if (this.recordFileName.Length == 0)
			{
				OpenFileDialog d = new OpenFileDialog();
				d.Filter = "Record files (*.xml)|*.xml";
				d.FilterIndex = 1;
				d.FileName = this.recordFileName;
				d.RestoreDirectory = true;


				if (d.ShowDialog() == DialogResult.OK)
				{
					this.recordFileName = d.FileName;
				}
			}
			this.Refresh();
			if (this.recordFileName.Length > 0)
			{
				if (playBack == false)
				{
					saveRecord = false;
					// loadingPlayback keeps CountersTree_AfterCheck from starting the timer while
					// ReadRecords rebuilds the recorded charts.
					loadingPlayback = true;
					recordXMLSerializer.Close();
					//if loaded correctly the playback is activated.
					if (ReadRecords(this.recordFileName))
					{
						// ReadRecords loaded the header through recordXMLSerializer, so each later
						// tick reads the next set from that same reader. The menus and the tree
						// are locked and the timer is started.
						viewPlaybackValuesToolStripMenuItem.Enabled = true;
						startRecordToolStripMenuItem.Enabled = false;
						startRecordToolStripButton.Checked = startRecordToolStripButton.Enabled = false;
						selectFileToolStripButton.Enabled = selectFileToolStripMenuItem.Enabled = false;
						playBack = true;
						startRecordToolStripMenuItem.Text = "&Start";
						playbackToolStripMenuItem.Text = "Stop &Playback";
						playBackToolStripButton.Checked = true;
						playBackToolStripButton.ToolTipText = "Stop Playback";
						recordToolStripMenuItem.BackColor = Color.Tomato;
						CountersTree.Enabled = false;
						clearAll.Enabled = openToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled = saveAsToolStripMenuItem.Enabled = false;
						timer1.Enabled = true;
						StatusLabel1.Text = "Running";
						paused = false;
						timer1.Enabled = true;
						pauseGraphicsToolStripMenuItem.Checked = pauseGraphicToolStripButton.Checked = false;
					}
					else
					{
						playBack = false;
					}
					loadingPlayback = false;
				}
				else
				{
					// The stop branch also runs when UpdateCharts reaches the end of the file. It
					// leaves the display paused, unlocks the controls and closes the reader.
					timer1.Enabled = false;
					StatusLabel1.Text = "Paused";
					paused = true;
					pauseGraphicsToolStripMenuItem.Checked = pauseGraphicToolStripButton.Checked = true;

					playBack = false;
					startRecordToolStripButton.Enabled = startRecordToolStripMenuItem.Enabled = true;
					selectFileToolStripButton.Enabled = selectFileToolStripMenuItem.Enabled = true;
					playbackToolStripMenuItem.Text = "&Playback";
					playBackToolStripButton.Checked = false;
					playBackToolStripButton.ToolTipText = "Start Playback";
					recordToolStripMenuItem.BackColor = SystemColors.Control;
					recordXMLSerializer.Close();
					CountersTree.Enabled = true;
					clearAll.Enabled = openToolStripMenuItem.Enabled = saveToolStripMenuItem.Enabled = saveAsToolStripMenuItem.Enabled = true;
				}
			}
		}

		private bool ReadRecords(string fileName)
		{
			CounterTypes nodes = null;
			try
			{
				// Reads only the header; the stored sample sets stay in the reader for
				// UpdateCharts.
				nodes = (CounterTypes)recordXMLSerializer.Load(typeof(CounterTypes), fileName);
			}
			catch
			{
				MessageBox.Show("Invalid file format", "Error");
				return false;
			}
			if (nodes.Types.Count == 0)
			{
				MessageBox.Show("Unable to load data", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			// The current charts are cleared and the recorded ones are built through SetNodes with
			// their saved settings. Playback values are found by chart name, so the recorded names
			// must match.
			clearAll_Click(new object(), new EventArgs());
			SetNodes(nodes);
			MessageBox.Show("Data loaded from file !", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return true;
		}
		#endregion
		#region NumberOfPoints

		private void points_ValueChanged(object sender, EventArgs e)
		{
			// Resizes every chart's series to the new count.
			numberOfPointsInChart = (int)points.Value;
			foreach (TabPage page in GraphicTabControl.TabPages)
			{
				Panel thisPanel = (Panel)page.Controls["FlowPanel"];
				if (thisPanel != null)
				{
					foreach (Chart cht in thisPanel.Controls)
					{
						Counter cnt = (Counter)cht.Tag;
						// Growing pads with zeros at the front, so 60 to 90 inserts 30 zeros
						// before the oldest point. Shrinking drops the oldest points first.
						while (cht.Series[0].Points.Count < numberOfPointsInChart)
						{
							cht.Series[0].Points.Insert(0, 0);
						}
						while (cht.Series[0].Points.Count > numberOfPointsInChart)
						{
							cht.Series[0].Points.RemoveAt(0);
						}
						// Series 1 is resized only for counters that have a per-second value.
						if (cnt.IsPerSecondValid)
						{
							while (cht.Series[1].Points.Count < numberOfPointsInChart)
							{
								cht.Series[1].Points.Insert(0, 0);
							}
							while (cht.Series[1].Points.Count > numberOfPointsInChart)
							{
								cht.Series[1].Points.RemoveAt(0);
							}
						}
					}
				}
			}
			UpdateCharts(false);
		}
		#endregion
	}
}
