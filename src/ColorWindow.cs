using System.Windows.Forms;

namespace RaldaRa
{
    /// <summary>
    /// The colour picker that ChartDataForm opens from a row's swatch.
    /// </summary>
    internal class ColorWindow : ColorDialog
    {
    }
}
