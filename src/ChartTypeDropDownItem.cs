using System;
using System.Windows.Forms.DataVisualization.Charting;

namespace RaldaRa
{
    /// <summary>
    /// A chart type in the Type dropdown, shown and sorted by its name split into words.
    /// </summary>
    internal class ChartTypeDropDownItem : IComparable<ChartTypeDropDownItem>
    {
        public ChartTypeDropDownItem(SeriesChartType type)
        {
            Type = type;
        }

        public SeriesChartType Type { get; }

        public int CompareTo(ChartTypeDropDownItem other)
        {
            return string.Compare(ToString(), other.ToString(), StringComparison.Ordinal);
        }

        public override string ToString()
        {
            return Type.ToString().SplitCamelCase();
        }
    }
}
