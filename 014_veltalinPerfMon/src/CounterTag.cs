using System.Drawing;

namespace veltalinPerfMon
{
	/// <summary>
	/// The chart settings of a counter that has a chart, kept in the counter's Tag: its scalings
	/// (the counter's own divisors by default), grids, hidden series and colours.
	/// </summary>
	public class CounterTag
	{
		//the chart still has to be filled with its first zero points
		public bool Initialize = true;
		//the points drawn must be divided by the current scaling once
		public bool ResetPoints = false;
		public long DefaultScaling = 1;
		public long CurrentScaling = 1;
		public long DefaultScalingPerSecond = 1;
		public long CurrentScalingPerSecond = 1;
		//the scaling is the default one ("Default" in the scale box)
		public bool Default = true;
		public bool DefaultPerSecond = true;
		public bool Grid = true;
		public bool GridPerSecond = true;
		public bool Hidden = false;
		public bool HiddenPerSecond = false;
		public Color Color = Color.RoyalBlue;
		public Color ColorPerSecond = Color.Tomato;
		public Color BGColor = Color.Silver;
	}
}
