/*
 * Builds a veltaLin Server instance monitor as a Dundas GaugeControl, holding forty
 * CalculatedValueAverage calculators, a database session, two ServerCounters sets, and the table
 * layout panels, charts and gauge containers that make up the display. Construction follows a
 * fixed order. realloc first creates every calculator, then the session and counter sets are
 * stored, then InitializeComponent runs, and SetStaticValues runs last. The calculator fields are
 * assigned only by realloc. The session and counter sets are assigned only by the constructor.
 */
namespace veltalinGauges
{
    using System.Windows.Forms;
    using Dundas.Gauges.WinControl;
    using Dundas.Charting.WinControl;
    using System.ComponentModel;
    using TorraTra.VeltalinDb;
    using TorraTra.ServerCounters;

    /// <summary>
    /// Creates instance of the gauges for veltaLin Server instance monitor.
    /// </summary>
    public partial class UserControl2 : GaugeControl
    {
        /// <summary>
        /// The forty calculator fields, from here through averageloksdenied, have no initializers
        /// and stay null until realloc assigns them. The constructor calls realloc before any other
        /// step, so the rest of construction never sees a null calculator.
        /// </summary>
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagetranbeg2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagetranend2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagetranaborts2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagetransave2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageisamread2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageisamadd2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageisamupdate2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageisamdel2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagereadbytes2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagereadops2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagewritebytes2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagewriteops2;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecommreadbytes;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagcommereadops;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecommwritebytes;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecommwriteops;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagelogwriteops;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagelogwritebytes;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagelogreadops;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagelogreadbytes;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagelogflush;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagelogextension;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecachedatarequest;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecacheindexrequest;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecachepercusedata;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecachepercuseindex;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecachepercdatahits;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagecachepercindexhits;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagesyncctree;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagesyncdos;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagesynctranlog;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagesynclogidx;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagesyncbegin;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averagesynccommit;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageloksheld;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageloksbloksrel;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageloksbloked;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageloksattempt;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageloksfred;
        private Dundas.Gauges.WinControl.CalculatedValueAverage averageloksdenied;

        /// <summary>
        /// The session passed to the constructor, kept for the lifetime of the control. The
        /// constructor stores whatever it receives without a null check, so a null session is kept
        /// as is.
        /// </summary>
        private CTSession sess;
        /// <summary>
        /// A counter set built with COUNTERS_TYPE.VeltaLinNewCounters, created once in the
        /// constructor and held in a field so it outlives construction.
        /// </summary>
        private ServerCounters myCounters;
        /// <summary>
        /// A separate counter set built with COUNTERS_TYPE.VeltaLinConfigCounters. It is a distinct
        /// instance from myCounters, and the two are chosen only by the type passed to the
        /// ServerCounters constructor.
        /// </summary>
        private ServerCounters myCountersConfig;

        /// <summary>
        /// The fields from here down are the Windows Forms layout panels and the Dundas charts and
        /// gauge containers that form the visible surface of the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private Dundas.Charting.WinControl.Chart chart10;
        private Dundas.Charting.WinControl.Chart chart9;
        private Dundas.Charting.WinControl.Chart chart8;
        private Dundas.Charting.WinControl.Chart chart5;
        private Dundas.Charting.WinControl.Chart chart4;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer13;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer12;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer10;
        private Dundas.Charting.WinControl.Chart chart3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer4;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer5;
        private Dundas.Charting.WinControl.Chart chart1;
        private Dundas.Charting.WinControl.Chart chart7;
        private Dundas.Charting.WinControl.Chart chart6;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer17;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer16;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer15;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer14;
        private Dundas.Gauges.WinControl.GaugeContainer gaugeContainer11;

        /// <summary>
        /// Assigns a freshly constructed CalculatedValueAverage to each of the forty calculator
        /// fields, one statement per field, with no other logic. A second call would replace every
        /// field with a new instance. Any object still holding a previous instance would keep that
        /// old one, since only the fields here are reassigned.
        /// </summary>
        private void realloc()
        {
            // Calculators for Gauges
            averagetranbeg2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagetranend2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagetranaborts2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagetransave2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageisamread2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageisamadd2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageisamupdate2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageisamdel2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagereadbytes2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagereadops2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagewritebytes2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagewriteops2 = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecommreadbytes = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagcommereadops = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecommwritebytes = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecommwriteops = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagelogwriteops = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagelogwritebytes = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagelogreadops = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagelogreadbytes = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagelogflush = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagelogextension = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecachedatarequest = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecacheindexrequest = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecachepercusedata = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecachepercuseindex = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecachepercdatahits = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagecachepercindexhits = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagesyncctree = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagesyncdos = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagesynctranlog = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagesynclogidx = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagesyncbegin = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averagesynccommit = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageloksheld = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageloksbloksrel = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageloksbloked = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageloksattempt = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageloksfred = new Dundas.Gauges.WinControl.CalculatedValueAverage();
            averageloksdenied = new Dundas.Gauges.WinControl.CalculatedValueAverage();
        }

        /// <summary>
        /// The steps run in a set order. Calculators come first, then the session and counters,
        /// then the designer setup, and the static values last. Moving a step earlier could leave
        /// later steps reading fields that are not yet assigned.
        /// </summary>
        public UserControl2(CTSession mySess)
        {
            // Runs first, so all forty calculator fields hold instances before InitializeComponent
            // or SetStaticValues can reference them. Any use of them in those calls then sees
            // objects rather than null.
            realloc();

            // Stores the caller's session reference directly. The control shares the same session
            // object with the caller instead of opening its own.
            sess = mySess;
            // The two counter sets are built before InitializeComponent, so both fields are
            // assigned by the time the designer setup and SetStaticValues run.
            myCounters = new ServerCounters(ServerCounters.COUNTERS_TYPE.VeltaLinNewCounters);
            myCountersConfig = new ServerCounters(ServerCounters.COUNTERS_TYPE.VeltaLinConfigCounters);
            // Unlike the other two counter sets, this one lives only in a local variable. It goes
            // out of scope when the constructor returns, and no field keeps a reference to it.
            ServerCounters myCountersHQC = new ServerCounters(ServerCounters.COUNTERS_TYPE.VeltaLinHQCounters);
            // Runs after the calculators, session and counter fields are assigned, and before
            // SetStaticValues.
            InitializeComponent();
            
            // Called last, so it runs only after InitializeComponent has returned and every field
            // assigned in this constructor already holds its value.
            SetStaticValues();
        }
    }
}
