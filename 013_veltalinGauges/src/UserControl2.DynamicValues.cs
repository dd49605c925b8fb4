#pragma warning disable 1591

namespace veltalinGauges
{
    /// <summary>
    /// UserControl2 class.
    /// </summary>
    public partial class UserControl2 : GaugeControl
    {
        /// <summary>
        /// Set Information of Gauges
        /// </summary>
        /// <param name="myDampening">Dampening</param>
        /// <param name="myDurationTime">Duration</param>
        /// <param name="myDurationType">Duration in Hours, Seconds, Milisecods,...</param>
        public override void SetDynamicValues(int myDampening, int myDurationTime, Dundas.Gauges.WinControl.DurationType myDurationType)
        {
            // First pass: the dampening argument is copied unchanged with no range check, so a
            // zero or negative value reaches the pointers as given; a container with no linear
            // gauges simply skips its loop.
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer10.LinearGauges)
            {
                // Pointers are looked up by name, so only the two called Default and Average are
                // touched; any other pointer on the gauge keeps its own sweep time.
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                // Average always receives the same sweep time as Default; this method never gives
                // the two pointers different values.
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer11.LinearGauges)
            {
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer12.LinearGauges)
            {
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer13.LinearGauges)
            {
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer14.LinearGauges)
            {
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer15.LinearGauges)
            {
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer16.LinearGauges)
            {
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }
            // Container 17 is the last of the eight; the containers are written out by field name
            // rather than enumerated, so a new container needs its own loop here and another in
            // the second pass.
            foreach (Dundas.Gauges.WinControl.LinearGauge linearGauge in gaugeContainer17.LinearGauges)
            {
                linearGauge.Pointers["Default"].DampeningSweepTime = myDampening;
                linearGauge.Pointers["Average"].DampeningSweepTime = myDampening;
            }

            // Second pass: an input value can own several calculated values, and every one of them
            // gets the same period, whatever kind of calculation it performs.
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer10.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    // Period and PeriodType together set the time window; for example, passing 10
                    // with a seconds duration type gives every calculated value a 10-second
                    // period, while 10 with hours gives a 10-hour one.
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer11.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer12.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer13.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer14.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer15.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer16.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
            // As in the first pass, a container with no input values, or an input value with no
            // calculated values, leaves its loop without writing anything.
            foreach (Dundas.Gauges.WinControl.InputValue inputValue in gaugeContainer17.Values)
            {
                foreach (Dundas.Gauges.WinControl.CalculatedValue calculatedValue in inputValue.CalculatedValues)
                {
                    calculatedValue.Period = myDurationTime;
                    calculatedValue.PeriodType = myDurationType;
                }
            }
        }
    }
}

#pragma warning restore 1591
