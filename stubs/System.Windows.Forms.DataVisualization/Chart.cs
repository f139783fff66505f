// Stand-in for the chart control of System.Windows.Forms.DataVisualization, which throws
// NotImplementedException under Mono. It holds only the members that MainForm uses: the styling
// members are plain properties, DataBind reads the bound items into the series' points, and the
// control paints the chart area's back color, the major grid and each series as a filled area.
namespace System.Windows.Forms.DataVisualization.Charting
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;

    public enum AxisEnabled { True, False }

    public enum IntervalAutoMode { VariableCount }

    public enum DateTimeIntervalType { Number }

    public enum SeriesChartType { Area }

    public enum ChartValueType { Int32 }

    public enum ChartColorPalette { None }

    public class Grid
    {
        public bool Enabled { get; set; } = true;

        public double Interval { get; set; }

        public DateTimeIntervalType IntervalOffsetType { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public Color LineColor { get; set; } = Color.Black;
    }

    public class TickMark : Grid
    {
    }

    public class LabelStyle
    {
        public bool Enabled { get; set; } = true;

        public Color ForeColor { get; set; }

        public double Interval { get; set; }
    }

    public class Axis
    {
        public AxisEnabled Enabled { get; set; }

        public double Interval { get; set; }

        public IntervalAutoMode IntervalAutoMode { get; set; }

        public DateTimeIntervalType IntervalType { get; set; }

        public bool IsMarginVisible { get; set; }

        public int LabelAutoFitMaxFontSize { get; set; }

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public Grid MajorGrid { get; } = new Grid();

        public Grid MinorGrid { get; } = new Grid { Enabled = false };

        public TickMark MajorTickMark { get; } = new TickMark();

        public TickMark MinorTickMark { get; } = new TickMark { Enabled = false };
    }

    public class ChartArea
    {
        public string Name { get; set; }

        public Color BackColor { get; set; }

        public Axis AxisX { get; } = new Axis();

        public Axis AxisX2 { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();

        public Axis AxisY2 { get; } = new Axis();
    }

    public class Series
    {
        internal readonly List<PointF> Points = new List<PointF>();

        public string Name { get; set; }

        public string ChartArea { get; set; }

        public SeriesChartType ChartType { get; set; }

        public Color Color { get; set; }

        public Color BorderColor { get; set; }

        public bool IsVisibleInLegend { get; set; }

        public ChartValueType XValueType { get; set; }

        public ChartValueType YValueType { get; set; }

        public string XValueMember { get; set; }

        public string YValueMembers { get; set; }
    }

    public class BorderSkin
    {
        public Color BorderColor { get; set; }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
    }

    public class SeriesCollection : Collection<Series>
    {
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();

        public SeriesCollection Series { get; } = new SeriesCollection();

        public BorderSkin BorderSkin { get; } = new BorderSkin();

        public ChartColorPalette Palette { get; set; }

        public Color[] PaletteCustomColors { get; set; }

        public object DataSource { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Reads every item of DataSource into the points of each series, then repaints.
        /// </summary>
        public void DataBind()
        {
            foreach (Series series in this.Series)
            {
                series.Points.Clear();

                foreach (object item in (IEnumerable)this.DataSource ?? new object[0])
                {
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);

                    series.Points.Add(new PointF(
                        Convert.ToSingle(properties[series.XValueMember].GetValue(item)),
                        Convert.ToSingle(properties[series.YValueMembers].GetValue(item))));
                }
            }

            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (this.ChartAreas.Count == 0)
            {
                return;
            }

            ChartArea area = this.ChartAreas[0];
            RectangleF bounds = new RectangleF(0, 0, this.Width - 1, this.Height - 1);
            PointF[] points = this.Series.SelectMany(series => series.Points).ToArray();
            float minX = points.Length > 0 ? points.Min(point => point.X) : 0;
            float maxX = points.Length > 1 ? points.Max(point => point.X) : minX + 1;
            float maxY = points.Length > 0 ? Math.Max(1, points.Max(point => point.Y)) : 1;
            Func<PointF, PointF> toScreen = point => new PointF(
                bounds.Left + (point.X - minX) / (maxX - minX) * bounds.Width,
                bounds.Bottom - point.Y / maxY * bounds.Height);

            using (Brush back = new SolidBrush(area.BackColor))
            {
                e.Graphics.FillRectangle(back, bounds);
            }

            using (Pen gridPen = new Pen(area.AxisX.MajorGrid.LineColor))
            {
                double stepX = area.AxisX.MajorGrid.Interval > 0 ? area.AxisX.MajorGrid.Interval : (maxX - minX) / 10;

                for (double x = Math.Ceiling(minX / stepX) * stepX; x <= maxX; x += stepX)
                {
                    float screenX = toScreen(new PointF((float)x, 0)).X;
                    e.Graphics.DrawLine(gridPen, screenX, bounds.Top, screenX, bounds.Bottom);
                }

                // An interval of 0 means automatic: five bands.
                for (int band = 1; band < 5; band++)
                {
                    float screenY = bounds.Bottom - band * bounds.Height / 5;
                    e.Graphics.DrawLine(gridPen, bounds.Left, screenY, bounds.Right, screenY);
                }
            }

            foreach (Series series in this.Series.Where(series => series.Points.Count > 1))
            {
                List<PointF> outline = series.Points.Select(toScreen).ToList();
                outline.Add(new PointF(outline[outline.Count - 1].X, bounds.Bottom));
                outline.Add(new PointF(outline[0].X, bounds.Bottom));

                using (Brush fill = new SolidBrush(series.Color))
                using (Pen border = new Pen(series.BorderColor))
                {
                    e.Graphics.FillPolygon(fill, outline.ToArray());
                    e.Graphics.DrawPolygon(border, outline.ToArray());
                }
            }
        }
    }
}
