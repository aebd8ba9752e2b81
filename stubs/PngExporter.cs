// Stand-in for the PNG exporter of OxyPlot.Wpf (not served by a registry here): it hands the plot
// on to the exporter of OxyPlot.SkiaSharp.
using OxyPlot;

namespace OxyPlot.Wpf
{
    public static class PngExporter
    {
        public static void Export(IPlotModel model, string fileName, int width, int height, OxyColor background, double resolution)
        {
            if (model is PlotModel plot)
                plot.Background = background;
            OxyPlot.SkiaSharp.PngExporter.Export(model, fileName, width, height, (float)resolution);
        }
    }
}
