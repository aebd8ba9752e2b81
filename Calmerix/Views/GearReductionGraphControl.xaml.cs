/*
 * Draws the gear-ratio plots of the axis document in the DataContext as PNG images, and reports
 * the progress and maximums of the ratio sweep. A caller sets the progress maximum and steps it
 * with UpdateProgress. It can turn every series check box on with setAllCheckBoxTrue and later
 * restore the saved states with setAllCheckBoxToOriginalValue, which also redraws. The update
 * methods each store one formatted line per section and rebuild the maximums text from all of
 * them, and resizePlotsAxis reads the check boxes to choose which document series to plot.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using Calmerix.ViewModels;
using OxyPlot;
using OxyPlot.Annotations;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace Calmerix.Views
{
    /// <summary>
    /// The plots of the gear ratio optimisation: speed, torque and inertia against the ratio,
    /// with and without the motor, the progress of the sweep and the maximums found.
    /// </summary>
    public partial class GearReductionGraphControl : UserControl
    {
        /// <summary>
        /// The check-box states saved by setAllCheckBoxTrue, in the order of Checks; null until
        /// that method runs.
        /// </summary>
        private bool?[] _originalChecks;
        /// <summary>
        /// One line of text per section name; a later update of a section replaces its line.
        /// </summary>
        private readonly Dictionary<string, string> _maximums = new Dictionary<string, string>();

        public GearReductionGraphControl()
        {
            InitializeComponent();
        }

        private CheckBox[] Checks
        {
            // A new array is built on each read, always in this order, so its indexes stay matched
            // with _originalChecks.
            get { return new[] { ShowWithMotor, ShowWithoutMotor, ShowEffectiveTorque, ShowInertia }; }
        }

        public double setMaxProgress
        {
            set { Progress.Maximum = value; }
        }

        public void UpdateProgress()
        {
            Progress.Value++;
        }

        public void cleanProgressBar()
        {
            Progress.Value = 0;
        }

        public void cleanMaximums()
        {
            _maximums.Clear();
            Maximums.Text = "";
        }

        public void setAllCheckBoxTrue()
        {
            _originalChecks = new bool?[Checks.Length];
            for (int i = 0; i < Checks.Length; i++)
            {
                _originalChecks[i] = Checks[i].IsChecked;
                Checks[i].IsChecked = true;
            }
        }

        public void setAllCheckBoxToOriginalValue()
        {
            // There is nothing to restore when setAllCheckBoxTrue has not run.
            if (_originalChecks == null)
                return;
            for (int i = 0; i < Checks.Length; i++)
                Checks[i].IsChecked = _originalChecks[i];
            resizePlotsAxis();
        }

        public void updateMaximumsAxisPlotIn(double rmsTorque, double maxSpeed, double maxTorque, double inertia, double totalInertia)
        {
            ShowMaximum("Load side", "RMS torque {0:G4}, speed {1:G4}, torque {2:G4}, inertia {3:G4}, total inertia {4:G4}", rmsTorque, maxSpeed, maxTorque, inertia, totalInertia);
        }

        public void updateMaximumsAxisPlotOut(double rmsTorque, double maxSpeed, double maxTorque, double inertia)
        {
            ShowMaximum("Motor side", "RMS torque {0:G4}, speed {1:G4}, torque {2:G4}, inertia {3:G4}", rmsTorque, maxSpeed, maxTorque, inertia);
        }

        public void updateMaximumsAxisPlotInertia(double total, double withMotor, double withoutMotor)
        {
            ShowMaximum("Inertia", "total {0:G4}, with motor {1:G4}, without motor {2:G4}", total, withMotor, withoutMotor);
        }

        public void updateMaximumsAxisPlotSpeed(double withMotor, double withoutMotor)
        {
            ShowMaximum("Speed", "with motor {0:G4}, without motor {1:G4}", withMotor, withoutMotor);
        }

        public void updateMaximumsAxisPlotTorque(double withMotor, double withoutMotor, double rmsWithMotor, double rmsWithoutMotor)
        {
            ShowMaximum("Torque", "with motor {0:G4}, without motor {1:G4}, RMS with motor {2:G4}, RMS without motor {3:G4}", withMotor, withoutMotor, rmsWithMotor, rmsWithoutMotor);
        }

        private void ShowMaximum(string key, string format, params object[] values)
        {
            // G4 keeps four significant digits, with the current culture's separator: 1234.567
            // shows as 1235 and 0.00012346 as 0.0001235.
            _maximums[key] = key + ": " + string.Format(CultureInfo.CurrentCulture, format, values);
            Maximums.Text = string.Join("\n", _maximums.Values);
        }

        /// <summary>
        /// Draws the curves again with the axes fitted to them, over the ratios that exceed the
        /// motor's speed, torque or inertia limit (red) and the recommended range (green).
        /// </summary>
        public void resizePlotsAxis()
        {
            // Without an axis document there is nothing to plot, and the images keep what they
            // already show.
            if (!(DataContext is AxisDocumentViews doc))
                return;
            // IsChecked is nullable, and only a ticked box counts, so an unset box hides its
            // series.
            bool with = ShowWithMotor.IsChecked == true, without = ShowWithoutMotor.IsChecked == true;
            SpeedPlot.Source = PlotModelToImageConverter.Render(Plot("Maximum speed", doc, new[] { doc.minX_Speed, doc.maxX_Speed },
                with ? doc.Max_Speed_OGB_wMotor : null, without ? doc.Max_Speed_OGB_woMotor : null), 700, 250);
            // The torque plot takes two pairs of limits, so it can show two red bands. Its
            // effective-torque curves need both their own box and the matching with-motor or
            // without-motor box.
            TorquePlot.Source = PlotModelToImageConverter.Render(Plot("Maximum torque", doc, new[] { doc.minX_Torque0, doc.maxX_Torque0, doc.minX_Torque, doc.maxX_Torque },
                with ? doc.Max_Torque_OGB_wMotor : null, without ? doc.Max_Torque_OGB_woMotor : null,
                ShowEffectiveTorque.IsChecked == true && with ? doc.Effective_Torque_OGB_wMotor : null,
                ShowEffectiveTorque.IsChecked == true && without ? doc.Effective_Torque_OGB_woMotor : null), 700, 250);
            // The total inertia curve follows only its own box, whatever the with-motor and
            // without-motor choice.
            InertiaPlot.Source = PlotModelToImageConverter.Render(Plot("Inertia", doc, new[] { doc.minX_Inertia, doc.maxX_Inertia },
                with ? doc.Inertia_OGB_wMotor : null, without ? doc.Inertia_OGB_woMotor : null,
                ShowInertia.IsChecked == true ? doc.Inertia_OGB : null), 700, 250);
        }

        /// <summary>
        /// A plot of the series given, with a red band for each pair of limits (from, to) and the
        /// green band of the recommended ratios; an empty band is not drawn.
        /// </summary>
        private static PlotModel Plot(string title, AxisDocumentViews doc, double[] limits, params List<DataPoint>[] series)
        {
            var plot = new PlotModel { Title = title };
            // Limits are read two at a time, and an odd last value is ignored. Example: four
            // limits give the bands (limits[0], limits[1]) and (limits[2], limits[3]).
            for (int i = 0; i + 1 < limits.Length; i += 2)
                Band(plot, limits[i], limits[i + 1], OxyColors.Red);
            Band(plot, doc.minX_Green, doc.maxX_Green, OxyColors.Green);
            plot.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Title = "Ratio" });
            plot.Axes.Add(new LinearAxis { Position = AxisPosition.Left });
            foreach (List<DataPoint> points in series)
            {
                // A series switched off by its check box arrives as null and is skipped.
                if (points == null)
                    continue;
                var line = new LineSeries();
                line.Points.AddRange(points);
                plot.Series.Add(line);
            }
            return plot;
        }

        private static void Band(PlotModel plot, double from, double to, OxyColor color)
        {
            // A band whose end is not above its start, such as 3 to 3 or 5 to 2, is left out. An
            // alpha of 50 out of 255 keeps the curves visible through the band.
            if (to > from)
                plot.Annotations.Add(new RectangleAnnotation { MinimumX = from, MaximumX = to, Fill = OxyColor.FromAColor(50, color) });
        }

        private void Series_Click(object sender, RoutedEventArgs e)
        {
            // Redraws so that the plots follow the check boxes as they now stand.
            resizePlotsAxis();
        }
    }
}
