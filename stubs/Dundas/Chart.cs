// Stand-in for the chart control that 013 (veltalinGauges) and 014 (veltalinPerfMon) are written
// against, which can't be had here. It holds only the members those two parts call: a Chart
// control with its chart areas, axes, legends, series, data points and titles, drawn for real as
// a line chart of each series over its area with axes, grid, title and legend. The data points are
// placed in the order they were added (the callers add every point at X = 0). Its Serializer
// (ChartSerializer.cs) saves and loads what the code sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Dundas.Charting.WinControl
{
    public enum GradientType { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }

    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }

    public enum BorderSkinStyle { None, Emboss, Raised, Sunken }

    public enum AxisEnabled { Auto, True, False }

    public enum LegendDocking { Top, Right, Bottom, Left }

    public enum LegendStyle { Column, Row, Table }

    public enum ChartColorPalette { None, Dundas, Pastel, Grayscale }

    public enum AxisType { Primary, Secondary }

    /// <summary>An element of a chart or a gauge container kept in a collection by name.</summary>
    public abstract class NamedElement
    {
        private string name = "";

        public string Name
        {
            get { return name; }
            set { name = value ?? ""; }
        }
    }

    /// <summary>What the serializer needs of any named collection.</summary>
    public interface INamedCollection : IEnumerable
    {
        Type ItemType { get; }
        void Clear();
        void AddItem(object item);
    }

    /// <summary>
    /// The chart's areas, legends, series and titles, and a gauge container's gauges, pointers,
    /// scales, labels, indicators and values: by index or by name.
    /// </summary>
    public class NamedCollection<T> : INamedCollection, IEnumerable<T> where T : NamedElement
    {
        private readonly List<T> items = new List<T>();
        private readonly Action<T> added;

        public NamedCollection()
        {
        }

        internal NamedCollection(Action<T> added)
        {
            this.added = added;
        }

        public int Add(T item)
        {
            items.Add(item);
            if (added != null)
                added(item);
            return items.Count - 1;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        public T this[string name]
        {
            get
            {
                foreach (T item in items)
                    if (item.Name == name)
                        return item;
                throw new ArgumentException("No element named '" + name + "'.", "name");
            }
        }

        public void Clear()
        {
            items.Clear();
        }

        Type INamedCollection.ItemType
        {
            get { return typeof(T); }
        }

        void INamedCollection.AddItem(object item)
        {
            Add((T)item);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class ChartAreaCollection : NamedCollection<ChartArea> { }
    public class LegendCollection : NamedCollection<Legend> { }
    public class SeriesCollection : NamedCollection<Series> { }
    public class TitleCollection : NamedCollection<Title> { }

    /// <summary>
    /// These settings are kept but never drawn in this stub, unlike Dundas, which draws a frame
    /// around the chart in the chosen skin style.
    /// </summary>
    public class BorderSkin
    {
        public BorderSkin()
        {
            FrameBackColor = Color.DarkGray;
            FrameBackGradientEndColor = Color.White;
            PageColor = Color.White;
        }

        public Color FrameBackColor { get; set; }
        public Color FrameBackGradientEndColor { get; set; }
        public GradientType FrameBackGradientType { get; set; }
        public Color PageColor { get; set; }
        public BorderSkinStyle SkinStyle { get; set; }
    }

    public class LabelStyle
    {
        public LabelStyle()
        {
            Format = "";
            Font = new Font("Microsoft Sans Serif", 8F);
            FontColor = Color.Black;
            Enabled = true;
        }

        public string Format { get; set; }
        public Font Font { get; set; }
        public Color FontColor { get; set; }
        public bool Enabled { get; set; }
    }

    public class Grid
    {
        public Grid()
        {
            LineColor = Color.Black;
        }

        public bool Enabled { get; set; }
        public Color LineColor { get; set; }
    }

    public class TickMark
    {
        public TickMark()
        {
            LineColor = Color.Black;
        }

        public Color LineColor { get; set; }
    }

    /// <summary>An axis; Minimum and Maximum are NaN while the range is automatic.</summary>
    public class Axis
    {
        // The range drawn, worked out by Chart.ResetAutoValues.
        internal double ViewMinimum = 0;
        internal double ViewMaximum = 1;

        public Axis()
        {
            Enabled = AxisEnabled.Auto;
            Margin = true;
            LabelsAutoFit = true;
            LabelStyle = new LabelStyle();
            MajorGrid = new Grid();
            MajorGrid.Enabled = true;
            MinorGrid = new Grid();
            MajorTickMark = new TickMark();
            Minimum = double.NaN;
            Maximum = double.NaN;
        }

        public AxisEnabled Enabled { get; set; }
        public bool Margin { get; set; }
        /// <summary>
        /// LabelsAutoFit is stored but ignored in this stub: labels are always drawn in their own
        /// font, unlike Dundas, which shrinks or turns labels to make them fit.
        /// </summary>
        public bool LabelsAutoFit { get; set; }
        public LabelStyle LabelStyle { get; private set; }
        public Grid MajorGrid { get; private set; }
        public Grid MinorGrid { get; private set; }
        public TickMark MajorTickMark { get; private set; }
        public double Minimum { get; set; }
        public double Maximum { get; set; }

        internal string Label(double value)
        {
            string format = LabelStyle.Format;
            if (string.IsNullOrEmpty(format))
                format = Math.Abs(value) >= 1000 ? "#,0" : "0.###";
            return value.ToString(format, CultureInfo.CurrentCulture);
        }
    }

    public class ChartArea : NamedElement
    {
        public ChartArea()
        {
            AxisX = new Axis();
            AxisY = new Axis();
            AxisY2 = new Axis();
            AxisY2.Enabled = AxisEnabled.Auto;
            BackColor = Color.White;
            BorderColor = Color.Black;
        }

        public Axis AxisX { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public Color BackColor { get; set; }
        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public Color BorderColor { get; set; }
        public ChartDashStyle BorderStyle { get; set; }
        public int ShadowOffset { get; set; }
    }

    public class Legend : NamedElement
    {
        public Legend()
        {
            Alignment = StringAlignment.Near;
            BackColor = Color.White;
            BorderWidth = 1;
            Docking = LegendDocking.Right;
            DockInsideChartArea = true;
            DockToChartArea = "";
            LegendStyle = LegendStyle.Table;
            MaxAutoSize = 50F;
        }

        public StringAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public int BorderWidth { get; set; }
        public LegendDocking Docking { get; set; }
        public bool DockInsideChartArea { get; set; }
        /// <summary>
        /// DockToChartArea, DockInsideChartArea and LegendStyle are stored but ignored in this
        /// stub. Every legend is drawn at the chart's edge, outside the areas, as one row or one
        /// column, unlike Dundas, which can dock a legend inside a named area and lay it out as a
        /// table.
        /// </summary>
        public string DockToChartArea { get; set; }
        public LegendStyle LegendStyle { get; set; }
        public float MaxAutoSize { get; set; }
    }

    public class Title : NamedElement
    {
        public Title()
        {
            Text = "";
            Font = new Font("Microsoft Sans Serif", 8F);
            BorderWidth = 1;
        }

        public string Text { get; set; }
        public Font Font { get; set; }
        public int BorderWidth { get; set; }
    }

    public class DataPoint
    {
        public DataPoint()
        {
            YValues = new double[] { 0 };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    /// <summary>The points of a series, in the order they were added.</summary>
    public class DataPointCollection : IEnumerable<DataPoint>
    {
        private readonly List<DataPoint> points = new List<DataPoint>();

        private static double ToDouble(object value)
        {
            // Strings are read in the invariant culture (a recording's "1,234.500").
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }

        public int AddXY(double xValue, params object[] yValue)
        {
            DataPoint point = new DataPoint();
            point.XValue = xValue;
            point.YValues = new double[yValue.Length];
            for (int i = 0; i < yValue.Length; i++)
                point.YValues[i] = ToDouble(yValue[i]);
            points.Add(point);
            return points.Count - 1;
        }

        public void Add(DataPoint point)
        {
            points.Add(point);
        }

        public void Insert(int index, double yValue)
        {
            DataPoint point = new DataPoint();
            point.YValues[0] = yValue;
            points.Insert(index, point);
        }

        public void RemoveAt(int index)
        {
            points.RemoveAt(index);
        }

        public void Clear()
        {
            points.Clear();
        }

        public int Count
        {
            get { return points.Count; }
        }

        public DataPoint this[int index]
        {
            get { return points[index]; }
        }

        /// <summary>The first point holding the smallest Y value, or null when there is none.</summary>
        public DataPoint FindMinValue()
        {
            DataPoint found = null;
            foreach (DataPoint point in points)
                if (found == null || point.YValues[0] < found.YValues[0])
                    found = point;
            return found;
        }

        /// <summary>The first point holding the largest Y value, or null when there is none.</summary>
        public DataPoint FindMaxValue()
        {
            DataPoint found = null;
            foreach (DataPoint point in points)
                if (found == null || point.YValues[0] > found.YValues[0])
                    found = point;
            return found;
        }

        public IEnumerator<DataPoint> GetEnumerator()
        {
            return points.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return points.GetEnumerator();
        }
    }

    public class Series : NamedElement
    {
        public Series()
        {
            Enabled = true;
            BorderWidth = 1;
            // Only "Spline" changes the drawing in this stub; any other chart type, such as
            // columns or bars, is drawn as a line, unlike Dundas, which draws each type in its own
            // form.
            ChartType = "Line";
            CustomAttributes = "";
            Points = new DataPointCollection();
        }

        public Color Color { get; set; }
        public bool Enabled { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        /// <summary>"Line" or "Spline" (a smoothed line).</summary>
        public string ChartType { get; set; }
        /// <summary>
        /// CustomAttributes is kept but never read by the drawing in this stub, unlike Dundas,
        /// which applies such attributes to the series.
        /// </summary>
        public string CustomAttributes { get; set; }
        public AxisType YAxisType { get; set; }
        public DataPointCollection Points { get; private set; }
    }

    /// <summary>
    /// The chart control: a title on top, the legend where it is docked, and each chart area
    /// with its axes, grid and the lines of its series.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>
        /// Palette is only stored in this stub. A series without its own Color always takes the
        /// colour at its position in this fixed list, wrapping after six, unlike Dundas, where the
        /// palette chosen sets those colours.
        /// </summary>
        private static readonly Color[] PaletteColors = { Color.FromArgb(65, 140, 240), Color.FromArgb(252, 180, 65), Color.FromArgb(224, 64, 10), Color.FromArgb(5, 100, 146), Color.FromArgb(191, 191, 191), Color.FromArgb(26, 59, 105) };
        private bool initializing;
        /// <summary>
        /// Set by ResetAutoValues and never cleared. So in this stub the automatic axis ranges are
        /// worked out on the first paint and whenever ResetAutoValues is called, and points added
        /// later don't widen them. Dundas, unlike this, works them out again as the data changes.
        /// </summary>
        private bool rangesKnown;

        public Chart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            BackGradientEndColor = Color.White;
            BorderLineColor = Color.Black;
            BorderLineWidth = 1;
            BorderSkin = new BorderSkin();
            Palette = ChartColorPalette.Dundas;
            ChartAreas = new ChartAreaCollection();
            Legends = new LegendCollection();
            Series = new SeriesCollection();
            Titles = new TitleCollection();
            Serializer = new ChartSerializer(this);
        }

        public Color BackGradientEndColor { get; set; }
        public GradientType BackGradientType { get; set; }
        public Color BackImageTranspColor { get; set; }
        public Color BorderLineColor { get; set; }
        public ChartDashStyle BorderLineStyle { get; set; }
        public int BorderLineWidth { get; set; }
        public BorderSkin BorderSkin { get; private set; }
        public ChartColorPalette Palette { get; set; }
        public ChartAreaCollection ChartAreas { get; private set; }
        public LegendCollection Legends { get; private set; }
        public SeriesCollection Series { get; private set; }
        public TitleCollection Titles { get; private set; }
        public ChartSerializer Serializer { get; private set; }

        /// <summary>The colour of the chart's border line (the same as BorderLineColor).</summary>
        [Browsable(false)]
        public Color BorderColor
        {
            get { return BorderLineColor; }
            set { BorderLineColor = value; }
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            Invalidate();
        }

        /// <summary>Works out again the automatic range of each axis from the points it now holds.</summary>
        public void ResetAutoValues()
        {
            foreach (ChartArea area in ChartAreas)
            {
                SetRange(area.AxisY, AxisType.Primary);
                SetRange(area.AxisY2, AxisType.Secondary);
                int count = 0;
                foreach (Series series in Series)
                    count = Math.Max(count, series.Points.Count);
                area.AxisX.ViewMinimum = double.IsNaN(area.AxisX.Minimum) ? 0 : area.AxisX.Minimum;
                area.AxisX.ViewMaximum = double.IsNaN(area.AxisX.Maximum) ? Math.Max(count - 1, 1) + (area.AxisX.Margin ? 1 : 0) : area.AxisX.Maximum;
                if (area.AxisX.ViewMaximum <= area.AxisX.ViewMinimum)
                    area.AxisX.ViewMaximum = area.AxisX.ViewMinimum + 1;
            }
            rangesKnown = true;
        }

        private void SetRange(Axis axis, AxisType type)
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (Series series in Series)
            {
                if (!series.Enabled || series.YAxisType != type)
                    continue;
                foreach (DataPoint point in series.Points)
                {
                    // Points that hold no number (NaN, infinity) are left out, as in the drawing.
                    if (double.IsNaN(point.YValues[0]) || double.IsInfinity(point.YValues[0]))
                        continue;
                    min = Math.Min(min, point.YValues[0]);
                    max = Math.Max(max, point.YValues[0]);
                }
            }
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            // The automatic range starts at zero (or below, for negative values) and ends at a
            // round value above the largest point.
            min = Math.Min(min, 0);
            if (max <= min)
                max = min + 1;
            double step = NiceStep((max - min) / 5);
            min = Math.Floor(min / step) * step;
            max = Math.Ceiling(max / step) * step;
            if (max <= min)
                max = min + step;
            axis.ViewMinimum = double.IsNaN(axis.Minimum) ? min : axis.Minimum;
            axis.ViewMaximum = double.IsNaN(axis.Maximum) ? max : axis.Maximum;
            if (axis.ViewMaximum <= axis.ViewMinimum)
                axis.ViewMaximum = axis.ViewMinimum + step;
        }

        private static double NiceStep(double rough)
        {
            if (rough <= 0 || double.IsNaN(rough) || double.IsInfinity(rough))
                return 1;
            double power = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double fraction = rough / power;
            if (fraction <= 1)
                return power;
            if (fraction <= 2)
                return 2 * power;
            if (fraction <= 5)
                return 5 * power;
            return 10 * power;
        }

        internal Color SeriesColor(Series series)
        {
            if (!series.Color.IsEmpty)
                return series.Color;
            int index = 0;
            foreach (Series item in Series)
            {
                if (item == series)
                    break;
                index++;
            }
            return PaletteColors[index % PaletteColors.Length];
        }

        internal static void FillGradient(Graphics g, Rectangle rect, Color color, Color endColor, GradientType type)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
                return;
            if (type == GradientType.None || endColor.IsEmpty || color == Color.Transparent)
            {
                using (SolidBrush brush = new SolidBrush(color))
                    g.FillRectangle(brush, rect);
                return;
            }
            LinearGradientMode mode = type == GradientType.LeftRight ? LinearGradientMode.Horizontal
                : type == GradientType.DiagonalLeft ? LinearGradientMode.ForwardDiagonal
                : type == GradientType.DiagonalRight ? LinearGradientMode.BackwardDiagonal
                : LinearGradientMode.Vertical;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, color, endColor, mode))
                g.FillRectangle(brush, rect);
        }

        private static DashStyle Dash(ChartDashStyle style)
        {
            switch (style)
            {
                case ChartDashStyle.Dash: return DashStyle.Dash;
                case ChartDashStyle.DashDot: return DashStyle.DashDot;
                case ChartDashStyle.DashDotDot: return DashStyle.DashDotDot;
                case ChartDashStyle.Dot: return DashStyle.Dot;
                default: return DashStyle.Solid;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (initializing)
                return;
            if (!rangesKnown)
                ResetAutoValues();
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle bounds = ClientRectangle;
            FillGradient(g, bounds, BackColor, BackGradientEndColor, BackGradientType);
            int edge = Math.Max(BorderLineWidth, 0) + 3;
            Rectangle rest = Rectangle.Inflate(bounds, -edge, -edge);

            foreach (Title title in Titles)
            {
                if (string.IsNullOrEmpty(title.Text))
                    continue;
                SizeF size = g.MeasureString(title.Text, title.Font, rest.Width);
                RectangleF place = new RectangleF(rest.Left, rest.Top, rest.Width, size.Height);
                using (StringFormat format = new StringFormat())
                using (SolidBrush brush = new SolidBrush(ForeColor))
                {
                    format.Alignment = StringAlignment.Center;
                    g.DrawString(title.Text, title.Font, brush, place, format);
                }
                rest = new Rectangle(rest.Left, rest.Top + (int)size.Height + 2, rest.Width, rest.Height - (int)size.Height - 2);
            }

            foreach (Legend legend in Legends)
                rest = DrawLegend(g, legend, rest);

            if (ChartAreas.Count > 0)
            {
                int height = rest.Height / ChartAreas.Count;
                for (int i = 0; i < ChartAreas.Count; i++)
                    DrawArea(g, ChartAreas[i], new Rectangle(rest.Left, rest.Top + i * height, rest.Width, height));
            }

            if (BorderLineWidth > 0 && BorderLineStyle != ChartDashStyle.NotSet)
            {
                using (Pen pen = new Pen(BorderLineColor, BorderLineWidth))
                {
                    pen.DashStyle = Dash(BorderLineStyle);
                    pen.Alignment = PenAlignment.Inset;
                    g.DrawRectangle(pen, bounds.Left, bounds.Top, bounds.Width - 1, bounds.Height - 1);
                }
            }
        }

        /// <summary>Draws the legend on the side it is docked to and gives back the room left.</summary>
        private Rectangle DrawLegend(Graphics g, Legend legend, Rectangle rest)
        {
            List<Series> shown = new List<Series>();
            foreach (Series series in Series)
                if (series.Enabled)
                    shown.Add(series);
            if (shown.Count == 0 || rest.Width <= 0 || rest.Height <= 0)
                return rest;
            Font font = Font;
            bool row = legend.Docking == LegendDocking.Top || legend.Docking == LegendDocking.Bottom;
            int line = (int)g.MeasureString("Ag", font).Height + 2;
            int swatch = 14;
            List<int> widths = new List<int>();
            int total = 0, widest = 0;
            foreach (Series series in shown)
            {
                int width = swatch + 4 + (int)g.MeasureString(series.Name, font).Width + 8;
                widths.Add(width);
                total += width;
                widest = Math.Max(widest, width);
            }
            Rectangle box;
            Rectangle left;
            if (row)
            {
                int width = Math.Min(total, rest.Width);
                int x = legend.Alignment == StringAlignment.Center ? rest.Left + (rest.Width - width) / 2
                    : legend.Alignment == StringAlignment.Far ? rest.Right - width : rest.Left;
                int y = legend.Docking == LegendDocking.Bottom ? rest.Bottom - line : rest.Top;
                box = new Rectangle(x, y, width, line);
                left = new Rectangle(rest.Left, legend.Docking == LegendDocking.Bottom ? rest.Top : rest.Top + line, rest.Width, rest.Height - line);
            }
            else
            {
                int width = Math.Min(widest, (int)(rest.Width * legend.MaxAutoSize / 100));
                int height = Math.Min(line * shown.Count, rest.Height);
                int x = legend.Docking == LegendDocking.Right ? rest.Right - width : rest.Left;
                box = new Rectangle(x, rest.Top + (rest.Height - height) / 2, width, height);
                left = new Rectangle(legend.Docking == LegendDocking.Right ? rest.Left : rest.Left + width, rest.Top, rest.Width - width, rest.Height);
            }
            if (legend.BackColor.A > 0)
                using (SolidBrush brush = new SolidBrush(legend.BackColor))
                    g.FillRectangle(brush, box);
            if (legend.BorderWidth > 0)
                using (Pen pen = new Pen(Color.Black, legend.BorderWidth))
                    g.DrawRectangle(pen, box);
            int cx = box.Left, cy = box.Top;
            for (int i = 0; i < shown.Count; i++)
            {
                using (Pen pen = new Pen(SeriesColor(shown[i]), 3))
                    g.DrawLine(pen, cx + 2, cy + line / 2, cx + 2 + swatch, cy + line / 2);
                using (SolidBrush brush = new SolidBrush(ForeColor))
                    g.DrawString(shown[i].Name, font, brush, cx + swatch + 6, cy + 1);
                if (row)
                    cx += widths[i];
                else
                    cy += line;
            }
            return left;
        }

        private bool Shown(Axis axis, AxisType type)
        {
            if (axis.Enabled == AxisEnabled.False)
                return false;
            if (axis.Enabled == AxisEnabled.True)
                return true;
            foreach (Series series in Series)
                if (series.Enabled && series.YAxisType == type)
                    return true;
            return false;
        }

        private void DrawArea(Graphics g, ChartArea area, Rectangle rect)
        {
            bool showY = Shown(area.AxisY, AxisType.Primary);
            bool showY2 = Shown(area.AxisY2, AxisType.Secondary);
            bool showX = area.AxisX.Enabled != AxisEnabled.False && area.AxisX.LabelStyle.Enabled;
            const int ticks = 5;
            int leftWidth = showY ? LabelWidth(g, area.AxisY, ticks) : 4;
            int rightWidth = showY2 ? LabelWidth(g, area.AxisY2, ticks) : 4;
            int bottom = showX ? (int)g.MeasureString("0", area.AxisX.LabelStyle.Font).Height + 2 : 4;
            Rectangle plot = new Rectangle(rect.Left + leftWidth, rect.Top + 6, rect.Width - leftWidth - rightWidth, rect.Height - 6 - bottom);
            if (plot.Width <= 2 || plot.Height <= 2)
                return;

            if (area.ShadowOffset > 0)
                using (SolidBrush shadow = new SolidBrush(Color.FromArgb(96, Color.Black)))
                    g.FillRectangle(shadow, plot.Left + area.ShadowOffset, plot.Top + area.ShadowOffset, plot.Width, plot.Height);
            FillGradient(g, plot, area.BackColor, area.BackGradientEndColor, area.BackGradientType);

            if (showY)
                DrawAxis(g, area.AxisY, plot, ticks, false);
            if (showY2)
                DrawAxis(g, area.AxisY2, plot, ticks, true);
            if (showX)
            {
                Axis x = area.AxisX;
                using (SolidBrush brush = new SolidBrush(x.LabelStyle.FontColor))
                {
                    for (int i = 0; i <= ticks; i++)
                    {
                        double value = x.ViewMinimum + (x.ViewMaximum - x.ViewMinimum) * i / ticks;
                        float px = plot.Left + plot.Width * i / (float)ticks;
                        string text = x.Label(value);
                        float w = g.MeasureString(text, x.LabelStyle.Font).Width;
                        g.DrawString(text, x.LabelStyle.Font, brush, px - w / 2, plot.Bottom + 1);
                    }
                }
            }

            Region clip = g.Clip;
            g.SetClip(plot);
            foreach (Series series in Series)
            {
                if (!series.Enabled || series.Points.Count == 0)
                    continue;
                Axis y = series.YAxisType == AxisType.Secondary ? area.AxisY2 : area.AxisY;
                Axis x = area.AxisX;
                // A point that holds no number breaks the line in two.
                List<PointF> line = new List<PointF>();
                using (Pen pen = new Pen(SeriesColor(series), Math.Max(series.BorderWidth, 1)))
                {
                    for (int i = 0; i <= series.Points.Count; i++)
                    {
                        double value = i < series.Points.Count ? series.Points[i].YValues[0] : double.NaN;
                        if (!double.IsNaN(value) && !double.IsInfinity(value))
                        {
                            float px = (float)(plot.Left + plot.Width * (i - x.ViewMinimum) / (x.ViewMaximum - x.ViewMinimum));
                            float py = (float)(plot.Bottom - plot.Height * (value - y.ViewMinimum) / (y.ViewMaximum - y.ViewMinimum));
                            line.Add(new PointF(px, Math.Max(-10000f, Math.Min(10000f, py))));
                            continue;
                        }
                        PointF[] points = line.ToArray();
                        line.Clear();
                        if (points.Length == 1)
                            g.DrawLine(pen, points[0].X - 1, points[0].Y, points[0].X + 1, points[0].Y);
                        else if (series.ChartType == "Spline" && points.Length > 2)
                            g.DrawCurve(pen, points, 0.4f);
                        else if (points.Length > 1)
                            g.DrawLines(pen, points);
                    }
                }
            }
            g.Clip = clip;

            using (Pen pen = new Pen(area.BorderColor))
            {
                pen.DashStyle = Dash(area.BorderStyle);
                g.DrawRectangle(pen, plot);
            }
        }

        private int LabelWidth(Graphics g, Axis axis, int ticks)
        {
            if (!axis.LabelStyle.Enabled)
                return 6;
            float widest = 0;
            for (int i = 0; i <= ticks; i++)
            {
                double value = axis.ViewMinimum + (axis.ViewMaximum - axis.ViewMinimum) * i / ticks;
                widest = Math.Max(widest, g.MeasureString(axis.Label(value), axis.LabelStyle.Font).Width);
            }
            return (int)widest + 6;
        }

        private void DrawAxis(Graphics g, Axis axis, Rectangle plot, int ticks, bool right)
        {
            using (Pen grid = new Pen(axis.MajorGrid.LineColor))
            using (Pen minor = new Pen(axis.MinorGrid.LineColor))
            using (Pen tick = new Pen(axis.MajorTickMark.LineColor))
            using (SolidBrush brush = new SolidBrush(axis.LabelStyle.FontColor))
            {
                // The secondary axis draws its grid dashed, so the two grids can be told apart.
                if (right)
                    grid.DashStyle = DashStyle.Dash;
                minor.DashStyle = DashStyle.Dot;
                for (int i = 0; i <= ticks; i++)
                {
                    float py = plot.Bottom - plot.Height * i / (float)ticks;
                    if (axis.MinorGrid.Enabled && i < ticks)
                    {
                        float half = py - plot.Height / (2f * ticks);
                        g.DrawLine(minor, plot.Left, half, plot.Right, half);
                    }
                    if (axis.MajorGrid.Enabled)
                        g.DrawLine(grid, plot.Left, py, plot.Right, py);
                    if (right)
                        g.DrawLine(tick, plot.Right, py, plot.Right + 3, py);
                    else
                        g.DrawLine(tick, plot.Left - 3, py, plot.Left, py);
                    if (!axis.LabelStyle.Enabled)
                        continue;
                    double value = axis.ViewMinimum + (axis.ViewMaximum - axis.ViewMinimum) * i / ticks;
                    string text = axis.Label(value);
                    SizeF size = g.MeasureString(text, axis.LabelStyle.Font);
                    float px = right ? plot.Right + 4 : plot.Left - 4 - size.Width;
                    g.DrawString(text, axis.LabelStyle.Font, brush, px, py - size.Height / 2);
                }
            }
        }
    }
}
