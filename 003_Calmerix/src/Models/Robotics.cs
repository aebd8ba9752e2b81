namespace Calmerix.Models
{
    using DiagramDesigner.Models;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// A robot on a machine diagram: its model and template from the catalogue, the points of its
    /// path, and the data that its simulation gives back.
    /// </summary>
    [Serializable]
    public class Robotics : DiagramDesignerItemBase
    {
        private string _name;
        private RobotModel _model;
        private RobotTemplate _template;
        private bool _isRobotOkBySimulation;

        public Robotics()
        {
            _name = "Robot";
            RobotArrayListPoints = new ObservableCollection<PointXYZ>();
            SelecImageUriRobot();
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

        public string Description { get; set; }

        public RobotModel Model
        {
            get { return _model; }
            set
            {
                if (_model != value)
                {
                    _model = value;
                    RaisePropertyChanged(() => Model);
                }
            }
        }

        public RobotTemplate Template
        {
            get { return _template; }
            set
            {
                if (_template != value)
                {
                    _template = value;
                    SelecImageUriRobot();
                    RaisePropertyChanged(() => Template);
                }
            }
        }

        [Browsable(false)]
        public Uri ImageUri { get; set; }

        /// <summary>
        /// The limits of the robot's model: speed and acceleration of its joints [deg/s, deg/s²]
        /// and acceleration of its tool centre point [mm/s²], with the load of its tool [kg].
        /// </summary>
        public double VelAngMax { get; set; }

        public double AccAngMax { get; set; }

        public double AccMaxTCP { get; set; }

        public double ToolLoad { get; set; }

        [Browsable(false)]
        public ObservableCollection<PointXYZ> RobotArrayListPoints { get; private set; }

        [Browsable(false)]
        public DataCartesian_Ss RobotDataCartesianSS { get; set; }

        [Browsable(false)]
        public DataInverseCinematic_Ss RobotDataInverseCinematicSS { get; set; }

        /// <summary>
        /// Whether the last simulation ran the path to its end without error.
        /// </summary>
        [ReadOnly(true)]
        public bool IsRobotOkBySimulation
        {
            get { return _isRobotOkBySimulation; }
            set
            {
                if (_isRobotOkBySimulation != value)
                {
                    _isRobotOkBySimulation = value;
                    RaisePropertyChanged(() => IsRobotOkBySimulation);
                }
            }
        }

        /// <summary>
        /// The time of one cycle of the path [s].
        /// </summary>
        [ReadOnly(true)]
        public double Cycle_Time { get; set; }

        /// <summary>
        /// The picture of the robot; every template shows the same one.
        /// </summary>
        public void SelecImageUriRobot()
        {
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.RelativeOrAbsolute);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
