using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Calmerix.DataBase;
using Calmerix.Models;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// A power supply and the axes linked to it: the power of each axis's motor, repeated cycle
    /// after cycle from its own start time, and their sum over the time shown, against the
    /// rated and peak power of the supply model chosen.
    /// </summary>
    public class PowerSupplyDocumentViews : AvalonDockVMBase
    {
        private const int Samples = 1000;
        private databasePowerSupplyModel _selectedModel;
        private readonly HashSet<int> _shownSetByUser = new HashSet<int>();

        public PowerSupplyDocumentViews(MainWindowViewModel vm, PowerSupply powerSupply)
            : base(vm)
        {
            AsociatedPowerSupply = powerSupply;
            AsociatedMachine = vm.Projects.SelectMany(p => p.Machines).FirstOrDefault(m => m.PowerSupplies.Contains(powerSupply));
            SelectableProfilesLinked = new ObservableCollection<LinkedProfileModel>();
            Title = powerSupply.Name;
            _selectedModel = vm.PowerSupplyModels?.FirstOrDefault();
            UpdateDoc();
        }

        public PowerSupply AsociatedPowerSupply { get; private set; }

        public Machine AsociatedMachine { get; private set; }

        /// <summary>
        /// The axes linked to the supply, each with its start time and whether it is counted.
        /// </summary>
        public ObservableCollection<LinkedProfileModel> SelectableProfilesLinked { get; private set; }

        public databasePowerSupplyModel[] PowerSupplyModels
        {
            get { return vm.PowerSupplyModels; }
        }

        public databasePowerSupplyModel SelectedPowerSupplyModel
        {
            get { return _selectedModel; }
            set
            {
                _selectedModel = value;
                RaisePropertyChanged(() => SelectedPowerSupplyModel);
                RaisePropertyChanged(() => IsSupplyEnough);
            }
        }

        /// <summary>
        /// The time over which the powers are added: the longest of the linked axes' shift plus
        /// the time each shows [s].
        /// </summary>
        public double TimeWindow
        {
            get
            {
                var shown = SelectableProfilesLinked.Where(x => x.IsVisible).ToList();
                return shown.Count == 0 ? 0 : shown.Max(x => x.TimeShift + x.TimeToShow);
            }
        }

        /// <summary>
        /// The total power at each instant of the window, from the visible axes.
        /// </summary>
        public List<DataPoint> TotalPower
        {
            get
            {
                var points = new List<DataPoint>();
                double window = TimeWindow;
                if (window <= 0)
                    return points;
                for (int k = 0; k <= Samples; k++)
                {
                    double t = window * k / Samples;
                    points.Add(new DataPoint(t, SelectableProfilesLinked.Where(x => x.IsVisible).Sum(x => PowerAt(x, t))));
                }
                return points;
            }
        }

        public double PeakPower
        {
            get { return TotalPower.Select(p => p.Y).DefaultIfEmpty(0).Max(); }
        }

        public double AveragePower
        {
            get { return TotalPower.Select(p => p.Y).DefaultIfEmpty(0).Average(); }
        }

        /// <summary>
        /// Whether the supply model chosen gives the peak and the average power of its axes.
        /// </summary>
        public bool IsSupplyEnough
        {
            get { return _selectedModel != null && PeakPower <= _selectedModel.PeakPower && AveragePower <= _selectedModel.RatedPower; }
        }

        public PlotModel PowerPlot
        {
            get
            {
                var plot = new PlotModel { Title = Strings.MS_AveragePower };
                plot.Axes.Add(new LinearAxis { Position = AxisPosition.Bottom, Title = Strings.Rep_Time });
                plot.Axes.Add(new LinearAxis { Position = AxisPosition.Left, Title = "[W]" });
                var total = new LineSeries { Title = Strings.PowerSupply };
                total.Points.AddRange(TotalPower);
                plot.Series.Add(total);
                return plot;
            }
        }

        /// <summary>
        /// The power of one axis at a time of the window: nothing before its start, then its
        /// motor's cycle over and over, for the time it shows.
        /// </summary>
        private static double PowerAt(LinkedProfileModel linked, double t)
        {
            if (linked.TimeList == null || linked.TimeList.Count < 2 || linked.PowerList == null)
                return 0.0;
            double local = t - linked.TimeShift;
            if (local < 0 || local > linked.TimeToShow)
                return 0.0;
            double cycle = linked.TimeList[linked.TimeList.Count - 1];
            if (cycle <= 0)
                return 0.0;
            local %= cycle;
            int i = linked.TimeList.FindIndex(x => x >= local);
            return i <= 0 ? linked.PowerList[0] : linked.PowerList[Math.Min(i, linked.PowerList.Count - 1)];
        }

        /// <summary>
        /// Builds the list of the linked axes again from the machine's links; an axis listed before
        /// keeps its shift, a shown time the user set and whether it is counted; any other shows a cycle.
        /// </summary>
        public void UpdateDoc()
        {
            var before = SelectableProfilesLinked.ToList();
            foreach (LinkedProfileModel linked in before)
                linked.PropertyChanged -= OnLinkedChanged;
            SelectableProfilesLinked.Clear();
            if (AsociatedMachine != null)
            {
                foreach (LinkInMachine link in AsociatedMachine.LinksInMachine.Where(x => x.IdPowerSupply == AsociatedPowerSupply.Id))
                {
                    Models.Axis axis = Helpers.ModelHelper.FindAxesInMachine(AsociatedMachine).FirstOrDefault(x => x.Id == link.IdAxis);
                    if (axis == null)
                        continue;
                    var linked = new LinkedProfileModel(axis, link.IdLink);
                    LinkedProfileModel previous = before.FirstOrDefault(x => x.LinkID == link.IdLink);
                    if (previous != null)
                    {
                        linked.TimeShift = previous.TimeShift;
                        linked.IsVisible = previous.IsVisible;
                    }
                    if (previous != null && _shownSetByUser.Contains(link.IdLink))
                        linked.TimeToShow = previous.TimeToShow;
                    else if (linked.TimeList != null && linked.TimeList.Count > 0)
                        linked.TimeToShow = linked.TimeList[linked.TimeList.Count - 1];
                    linked.PropertyChanged += OnLinkedChanged;
                    SelectableProfilesLinked.Add(linked);
                }
            }
            _shownSetByUser.IntersectWith(SelectableProfilesLinked.Select(x => x.LinkID));
            Refresh();
        }

        private void OnLinkedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TimeToShow")
                _shownSetByUser.Add(((LinkedProfileModel)sender).LinkID);
            Refresh();
        }

        private void Refresh()
        {
            RaisePropertyChanged(() => TimeWindow);
            RaisePropertyChanged(() => PowerPlot);
            RaisePropertyChanged(() => PeakPower);
            RaisePropertyChanged(() => AveragePower);
            RaisePropertyChanged(() => IsSupplyEnough);
        }

        public override void UpDateDock()
        {
            UpdateDoc();
        }

        protected override void OnClose()
        {
            vm.OpenDocuments.Remove(this);
        }
    }
}
