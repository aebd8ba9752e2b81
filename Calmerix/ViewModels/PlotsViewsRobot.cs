/*
 * Builds the charts of a robot's results from its cartesian data (X, Y and Z on one chart, Rz on
 * another) and its inverse kinematics data (the three joint angles on a third). Series projects a
 * list of records into a titled list of doubles, and Plot lays each list on a time axis made from
 * the sample index and that data set's task period. Either data set may be null, and its charts
 * are then left out, so the list holds zero, one, two or three charts. The list is rebuilt on each
 * read and announced again whenever the robot raises PropertyChanged; the handler is removed on
 * close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Calmerix.Models;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The results of a robot's simulation or of an imported result file: the position of its
    /// tool centre point (X, Y, Z and Rz) and the angles of its joints over the cycle.
    /// </summary>
    public class PlotsViewsRobot : AvalonDockVMBase
    {
        public PlotsViewsRobot(MainWindowViewModel vm, Robotics robot)
            : base(vm)
        {
            AssociatedElement = robot;
            Title = robot.Name;
            robot.PropertyChanged += OnRobotChanged;
        }

        public Robotics AssociatedElement { get; private set; }

        public List<PlotModel> Plots
        {
            get
            {
                // Charts are added in a fixed order: cartesian position, Rz, then joint angles.
                var plots = new List<PlotModel>();
                DataCartesian_Ss cartesian = AssociatedElement.RobotDataCartesianSS;
                DataInverseCinematic_Ss joints = AssociatedElement.RobotDataInverseCinematicSS;
                // A null data set skips its charts instead of throwing, so a robot with no results
                // gives an empty list.
                if (cartesian != null)
                {
                    plots.Add(Plot(Strings.Rep_RobotPos, cartesian.CPUTaskTime,
                        Series("X", cartesian.ArrayDataCartesianSS, p => p.CartesianPosX),
                        Series("Y", cartesian.ArrayDataCartesianSS, p => p.CartesianPosY),
                        Series("Z", cartesian.ArrayDataCartesianSS, p => p.CartesianPosZ)));
                    // Rz is drawn on a chart of its own rather than with X, Y and Z.
                    plots.Add(Plot(Strings.Rep_RobotRzPos, cartesian.CPUTaskTime, Series("Rz", cartesian.ArrayDataCartesianSS, p => p.CartesianPosRz)));
                }
                if (joints != null)
                {
                    plots.Add(Plot(Strings.Rep_degrees, joints.CPUTaskTime,
                        Series("θ1", joints.ArrayDataSS, p => p.RobotTheta1),
                        Series("θ2", joints.ArrayDataSS, p => p.RobotTheta2),
                        Series("θ3", joints.ArrayDataSS, p => p.RobotTheta3)));
                }
                return plots;
            }
        }

        /// <summary>
        /// Walks the records once and in order, so value i belongs to record i and is drawn at the
        /// i-th sample time in Plot; the title becomes the pair's key and the series title.
        /// </summary>
        private static KeyValuePair<string, List<double>> Series<T>(string title, IEnumerable<T> points, Func<T, double> value)
        {
            var values = new List<double>();
            foreach (T point in points)
                values.Add(value(point));
            return new KeyValuePair<string, List<double>>(title, values);
        }

        /// <summary>
        /// One plot over time; the samples are a task period [ms] apart.
        /// </summary>
        private static PlotModel Plot(string title, double taskTime, params KeyValuePair<string, List<double>>[] series)
        {
            var plot = new PlotModel { Title = title };
            plot.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Title = Strings.Rep_RobotTime });
            plot.Axes.Add(new LinearAxis { Position = AxisPosition.Left });
            foreach (var values in series)
            {
                var line = new LineSeries { Title = values.Key };
                // The time is index × task period × 0.001, giving seconds from milliseconds: with
                // a 4 ms period, sample 250 is at 250 × 4 × 0.001 = 1 s. Every series starts at 0,
                // and each is drawn at its own length.
                for (int i = 0; i < values.Value.Count; i++)
                    line.Points.Add(new DataPoint(i * taskTime * 0.001, values.Value[i]));
                plot.Series.Add(line);
            }
            return plot;
        }

        private void OnRobotChanged(object sender, PropertyChangedEventArgs e)
        {
            Title = AssociatedElement.Name;
            // Any robot property change rebuilds all the charts from the current data.
            RaisePropertyChanged(() => Plots);
        }

        protected override void OnClose()
        {
            // Removing the handler keeps the robot's event from holding this closed document.
            AssociatedElement.PropertyChanged -= OnRobotChanged;
            vm.OpenDocuments.Remove(this);
        }
    }
}
