/*
 * Turns a bound value into a picture. A sequence of points becomes a one-line plot rendered at 240
 * by 150, a whole plot model is rendered at 700 by 300, and anything else gives null. The ratio
 * graphs also call Render directly.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using OxyPlot;
using OxyPlot.Series;

namespace Calmerix.Views
{
    /// <summary>
    /// Shows a plot, or a curve of points as a small plot, as a picture: the plot is drawn by
    /// OxyPlot's SkiaSharp exporter.
    /// </summary>
    public class PlotModelToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<DataPoint> points)
            {
                var curve = new PlotModel();
                var line = new LineSeries();
                line.Points.AddRange(points);
                curve.Series.Add(line);
                return Render(curve, 240, 150);
            }
            return value is PlotModel plot ? Render(plot, 700, 300) : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static BitmapImage Render(PlotModel plot, int width, int height)
        {
            using (var stream = new MemoryStream())
            {
                // The plot is exported as PNG at 96 dpi into memory, then rewound so that the
                // image reads it from the start.
                OxyPlot.SkiaSharp.PngExporter.Export(plot, stream, width, height, 96);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad decodes the whole stream at EndInit, so the image stays valid after the
                // stream is disposed. Freeze makes it read-only and usable from other threads.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }
    }
}
