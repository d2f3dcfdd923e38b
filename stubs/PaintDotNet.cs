// Stand-in for Paint.NET, the host program that loads this plug-in and isn't served here. ChartBuilder
// names its namespace and uses nothing from it, so the namespace is all there is.
namespace PaintDotNet
{
}
