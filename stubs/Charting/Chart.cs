// Stand-in for System.Windows.Forms.DataVisualization.Charting, the framework's chart renderer, which
// Mono ships only as a skeleton and no registry serves. It holds just the members that RaldaRa calls,
// saves and loads them as XML, and paints plainly: the visible title, then each point as a bar in its
// own colour, else its series' colour. No axes, legends, labels or 3D.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100, Column,
        StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie, Doughnut, Stock,
        Candlestick, Range, SplineRange, RangeBar, RangeColumn, Radar, Polar, ErrorBar, BoxPlot, Renko,
        ThreeLineBreak, Kagi, PointAndFigure, Funnel, Pyramid
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            Serializer = new ChartSerializer(this);
            DoubleBuffered = true;
            // The elements don't tell the chart when they change, so it repaints itself a few times a second.
            var timer = new Timer { Interval = 250 };
            timer.Tick += (sender, e) => Invalidate();
            timer.Start();
            Disposed += (sender, e) => timer.Dispose();
        }

        /// <summary>
        /// These are plain collections in this stub, so a lookup by name such as
        /// ChartAreas["ChartArea1"] does not compile here. The real chart's area, legend, series
        /// and title collections have a string indexer.
        /// </summary>
        public Collection<ChartArea> ChartAreas { get; } = new Collection<ChartArea>();
        public Collection<Legend> Legends { get; } = new Collection<Legend>();
        public SeriesCollection Series { get; } = new SeriesCollection();
        public Collection<Title> Titles { get; } = new Collection<Title>();
        public ChartSerializer Serializer { get; }

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub. The real chart uses the pair to hold back
        /// updates while it is being set up.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            float top = 0;
            foreach (Title title in Titles.Where(t => t.Visible && t.Text.Length > 0))
            {
                SizeF size = e.Graphics.MeasureString(title.Text, title.Font);
                e.Graphics.DrawString(title.Text, title.Font, Brushes.Black, (Width - size.Width) / 2, top);
                top += size.Height;
            }

            var bars = Series.SelectMany(s => s.Points.Select(p => new
            {
                Value = Math.Abs(p.YValues.FirstOrDefault()),
                Color = p.Color.IsEmpty ? s.Color : p.Color
            })).ToList();
            double max = bars.Select(b => b.Value).DefaultIfEmpty(0).Max();
            float width = (float)Width / Math.Max(1, bars.Count);
            for (int i = 0; i < bars.Count && max > 0; i++)
            {
                float height = (float)((Height - top) * bars[i].Value / max);
                using (var brush = new SolidBrush(bars[i].Color.IsEmpty ? Color.Gray : bars[i].Color))
                {
                    e.Graphics.FillRectangle(brush, i * width + 1, Height - height, Math.Max(1, width - 2), height);
                }
            }
        }
    }

    public class ChartArea
    {
        public string Name { get; set; } = "";
        public Area3DStyle Area3DStyle { get; } = new Area3DStyle();
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
    }

    public class Area3DStyle
    {
        public bool Enable3D { get; set; }
    }

    public class Axis
    {
        public string Title { get; set; } = "";
    }

    public class Legend
    {
        public string Name { get; set; } = "";
    }

    public class Title
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public bool Visible { get; set; } = true;
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public Font Font { get; set; } = Control.DefaultFont;
    }

    public class SeriesCollection : Collection<Series>
    {
        public bool IsUniqueName(string name)
        {
            return this.All(s => s.Name != name);
        }
    }

    public class Series
    {
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Color Color { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public string AxisLabel { get; set; } = "";
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        /// <summary>
        /// This returns nothing in this stub, while the real AddXY returns the index of the new
        /// point.
        /// </summary>
        public void AddXY(double xValue, double yValue)
        {
            Add(new DataPoint(xValue, yValue));
        }
    }

    public class DataPoint
    {
        internal readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

        public DataPoint() { }

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValues = new[] { yValue };
        }

        public double XValue { get; set; }
        public double[] YValues { get; set; } = new double[1];
        public string AxisLabel { get; set; } = "";
        public Color Color { get; set; }
        public string LegendText { get; set; } = "";

        public string this[string name]
        {
            get { return Properties.TryGetValue(name, out string value) ? value : null; }
            set { Properties[name] = value; }
        }
    }

    public class ChartSerializer
    {
        private static readonly TypeConverter fontConverter = TypeDescriptor.GetConverter(typeof(Font));
        private readonly Chart chart;

        internal ChartSerializer(Chart chart)
        {
            this.chart = chart;
        }

        public void Save(Stream stream)
        {
            new XElement("Chart",
                chart.ChartAreas.Select(a => new XElement("ChartArea", new XAttribute("Name", a.Name),
                    new XAttribute("Enable3D", a.Area3DStyle.Enable3D),
                    new XAttribute("AxisXTitle", a.AxisX.Title), new XAttribute("AxisYTitle", a.AxisY.Title))),
                chart.Legends.Select(l => new XElement("Legend", new XAttribute("Name", l.Name))),
                chart.Titles.Select(t => new XElement("Title", new XAttribute("Name", t.Name),
                    new XAttribute("Text", t.Text), new XAttribute("Visible", t.Visible),
                    new XAttribute("Alignment", t.Alignment),
                    new XAttribute("Font", fontConverter.ConvertToInvariantString(t.Font)))),
                chart.Series.Select(s => new XElement("Series", new XAttribute("Name", s.Name),
                    new XAttribute("ChartArea", s.ChartArea), new XAttribute("Legend", s.Legend),
                    new XAttribute("ChartType", s.ChartType), new XAttribute("Color", ColorText(s.Color)),
                    new XAttribute("IsValueShownAsLabel", s.IsValueShownAsLabel),
                    new XAttribute("IsVisibleInLegend", s.IsVisibleInLegend), new XAttribute("AxisLabel", s.AxisLabel),
                    s.Points.Select(p => new XElement("DataPoint", new XAttribute("XValue", p.XValue),
                        new XAttribute("YValues", string.Join(" ", p.YValues.Select(XmlConvert.ToString))),
                        new XAttribute("AxisLabel", p.AxisLabel), new XAttribute("Color", ColorText(p.Color)),
                        new XAttribute("LegendText", p.LegendText),
                        p.Properties.Select(kv => new XElement("Property", new XAttribute("Name", kv.Key),
                            new XAttribute("Value", kv.Value ?? "")))))))).Save(stream);
        }

        /// <summary>
        /// Reads the chart from the stream's start and replaces every area, legend, title and series. Input that
        /// is not a saved chart throws before anything is replaced.
        /// </summary>
        public void Load(Stream stream)
        {
            stream.Seek(0, SeekOrigin.Begin);
            XElement root = XElement.Load(stream);
            if (root.Name != "Chart")
            {
                throw new InvalidDataException("The file does not hold a chart.");
            }

            var areas = root.Elements("ChartArea").Select(e =>
            {
                var area = new ChartArea { Name = Value(e, "Name") };
                area.Area3DStyle.Enable3D = XmlConvert.ToBoolean(Value(e, "Enable3D"));
                area.AxisX.Title = Value(e, "AxisXTitle");
                area.AxisY.Title = Value(e, "AxisYTitle");
                return area;
            }).ToList();
            var legends = root.Elements("Legend").Select(e => new Legend { Name = Value(e, "Name") }).ToList();
            var titles = root.Elements("Title").Select(e => new Title
            {
                Name = Value(e, "Name"),
                Text = Value(e, "Text"),
                Visible = XmlConvert.ToBoolean(Value(e, "Visible")),
                Alignment = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), Value(e, "Alignment")),
                Font = (Font)fontConverter.ConvertFromInvariantString(Value(e, "Font"))
            }).ToList();
            var series = root.Elements("Series").Select(e =>
            {
                var s = new Series
                {
                    Name = Value(e, "Name"),
                    ChartArea = Value(e, "ChartArea"),
                    Legend = Value(e, "Legend"),
                    ChartType = (SeriesChartType)Enum.Parse(typeof(SeriesChartType), Value(e, "ChartType")),
                    Color = ParseColor(Value(e, "Color")),
                    IsValueShownAsLabel = XmlConvert.ToBoolean(Value(e, "IsValueShownAsLabel")),
                    IsVisibleInLegend = XmlConvert.ToBoolean(Value(e, "IsVisibleInLegend")),
                    AxisLabel = Value(e, "AxisLabel")
                };
                foreach (XElement p in e.Elements("DataPoint"))
                {
                    var point = new DataPoint
                    {
                        XValue = XmlConvert.ToDouble(Value(p, "XValue")),
                        YValues = Value(p, "YValues").Split(' ').Select(XmlConvert.ToDouble).ToArray(),
                        AxisLabel = Value(p, "AxisLabel"),
                        Color = ParseColor(Value(p, "Color")),
                        LegendText = Value(p, "LegendText")
                    };
                    foreach (XElement property in p.Elements("Property"))
                    {
                        point[Value(property, "Name")] = Value(property, "Value");
                    }
                    s.Points.Add(point);
                }
                return s;
            }).ToList();

            Replace(chart.ChartAreas, areas);
            Replace(chart.Legends, legends);
            Replace(chart.Titles, titles);
            Replace(chart.Series, series);
            chart.Invalidate();
        }

        private static string Value(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            if (attribute == null)
            {
                throw new InvalidDataException($"{element.Name} has no {name}.");
            }
            return attribute.Value;
        }

        private static string ColorText(Color color)
        {
            if (color.IsEmpty)
            {
                return "";
            }
            return color.IsNamedColor ? color.Name : color.ToArgb().ToString(CultureInfo.InvariantCulture);
        }

        private static Color ParseColor(string text)
        {
            if (text.Length == 0)
            {
                return Color.Empty;
            }
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int argb) ? Color.FromArgb(argb) : Color.FromName(text);
        }

        private static void Replace<T>(Collection<T> target, List<T> items)
        {
            target.Clear();
            foreach (T item in items)
            {
                target.Add(item);
            }
        }
    }
}
