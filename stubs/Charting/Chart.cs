// Stand-in for the chart control of System.Windows.Forms.DataVisualization.Charting, which Debian's
// Mono ships without an implementation. It holds only the members that DALDAVEL calls: it paints the
// title, the axes with their grid, labels and titles, and each series as a line or as columns scaled
// to the control, hit-tests data points on the same scale, exports the series as tables and saves
// the same picture as an image.
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Line, Column }

    public enum ChartElementType { Nothing, DataPoint }

    public enum Docking { Top, Right, Bottom, Left }

    public class Title
    {
        public string Name { get; set; }
        public string Text { get; set; }
    }

    public class Legend
    {
        public Docking Docking { get; set; }
    }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Grid
    {
        public double Interval { get; set; }
    }

    public class Axis
    {
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid();
        /// <summary>
        /// This interval is never read in this stub: grid lines and labels are spaced only by
        /// MajorGrid.Interval, while the library also spaces axis labels by this one.
        /// </summary>
        public double Interval { get; set; }
        public string Title { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        // one point per x value, paired with the first list of y values
        public void DataBindXY(IEnumerable xValue, params IEnumerable[] yValues)
        {
            Clear();
            // Only the first y list is read, so each point holds a single y value; the library
            // stores one y value from each list on every point.
            IEnumerator y = yValues[0].GetEnumerator();
            foreach (object x in xValue)
            {
                y.MoveNext();
                Add(new DataPoint { XValue = Convert.ToDouble(x), YValues = new double[] { Convert.ToDouble(y.Current) } });
            }
        }
    }

    public class Series
    {
        public string Name { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
        public SeriesChartType ChartType { get; set; }
        public int BorderWidth { get; set; } = 1;
        /// <summary>
        /// The tooltip is stored but never shown here, unlike the library, which shows it when the
        /// pointer rests on a point.
        /// </summary>
        public string ToolTip { get; set; }
        public Font Font { get; set; }
    }

    public class HitTestResult
    {
        public ChartElementType ChartElementType { get; set; }
        public int PointIndex { get; set; }
    }

    public class DataManipulator
    {
        private Chart chart;

        internal DataManipulator(Chart c)
        {
            chart = c;
        }

        // one table per series, named after it, with its X and Y columns
        public DataSet ExportSeriesValues()
        {
            DataSet ds = new DataSet();
            foreach (Series s in chart.Series)
            {
                DataTable t = ds.Tables.Add(s.Name);
                t.Columns.Add("X", typeof(double));
                t.Columns.Add("Y", typeof(double));
                foreach (DataPoint p in s.Points)
                {
                    t.Rows.Add(p.XValue, p.YValues[0]);
                }
            }
            return ds;
        }
    }

    public class Chart : Control
    {
        private static readonly Color[] palette = { Color.SteelBlue, Color.OrangeRed, Color.SeaGreen };

        // the scale of the last paint or hit test: the plot area and the data range it shows
        private Rectangle plot;
        private double x_min, x_max, y_min, y_max;

        public Collection<Series> Series { get; } = new Collection<Series>();
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        /// <summary>
        /// Legends are kept but never drawn in this stub, while the library draws each legend at
        /// its docking side.
        /// </summary>
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public Collection<Title> Titles { get; } = new Collection<Title>();
        public DataManipulator DataManipulator { get; }

        public Chart()
        {
            DataManipulator = new DataManipulator(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public void SaveImage(Stream imageStream, ImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height)))
            {
                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    draw_chart(gr);
                }
                bmp.Save(imageStream, format);
            }
        }

        // the data point under x, y: inside its column, or within 5 pixels of a line's point; the
        // nearest one wins
        public HitTestResult HitTest(int x, int y)
        {
            // This stub reports only data points or nothing, while the library also reports other
            // elements such as axes, the legend or the plot area.
            HitTestResult result = new HitTestResult();
            set_scale();
            double best = double.MaxValue;
            foreach (Series s in Series)
            {
                for (int i = 0; i < s.Points.Count; i++)
                {
                    PointF p = to_pixel(s.Points[i]);
                    double dist = Math.Sqrt((p.X - x) * (p.X - x) + (p.Y - y) * (p.Y - y));
                    bool inside = (s.ChartType == SeriesChartType.Column) ? column_rectangle(s, p).Contains(x, y) : (dist <= 5);
                    if (inside && (dist < best))
                    {
                        best = dist;
                        result.ChartElementType = ChartElementType.DataPoint;
                        result.PointIndex = i;
                    }
                }
            }
            return result;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            draw_chart(e.Graphics);
        }

        private void set_scale()
        {
            plot = new Rectangle(70, 30, Math.Max(1, Width - 90), Math.Max(1, Height - 85));
            x_min = y_min = double.MaxValue;
            x_max = y_max = double.MinValue;
            foreach (Series s in Series)
            {
                foreach (DataPoint p in s.Points)
                {
                    x_min = Math.Min(x_min, p.XValue);
                    x_max = Math.Max(x_max, p.XValue);
                    y_min = Math.Min(y_min, p.YValues[0]);
                    y_max = Math.Max(y_max, p.YValues[0]);
                }
            }
            if (x_min > x_max) { x_min = 0; x_max = 1; y_min = 0; y_max = 1; }
            y_min = Math.Min(y_min, 0);
            if (x_max == x_min) { x_max = x_min + 1; }
            if (y_max == y_min) { y_max = y_min + 1; }
        }

        private PointF to_pixel(DataPoint p)
        {
            return new PointF((float)(plot.Left + (p.XValue - x_min) / (x_max - x_min) * plot.Width),
                              (float)(plot.Bottom - (p.YValues[0] - y_min) / (y_max - y_min) * plot.Height));
        }

        private RectangleF column_rectangle(Series s, PointF p)
        {
            float w = Math.Max(1f, 0.8f * plot.Width / Math.Max(1, s.Points.Count));
            float zero = (float)(plot.Bottom + y_min / (y_max - y_min) * plot.Height);
            return new RectangleF(p.X - w / 2, Math.Min(p.Y, zero), w, Math.Abs(zero - p.Y));
        }

        private static string axis_label(Axis a, double v)
        {
            return (a.LabelStyle.Format == null) ? v.ToString("G4") : string.Format(a.LabelStyle.Format, v);
        }

        private void draw_chart(Graphics gr)
        {
            set_scale();
            gr.Clear(BackColor);
            // Only the first chart area is drawn, while the library draws every area in the
            // collection.
            ChartArea area = (ChartAreas.Count > 0) ? ChartAreas[0] : new ChartArea();
            StringFormat centre = new StringFormat { Alignment = StringAlignment.Center };
            StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };

            // Only the first title is drawn, while the library draws every title.
            if (Titles.Count > 0)
            {
                gr.DrawString(Titles[0].Text, Font, Brushes.Black, new RectangleF(0, 5, Width, 20), centre);
            }

            // grid lines with their labels: the axis interval, else ten steps across x and five up y
            double step_x = (area.AxisX.MajorGrid.Interval > 0) ? area.AxisX.MajorGrid.Interval : (x_max - x_min) / 10;
            for (double v = Math.Ceiling(x_min / step_x) * step_x; v <= x_max + step_x / 1000; v += step_x)
            {
                float px = to_pixel(new DataPoint { XValue = v, YValues = new double[] { y_min } }).X;
                gr.DrawLine(Pens.LightGray, px, plot.Top, px, plot.Bottom);
                gr.DrawString(axis_label(area.AxisX, v), Font, Brushes.Black, px, plot.Bottom + 3, centre);
            }
            double step_y = (area.AxisY.MajorGrid.Interval > 0) ? area.AxisY.MajorGrid.Interval : (y_max - y_min) / 5;
            for (double v = Math.Ceiling(y_min / step_y) * step_y; v <= y_max + step_y / 1000; v += step_y)
            {
                float py = to_pixel(new DataPoint { XValue = x_min, YValues = new double[] { v } }).Y;
                gr.DrawLine(Pens.LightGray, plot.Left, py, plot.Right, py);
                gr.DrawString(axis_label(area.AxisY, v), Font, Brushes.Black, plot.Left - 3, py, right);
            }
            gr.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            gr.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

            // axis titles: x below its labels, y turned up the left side
            gr.DrawString(area.AxisX.Title, Font, Brushes.Black, new RectangleF(plot.Left, plot.Bottom + 22, plot.Width, 20), centre);
            GraphicsState state = gr.Save();
            gr.TranslateTransform(5, plot.Top + plot.Height / 2);
            gr.RotateTransform(-90);
            gr.DrawString(area.AxisY.Title, Font, Brushes.Black, 0, 0, centre);
            gr.Restore(state);

            for (int i = 0; i < Series.Count; i++)
            {
                Series s = Series[i];
                Color colour = palette[i % palette.Length];
                if (s.ChartType == SeriesChartType.Column)
                {
                    using (SolidBrush b = new SolidBrush(colour))
                    {
                        foreach (DataPoint p in s.Points)
                        {
                            gr.FillRectangle(b, column_rectangle(s, to_pixel(p)));
                        }
                    }
                }
                else if (s.Points.Count > 1)
                {
                    PointF[] line = new PointF[s.Points.Count];
                    for (int j = 0; j < line.Length; j++)
                    {
                        line[j] = to_pixel(s.Points[j]);
                    }
                    using (Pen pen = new Pen(colour, s.BorderWidth))
                    {
                        gr.DrawLines(pen, line);
                    }
                }
            }
        }
    }
}
