namespace Calmerix.Models
{
    using Calmerix.Helpers;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;

    /// <summary>
    /// A machine of a project: its controller, the axes and robots that it drives, the power
    /// supplies that feed them and the links from axes to power supplies.
    /// </summary>
    [Serializable]
    public class Machine : NotificationObject
    {
        private string _name;
        private Controller _controller;
        private MachineStatus _status;
        private Uri _machineUri;

        public Machine()
            : this("Machine")
        {
        }

        public Machine(string name)
        {
            _name = name;
            _controller = new Controller { Left = 20, Top = 20 };
            Axes = new ObservableCollection<Axis>();
            Robots = new ObservableCollection<Robotics>();
            PowerSupplies = new ObservableCollection<PowerSupply>();
            LinksInMachine = new ObservableCollection<LinkInMachine>();
        }

        [ReadOnly(true)]
        public int Id { get; set; }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        [Browsable(false)]
        public Controller Controller
        {
            get { return _controller; }
            set
            {
                if (_controller != value)
                {
                    _controller = value;
                    RaisePropertyChanged(() => Controller);
                }
            }
        }

        [Browsable(false)]
        public ObservableCollection<Axis> Axes { get; private set; }

        [Browsable(false)]
        public ObservableCollection<Robotics> Robots { get; private set; }

        [Browsable(false)]
        public ObservableCollection<PowerSupply> PowerSupplies { get; private set; }

        [Browsable(false)]
        public ObservableCollection<LinkInMachine> LinksInMachine { get; private set; }

        /// <summary>
        /// A picture of the machine, shown on its diagram.
        /// </summary>
        [Editor(typeof(UriChooserEditor), typeof(UriChooserEditor))]
        public Uri MachineUri
        {
            get { return _machineUri; }
            set
            {
                if (_machineUri != value)
                {
                    _machineUri = value;
                    RaisePropertyChanged(() => MachineUri);
                }
            }
        }

        /// <summary>
        /// The picture of the machine's diagram that the report prints.
        /// </summary>
        [Browsable(false)]
        public string PictureRenderedPath { get; set; }

        [ReadOnly(true)]
        public MachineStatus Status
        {
            get { return _status; }
            private set
            {
                if (_status != value)
                {
                    _status = value;
                    RaisePropertyChanged(() => Status);
                }
            }
        }

        /// <summary>
        /// The machine is complete when its controller drives all its axes, every axis is
        /// complete and every robot passed its simulation.
        /// </summary>
        public void Validate_Machine()
        {
            if (ModelHelper.FindAxesInMachine(this).Count > Controller.NumberOfAxes)
                Status = MachineStatus.Machine_Controller_not_Ok;
            else if (Axes.Any(a => a.Status != AxisStatus.Axis_Ok))
                Status = MachineStatus.Machine_Axes_not_Ok;
            else if (Robots.Any(r => !r.IsRobotOkBySimulation))
                Status = MachineStatus.Machine_Robots_not_Ok;
            else
                Status = MachineStatus.Machine_Ok;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
