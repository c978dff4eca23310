// Stand-in for System.Windows.Forms.DataVisualization.Charting (a renderer; Mono's copy throws
// NotImplementedException as soon as a ChartArea or Series is added). Only the types and members
// the applet uses; the Chart plainly draws each series' points inside the first chart area's
// axis limits (automatic limits from the points where none are set).
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum AreaAlignmentOrientations { None, Vertical, Horizontal, All }
    public enum BreakLineStyle { None, Straight, Wave, Ragged }
    public enum ChartColorPalette { None, Bright }
    public enum ChartDashStyle { NotSet, Dash, DashDot, DashDotDot, Dot, Solid }
    public enum DateTimeIntervalType { Auto, Number, Seconds }
    public enum Docking { Top, Right, Bottom, Left }
    public enum GradientStyle { None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter }
    public enum MarkerStyle { Circle }
    public enum SeriesChartType { Point, FastPoint, Line, FastLine }
    public enum TextOrientation { Auto, Horizontal, Rotated90, Rotated270, Stacked }
    public enum TickMarkStyle { None, OutsideArea, InsideArea, AcrossAxis }
    public enum ChartValueType { Double }
    public enum ScrollBarButtonStyles { None = 0, SmallScroll = 1, ResetZoom = 2, All = 3 }

    public class NamedCollection<T> : Collection<T>
    {
        public T this[string name]
        {
            get { return this.First(item => (string)item.GetType().GetProperty("Name").GetValue(item) == name); }
        }
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
        public Color LineColor { get; set; } = Color.LightGray;
        public ChartDashStyle LineDashStyle { get; set; }
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
    }

    public class TickMark : Grid
    {
        public TickMarkStyle TickMarkStyle { get; set; }
    }

    public class LabelStyle
    {
        public DateTimeIntervalType IntervalType { get; set; }
        public double Interval { get; set; }
        public Font Font { get; set; }
        public string Format { get; set; }
    }

    public class AxisScaleBreakStyle
    {
        public BreakLineStyle BreakLineStyle { get; set; }
        public int CollapsibleSpaceThreshold { get; set; }
    }

    public class AxisScrollBar
    {
        public double Size { get; set; }
        public Color LineColor { get; set; }
        public bool IsPositionedInside { get; set; }
        public ScrollBarButtonStyles ButtonStyle { get; set; }
        public Color ButtonColor { get; set; }
        public Color BackColor { get; set; }
    }

    public class AxisScaleView
    {
        public bool IsZoomed { get; set; }
        public bool Zoomable { get; set; }
        public double MinSize { get; set; }
        /// <summary>
        /// Ignores numberOfViews and clears IsZoomed at once in this stub; the library undoes that
        /// many zoom steps.
        /// </summary>
        public void ZoomReset(int numberOfViews) { IsZoomed = false; }
    }

    public class Axis
    {
        public string Title { get; set; }
        public Color TitleForeColor { get; set; }
        public Color LineColor { get; set; }
        public int LineWidth { get; set; }
        public ChartDashStyle LineDashStyle { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public Grid MinorGrid { get; } = new Grid { Enabled = false };
        public TickMark MajorTickMark { get; } = new TickMark();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public AxisScaleBreakStyle ScaleBreakStyle { get; } = new AxisScaleBreakStyle();
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public AxisScaleView ScaleView { get; } = new AxisScaleView();
        public int LabelAutoFitMaxFontSize { get; set; }
        public int LabelAutoFitMinFontSize { get; set; }
        public bool IsLabelAutoFit { get; set; }
        public bool IsStartedFromZero { get; set; }
        public double Interval { get; set; }
        public DateTimeIntervalType IntervalType { get; set; }
        /// <summary>NaN until set: the limit then follows the points.</summary>
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
    }

    public class ElementPosition
    {
        public bool Auto { get; set; } = true;
        public float X { get; set; }
        public float Y { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class ChartArea3DStyle
    {
        public int Rotation { get; set; }
        public int PointGapDepth { get; set; }
        public int PointDepth { get; set; }
        public int WallWidth { get; set; }
    }

    public class Cursor
    {
        public bool IsUserEnabled { get; set; }
        public bool IsUserSelectionEnabled { get; set; }
        public Color LineColor { get; set; }
    }

    public class ChartArea
    {
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public string Name { get; set; }
        public Color BackColor { get; set; } = Color.White;
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; }
        public bool IsSameFontSizeForAllAxes { get; set; }
        public AreaAlignmentOrientations AlignmentOrientation { get; set; }
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public ElementPosition InnerPlotPosition { get; } = new ElementPosition();
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new[] { yValue } });
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public SeriesChartType ChartType { get; set; }
        /// <summary>
        /// Blue by default in this stub; in the library an unset series color is empty and the
        /// palette picks one per series.
        /// </summary>
        public Color Color { get; set; } = Color.Blue;
        public Color BorderColor { get; set; }
        public Color MarkerColor { get; set; }
        public Color MarkerBorderColor { get; set; }
        public MarkerStyle MarkerStyle { get; set; }
        public int MarkerSize { get; set; } = 5;
        public Font Font { get; set; }
        public bool Enabled { get; set; } = true;
        public ChartValueType XValueType { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Color BackColor { get; set; }
        public Docking Docking { get; set; }
        public TextOrientation TextOrientation { get; set; }
    }

    public class CursorEventArgs : EventArgs
    {
    }

    public class Chart : Control, System.ComponentModel.ISupportInitialize
    {
        public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>();
        public NamedCollection<Series> Series { get; } = new NamedCollection<Series>();
        public NamedCollection<Title> Titles { get; } = new NamedCollection<Title>();
        public ChartColorPalette Palette { get; set; }
        public Color[] PaletteCustomColors { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BorderlineColor { get; set; }
        /// <summary>
        /// Never raised in this stub; the library raises it when the user finishes selecting a
        /// range with the cursor.
        /// </summary>
        public event EventHandler<CursorEventArgs> SelectionRangeChanged;

        public Chart()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            DoubleBuffered = true;
        }

        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// Empty in this stub, unlike the library, where it returns automatically computed values
        /// to automatic.
        /// </summary>
        public void ResetAutoValues() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0) return;
            ChartArea area = ChartAreas[0];
            Rectangle plot = new Rectangle(30, 10, Math.Max(1, Width - 40), Math.Max(1, Height - 40));
            using (Brush back = new SolidBrush(area.BackColor)) e.Graphics.FillRectangle(back, plot);
            e.Graphics.DrawRectangle(Pens.Gray, plot);
            DataPoint[] all = Series.Where(s => s.Enabled).SelectMany(s => s.Points).ToArray();
            double xMin = Limit(area.AxisX.Minimum, all.Select(p => p.XValue), true);
            double xMax = Limit(area.AxisX.Maximum, all.Select(p => p.XValue), false);
            double yMin = Limit(area.AxisY.Minimum, all.Select(p => p.YValues[0]), true);
            double yMax = Limit(area.AxisY.Maximum, all.Select(p => p.YValues[0]), false);
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;
            foreach (Series series in Series.Where(s => s.Enabled))
            {
                PointF[] points = series.Points
                    .Where(p => p.XValue >= xMin && p.XValue <= xMax && p.YValues[0] >= yMin && p.YValues[0] <= yMax)
                    .Select(p => new PointF(plot.Left + (float)((p.XValue - xMin) / (xMax - xMin) * plot.Width),
                                            plot.Bottom - (float)((p.YValues[0] - yMin) / (yMax - yMin) * plot.Height)))
                    .ToArray();
                using (Pen pen = new Pen(series.Color))
                using (Brush brush = new SolidBrush(series.Color))
                {
                    // Only Line and FastLine are joined; other types, and lines of one point,
                    // become fixed 4-pixel dots, ignoring MarkerSize and MarkerStyle, which the
                    // library honors.
                    if ((series.ChartType == SeriesChartType.Line || series.ChartType == SeriesChartType.FastLine) && points.Length > 1)
                        e.Graphics.DrawLines(pen, points);
                    else
                        foreach (PointF p in points)
                            e.Graphics.FillEllipse(brush, p.X - 2, p.Y - 2, 4, 4);
                }
            }
        }

        private static double Limit(double set, System.Collections.Generic.IEnumerable<double> values, bool minimum)
        {
            if (!double.IsNaN(set)) return set;
            double[] v = values.ToArray();
            if (v.Length == 0) return minimum ? 0 : 1;
            return minimum ? v.Min() : v.Max();
        }
    }
}
