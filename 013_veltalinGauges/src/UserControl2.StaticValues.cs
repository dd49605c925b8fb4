/*
 * Sets up the fixed display settings of a server-monitoring control in one method,
 * SetStaticValues. It pre-fills eight history charts with zeroed points and attaches named average
 * objects to eight multi-gauge containers. It also writes each container's title, bar captions and
 * unit captions, formats selected numeric indicators, and tunes scaling on the myCounters entries
 * for each area. The method works entirely on fields shared with the rest of the partial class:
 * the charts, the gauge containers, the average objects and the myCounters collection. Every
 * series, gauge value, label, indicator and counter is looked up by index or by string key, so all
 * of them must exist before the call. Because points and calculated values are added, not
 * replaced, a second call would append another full set.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using TorraTra.ServerCounters;
using TorraTra.VeltalinDb;

namespace veltalinGauges
{
	public partial class UserControl2 : GaugeControl
    {
        /// <summary>
        /// Works in two phases: first the chart loops, then one block per gauge container,
        /// gaugeContainer10 through gaugeContainer17. Each container block follows the same order:
        /// name and attach the averages, set the title and bar captions, optionally set unit
        /// captions and indicator formats, then configure the counters for that area. No statement
        /// in the method reads a value that another statement writes, so the blocks do not depend
        /// on each other's order. Only containers 10 to 13 have matching charts filled in this
        /// method; containers 14 to 17 have none here.
        /// </summary>
        private void SetStaticValues()
        {
            ///////////////
            ///  Graph  ///
            ///////////////
            // Initialize the graph data
            //Average Transaction Counters
            for (int i = 0; i < 30; i++)
            {
                // Each of the 30 iterations appends one (0,0) point to both series, so every
                // series starts with a fixed 30-point history of zeros. That gives chart3 60
                // points in total. The chart must already define at least two series, or the index
                // lookup fails.
                chart3.Series[0].Points.AddXY(0, 0);
                chart3.Series[1].Points.AddXY(0, 0);
            }
            //Transaction Counters
            for (int i = 0; i < 30; i++)
			{
                // chart4 is the only chart here that fills five series, so it needs Series[0] to
                // Series[4] to exist. It receives 150 zero points, 30 per series. Across all eight
                // loops the method adds 570 points: 60 on each of the seven two-series charts plus
                // these 150.
                chart4.Series[0].Points.AddXY(0, 0);
                chart4.Series[1].Points.AddXY(0, 0);
                chart4.Series[2].Points.AddXY(0, 0);
                chart4.Series[3].Points.AddXY(0, 0);
                chart4.Series[4].Points.AddXY(0, 0);
			}
            //Average ISAM Counters
            for (int i = 0; i < 30; i++)
            {
                // From here on, each area has an average chart followed by a counter chart, each
                // with two series of 30 points. These pairs follow the same area order as the
                // gauge containers configured below: transaction, ISAM, data volume, then
                // communication.
                chart5.Series[0].Points.AddXY(0, 0);
                chart5.Series[1].Points.AddXY(0, 0);
            }
            //ISAM Counters
            for (int i = 0; i < 30; i++)
            {
                chart6.Series[0].Points.AddXY(0, 0);
                chart6.Series[1].Points.AddXY(0, 0);
            }
            //Average Data Volume Counters
            for (int i = 0; i < 30; i++)
            {
                chart7.Series[0].Points.AddXY(0, 0);
                chart7.Series[1].Points.AddXY(0, 0);
            }
            //Data Volume Counters
            for (int i = 0; i < 30; i++)
            {
                chart8.Series[0].Points.AddXY(0, 0);
                chart8.Series[1].Points.AddXY(0, 0);
            }
            //Average Communication Counters
            for (int i = 0; i < 30; i++)
            {
                chart9.Series[0].Points.AddXY(0, 0);
                chart9.Series[1].Points.AddXY(0, 0);
            }
            //Communication Counters
            for (int i = 0; i < 30; i++)
            {
                // AddXY appends, so a second call to SetStaticValues would leave 60 points in each
                // of these series instead of 30. Any change to the history length must be made in
                // all eight loops to keep the charts the same width.
                chart10.Series[0].Points.AddXY(0, 0);
                chart10.Series[1].Points.AddXY(0, 0);
            }

            //Average Transaction Counters
            averagetranbeg2.Name = "AverageTranBeg2";
            // Each average object gets its Name before it is added to a gauge value's
            // CalculatedValues, so it is already named when registered. Gauge1 to Gauge4 receive
            // the begin, end, abort and savepoint averages in that order, and the container must
            // define all four gauge value keys. The registered names end in "2" exactly as
            // written. Any lookup by name elsewhere must match these strings, not the field names.
            this.gaugeContainer10.Values["Gauge1"].CalculatedValues.Add(averagetranbeg2);
            averagetranend2.Name = "AverageTranEnd2";
            this.gaugeContainer10.Values["Gauge2"].CalculatedValues.Add(averagetranend2);
            averagetranaborts2.Name = "AverageTranAborts2";
            this.gaugeContainer10.Values["Gauge3"].CalculatedValues.Add(averagetranaborts2);
            averagetransave2.Name = "AverageTranSave2";
            this.gaugeContainer10.Values["Gauge4"].CalculatedValues.Add(averagetransave2);

            // The "\n" puts the title on two lines: the area name above its level in parentheses.
            // The four bar captions follow the same order as the averages just attached: begins,
            // commits, aborts, savepoints.
            this.gaugeContainer10.Labels["MainTitle"].Text = "Transaction Counters" + "\n" + "(Logical Level)";
            this.gaugeContainer10.Labels["LabelBar"].Text = "Begins";
            this.gaugeContainer10.Labels["LabelBar2"].Text = "Commits";
            this.gaugeContainer10.Labels["LabelBar3"].Text = "Aborts";
            this.gaugeContainer10.Labels["LabelBar4"].Text = "SavePnts";

			// Every counter in this method gets the same smooth AutoScaleMode and an
			// AutoScaleResetDelay of 30. Only the divisor differs between counters, plus the
			// maximum property on one lock counter. These four lines are therefore the pattern to
			// copy when a counter is added. The transaction counters all use the divisor of 1,000.
			myCounters.Counters["sct_trbeg"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_trbeg"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_trbeg"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_trbeg"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_trend"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_trend"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_trend"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_trend"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_trabt"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_trabt"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_trabt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_trabt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_trsav"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_trsav"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_trsav"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_trsav"].AutoScaleResetDelay = 30;

            //Average ISAM Counters
            averageisamread2.Name = "AverageIsamRead2";
            // Same pattern as the transaction container, on gaugeContainer11 with four gauges. The
            // last field, averageisamdel2, is registered under the name "AverageIsamDelete2", so
            // its field name and registered name differ.
            this.gaugeContainer11.Values["Gauge1"].CalculatedValues.Add(averageisamread2);
            averageisamadd2.Name = "AverageIsamAdd2";
            this.gaugeContainer11.Values["Gauge2"].CalculatedValues.Add(averageisamadd2);
            averageisamupdate2.Name = "AverageIsamUpdate2";
            this.gaugeContainer11.Values["Gauge3"].CalculatedValues.Add(averageisamupdate2);
            averageisamdel2.Name = "AverageIsamDelete2";
            this.gaugeContainer11.Values["Gauge4"].CalculatedValues.Add(averageisamdel2);

            // The container title reads "Record Counters" at "(Database Level)". The bar captions
            // run reads, adds, updates, deletes, in the same order as the averages above.
            this.gaugeContainer11.Labels["MainTitle"].Text = "Record Counters" + "\n" + "(Database Level)";
            this.gaugeContainer11.Labels["LabelBar"].Text = "Reads";
            this.gaugeContainer11.Labels["LabelBar2"].Text = "Adds";
            this.gaugeContainer11.Labels["LabelBar3"].Text = "Updates";
            this.gaugeContainer11.Labels["LabelBar4"].Text = "Deletes";

			// The four record counters use the divisor of 1,000, like the transaction counters.
			// Neither of the first two areas uses the larger byte divisor.
			myCounters.Counters["sctismredcnt"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctismredcnt"].MaxValuePerSecond = 1;
			myCounters.Counters["sctismredcnt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctismredcnt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctismaddcnt"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctismaddcnt"].MaxValuePerSecond = 1;
			myCounters.Counters["sctismaddcnt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctismaddcnt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctismupdcnt"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctismupdcnt"].MaxValuePerSecond = 1;
			myCounters.Counters["sctismupdcnt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctismupdcnt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctismdelcnt"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctismdelcnt"].MaxValuePerSecond = 1;
			myCounters.Counters["sctismdelcnt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctismdelcnt"].AutoScaleResetDelay = 30;

            //Average Data Volume Counters
            averagereadbytes2.Name = "AverageReadBytes2";
            // The data-volume averages alternate bytes and operations: Gauge1 read bytes, Gauge2
            // read ops, Gauge3 write bytes, Gauge4 write ops. The bar captions set next follow
            // that same alternation.
            this.gaugeContainer12.Values["Gauge1"].CalculatedValues.Add(averagereadbytes2);
            averagereadops2.Name = "AverageReadOps2";
            this.gaugeContainer12.Values["Gauge2"].CalculatedValues.Add(averagereadops2);
            averagewritebytes2.Name = "AverageWriteBytes2";
            this.gaugeContainer12.Values["Gauge3"].CalculatedValues.Add(averagewritebytes2);
            averagewriteops2.Name = "AverageWriteOps2";
            this.gaugeContainer12.Values["Gauge4"].CalculatedValues.Add(averagewriteops2);

            this.gaugeContainer12.Labels["MainTitle"].Text = "Data Volume Counters" + "\n" + "(System Level)";
            this.gaugeContainer12.Labels["LabelBar"].Text = "Bytes Read";
            this.gaugeContainer12.Labels["LabelBar2"].Text = "Read Operations";
            this.gaugeContainer12.Labels["LabelBar3"].Text = "Bytes Written ";
            this.gaugeContainer12.Labels["LabelBar4"].Text = "Write Operations"; 
            // Only the keys 1k1 and 1k3 get the "x MB" caption; the first and third bar captions
            // are the byte ones. The captions for the second and fourth gauges are not changed by
            // this method.
            this.gaugeContainer12.Labels["1k1"].Text = "x MB";
            this.gaugeContainer12.Labels["1k3"].Text = "x MB";
            // Number, Number3, Average and Average3 (the first and third indicators, matching the
            // byte gauges) get five digits, a visible decimal point and two decimals. Indicators
            // for the operation gauges keep whatever format they already have.
            this.gaugeContainer12.NumericIndicators["Number"].Digits = 5;
            this.gaugeContainer12.NumericIndicators["Number"].ShowDecimalPoint = true;
            this.gaugeContainer12.NumericIndicators["Number"].Decimals = 2;
            this.gaugeContainer12.NumericIndicators["Number3"].Digits = 5;
            this.gaugeContainer12.NumericIndicators["Number3"].ShowDecimalPoint = true;
            this.gaugeContainer12.NumericIndicators["Number3"].Decimals = 2;
            this.gaugeContainer12.NumericIndicators["Average"].Digits = 5;
            this.gaugeContainer12.NumericIndicators["Average"].ShowDecimalPoint = true;
            this.gaugeContainer12.NumericIndicators["Average"].Decimals = 2;
            this.gaugeContainer12.NumericIndicators["Average3"].Digits = 5;
            this.gaugeContainer12.NumericIndicators["Average3"].ShowDecimalPoint = true;
            this.gaugeContainer12.NumericIndicators["Average3"].Decimals = 2;

			// Both byte counters get a divisor of 1,000,000, a thousand times the 1,000 given to
			// the two operation counters below. This split lines up with the "x MB" captions and
			// two-decimal indicators used for the byte gauges.
			myCounters.Counters["sct_wrbyt"].DivisorPerSecond = (long)1000000;
			myCounters.Counters["sct_wrbyt"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_wrbyt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_wrbyt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_rdbyt"].DivisorPerSecond = (long)1000000;
			myCounters.Counters["sct_rdbyt"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_rdbyt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_rdbyt"].AutoScaleResetDelay = 30;
			// Write operations are configured before read operations here, while the gauges list
			// reads first. Each statement addresses a different key, so the order of these
			// assignments has no effect.
			myCounters.Counters["sct_wrops"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_wrops"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_wrops"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_wrops"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_rdops"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_rdops"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_rdops"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_rdops"].AutoScaleResetDelay = 30;

            //Average Communication Counters
            averagecommreadbytes.Name = "AverageCommReadBytes";
            // The read-ops field is spelled averagcommereadops but is registered as
            // "AverageCommReadOps". The Name string, not the field name, is what the gauge holds.
            // Unlike the three earlier containers, these names carry no trailing "2".
            this.gaugeContainer13.Values["Gauge1"].CalculatedValues.Add(averagecommreadbytes);
            averagcommereadops.Name = "AverageCommReadOps";
            this.gaugeContainer13.Values["Gauge2"].CalculatedValues.Add(averagcommereadops);
            averagecommwritebytes.Name = "AverageCommWriteBytes";
            this.gaugeContainer13.Values["Gauge3"].CalculatedValues.Add(averagecommwritebytes);
            averagecommwriteops.Name = "AverageCommWriteOps";
            this.gaugeContainer13.Values["Gauge4"].CalculatedValues.Add(averagecommwriteops);

            // The layout mirrors the data-volume container: bytes on the first and third gauges,
            // operations on the second and fourth. The " Bytes Read" caption keeps its leading
            // space exactly as written.
            this.gaugeContainer13.Labels["MainTitle"].Text = "Communication Counters" + "\n" + "(c-tree Level)";
            this.gaugeContainer13.Labels["LabelBar"].Text = " Bytes Read";
            this.gaugeContainer13.Labels["LabelBar2"].Text = "Read Ops.";
            this.gaugeContainer13.Labels["LabelBar3"].Text = "Bytes Written";
            this.gaugeContainer13.Labels["LabelBar4"].Text = "Write Ops."; 
            this.gaugeContainer13.Labels["1k1"].Text = "x MB";
            this.gaugeContainer13.Labels["1k3"].Text = "x MB";
            // The same four indicator keys as in gaugeContainer12 get identical formatting, so
            // both containers show byte figures in the same five-digit, two-decimal form.
            this.gaugeContainer13.NumericIndicators["Number"].Digits = 5;
            this.gaugeContainer13.NumericIndicators["Number"].ShowDecimalPoint = true;
            this.gaugeContainer13.NumericIndicators["Number"].Decimals = 2;
            this.gaugeContainer13.NumericIndicators["Number3"].Digits = 5;
            this.gaugeContainer13.NumericIndicators["Number3"].ShowDecimalPoint = true;
            this.gaugeContainer13.NumericIndicators["Number3"].Decimals = 2;
            this.gaugeContainer13.NumericIndicators["Average"].Digits = 5;
            this.gaugeContainer13.NumericIndicators["Average"].ShowDecimalPoint = true;
            this.gaugeContainer13.NumericIndicators["Average"].Decimals = 2;
            this.gaugeContainer13.NumericIndicators["Average3"].Digits = 5;
            this.gaugeContainer13.NumericIndicators["Average3"].ShowDecimalPoint = true;
            this.gaugeContainer13.NumericIndicators["Average3"].Decimals = 2;

			// The same split as the data-volume counters applies: sct_wcbyt and sct_rcbyt take
			// 1,000,000, while sct_wcops and sct_rcops below take 1,000.
			myCounters.Counters["sct_wcbyt"].DivisorPerSecond = (long)1000000;
			myCounters.Counters["sct_wcbyt"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_wcbyt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_wcbyt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_rcbyt"].DivisorPerSecond = (long)1000000;
			myCounters.Counters["sct_rcbyt"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_rcbyt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_rcbyt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_wcops"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_wcops"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_wcops"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_wcops"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_rcops"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_rcops"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_rcops"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_rcops"].AutoScaleResetDelay = 30;

            //Average Log Operation Counters
            averagelogwriteops.Name = "Averagelogwriteops";
            // The log container is the first with six gauges, Gauge1 to Gauge6, and the container
            // must define all six keys. The order here is write ops, write bytes, read ops, read
            // bytes, flush, extension. The byte gauges are therefore the second and fourth, not
            // the first and third as in the two previous containers.
            this.gaugeContainer14.Values["Gauge1"].CalculatedValues.Add(averagelogwriteops);
            averagelogwritebytes.Name = "Averagelogwritebytes";
            this.gaugeContainer14.Values["Gauge2"].CalculatedValues.Add(averagelogwritebytes);
            averagelogreadops.Name = "Averagelogreadops";
            this.gaugeContainer14.Values["Gauge3"].CalculatedValues.Add(averagelogreadops);
            averagelogreadbytes.Name = "Averagelogreadbytes";
            this.gaugeContainer14.Values["Gauge4"].CalculatedValues.Add(averagelogreadbytes);
            averagelogflush.Name = "Averagelogflush";
            this.gaugeContainer14.Values["Gauge5"].CalculatedValues.Add(averagelogflush);
            averagelogextension.Name = "Averagelogextension";
            this.gaugeContainer14.Values["Gauge6"].CalculatedValues.Add(averagelogextension);

            // The six bar captions LabelBar to LabelBar6 follow the same order as the six averages
            // attached above.
            this.gaugeContainer14.Labels["MainTitle"].Text = "Log Operation Counters" + "\n" + "(System Level)";
            this.gaugeContainer14.Labels["LabelBar"].Text = " Log Write Ops.";
            this.gaugeContainer14.Labels["LabelBar2"].Text = "Log Bytes Written.";
            this.gaugeContainer14.Labels["LabelBar3"].Text = "Log Read Ops.";
            this.gaugeContainer14.Labels["LabelBar4"].Text = "Log Bytes Read";
            this.gaugeContainer14.Labels["LabelBar5"].Text = "Log Flush Ops.";
            this.gaugeContainer14.Labels["LabelBar6"].Text = "Log Ext. Ops.";
            // Because the byte gauges moved to the even positions, the "x MB" captions go on 1k2
            // and 1k4. The two-decimal format below goes on Number2, Number4, Average2 and
            // Average4, instead of the odd-numbered keys used in containers 12 and 13.
            this.gaugeContainer14.Labels["1k2"].Text = "x MB";
            this.gaugeContainer14.Labels["1k4"].Text = "x MB";
            this.gaugeContainer14.NumericIndicators["Number2"].Digits = 5;
            this.gaugeContainer14.NumericIndicators["Number2"].ShowDecimalPoint = true;
            this.gaugeContainer14.NumericIndicators["Number2"].Decimals = 2;
            this.gaugeContainer14.NumericIndicators["Number4"].Digits = 5;
            this.gaugeContainer14.NumericIndicators["Number4"].ShowDecimalPoint = true;
            this.gaugeContainer14.NumericIndicators["Number4"].Decimals = 2;
            this.gaugeContainer14.NumericIndicators["Average2"].Digits = 5;
            this.gaugeContainer14.NumericIndicators["Average2"].ShowDecimalPoint = true;
            this.gaugeContainer14.NumericIndicators["Average2"].Decimals = 2;
            this.gaugeContainer14.NumericIndicators["Average4"].Digits = 5;
            this.gaugeContainer14.NumericIndicators["Average4"].ShowDecimalPoint = true;
            this.gaugeContainer14.NumericIndicators["Average4"].Decimals = 2;

			// Six log counters are configured. sctwlgbyt and sctrlgbyt take the 1,000,000 divisor,
			// and the other four take 1,000.
			myCounters.Counters["sctwlgops"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctwlgops"].MaxValuePerSecond = 1;
			myCounters.Counters["sctwlgops"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctwlgops"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctwlgbyt"].DivisorPerSecond = (long)1000000;
			myCounters.Counters["sctwlgbyt"].MaxValuePerSecond = 1;
			myCounters.Counters["sctwlgbyt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctwlgbyt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctrlgops"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctrlgops"].MaxValuePerSecond = 1;
			myCounters.Counters["sctrlgops"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctrlgops"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctrlgbyt"].DivisorPerSecond = (long)1000000;
			myCounters.Counters["sctrlgbyt"].MaxValuePerSecond = 1;
			myCounters.Counters["sctrlgbyt"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctrlgbyt"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctlogfls"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctlogfls"].MaxValuePerSecond = 1;
			myCounters.Counters["sctlogfls"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctlogfls"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctxlgops"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctxlgops"].MaxValuePerSecond = 1;
			myCounters.Counters["sctxlgops"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctxlgops"].AutoScaleResetDelay = 30;

            //Average Cache Counters
            averagecachedatarequest.Name = "Averagecachedatarequest";
            // The cache container has two request gauges first, then four percentage gauges: data
            // cache used, index cache used, data hits, index hits.
            this.gaugeContainer15.Values["Gauge1"].CalculatedValues.Add(averagecachedatarequest);
            averagecacheindexrequest.Name = "Averagecacheindexrequest";
            this.gaugeContainer15.Values["Gauge2"].CalculatedValues.Add(averagecacheindexrequest);
            averagecachepercusedata.Name = "Averagecachepercusedata";
            this.gaugeContainer15.Values["Gauge3"].CalculatedValues.Add(averagecachepercusedata);
            averagecachepercuseindex.Name = "Averagecachepercuseindex";
            this.gaugeContainer15.Values["Gauge4"].CalculatedValues.Add(averagecachepercuseindex);
            averagecachepercdatahits.Name = "Averagecachepercdatahits";
            this.gaugeContainer15.Values["Gauge5"].CalculatedValues.Add(averagecachepercdatahits);
            averagecachepercindexhits.Name = "Averagecachepercindexhits";
            this.gaugeContainer15.Values["Gauge6"].CalculatedValues.Add(averagecachepercindexhits);

            this.gaugeContainer15.Labels["MainTitle"].Text = "Data/Index Caches" + "\n" + "(c-tree Level)";
            this.gaugeContainer15.Labels["LabelBar"].Text = " Data Buffer Reqst";
            this.gaugeContainer15.Labels["LabelBar2"].Text = "Index Buffer Reqst";
            this.gaugeContainer15.Labels["LabelBar3"].Text = "% Data Cache Used";
            this.gaugeContainer15.Labels["LabelBar4"].Text = "% Index Cache Used"; 
            this.gaugeContainer15.Labels["LabelBar5"].Text = "% Data Cache Hits"; 
            this.gaugeContainer15.Labels["LabelBar6"].Text = "% Index Cache Hits";
            // For the four percentage gauges, keys 3 to 6, the 1k labels become "%". Their xSec
            // labels are set to a single space, so they show no visible text. The labels for the
            // two request gauges are not changed here.
            this.gaugeContainer15.Labels["1k3"].Text = "%";
            this.gaugeContainer15.Labels["1k4"].Text = "%";
            this.gaugeContainer15.Labels["1k5"].Text = "%";
            this.gaugeContainer15.Labels["1k6"].Text = "%";
            this.gaugeContainer15.Labels["xSec3"].Text = " ";
            this.gaugeContainer15.Labels["xSec4"].Text = " ";
            this.gaugeContainer15.Labels["xSec5"].Text = " ";
            this.gaugeContainer15.Labels["xSec6"].Text = " ";
            // The five-digit, two-decimal format goes only on Number3 to Number6 and Average3 to
            // Average6, the percentage indicators. The indicators for the two request gauges are
            // left as they are.
            this.gaugeContainer15.NumericIndicators["Number3"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Number3"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Number3"].Decimals = 2;
            this.gaugeContainer15.NumericIndicators["Number4"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Number4"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Number4"].Decimals = 2;
            this.gaugeContainer15.NumericIndicators["Number5"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Number5"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Number5"].Decimals = 2;
            this.gaugeContainer15.NumericIndicators["Number6"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Number6"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Number6"].Decimals = 2;
            this.gaugeContainer15.NumericIndicators["Average3"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Average3"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Average3"].Decimals = 2;
            this.gaugeContainer15.NumericIndicators["Average4"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Average4"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Average4"].Decimals = 2;
            this.gaugeContainer15.NumericIndicators["Average5"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Average5"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Average5"].Decimals = 2;
            this.gaugeContainer15.NumericIndicators["Average6"].Digits = 5;
            this.gaugeContainer15.NumericIndicators["Average6"].ShowDecimalPoint = true;
            this.gaugeContainer15.NumericIndicators["Average6"].Decimals = 2;

			// Only two counters are configured for this six-gauge container, sct_dbrqs and
			// sct_ibrqs, both with divisor 1,000. No counter settings for the four percentage
			// gauges appear in this method.
			myCounters.Counters["sct_dbrqs"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_dbrqs"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_dbrqs"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_dbrqs"].AutoScaleResetDelay = 30;
			myCounters.Counters["sct_ibrqs"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sct_ibrqs"].MaxValuePerSecond = 1;
			myCounters.Counters["sct_ibrqs"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sct_ibrqs"].AutoScaleResetDelay = 30;

            //Average Sync Flush Counters
            averagesyncctree.Name = "Averagesyncctree";
            // The sync container attaches six averages in order: c-tree file sync, disk sync,
            // transaction log sync, log index sync, begin flush, commit/abort flush. No unit
            // captions or indicator formats are changed for this container.
            this.gaugeContainer16.Values["Gauge1"].CalculatedValues.Add(averagesyncctree);
            averagesyncdos.Name = "Averagesyncdos";
            this.gaugeContainer16.Values["Gauge2"].CalculatedValues.Add(averagesyncdos);
            averagesynctranlog.Name = "Averagesynctranlog";
            this.gaugeContainer16.Values["Gauge3"].CalculatedValues.Add(averagesynctranlog);
            averagesynclogidx.Name = "Averagesynclogidx";
            this.gaugeContainer16.Values["Gauge4"].CalculatedValues.Add(averagesynclogidx);
            averagesyncbegin.Name = "Averagesyncbegin";
            this.gaugeContainer16.Values["Gauge5"].CalculatedValues.Add(averagesyncbegin);
            averagesynccommit.Name = "Averagesynccommit";
            this.gaugeContainer16.Values["Gauge6"].CalculatedValues.Add(averagesynccommit);

            this.gaugeContainer16.Labels["MainTitle"].Text = "Sync/Flush Operations" + "\n" + "(System Level)";
            this.gaugeContainer16.Labels["LabelBar"].Text = " c-tree File Sync";
            this.gaugeContainer16.Labels["LabelBar2"].Text = "Disk Sync";
            this.gaugeContainer16.Labels["LabelBar3"].Text = "Tran Log Sync";
            this.gaugeContainer16.Labels["LabelBar4"].Text = "Tran LogIdx Sync";
            this.gaugeContainer16.Labels["LabelBar5"].Text = "Begin Tran Flush";
            this.gaugeContainer16.Labels["LabelBar6"].Text = "Comm/Abort Flush";

			// All six sync counters use the 1,000 divisor. Their keys mix the sctsync_ prefix with
			// plain sct forms, and each must be typed exactly as shown to reach the intended
			// counter.
			myCounters.Counters["sctsync_regfil"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctsync_regfil"].MaxValuePerSecond = 1;
			myCounters.Counters["sctsync_regfil"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctsync_regfil"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctsync_dosfls"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctsync_dosfls"].MaxValuePerSecond = 1;
			myCounters.Counters["sctsync_dosfls"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctsync_dosfls"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctsync_logfil"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctsync_logfil"].MaxValuePerSecond = 1;
			myCounters.Counters["sctsync_logfil"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctsync_logfil"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctidxfls"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctidxfls"].MaxValuePerSecond = 1;
			myCounters.Counters["sctidxfls"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctidxfls"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctbegfls"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctbegfls"].MaxValuePerSecond = 1;
			myCounters.Counters["sctbegfls"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctbegfls"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctcmtfls"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctcmtfls"].MaxValuePerSecond = 1;
			myCounters.Counters["sctcmtfls"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctcmtfls"].AutoScaleResetDelay = 30;

            //Average Lock Counters
            averageloksheld.Name = "Averageloksheld";
            // The lock container follows the six-gauge pattern. Gauge1 holds the average for locks
            // currently held, and Gauge2 to Gauge6 hold released-blocked, blocked, attempted,
            // freed and denied locks.
            this.gaugeContainer17.Values["Gauge1"].CalculatedValues.Add(averageloksheld);
            averageloksbloksrel.Name = "Averageloksbloksrel";
            this.gaugeContainer17.Values["Gauge2"].CalculatedValues.Add(averageloksbloksrel);
            averageloksbloked.Name = "Averageloksbloked";
            this.gaugeContainer17.Values["Gauge3"].CalculatedValues.Add(averageloksbloked);
            averageloksattempt.Name = "Averageloksattempt";
            this.gaugeContainer17.Values["Gauge4"].CalculatedValues.Add(averageloksattempt);
            averageloksfred.Name = "Averageloksfred";
            this.gaugeContainer17.Values["Gauge5"].CalculatedValues.Add(averageloksfred);
            averageloksdenied.Name = "Averageloksdenied";
            this.gaugeContainer17.Values["Gauge6"].CalculatedValues.Add(averageloksdenied);

            this.gaugeContainer17.Labels["MainTitle"].Text = "LOCK Operations" + "\n" + "(System Level)";
            this.gaugeContainer17.Labels["LabelBar"].Text = " # Locks Held";
            this.gaugeContainer17.Labels["LabelBar2"].Text = "# Blocked Relsd.";
            this.gaugeContainer17.Labels["LabelBar3"].Text = "# Locks Blocked";
            this.gaugeContainer17.Labels["LabelBar4"].Text = "# Lock Attempts";
            this.gaugeContainer17.Labels["LabelBar5"].Text = "# Locks Freed";
            this.gaugeContainer17.Labels["LabelBar6"].Text = "# Locks Denied";
            // Only the first gauge's unit captions change. 1k1 becomes "x 1" and the label keyed
            // xSec becomes "#", matching the "# Locks Held" caption above it.
            this.gaugeContainer17.Labels["1k1"].Text = "x 1";
            this.gaugeContainer17.Labels["xSec"].Text = "#";

			// sctlokcur is the only counter in the method whose maximum is set through MaxValue
			// rather than MaxValuePerSecond. The other five lock counters, like every earlier
			// counter, use MaxValuePerSecond. Making this line match them would change a different
			// property.
			myCounters.Counters["sctlokcur"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctlokcur"].MaxValue = 1;
			myCounters.Counters["sctlokcur"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctlokcur"].AutoScaleResetDelay = 30;
			// The remaining five lock counters repeat the standard settings: divisor 1,000,
			// MaxValuePerSecond 1, smooth scaling and a reset delay of 30.
			myCounters.Counters["sctlokrel"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctlokrel"].MaxValuePerSecond = 1;
			myCounters.Counters["sctlokrel"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctlokrel"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctlokblk"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctlokblk"].MaxValuePerSecond = 1;
			myCounters.Counters["sctlokblk"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctlokblk"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctloktry"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctloktry"].MaxValuePerSecond = 1;
			myCounters.Counters["sctloktry"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctloktry"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctlokfre"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctlokfre"].MaxValuePerSecond = 1;
			myCounters.Counters["sctlokfre"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctlokfre"].AutoScaleResetDelay = 30;
			myCounters.Counters["sctlokdny"].DivisorPerSecond = (long)1000;
			myCounters.Counters["sctlokdny"].MaxValuePerSecond = 1;
			myCounters.Counters["sctlokdny"].AutoScaleMode = ServerCounters.AUTOSCALE_MODE.AUTOSCALE_MODE_SMOOTH;
			myCounters.Counters["sctlokdny"].AutoScaleResetDelay = 30;
        }
	}
}
