// Stand-in for the framework's chart (System.Windows.Forms.DataVisualization), whose Mono build throws
// NotImplementedException: only the members this program calls. It paints each point as a plain column
// over its X label, with its value above it where the series asks for it.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        public ChartNamedElementCollection<ChartArea> ChartAreas { get; }
        public ChartNamedElementCollection<Legend> Legends { get; }
        public SeriesCollection Series { get; }

        public Chart()
        {
            ChartAreas = new ChartNamedElementCollection<ChartArea>(this);
            Legends = new ChartNamedElementCollection<Legend>(this);
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = ResizeRedraw = true;
        }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        /// <summary>
        /// Unlike the framework chart, which draws chart areas, axes, grid lines and legends, this
        /// draws every point of every series as one row of columns across the whole control and
        /// ignores ChartArea, Legend, IsVisibleInLegend and MajorGrid. Heights scale to the largest
        /// Y value, or to 1 when every value is below 1, so all-zero counts draw no columns.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var points = Series.SelectMany(s => s.Points, (s, p) => new { s, p }).ToList();
            if (points.Count == 0) return;
            double max = Math.Max(1, points.Max(x => x.p.YValues[0]));
            float w = (float)Width / points.Count, line = Font.Height, bottom = Height - line - 4;
            var centre = new StringFormat { Alignment = StringAlignment.Center };
            for (int i = 0; i < points.Count; i++)
            {
                DataPoint p = points[i].p;
                float h = (float)((bottom - 2 * line) * p.YValues[0] / max), x = i * w;
                e.Graphics.FillRectangle(Brushes.SteelBlue, x + w / 4, bottom - h, w / 2, h);
                e.Graphics.DrawString(p.AxisLabel, Font, Brushes.Black, new RectangleF(x, bottom + 2, w, line), centre);
                if (points[i].s.IsValueShownAsLabel)
                    e.Graphics.DrawString(p.YValues[0].ToString(), Font, Brushes.Black, new RectangleF(x, bottom - h - line, w, line), centre);
            }
        }
    }

    public class ChartNamedElement
    {
        internal Chart chart;
        public string Name { get; set; }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        readonly Chart chart;
        internal ChartNamedElementCollection(Chart chart) { this.chart = chart; }
        public T this[string name] => this.First(x => x.Name == name);

        protected override void InsertItem(int index, T item)
        {
            item.chart = chart;
            base.InsertItem(index, item);
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart) { }

        public Series Add(string name)
        {
            var series = new Series { Name = name };
            Add(series);
            return series;
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public Axis AxisX { get; } = new Axis();
        public void RecalculateAxesScale() { chart?.Invalidate(); }
    }

    public class Axis { public Grid MajorGrid { get; } = new Grid(); }
    public class Grid { public bool Enabled { get; set; } = true; }
    public class Legend : ChartNamedElement { }

    public class Series : ChartNamedElement
    {
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        public string AxisLabel { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// Returns nothing, unlike the framework's AddXY, which returns the new point's index.
        /// </summary>
        public void AddXY(object xValue, double yValue) { Add(new DataPoint { AxisLabel = xValue.ToString(), YValues = new[] { yValue } }); }
    }
}
