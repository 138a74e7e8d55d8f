// Stand-in for System.Windows.Forms.DataVisualization.Charting, compiled instead of the real assembly on
// non-Windows builds only (Mono's copy throws NotImplementedException and draws nothing). It has only the
// members GraphControl uses: it keeps the points it is given and draws each series as a plain line; a mouse
// drag with CursorX.IsUserSelectionEnabled selects a range of point indexes and raises AxisViewChanged.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AreaAlignmentOrientations { None, Vertical, Horizontal, All }
    public enum IntervalAutoMode { FixedCount, VariableCount }
    public enum DateTimeIntervalType { Auto, Number, Years, Months, Weeks, Days, Hours, Minutes, Seconds, Milliseconds, NotSet }
    public enum ChartColorPalette { None, Bright, Grayscale, Excel, Light, Pastel, EarthTones, SemiTransparent, Berry, Chocolate, Fire, SeaGreen, BrightPastel }
    public enum SeriesChartType { Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column }
    public enum MarkerStyle { None, Square, Circle, Diamond, Triangle, Cross, Star4, Star5, Star6, Star10 }
    public enum ChartValueType { Auto, Double, Single, Int32, Int64, UInt32, UInt64, String, DateTime, Date, Time, DateTimeOffset }

    /// <summary>
    /// Carries no members here, whereas the real ViewEventArgs reports the axis, chart area and the
    /// new position and size of the view.
    /// </summary>
    public class ViewEventArgs : EventArgs { }

    public class ChartNamedElement
    {
        internal Chart chart;
        public string Name { get; set; }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly Chart chart;
        internal ChartNamedElementCollection(Chart chart) { this.chart = chart; }

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (item.Name == name)
                        return item;
                throw new ArgumentException("No chart element named " + name);
            }
        }

        protected override void InsertItem(int index, T item)
        {
            item.chart = chart;
            base.InsertItem(index, item);
            chart.Invalidate();
        }
    }

    public class LabelStyle
    {
        public Font Font { get; set; }
        public string Format { get; set; }
        public double IntervalOffset { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class AxisScaleView
    {
        public DateTimeIntervalType MinSizeType { get; set; }
        public bool Zoomable { get; set; } = true;
        // The stand-in never zooms the axis itself (GraphControl re-adds the points), so there is no view to reset.
        public void ZoomReset() { }
    }

    public class AxisScrollBar
    {
        public Color BackColor { get; set; }
        public double Size { get; set; }
    }

    public class Axis
    {
        public IntervalAutoMode IntervalAutoMode { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public int LabelAutoFitMinFontSize { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public string Title { get; set; }
        public Font TitleFont { get; set; }
    }

    public class Cursor
    {
        public bool IsUserSelectionEnabled { get; set; }
        public Color SelectionColor { get; set; } = Color.LightGray;
        public double SelectionStart { get; set; } = double.NaN;
        public double SelectionEnd { get; set; } = double.NaN;
    }

    public class ChartArea : ChartNamedElement
    {
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Color BackColor { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;
        internal DataPointCollection(Series series) { this.series = series; }

        // A DateTime X is stored as an OLE Automation date, as the real chart does.
        public int AddXY(object xValue, params object[] yValue)
        {
            double[] y = new double[yValue.Length];
            for (int i = 0; i < y.Length; i++)
                y[i] = Convert.ToDouble(yValue[i]);
            Add(new DataPoint { XValue = xValue is DateTime ? ((DateTime)xValue).ToOADate() : Convert.ToDouble(xValue), YValues = y });
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            series.chart?.Invalidate();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.chart?.Invalidate();
        }
    }

    public class Series : ChartNamedElement
    {
        public Series() { Points = new DataPointCollection(this); }
        public DataPointCollection Points { get; }
        public Color BackSecondaryColor { get; set; }
        public string ChartArea { get; set; }
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Color Color { get; set; }
        public string CustomProperties { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public bool IsXValueIndexed { get; set; }
        public string LabelFormat { get; set; }
        public string LegendText { get; set; }
        public Color MarkerColor { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public string ToolTip { get; set; }
        public ChartValueType XValueType { get; set; }
        public int YValuesPerPoint { get; set; } = 1;
        public ChartValueType YValueType { get; set; }
    }

    public class Chart : Control, ISupportInitialize
    {
        private const int margin = 10;
        private double xMin, xMax;       // X range of the last drawing, for mapping the mouse back to points
        private int dragFrom = -1, dragTo;  // pixel columns of a selection in progress

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Series = new ChartNamedElementCollection<Series>(this);
        }

        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Series> Series { get; }
        public Color BackImageTransparentColor { get; set; }
        public Color BorderlineColor { get; set; }
        public bool IsSoftShadows { get; set; } = true;
        public ChartColorPalette Palette { get; set; }
        public bool SuppressExceptions { get; set; }
        public event EventHandler<ViewEventArgs> AxisViewChanged;

        public void BeginInit() { }
        public void EndInit() { }

        public void SaveImage(Stream imageStream, ImageFormat format)
        {
            using (Bitmap bm = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bm))
                    Draw(g);
                bm.Save(imageStream, format);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e.Graphics);
            if (dragFrom >= 0 && ChartAreas.Count > 0)
                using (Brush b = new SolidBrush(ChartAreas[0].CursorX.SelectionColor))
                    e.Graphics.FillRectangle(b, Math.Min(dragFrom, dragTo), margin, Math.Abs(dragTo - dragFrom), Height - 2 * margin);
        }

        // Scales X (OADate) and Y of all points to the client area less a margin; one polyline per series.
        private void Draw(Graphics g)
        {
            // Only the frame and the series lines are drawn; axis labels, titles, back colors,
            // legend and tooltips are stored but never drawn, unlike the real chart.
            Rectangle r = new Rectangle(margin, margin, Width - 2 * margin, Height - 2 * margin);
            g.DrawRectangle(Pens.Gray, r);
            double yMin = double.MaxValue, yMax = double.MinValue;
            xMin = double.MaxValue; xMax = double.MinValue;
            foreach (Series s in Series)
                foreach (DataPoint p in s.Points)
                {
                    xMin = Math.Min(xMin, p.XValue); xMax = Math.Max(xMax, p.XValue);
                    yMin = Math.Min(yMin, p.YValues[0]); yMax = Math.Max(yMax, p.YValues[0]);
                }
            if (xMin > xMax)
                return;
            if (xMax == xMin) xMax = xMin + 1;
            if (yMax == yMin) yMax = yMin + 1;
            foreach (Series s in Series)
            {
                if (s.Points.Count < 2)
                    continue;
                PointF[] line = new PointF[s.Points.Count];
                for (int i = 0; i < line.Length; i++)
                    line[i] = new PointF((float)(r.Left + (s.Points[i].XValue - xMin) * r.Width / (xMax - xMin)),
                        (float)(r.Bottom - (s.Points[i].YValues[0] - yMin) * r.Height / (yMax - yMin)));
                // The line uses s.Color whatever ChartType, MarkerStyle or MarkerColor say,
                // whereas the real chart draws columns, points or markers as those properties ask.
                using (Pen pen = new Pen(s.Color, 2))
                    g.DrawLines(pen, line);
            }
        }

        // Index of the point of the first series nearest to pixel column x.
        private int PointIndexAt(int x)
        {
            double value = xMin + (double)(x - margin) * (xMax - xMin) / (Width - 2 * margin);
            DataPointCollection points = Series[0].Points;
            int best = 0;
            for (int i = 1; i < points.Count; i++)
                if (Math.Abs(points[i].XValue - value) < Math.Abs(points[best].XValue - value))
                    best = i;
            return best;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && ChartAreas.Count > 0 && ChartAreas[0].CursorX.IsUserSelectionEnabled
                && Series.Count > 0 && Series[0].Points.Count > 0)
            {
                dragFrom = dragTo = e.X;
                // SelectionStart and SelectionEnd hold point indexes of the first series here,
                // whereas the real cursor holds X axis values.
                ChartAreas[0].CursorX.SelectionStart = ChartAreas[0].CursorX.SelectionEnd = PointIndexAt(e.X);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragFrom >= 0)
            {
                dragTo = Math.Max(margin, Math.Min(Width - margin, e.X));
                ChartAreas[0].CursorX.SelectionEnd = PointIndexAt(dragTo);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool moved = dragFrom >= 0 && dragTo != dragFrom;
            dragFrom = -1;
            Invalidate();
            if (moved)
                AxisViewChanged?.Invoke(this, new ViewEventArgs());
            base.OnMouseUp(e);
        }
    }
}
