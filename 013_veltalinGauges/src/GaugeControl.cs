namespace veltalinGauges
{
    using System.Windows.Forms;

    /// <summary>
    /// A panel of gauges over a server's counters. The host sets how the pointers move and the
    /// period of the averages with SetDynamicValues, and calls UpdateCounters on each tick.
    /// </summary>
    public abstract class GaugeControl : UserControl
    {
        /// <summary>
        /// Sets the pointers' dampening and the period of every calculated value.
        /// </summary>
        /// <param name="myDampening">Dampening</param>
        /// <param name="myDurationTime">Duration</param>
        /// <param name="myDurationType">Duration in Hours, Seconds, Milisecods,...</param>
        public abstract void SetDynamicValues(int myDampening, int myDurationTime, Dundas.Gauges.WinControl.DurationType myDurationType);

        /// <summary>
        /// Reads the counters once and shows them on every gauge and chart.
        /// </summary>
        public abstract void UpdateCounters();
    }
}
