/*
 * Builds five OxyPlot charts for one axis element, each drawing the same quantity from the
 * element's OutProfile (motor label) and InProfile (load-side label) against each profile's own
 * time list. Plots builds a fresh list on every read from the element's current profiles, so
 * nothing is cached. When the element raises PropertyChanged for any property, the title is copied
 * again and a change of Plots is announced, so bound views read a new list. The handler is
 * attached in the constructor and detached in OnClose, which also removes the document from the
 * open documents.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Calmerix.AxisElements;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The curves of one element of an axis: position, speed, acceleration, torque and power over
    /// time, on its motor side and on its load side. They follow the element as it changes.
    /// </summary>
    public class PlotsViewsModel : AvalonDockVMBase
    {
        public PlotsViewsModel(MainWindowViewModel vm, ElementsBase element)
            : base(vm)
        {
            AssociatedElement = element;
            Title = element.Name;
            element.PropertyChanged += OnElementChanged;
        }

        public ElementsBase AssociatedElement { get; private set; }

        public List<PlotModel> Plots
        {
            get
            {
                // Five new PlotModels are built on each get, so a change to the element shows only
                // once Plots is read again.
                return new List<PlotModel>
                {
                    Plot(Strings.Rep_AxesPos, p => p.Position),
                    Plot(Strings.MS_Speed, p => p.Speed),
                    Plot(Strings.Rep_AxesAccel, p => p.Acceleration),
                    Plot(Strings.MS_Torque, p => p.Torque),
                    Plot(Strings.Rep_MotorPower, p => p.Power)
                };
            }
        }

        private PlotModel Plot(string title, System.Func<ProfileType, List<double>> values)
        {
            var plot = new PlotModel { Title = title };
            plot.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Title = Strings.Rep_Time });
            plot.Axes.Add(new LinearAxis { Position = AxisPosition.Left });
            // OutProfile is added before InProfile, and each uses its own Time list, so the two
            // lines can have different sample times and lengths.
            plot.Series.Add(Line(Strings.Rep_ProfileMotorLabel, AssociatedElement.OutProfile.Time, values(AssociatedElement.OutProfile)));
            plot.Series.Add(Line(Strings.Plot_LoadSide, AssociatedElement.InProfile.Time, values(AssociatedElement.InProfile)));
            return plot;
        }

        private static LineSeries Line(string title, List<double> time, List<double> values)
        {
            var line = new LineSeries { Title = title };
            // Pairs stop at the shorter list: 5 times and 3 values give 3 points, and an empty
            // list gives an empty series.
            for (int i = 0; i < time.Count && i < values.Count; i++)
                line.Points.Add(new DataPoint(time[i], values[i]));
            return line;
        }

        private void OnElementChanged(object sender, PropertyChangedEventArgs e)
        {
            Title = AssociatedElement.Name;
            // Any property change, even the name alone, rebuilds all five charts.
            RaisePropertyChanged(() => Plots);
        }

        protected override void OnClose()
        {
            // Detaching keeps the element's event from holding this closed document.
            AssociatedElement.PropertyChanged -= OnElementChanged;
            vm.OpenDocuments.Remove(this);
        }
    }
}
