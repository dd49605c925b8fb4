using System;
using System.Collections;
using System.Windows.Forms;
using Dundas.Charting.WinControl;

namespace veltalinPerfMon
{
	/// <summary>
	/// Shows a counter's values in a grid: the points of its chart, or the values of a recording.
	/// </summary>
	public partial class ValuesGrid : Form
	{
		public ValuesGrid()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the points of the chart: Total and, when the counter has one, Per Sec.
		/// </summary>
		public DialogResult ShowDialog(Chart chart)
		{
			this.Text = "Chart values : " + chart.Name;
			TimeColumn.HeaderText = "Point";
			int count = Math.Max(chart.Series[0].Points.Count, chart.Series[1].Points.Count);
			for (int i = 0; i < count; i++)
			{
				object total = i < chart.Series[0].Points.Count ? (object)chart.Series[0].Points[i].YValues[0] : null;
				object perSecond = i < chart.Series[1].Points.Count ? (object)chart.Series[1].Points[i].YValues[0] : null;
				ValuesDataGridView.Rows.Add(i + 1, total, perSecond);
			}
			ValueColumn.HeaderText = chart.Series[0].Name;
			PerSecondColumn.HeaderText = chart.Series[1].Name;
			PerSecondColumn.Visible = chart.Series[1].Enabled;
			return ShowDialog();
		}

		/// <summary>
		/// Shows the recorded values of the counter name: the time of each sample set with the
		/// Total and Per Sec. values.
		/// </summary>
		public DialogResult ShowDialog(string name, ArrayList times, ArrayList values, ArrayList perSecondValues)
		{
			this.Text = "Recorded values : " + name;
			for (int i = 0; i < times.Count; i++)
			{
				object value = i < values.Count ? values[i] : null;
				object perSecond = i < perSecondValues.Count ? perSecondValues[i] : null;
				ValuesDataGridView.Rows.Add(times[i], value, perSecond);
			}
			return ShowDialog();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
