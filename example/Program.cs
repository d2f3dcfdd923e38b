using System;
using System.Windows.Forms;
using RaldaRa;

namespace Example
{
    /// <summary>
    /// Does the host's part for one ChartBuilder: shows it, and writes a line for each ChartUpdated.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var builder = new ChartBuilder();
            builder.ChartUpdated += (sender, e) => Console.WriteLine(
                $"ChartUpdated: {builder.chartPreview.Series[0].ChartType}, title \"{builder.chartPreview.Titles[0].Text}\"");
            var form = new Form { Text = "Chart Builder", ClientSize = builder.Size };
            form.Controls.Add(builder);
            Application.Run(form);
        }
    }
}
