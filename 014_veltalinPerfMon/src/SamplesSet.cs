using System.Collections.Generic;

namespace veltalinPerfMon
{
	/// <summary>
	/// One tick of a recording: its time and the value of each charted counter (en-US text).
	/// </summary>
	public class SamplesSet
	{
		public string DateTime;
		public List<Sample> RootNodes = new List<Sample>();

		public void Add(Sample sample)
		{
			RootNodes.Add(sample);
		}
	}

	/// <summary>
	/// A counter's values in a recording, by the name of its chart (the counter's name).
	/// </summary>
	public class Sample
	{
		public string Name;
		public string Value;
		public string ValuePerSecond;
	}
}
