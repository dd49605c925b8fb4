/*
 * Refreshes a shared counter set and copies its readings into eight gauge containers and eight
 * charts of a composite control, one block per page as the banner comments label them.
 * UpdateCounters overrides a GaugeControl member and first calls myCounters.Update, so every later
 * read uses the same fresh sample. Each gauge block repeats one pattern: set each bar's scale
 * range, move its main pointer, feed a named value that drives an Average pointer, write numeric
 * readouts, then derive average readouts from the Average pointers. The Config block first
 * computes four clamped percentages. Each chart block appends one point per series and trims old
 * points to keep a short rolling window.
 */
using System.Windows.Forms;
using System.IO;

namespace veltalinGauges
{
    // Composite control
    public partial class UserControl2 : veltalinGauges.GaugeControl
    {


        /// <summary>
        /// Performs one refresh of the whole display. The only state that grows from call to call
        /// is each chart's point list, and this method also trims those lists. Every gauge property
        /// it sets is reassigned on each call.
        /// </summary>
        public override void UpdateCounters()
        {
            // This must come first. Every Counters lookup below reads the values this call
            // produces. Moving it lower would show the previous sample on some gauges and the new
            // one on others.
            myCounters.Update();

            /**********************Start Page***************************/

            this.gaugeContainer10.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sct_trbeg"].MaxValuePerSecond;
            // Together with the line above, this sets the four Start Page scale maxima from each
            // counter's MaxValuePerSecond. They are reassigned on every call, so a bar's range
            // follows its counter instead of staying at a designer value.
            this.gaugeContainer10.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sct_trend"].MaxValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge3"].Scales["Default"].Maximum = myCounters.Counters["sct_trabt"].MaxValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge4"].Scales["Default"].Maximum = myCounters.Counters["sct_trsav"].MaxValuePerSecond;

            // Main pointers take the scaled per-second rate. Gauge1 to Gauge4 stand for sct_trbeg,
            // sct_trend, sct_trabt and sct_trsav. That pairing repeats in the Values, Number and
            // Average lines below, so moving a counter to another bar means editing every line in
            // the block that names it.
            this.gaugeContainer10.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sct_trbeg"].ScaledValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sct_trend"].ScaledValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge3"].Pointers["Default"].Value = myCounters.Counters["sct_trabt"].ScaledValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge4"].Pointers["Default"].Value = myCounters.Counters["sct_trsav"].ScaledValuePerSecond;


            // Each Values entry gets the same scaled rate as its main pointer. The Average pointer
            // is tied through its ValueSource string to a source under the same "Gauge1" name, so
            // the average it shows is fed from the values written here. The string is plain text
            // and must match a name defined on gaugeContainer10; it is reassigned unchanged on
            // every call.
            this.gaugeContainer10.Values["Gauge1"].Value = myCounters.Counters["sct_trbeg"].ScaledValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.AverageTranBeg2";
            this.gaugeContainer10.Values["Gauge2"].Value = myCounters.Counters["sct_trend"].ScaledValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.AverageTranEnd2";
            this.gaugeContainer10.Values["Gauge3"].Value = myCounters.Counters["sct_trabt"].ScaledValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.AverageTranAborts2";
            this.gaugeContainer10.Values["Gauge4"].Value = myCounters.Counters["sct_trsav"].ScaledValuePerSecond;
            this.gaugeContainer10.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.AverageTranSave2";


            // Numeric readouts show the unscaled ValuePerSecond, not the scaled figure the bars
            // use, so a bar and the number beside it can differ by the counter's scaling.
            this.gaugeContainer10.NumericIndicators["Number"].Value = myCounters.Counters["sct_trbeg"].ValuePerSecond;
            this.gaugeContainer10.NumericIndicators["Number2"].Value = myCounters.Counters["sct_trend"].ValuePerSecond;
            this.gaugeContainer10.NumericIndicators["Number3"].Value = myCounters.Counters["sct_trabt"].ValuePerSecond;
            this.gaugeContainer10.NumericIndicators["Number4"].Value = myCounters.Counters["sct_trsav"].ValuePerSecond;

            // Reads back what the Average pointer currently holds and multiplies it by the
            // counter's DivisorPerSecond. This puts the average on the same footing as the
            // unscaled Number readout rather than the pointer's scaled units. For example, an
            // Average pointer at 2.5 with DivisorPerSecond 100 shows 250.
            this.gaugeContainer10.NumericIndicators["Average"].Value = this.gaugeContainer10.LinearGauges["Gauge1"].Pointers["Average"].Value * myCounters.Counters["sct_trbeg"].DivisorPerSecond;
            this.gaugeContainer10.NumericIndicators["Average2"].Value = this.gaugeContainer10.LinearGauges["Gauge2"].Pointers["Average"].Value * myCounters.Counters["sct_trend"].DivisorPerSecond;
            this.gaugeContainer10.NumericIndicators["Average3"].Value = this.gaugeContainer10.LinearGauges["Gauge3"].Pointers["Average"].Value * myCounters.Counters["sct_trabt"].DivisorPerSecond;
            this.gaugeContainer10.NumericIndicators["Average4"].Value = this.gaugeContainer10.LinearGauges["Gauge4"].Pointers["Average"].Value * myCounters.Counters["sct_trsav"].DivisorPerSecond;
            
            /**********************Start Page***************************/

            /**********************ISAM Page**************************/
            
            
            this.gaugeContainer11.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sctismredcnt"].MaxValuePerSecond;
            // ISAM Page maxima follow the Start Page pattern on gaugeContainer11. Gauge1 to Gauge4
            // use sctismredcnt, sctismaddcnt, sctismupdcnt and sctismdelcnt; the first of these is
            // set on the line above.
            this.gaugeContainer11.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sctismaddcnt"].MaxValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge3"].Scales["Default"].Maximum = myCounters.Counters["sctismupdcnt"].MaxValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge4"].Scales["Default"].Maximum = myCounters.Counters["sctismdelcnt"].MaxValuePerSecond;

            // Scaled rates for the four ISAM bars, in the same counter order as the maxima.
            this.gaugeContainer11.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sctismredcnt"].ScaledValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sctismaddcnt"].ScaledValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge3"].Pointers["Default"].Value = myCounters.Counters["sctismupdcnt"].ScaledValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge4"].Pointers["Default"].Value = myCounters.Counters["sctismdelcnt"].ScaledValuePerSecond;

            
            // Each Values key written here is the prefix of the ValueSource string on the next
            // line. Renaming one without the other separates an Average pointer from its data.
            this.gaugeContainer11.Values["Gauge1"].Value = myCounters.Counters["sctismredcnt"].ScaledValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.AverageIsamRead2";
            this.gaugeContainer11.Values["Gauge2"].Value = myCounters.Counters["sctismaddcnt"].ScaledValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.AverageIsamAdd2";
            this.gaugeContainer11.Values["Gauge3"].Value = myCounters.Counters["sctismupdcnt"].ScaledValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.AverageIsamUpdate2";
            this.gaugeContainer11.Values["Gauge4"].Value = myCounters.Counters["sctismdelcnt"].ScaledValuePerSecond;
            this.gaugeContainer11.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.AverageIsamDelete2";
            
            
            // Unscaled per-second rates for the ISAM readouts, matching the Start Page choice.
            this.gaugeContainer11.NumericIndicators["Number"].Value = myCounters.Counters["sctismredcnt"].ValuePerSecond;
            this.gaugeContainer11.NumericIndicators["Number2"].Value = myCounters.Counters["sctismaddcnt"].ValuePerSecond;
            this.gaugeContainer11.NumericIndicators["Number3"].Value = myCounters.Counters["sctismupdcnt"].ValuePerSecond;
            this.gaugeContainer11.NumericIndicators["Number4"].Value = myCounters.Counters["sctismdelcnt"].ValuePerSecond;
            
            // As on the Start Page, each ISAM average is multiplied by its counter's
            // DivisorPerSecond because the matching Number readout is unscaled.
            this.gaugeContainer11.NumericIndicators["Average"].Value = this.gaugeContainer11.LinearGauges["Gauge1"].Pointers["Average"].Value * myCounters.Counters["sctismredcnt"].DivisorPerSecond;
            this.gaugeContainer11.NumericIndicators["Average2"].Value = this.gaugeContainer11.LinearGauges["Gauge2"].Pointers["Average"].Value * myCounters.Counters["sctismaddcnt"].DivisorPerSecond;
            this.gaugeContainer11.NumericIndicators["Average3"].Value = this.gaugeContainer11.LinearGauges["Gauge3"].Pointers["Average"].Value * myCounters.Counters["sctismupdcnt"].DivisorPerSecond;
            this.gaugeContainer11.NumericIndicators["Average4"].Value = this.gaugeContainer11.LinearGauges["Gauge4"].Pointers["Average"].Value * myCounters.Counters["sctismdelcnt"].DivisorPerSecond;
            /*****************ISAM Page*********************************/

            /*****************File IO Page******************************/

            this.gaugeContainer12.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sct_rdbyt"].MaxValuePerSecond;
            // File IO maxima on gaugeContainer12 alternate byte and operation counters. Gauge1 is
            // sct_rdbyt, Gauge2 sct_rdops, Gauge3 sct_wrbyt and Gauge4 sct_wrops.
            this.gaugeContainer12.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sct_rdops"].MaxValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge3"].Scales["Default"].Maximum = myCounters.Counters["sct_wrbyt"].MaxValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge4"].Scales["Default"].Maximum = myCounters.Counters["sct_wrops"].MaxValuePerSecond;

            // Main pointers use the scaled rate for all four counters, bytes and operations alike.
            this.gaugeContainer12.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sct_rdbyt"].ScaledValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sct_rdops"].ScaledValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge3"].Pointers["Default"].Value = myCounters.Counters["sct_wrbyt"].ScaledValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge4"].Pointers["Default"].Value = myCounters.Counters["sct_wrops"].ScaledValuePerSecond;
            
            // Same Values-then-ValueSource pairing as the pages above. The source names are
            // different on each page, so copying a block to another page needs strings that exist
            // on that container.
            this.gaugeContainer12.Values["Gauge1"].Value = myCounters.Counters["sct_rdbyt"].ScaledValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.AverageReadBytes2";
            this.gaugeContainer12.Values["Gauge2"].Value = myCounters.Counters["sct_rdops"].ScaledValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.AverageReadOps2";
            this.gaugeContainer12.Values["Gauge3"].Value = myCounters.Counters["sct_wrbyt"].ScaledValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.AverageWriteBytes2";
            this.gaugeContainer12.Values["Gauge4"].Value = myCounters.Counters["sct_wrops"].ScaledValuePerSecond;
            this.gaugeContainer12.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.AverageWriteOps2";
            
            // Here the readouts depend on the counter kind. The byte counters (Number, Number3)
            // show ScaledValuePerSecond, while the operation counters (Number2, Number4) show
            // ValuePerSecond.
            this.gaugeContainer12.NumericIndicators["Number"].Value = myCounters.Counters["sct_rdbyt"].ScaledValuePerSecond;
            this.gaugeContainer12.NumericIndicators["Number2"].Value = myCounters.Counters["sct_rdops"].ValuePerSecond;
            this.gaugeContainer12.NumericIndicators["Number3"].Value = myCounters.Counters["sct_wrbyt"].ScaledValuePerSecond;
            this.gaugeContainer12.NumericIndicators["Number4"].Value = myCounters.Counters["sct_wrops"].ValuePerSecond;
            
            // The byte averages pass through without DivisorPerSecond, matching readouts that
            // already show scaled values. The operation averages are multiplied, matching their
            // unscaled readouts. Swapping these would put an average on a different scale from the
            // number beside it.
            this.gaugeContainer12.NumericIndicators["Average"].Value = this.gaugeContainer12.LinearGauges["Gauge1"].Pointers["Average"].Value;
            this.gaugeContainer12.NumericIndicators["Average2"].Value = this.gaugeContainer12.LinearGauges["Gauge2"].Pointers["Average"].Value * myCounters.Counters["sct_rdops"].DivisorPerSecond;
            this.gaugeContainer12.NumericIndicators["Average3"].Value = this.gaugeContainer12.LinearGauges["Gauge3"].Pointers["Average"].Value;
            this.gaugeContainer12.NumericIndicators["Average4"].Value = this.gaugeContainer12.LinearGauges["Gauge4"].Pointers["Average"].Value * myCounters.Counters["sct_wrops"].DivisorPerSecond;
            /*****************File IO Page******************************/
           

            /*****************Communication Page***************************/

            this.gaugeContainer13.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sct_rcbyt"].MaxValuePerSecond;
            // Communication Page maxima on gaugeContainer13 use the same byte/operation layout as
            // File IO, with sct_rcbyt, sct_rcops, sct_wcbyt and sct_wcops.
            this.gaugeContainer13.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sct_rcops"].MaxValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge3"].Scales["Default"].Maximum = myCounters.Counters["sct_wcbyt"].MaxValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge4"].Scales["Default"].Maximum = myCounters.Counters["sct_wcops"].MaxValuePerSecond;
            
            // Scaled rates for the four Communication bars, in the same order as the maxima.
            this.gaugeContainer13.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sct_rcbyt"].ScaledValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sct_rcops"].ScaledValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge3"].Pointers["Default"].Value = myCounters.Counters["sct_wcbyt"].ScaledValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge4"].Pointers["Default"].Value = myCounters.Counters["sct_wcops"].ScaledValuePerSecond;
            
            
            // These ValueSource names have no trailing 2, unlike the other pages. Each still has
            // to be a name defined on gaugeContainer13.
            this.gaugeContainer13.Values["Gauge1"].Value = myCounters.Counters["sct_rcbyt"].ScaledValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.AverageCommReadBytes";
            this.gaugeContainer13.Values["Gauge2"].Value = myCounters.Counters["sct_rcops"].ScaledValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.AverageCommReadOps";
            this.gaugeContainer13.Values["Gauge3"].Value = myCounters.Counters["sct_wcbyt"].ScaledValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.AverageCommWriteBytes";
            this.gaugeContainer13.Values["Gauge4"].Value = myCounters.Counters["sct_wcops"].ScaledValuePerSecond;
            this.gaugeContainer13.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.AverageCommWriteOps";

            // Byte readouts are scaled and operation readouts unscaled, as on the File IO page.
            this.gaugeContainer13.NumericIndicators["Number"].Value = myCounters.Counters["sct_rcbyt"].ScaledValuePerSecond;
            this.gaugeContainer13.NumericIndicators["Number2"].Value = myCounters.Counters["sct_rcops"].ValuePerSecond;
            this.gaugeContainer13.NumericIndicators["Number3"].Value = myCounters.Counters["sct_wcbyt"].ScaledValuePerSecond;
            this.gaugeContainer13.NumericIndicators["Number4"].Value = myCounters.Counters["sct_wcops"].ValuePerSecond;

            // Byte averages stay unmultiplied and operation averages are multiplied by
            // DivisorPerSecond, following the readout scaling chosen just above.
            this.gaugeContainer13.NumericIndicators["Average"].Value = this.gaugeContainer13.LinearGauges["Gauge1"].Pointers["Average"].Value;
            this.gaugeContainer13.NumericIndicators["Average2"].Value = this.gaugeContainer13.LinearGauges["Gauge2"].Pointers["Average"].Value * myCounters.Counters["sct_rcops"].DivisorPerSecond;
            this.gaugeContainer13.NumericIndicators["Average3"].Value = this.gaugeContainer13.LinearGauges["Gauge3"].Pointers["Average"].Value;
            this.gaugeContainer13.NumericIndicators["Average4"].Value = this.gaugeContainer13.LinearGauges["Gauge4"].Pointers["Average"].Value * myCounters.Counters["sct_wcops"].DivisorPerSecond;

            /*****************Communication Page*************************/

            /*****************Log Page*******************************/


           
           
            this.gaugeContainer14.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sctwlgops"].MaxValuePerSecond;
            // The Log Page uses six bars on gaugeContainer14: sctwlgops, sctwlgbyt, sctrlgops,
            // sctrlgbyt, sctlogfls and sctxlgops on Gauge1 to Gauge6. The line above sets the
            // first of them.
            this.gaugeContainer14.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sctwlgbyt"].MaxValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge3"].Scales["Default"].Maximum = myCounters.Counters["sctrlgops"].MaxValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge4"].Scales["Default"].Maximum = myCounters.Counters["sctrlgbyt"].MaxValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge5"].Scales["Default"].Maximum = myCounters.Counters["sctlogfls"].MaxValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge6"].Scales["Default"].Maximum = myCounters.Counters["sctxlgops"].MaxValuePerSecond;
            // Main pointers take the scaled rates of the same six counters, in the same order as
            // the maxima.
            this.gaugeContainer14.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sctwlgops"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sctwlgbyt"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge3"].Pointers["Default"].Value = myCounters.Counters["sctrlgops"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge4"].Pointers["Default"].Value = myCounters.Counters["sctrlgbyt"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge5"].Pointers["Default"].Value = myCounters.Counters["sctlogfls"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge6"].Pointers["Default"].Value = myCounters.Counters["sctxlgops"].ScaledValuePerSecond;
            // Each Values entry is written just before the Average pointer that reads from the
            // same-named source, for all six bars.
            this.gaugeContainer14.Values["Gauge1"].Value = myCounters.Counters["sctwlgops"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.Averagelogwriteops";
            this.gaugeContainer14.Values["Gauge2"].Value = myCounters.Counters["sctwlgbyt"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.Averagelogwritebytes";
            this.gaugeContainer14.Values["Gauge3"].Value = myCounters.Counters["sctrlgops"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.Averagelogreadops";
            this.gaugeContainer14.Values["Gauge4"].Value = myCounters.Counters["sctrlgbyt"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.Averagelogreadbytes";
            this.gaugeContainer14.Values["Gauge5"].Value = myCounters.Counters["sctlogfls"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge5"].Pointers["Average"].ValueSource = "Gauge5.Averagelogflush";
            this.gaugeContainer14.Values["Gauge6"].Value = myCounters.Counters["sctxlgops"].ScaledValuePerSecond;
            this.gaugeContainer14.LinearGauges["Gauge6"].Pointers["Average"].ValueSource = "Gauge6.Averagelogextension";
            // The two byte counters (Number2, Number4) show scaled rates; the other four show
            // unscaled ValuePerSecond.
            this.gaugeContainer14.NumericIndicators["Number"].Value = myCounters.Counters["sctwlgops"].ValuePerSecond;
            this.gaugeContainer14.NumericIndicators["Number2"].Value = myCounters.Counters["sctwlgbyt"].ScaledValuePerSecond;
            this.gaugeContainer14.NumericIndicators["Number3"].Value = myCounters.Counters["sctrlgops"].ValuePerSecond;
            this.gaugeContainer14.NumericIndicators["Number4"].Value = myCounters.Counters["sctrlgbyt"].ScaledValuePerSecond;
            this.gaugeContainer14.NumericIndicators["Number5"].Value = myCounters.Counters["sctlogfls"].ValuePerSecond;
            this.gaugeContainer14.NumericIndicators["Number6"].Value = myCounters.Counters["sctxlgops"].ValuePerSecond;
            // This average is multiplied by the sctwlgops divisor used for its own gauge.
            this.gaugeContainer14.NumericIndicators["Average"].Value = this.gaugeContainer14.LinearGauges["Gauge1"].Pointers["Average"].Value * myCounters.Counters["sctwlgops"].DivisorPerSecond;
            // Average2 and Average4 are left unmultiplied to match their scaled byte readouts. The
            // rest are multiplied by their own counter's DivisorPerSecond.
            this.gaugeContainer14.NumericIndicators["Average2"].Value = this.gaugeContainer14.LinearGauges["Gauge2"].Pointers["Average"].Value;
            this.gaugeContainer14.NumericIndicators["Average3"].Value = this.gaugeContainer14.LinearGauges["Gauge3"].Pointers["Average"].Value * myCounters.Counters["sctrlgops"].DivisorPerSecond;
            this.gaugeContainer14.NumericIndicators["Average4"].Value = this.gaugeContainer14.LinearGauges["Gauge4"].Pointers["Average"].Value;
            this.gaugeContainer14.NumericIndicators["Average5"].Value = this.gaugeContainer14.LinearGauges["Gauge5"].Pointers["Average"].Value * myCounters.Counters["sctlogfls"].DivisorPerSecond;
            this.gaugeContainer14.NumericIndicators["Average6"].Value = this.gaugeContainer14.LinearGauges["Gauge6"].Pointers["Average"].Value * myCounters.Counters["sctxlgops"].DivisorPerSecond;
            /*****************Log Page*******************************/
            
            /*****************Config Page****************************/


            double Gauge1 = 0;
            // These four locals start at zero, so a hit ratio whose request rate is not positive
            // stays 0. Despite their names, local Gauge1 feeds the Config page's Gauge3 bar,
            // Gauge2 feeds Gauge4, and so on, two positions along.
            double Gauge2 = 0;
            double Gauge3 = 0;
            double Gauge4 = 0;


            // Current sctdatcnt as a percentage of sct_dxbuf, using plain Value rather than
            // per-second rates. Example: 450 of 600 gives 45000 / 600 = 75.
            Gauge1 = (myCounters.Counters["sctdatcnt"].Value * 100) / myCounters.Counters["sct_dxbuf"].Value;

            // Clamping at 100 matches the fixed scale maximum of 100 that the percentage bars get
            // below.
            if (Gauge1 > 100)
                Gauge1 = 100;

            // Same percentage for sctbufcnt against sct_mxbuf; for example, 300 of 400 gives 75.
            Gauge2 = (myCounters.Counters["sctbufcnt"].Value * 100) / myCounters.Counters["sct_mxbuf"].Value;

            if (Gauge2 > 100)
                Gauge2 = 100;

            // Ratio of sct_dbhit to sct_dbrqs per-second rates as a percentage. It is computed
            // only when the request rate is positive, so a zero rate never reaches the division
            // and Gauge3 keeps 0. Example: 95 hits over 100 requests gives 95.
            if (myCounters.Counters["sct_dbrqs"].ValuePerSecond > 0)
                Gauge3 = (myCounters.Counters["sct_dbhit"].ValuePerSecond * 100) / myCounters.Counters["sct_dbrqs"].ValuePerSecond;

            // Caps the result when the hit rate in the sample exceeds the request rate, which
            // would otherwise give more than 100.
            if (Gauge3 > 100)
                Gauge3 = 100;

            // Same guarded ratio for sct_ibhit over sct_ibrqs. With zero requests per second,
            // Gauge4 stays 0.
            if (myCounters.Counters["sct_ibrqs"].ValuePerSecond > 0)
                Gauge4 = (myCounters.Counters["sct_ibhit"].ValuePerSecond * 100) / myCounters.Counters["sct_ibrqs"].ValuePerSecond;

            if (Gauge4 > 100)
                Gauge4 = 100;


            // The two request bars scale to their counters' per-second maxima; the four percentage
            // bars get fixed ranges below.
            this.gaugeContainer15.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sct_dbrqs"].MaxValuePerSecond;
            this.gaugeContainer15.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sct_ibrqs"].MaxValuePerSecond;
            // A fixed maximum of 100 for the four percentage bars, in line with the clamps above.
            this.gaugeContainer15.LinearGauges["Gauge3"].Scales["Default"].Maximum = 100;
            this.gaugeContainer15.LinearGauges["Gauge4"].Scales["Default"].Maximum = 100;
            this.gaugeContainer15.LinearGauges["Gauge5"].Scales["Default"].Maximum = 100;
            this.gaugeContainer15.LinearGauges["Gauge6"].Scales["Default"].Maximum = 100;
            // The hit-ratio bars (Gauge5, Gauge6) span only 90 to 100, which spreads the top tenth
            // of the range over the whole bar. A ratio below 90, including the 0 kept when no
            // requests were sampled, lies under this scale minimum.
            this.gaugeContainer15.LinearGauges["Gauge5"].Scales["Default"].Minimum = 90;
            this.gaugeContainer15.LinearGauges["Gauge6"].Scales["Default"].Minimum = 90;
            this.gaugeContainer15.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sct_dbrqs"].ScaledValuePerSecond;
            this.gaugeContainer15.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sct_ibrqs"].ScaledValuePerSecond;
            // Pointers are shifted by two: local Gauge1 goes to bar Gauge3, Gauge2 to Gauge4,
            // Gauge3 to Gauge5 and Gauge4 to Gauge6.
            this.gaugeContainer15.LinearGauges["Gauge3"].Pointers["Default"].Value = Gauge1;
            this.gaugeContainer15.LinearGauges["Gauge4"].Pointers["Default"].Value = Gauge2;
            this.gaugeContainer15.LinearGauges["Gauge5"].Pointers["Default"].Value = Gauge3;
            this.gaugeContainer15.LinearGauges["Gauge6"].Pointers["Default"].Value = Gauge4;
            // Values entries follow the same shifted mapping, so each Average pointer averages the
            // same figure its main pointer shows.
            this.gaugeContainer15.Values["Gauge1"].Value = myCounters.Counters["sct_dbrqs"].ScaledValuePerSecond;
            this.gaugeContainer15.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.Averagecachedatarequest";
            this.gaugeContainer15.Values["Gauge2"].Value = myCounters.Counters["sct_ibrqs"].ScaledValuePerSecond;
            this.gaugeContainer15.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.Averagecacheindexrequest";
            this.gaugeContainer15.Values["Gauge3"].Value = Gauge1;
            this.gaugeContainer15.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.Averagecachepercusedata";
            this.gaugeContainer15.Values["Gauge4"].Value = Gauge2;
            this.gaugeContainer15.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.Averagecachepercuseindex";
            this.gaugeContainer15.Values["Gauge5"].Value = Gauge3;
            this.gaugeContainer15.LinearGauges["Gauge5"].Pointers["Average"].ValueSource = "Gauge5.Averagecachepercdatahits";
            this.gaugeContainer15.Values["Gauge6"].Value = Gauge4;
            this.gaugeContainer15.LinearGauges["Gauge6"].Pointers["Average"].ValueSource = "Gauge6.Averagecachepercindexhits";
            // The request readouts are unscaled per-second rates; Number3 to Number6 show the four
            // percentages.
            this.gaugeContainer15.NumericIndicators["Number"].Value = myCounters.Counters["sct_dbrqs"].ValuePerSecond;
            this.gaugeContainer15.NumericIndicators["Number2"].Value = myCounters.Counters["sct_ibrqs"].ValuePerSecond;
            this.gaugeContainer15.NumericIndicators["Number3"].Value = Gauge1;
            this.gaugeContainer15.NumericIndicators["Number4"].Value = Gauge2;
            this.gaugeContainer15.NumericIndicators["Number5"].Value = Gauge3;
            this.gaugeContainer15.NumericIndicators["Number6"].Value = Gauge4;
            // Request averages are multiplied by DivisorPerSecond to match their unscaled
            // readouts. The percentage averages below are shown as they are, since no scaling was
            // applied to their inputs.
            this.gaugeContainer15.NumericIndicators["Average"].Value = this.gaugeContainer15.LinearGauges["Gauge1"].Pointers["Average"].Value * myCounters.Counters["sct_dbrqs"].DivisorPerSecond;
            this.gaugeContainer15.NumericIndicators["Average2"].Value = this.gaugeContainer15.LinearGauges["Gauge2"].Pointers["Average"].Value * myCounters.Counters["sct_ibrqs"].DivisorPerSecond;
            this.gaugeContainer15.NumericIndicators["Average3"].Value = this.gaugeContainer15.LinearGauges["Gauge3"].Pointers["Average"].Value;
            this.gaugeContainer15.NumericIndicators["Average4"].Value = this.gaugeContainer15.LinearGauges["Gauge4"].Pointers["Average"].Value;
            this.gaugeContainer15.NumericIndicators["Average5"].Value = this.gaugeContainer15.LinearGauges["Gauge5"].Pointers["Average"].Value;
            this.gaugeContainer15.NumericIndicators["Average6"].Value = this.gaugeContainer15.LinearGauges["Gauge6"].Pointers["Average"].Value;
            /*****************Config Page*******************************/

            /**************Disk Page***************************************/
            this.gaugeContainer16.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sctsync_regfil"].MaxValuePerSecond;
            // Disk Page maxima on gaugeContainer16. Gauge1 to Gauge6 use sctsync_regfil,
            // sctsync_dosfls, sctsync_logfil, sctidxfls, sctbegfls and sctcmtfls; the first is set
            // on the line above.
            this.gaugeContainer16.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sctsync_dosfls"].MaxValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge3"].Scales["Default"].Maximum = myCounters.Counters["sctsync_logfil"].MaxValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge4"].Scales["Default"].Maximum = myCounters.Counters["sctidxfls"].MaxValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge5"].Scales["Default"].Maximum = myCounters.Counters["sctbegfls"].MaxValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge6"].Scales["Default"].Maximum = myCounters.Counters["sctcmtfls"].MaxValuePerSecond;
            // Scaled rates for the six Disk bars, in the same order as the maxima.
            this.gaugeContainer16.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sctsync_regfil"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sctsync_dosfls"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge3"].Pointers["Default"].Value = myCounters.Counters["sctsync_logfil"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge4"].Pointers["Default"].Value = myCounters.Counters["sctidxfls"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge5"].Pointers["Default"].Value = myCounters.Counters["sctbegfls"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge6"].Pointers["Default"].Value = myCounters.Counters["sctcmtfls"].ScaledValuePerSecond;
            // Values entries and ValueSource bindings for the six Average pointers, each pair
            // sharing its Gauge name.
            this.gaugeContainer16.Values["Gauge1"].Value = myCounters.Counters["sctsync_regfil"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.Averagesyncctree";
            this.gaugeContainer16.Values["Gauge2"].Value = myCounters.Counters["sctsync_dosfls"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.Averagesyncdos";
            this.gaugeContainer16.Values["Gauge3"].Value = myCounters.Counters["sctsync_logfil"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.Averagesynctranlog";
            this.gaugeContainer16.Values["Gauge4"].Value = myCounters.Counters["sctidxfls"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.Averagesynclogidx";
            this.gaugeContainer16.Values["Gauge5"].Value = myCounters.Counters["sctbegfls"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge5"].Pointers["Average"].ValueSource = "Gauge5.Averagesyncbegin";
            this.gaugeContainer16.Values["Gauge6"].Value = myCounters.Counters["sctcmtfls"].ScaledValuePerSecond;
            this.gaugeContainer16.LinearGauges["Gauge6"].Pointers["Average"].ValueSource = "Gauge6.Averagesynccommit";
            // All six Disk readouts are unscaled, so all six averages below are multiplied by
            // their divisors.
            this.gaugeContainer16.NumericIndicators["Number"].Value = myCounters.Counters["sctsync_regfil"].ValuePerSecond;
            this.gaugeContainer16.NumericIndicators["Number2"].Value = myCounters.Counters["sctsync_dosfls"].ValuePerSecond;
            this.gaugeContainer16.NumericIndicators["Number3"].Value = myCounters.Counters["sctsync_logfil"].ValuePerSecond;
            this.gaugeContainer16.NumericIndicators["Number4"].Value = myCounters.Counters["sctidxfls"].ValuePerSecond;
            this.gaugeContainer16.NumericIndicators["Number5"].Value = myCounters.Counters["sctbegfls"].ValuePerSecond;
            this.gaugeContainer16.NumericIndicators["Number6"].Value = myCounters.Counters["sctcmtfls"].ValuePerSecond;
            // Each Disk average readout is the Average pointer's value times that counter's
            // DivisorPerSecond.
            this.gaugeContainer16.NumericIndicators["Average"].Value = this.gaugeContainer16.LinearGauges["Gauge1"].Pointers["Average"].Value * myCounters.Counters["sctsync_regfil"].DivisorPerSecond;
            this.gaugeContainer16.NumericIndicators["Average2"].Value = this.gaugeContainer16.LinearGauges["Gauge2"].Pointers["Average"].Value * myCounters.Counters["sctsync_dosfls"].DivisorPerSecond;
            this.gaugeContainer16.NumericIndicators["Average3"].Value = this.gaugeContainer16.LinearGauges["Gauge3"].Pointers["Average"].Value * myCounters.Counters["sctsync_logfil"].DivisorPerSecond;
            this.gaugeContainer16.NumericIndicators["Average4"].Value = this.gaugeContainer16.LinearGauges["Gauge4"].Pointers["Average"].Value * myCounters.Counters["sctidxfls"].DivisorPerSecond;
            this.gaugeContainer16.NumericIndicators["Average5"].Value = this.gaugeContainer16.LinearGauges["Gauge5"].Pointers["Average"].Value * myCounters.Counters["sctbegfls"].DivisorPerSecond;
            this.gaugeContainer16.NumericIndicators["Average6"].Value = this.gaugeContainer16.LinearGauges["Gauge6"].Pointers["Average"].Value * myCounters.Counters["sctcmtfls"].DivisorPerSecond;

            /**************Disk Page***************************************/

            /**************Locks Page**************************************/

            this.gaugeContainer17.LinearGauges["Gauge1"].Scales["Default"].Maximum = myCounters.Counters["sctlokcur"].MaxValue;
            // Locks Page on gaugeContainer17. The line above sizes Gauge1 from sctlokcur.MaxValue,
            // not a per-second maximum, so that bar shows a level. Gauge2 to Gauge6 show rates of
            // sctlokrel, sctlokblk, sctloktry, sctlokfre and sctlokdny.
            this.gaugeContainer17.LinearGauges["Gauge2"].Scales["Default"].Maximum = myCounters.Counters["sctlokrel"].MaxValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge3"].Scales["Default"].Maximum = myCounters.Counters["sctlokblk"].MaxValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge4"].Scales["Default"].Maximum = myCounters.Counters["sctloktry"].MaxValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge5"].Scales["Default"].Maximum = myCounters.Counters["sctlokfre"].MaxValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge6"].Scales["Default"].Maximum = myCounters.Counters["sctlokdny"].MaxValuePerSecond;
            // Gauge1's pointer takes ScaledValue to match its non-rate scale; the other five take
            // ScaledValuePerSecond.
            this.gaugeContainer17.LinearGauges["Gauge1"].Pointers["Default"].Value = myCounters.Counters["sctlokcur"].ScaledValue;
            this.gaugeContainer17.LinearGauges["Gauge2"].Pointers["Default"].Value = myCounters.Counters["sctlokrel"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge3"].Pointers["Default"].Value = myCounters.Counters["sctlokblk"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge4"].Pointers["Default"].Value = myCounters.Counters["sctloktry"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge5"].Pointers["Default"].Value = myCounters.Counters["sctlokfre"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge6"].Pointers["Default"].Value = myCounters.Counters["sctlokdny"].ScaledValuePerSecond;
            // Gauge1's Values entry also uses ScaledValue, so its Average pointer averages the
            // level rather than a rate.
            this.gaugeContainer17.Values["Gauge1"].Value = myCounters.Counters["sctlokcur"].ScaledValue;
            this.gaugeContainer17.LinearGauges["Gauge1"].Pointers["Average"].ValueSource = "Gauge1.Averageloksheld";
            this.gaugeContainer17.Values["Gauge2"].Value = myCounters.Counters["sctlokrel"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge2"].Pointers["Average"].ValueSource = "Gauge2.Averageloksbloksrel";
            this.gaugeContainer17.Values["Gauge3"].Value = myCounters.Counters["sctlokblk"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge3"].Pointers["Average"].ValueSource = "Gauge3.Averageloksbloked";
            this.gaugeContainer17.Values["Gauge4"].Value = myCounters.Counters["sctloktry"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge4"].Pointers["Average"].ValueSource = "Gauge4.Averageloksattempt";
            this.gaugeContainer17.Values["Gauge5"].Value = myCounters.Counters["sctlokfre"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge5"].Pointers["Average"].ValueSource = "Gauge5.Averageloksfred";
            this.gaugeContainer17.Values["Gauge6"].Value = myCounters.Counters["sctlokdny"].ScaledValuePerSecond;
            this.gaugeContainer17.LinearGauges["Gauge6"].Pointers["Average"].ValueSource = "Gauge6.Averageloksdenied";
            // Number shows sctlokcur's raw Value; Number2 to Number6 show unscaled per-second
            // rates.
            this.gaugeContainer17.NumericIndicators["Number"].Value = myCounters.Counters["sctlokcur"].Value;
            this.gaugeContainer17.NumericIndicators["Number2"].Value = myCounters.Counters["sctlokrel"].ValuePerSecond;
            this.gaugeContainer17.NumericIndicators["Number3"].Value = myCounters.Counters["sctlokblk"].ValuePerSecond;
            this.gaugeContainer17.NumericIndicators["Number4"].Value = myCounters.Counters["sctloktry"].ValuePerSecond;
            this.gaugeContainer17.NumericIndicators["Number5"].Value = myCounters.Counters["sctlokfre"].ValuePerSecond;
            this.gaugeContainer17.NumericIndicators["Number6"].Value = myCounters.Counters["sctlokdny"].ValuePerSecond;
            // Gauge1's average passes through unmultiplied. Average2 to Average6 below are
            // multiplied by each counter's DivisorPerSecond.
            this.gaugeContainer17.NumericIndicators["Average"].Value = this.gaugeContainer17.LinearGauges["Gauge1"].Pointers["Average"].Value;
            this.gaugeContainer17.NumericIndicators["Average2"].Value = this.gaugeContainer17.LinearGauges["Gauge2"].Pointers["Average"].Value * myCounters.Counters["sctlokrel"].DivisorPerSecond;
            this.gaugeContainer17.NumericIndicators["Average3"].Value = this.gaugeContainer17.LinearGauges["Gauge3"].Pointers["Average"].Value * myCounters.Counters["sctlokblk"].DivisorPerSecond;
            this.gaugeContainer17.NumericIndicators["Average4"].Value = this.gaugeContainer17.LinearGauges["Gauge4"].Pointers["Average"].Value * myCounters.Counters["sctloktry"].DivisorPerSecond;
            this.gaugeContainer17.NumericIndicators["Average5"].Value = this.gaugeContainer17.LinearGauges["Gauge5"].Pointers["Average"].Value * myCounters.Counters["sctlokfre"].DivisorPerSecond;
            this.gaugeContainer17.NumericIndicators["Average6"].Value = this.gaugeContainer17.LinearGauges["Gauge6"].Pointers["Average"].Value * myCounters.Counters["sctlokdny"].DivisorPerSecond;


            /**************Locks Page**************************************/

            /***********Start Page Charts**********************************/
            this.chart3.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            // Window limits for chart3: a series is trimmed only once it holds more than Maximum
            // points, and then down to MaxPoints. The line above hides the X axis labels again on
            // every call.
            int Maximum = 30;
            int MaxPoints = 29;
            // Adds one point per series per call. The X argument is always 0, so the points carry
            // no time value, and their position in the collection is what orders them.
            this.chart3.Series[0].Points.AddXY(0, myCounters.Counters["sct_trbeg"].ScaledValuePerSecond);
            this.chart3.Series[1].Points.AddXY(0, myCounters.Counters["sct_trend"].ScaledValuePerSecond);
            // ResetAutoValues clears the chart's automatically calculated values so they are
            // worked out again with the new point included.
            chart3.ResetAutoValues();
            // Trace: after 30 calls the series holds 30 points and nothing is removed. The 31st
            // call makes 31, which exceeds 30, and the inner loop removes the two oldest to leave
            // 29. The next call brings it to 30 with no trim, and the one after trims back to 29.
            while (chart3.Series[0].Points.Count > Maximum)
            {
                // Only Series[0] is counted. The other series are trimmed in step because every
                // call adds exactly one point to each, keeping their counts equal.
                while (chart3.Series[0].Points.Count > MaxPoints)
                {
                    // RemoveAt(0) drops the oldest point; both series lose a point together.
                    this.chart3.Series[0].Points.RemoveAt(0);
                    this.chart3.Series[1].Points.RemoveAt(0);


                }
                // Once trimming has started, the X axis is set to 0 through 30.
                this.chart3.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart3.ChartAreas["Default"].AxisX.Maximum = this.chart3.ChartAreas["Default"].AxisX.Minimum + Maximum;
            }
            // Invalidate asks the control to repaint with the updated points.
            chart3.Invalidate();


            this.chart4.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            int Maximum2 = 30;
            int MaxPoints2 = 29;
            // chart4 has five series: the four scaled ISAM rates plus the total on the fifth.
            this.chart4.Series[0].Points.AddXY(0, myCounters.Counters["sctismredcnt"].ScaledValuePerSecond);
            this.chart4.Series[1].Points.AddXY(0, myCounters.Counters["sctismaddcnt"].ScaledValuePerSecond);
            this.chart4.Series[2].Points.AddXY(0, myCounters.Counters["sctismupdcnt"].ScaledValuePerSecond);
            this.chart4.Series[3].Points.AddXY(0, myCounters.Counters["sctismdelcnt"].ScaledValuePerSecond);
            // The fifth series is the sum of the four scaled ISAM rates; for example, 10 + 2 + 3 +
            // 1 gives 16.
            this.chart4.Series[4].Points.AddXY(0, myCounters.Counters["sctismaddcnt"].ScaledValuePerSecond + myCounters.Counters["sctismdelcnt"].ScaledValuePerSecond + myCounters.Counters["sctismupdcnt"].ScaledValuePerSecond + myCounters.Counters["sctismredcnt"].ScaledValuePerSecond);
            chart4.ResetAutoValues();
            // Same 30/29 window as chart3, with Series[0] governing the count for all five series.
            while (chart4.Series[0].Points.Count > Maximum2)
            {
                while (chart4.Series[0].Points.Count > MaxPoints2)
                {
                    // All five series are trimmed together. A series added to chart4 without a
                    // matching RemoveAt here would keep growing.
                    this.chart4.Series[0].Points.RemoveAt(0);
                    this.chart4.Series[1].Points.RemoveAt(0);
                    this.chart4.Series[2].Points.RemoveAt(0);
                    this.chart4.Series[3].Points.RemoveAt(0);
                    this.chart4.Series[4].Points.RemoveAt(0);


                }
                this.chart4.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart4.ChartAreas["Default"].AxisX.Maximum = this.chart4.ChartAreas["Default"].AxisX.Minimum + Maximum2;
            }
            chart4.Invalidate();


            this.chart5.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            int Maximum3 = 30;
            int MaxPoints3 = 29;
            // chart5 plots the scaled sct_rdops and sct_wrops rates, the two operation counters of
            // the File IO page.
            this.chart5.Series[0].Points.AddXY(0, myCounters.Counters["sct_rdops"].ScaledValuePerSecond);
            this.chart5.Series[1].Points.AddXY(0, myCounters.Counters["sct_wrops"].ScaledValuePerSecond);
            chart5.ResetAutoValues();
            // Same window rule as chart3: 31 points trim to 29.
            while (chart5.Series[0].Points.Count > Maximum3)
            {
                while (chart5.Series[0].Points.Count > MaxPoints3)
                {
                    this.chart5.Series[0].Points.RemoveAt(0);
                    this.chart5.Series[1].Points.RemoveAt(0);


                }
                this.chart5.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart5.ChartAreas["Default"].AxisX.Maximum = this.chart5.ChartAreas["Default"].AxisX.Minimum + Maximum3;
            }
            chart5.Invalidate();


            this.chart6.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            int Maximum4 = 30;
            int MaxPoints4 = 29;
            // chart6 plots the scaled sct_rcops and sct_wcops rates from the Communication page.
            this.chart6.Series[0].Points.AddXY(0, myCounters.Counters["sct_rcops"].ScaledValuePerSecond);
            this.chart6.Series[1].Points.AddXY(0, myCounters.Counters["sct_wcops"].ScaledValuePerSecond);
            chart6.ResetAutoValues();
            // Same 30/29 window, counted on Series[0].
            while (chart6.Series[0].Points.Count > Maximum4)
            {
                while (chart6.Series[0].Points.Count > MaxPoints4)
                {
                    this.chart6.Series[0].Points.RemoveAt(0);
                    this.chart6.Series[1].Points.RemoveAt(0);


                }
                this.chart6.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart6.ChartAreas["Default"].AxisX.Maximum = this.chart6.ChartAreas["Default"].AxisX.Minimum + Maximum4;
            }
            chart6.Invalidate();


            this.chart7.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            int Maximum5 = 30;
            int MaxPoints5 = 29;
            // chart7 plots the scaled sctwlgops and sctrlgops rates from the Log page.
            this.chart7.Series[0].Points.AddXY(0, myCounters.Counters["sctwlgops"].ScaledValuePerSecond);
            this.chart7.Series[1].Points.AddXY(0, myCounters.Counters["sctrlgops"].ScaledValuePerSecond);
            chart7.ResetAutoValues();
            // Same 30/29 window, counted on Series[0].
            while (chart7.Series[0].Points.Count > Maximum5)
            {
                while (chart7.Series[0].Points.Count > MaxPoints5)
                {
                    this.chart7.Series[0].Points.RemoveAt(0);
                    this.chart7.Series[1].Points.RemoveAt(0);


                }
                this.chart7.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart7.ChartAreas["Default"].AxisX.Maximum = this.chart7.ChartAreas["Default"].AxisX.Minimum + Maximum5;
            }
            chart7.Invalidate();


            this.chart8.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            int Maximum6 = 30;
            int MaxPoints6 = 29;
            // chart8 plots the scaled sct_dbrqs and sct_ibrqs request rates from the Config page.
            this.chart8.Series[0].Points.AddXY(0, myCounters.Counters["sct_dbrqs"].ScaledValuePerSecond);
            this.chart8.Series[1].Points.AddXY(0, myCounters.Counters["sct_ibrqs"].ScaledValuePerSecond);
            chart8.ResetAutoValues();
            // Same 30/29 window, counted on Series[0].
            while (chart8.Series[0].Points.Count > Maximum6)
            {
                while (chart8.Series[0].Points.Count > MaxPoints6)
                {
                    this.chart8.Series[0].Points.RemoveAt(0);
                    this.chart8.Series[1].Points.RemoveAt(0);


                }
                this.chart8.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart8.ChartAreas["Default"].AxisX.Maximum = this.chart8.ChartAreas["Default"].AxisX.Minimum + Maximum6;
            }
            chart8.Invalidate();


            this.chart9.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            int Maximum7 = 30;
            int MaxPoints7 = 29;
            // chart9 plots the scaled sctsync_regfil and sctcmtfls rates from the Disk page.
            this.chart9.Series[0].Points.AddXY(0, myCounters.Counters["sctsync_regfil"].ScaledValuePerSecond);
            this.chart9.Series[1].Points.AddXY(0, myCounters.Counters["sctcmtfls"].ScaledValuePerSecond);
            chart9.ResetAutoValues();
            // Same 30/29 window, counted on Series[0].
            while (chart9.Series[0].Points.Count > Maximum7)
            {
                while (chart9.Series[0].Points.Count > MaxPoints7)
                {
                    this.chart9.Series[0].Points.RemoveAt(0);
                    this.chart9.Series[1].Points.RemoveAt(0);


                }
                this.chart9.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart9.ChartAreas["Default"].AxisX.Maximum = this.chart9.ChartAreas["Default"].AxisX.Minimum + Maximum7;
            }
            chart9.Invalidate();

            this.chart10.ChartAreas["Default"].AxisX.LabelStyle.Enabled = false;
            int Maximum8 = 30;
            int MaxPoints8 = 29;
            // chart10 plots the scaled sctloktry and sctlokfre rates from the Locks page.
            this.chart10.Series[0].Points.AddXY(0, myCounters.Counters["sctloktry"].ScaledValuePerSecond);
            this.chart10.Series[1].Points.AddXY(0, myCounters.Counters["sctlokfre"].ScaledValuePerSecond);
            chart10.ResetAutoValues();
            // Same 30/29 window, counted on Series[0].
            while (chart10.Series[0].Points.Count > Maximum8)
            {
                while (chart10.Series[0].Points.Count > MaxPoints8)
                {
                    this.chart10.Series[0].Points.RemoveAt(0);
                    this.chart10.Series[1].Points.RemoveAt(0);


                }
                this.chart10.ChartAreas["Default"].AxisX.Minimum = 0;
                this.chart10.ChartAreas["Default"].AxisX.Maximum = this.chart10.ChartAreas["Default"].AxisX.Minimum + Maximum8;
            }
            // Final repaint request; nothing else in the method follows it.
            chart10.Invalidate();
            /***********Start Page Charts**********************************/

        }
    }
}
