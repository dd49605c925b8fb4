using System.Reflection;
using Dundas.Charting.WinControl;
using Dundas.Gauges.WinControl;
using TorraTra.VeltalinDb;
using veltalinGauges;
using Xunit;
using static Tests.Private;

namespace Tests.Gauges
{
    /// <summary>
    /// UserControl2 as its host runs it: made over a session, given its dampening and averaging
    /// period, and updated from the server's counters on each tick.
    /// </summary>
    public class GaugesJobTests
    {
        [Fact]
        public void EachUpdateMovesTheGaugesAndAddsAPointToEveryTrend()
        {
            CTSession session = new CTSession(SESSION_TYPE.VELTALIN_SESSION);
            session.Logon("VELTALIN@127.0.0.1", "ADMIN", "ADMIN");
            UserControl2 gauges = new UserControl2(session);
            try
            {
                GaugeContainer volume = Get<GaugeContainer>(gauges, "gaugeContainer12");
                Assert.Equal("Data Volume Counters\n(System Level)", volume.Labels["MainTitle"].Text);
                Assert.Equal("x MB", volume.Labels["1k1"].Text);
                Assert.Equal(2, volume.NumericIndicators["Number"].Decimals);

                gauges.SetDynamicValues(2, 5, DurationType.Count);
                foreach (string name in new[] { "gaugeContainer10", "gaugeContainer15", "gaugeContainer17" })
                {
                    GaugeContainer container = Get<GaugeContainer>(gauges, name);
                    foreach (LinearGauge gauge in container.LinearGauges)
                        Assert.Equal(2, gauge.Pointers["Average"].DampeningSweepTime);
                    foreach (InputValue value in container.Values)
                        foreach (CalculatedValue average in value.CalculatedValues)
                        {
                            Assert.Equal(5, average.Period);
                            Assert.Equal(DurationType.Count, average.PeriodType);
                        }
                }

                gauges.UpdateCounters();
                GaugeContainer transactions = Get<GaugeContainer>(gauges, "gaugeContainer10");
                // The average pointer reads the named average of its gauge's input.
                Assert.Equal("Gauge1.AverageTranBeg2", transactions.LinearGauges["Gauge1"].Pointers["Average"].ValueSource);
                Assert.Equal(transactions.Values["Gauge1"].CalculatedValues["AverageTranBeg2"].Value, transactions.LinearGauges["Gauge1"].Pointers["Average"].Value);
                // The percentage gauges of the caches keep their fixed range.
                Assert.Equal(100, Get<GaugeContainer>(gauges, "gaugeContainer15").LinearGauges["Gauge3"].Scales["Default"].Maximum);

                // The trends start with 30 points; past 30 they are cut back to 29 over a fixed axis.
                Chart records = Get<Chart>(gauges, "chart4");
                Assert.Equal(29, records.Series[4].Points.Count);
                Assert.Equal(30, records.ChartAreas["Default"].AxisX.Maximum);
                gauges.UpdateCounters();
                Assert.Equal(30, records.Series[0].Points.Count);
            }
            finally
            {
                gauges.Dispose();
                session.Logout();
            }
        }
    }
}
