namespace Calmerix.Models
{
    using DiagramDesigner.Models;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;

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

        /// <summary>
        /// The model of the robot; the robot takes the limits of the model in the catalogue.
        /// </summary>
        public RobotModel Model
        {
            get { return _model; }
            set
            {
                if (_model != value)
                {
                    _model = value;
                    DataBase.databaseRobotModel limits = DataBase.Catalogue.RobotModels?.FirstOrDefault(x => x.Model == value.ToString());
                    if (limits != null)
                    {
                        VelAngMax = limits.VelAngMax;
                        AccAngMax = limits.AccAngMax;
                        AccMaxTCP = limits.AccMaxTCP;
                        ToolLoad = limits.ToolLoad;
                    }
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
        public DataCartesian_Ss RobotDataCartesianSS
        {
            get { return _dataCartesian; }
            set
            {
                _dataCartesian = value;
                RaisePropertyChanged(() => RobotDataCartesianSS);
            }
        }

        [Browsable(false)]
        public DataInverseCinematic_Ss RobotDataInverseCinematicSS
        {
            get { return _dataInverseCinematic; }
            set
            {
                _dataInverseCinematic = value;
                RaisePropertyChanged(() => RobotDataInverseCinematicSS);
            }
        }

        private DataCartesian_Ss _dataCartesian = new DataCartesian_Ss();
        private DataInverseCinematic_Ss _dataInverseCinematic = new DataInverseCinematic_Ss();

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
        public double Cycle_Time
        {
            get { return _cycleTime; }
            set
            {
                _cycleTime = value;
                RaisePropertyChanged(() => Cycle_Time);
            }
        }

        private double _cycleTime;

        /// <summary>
        /// The path as the simulator's program takes it: the time of each move [ms], in order.
        /// </summary>
        public string PathForSimulator()
        {
            return string.Join(";", RobotArrayListPoints.Select(p => p.PointCycleTime.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// The picture of the robot; every template shows the same one.
        /// </summary>
        public void SelecImageUriRobot()
        {
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.RelativeOrAbsolute);
        }

        #region Result file

        /// <summary>
        /// The fields of a result file, in the order of SecuenciaLecturaDatosSs: the task period
        /// [ms], number of samples and cycle time [s]; then per sample the position X, Y, Z, Rz,
        /// the joint angles M1, M2, M3 and Srot, the point reached and the speed of the tool
        /// centre point, each block after its titles; then End. Fields are separated by ';' or
        /// line ends.
        /// </summary>
        public void LoadResults(string path)
        {
            var cartesian = new DataCartesian_Ss();
            var joints = new DataInverseCinematic_Ss();
            var field = SecuenciaLecturaDatosSs.TitleCPUTaskTime;
            int samples = 0, sample = 0;
            foreach (string token in File.ReadAllText(path).Split(new[] { ';', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (field == SecuenciaLecturaDatosSs.End)
                    break;
                double value = 0;
                if (field.ToString().StartsWith("Value"))
                    value = double.Parse(token, CultureInfo.InvariantCulture);
                switch (field)
                {
                    case SecuenciaLecturaDatosSs.ValueCPUTaskTime: cartesian.CPUTaskTime = joints.CPUTaskTime = value; break;
                    case SecuenciaLecturaDatosSs.ValueNbrOfPoints: cartesian.NbrOfPoints = joints.NbrOfPoints = samples = (int)value; break;
                    case SecuenciaLecturaDatosSs.ValueRobotCycleTime: cartesian.RobotCycleTime = joints.RobotCycleTime = value; break;
                    case SecuenciaLecturaDatosSs.ValueCartPosX: cartesian.ArrayDataCartesianSS.Add(new DataCartesianSsXYZRz { CartesianPosX = value }); break;
                    case SecuenciaLecturaDatosSs.ValueCartPosY: cartesian.ArrayDataCartesianSS[sample].CartesianPosY = value; break;
                    case SecuenciaLecturaDatosSs.ValueCartPosZ: cartesian.ArrayDataCartesianSS[sample].CartesianPosZ = value; break;
                    case SecuenciaLecturaDatosSs.ValueCartPosRz: cartesian.ArrayDataCartesianSS[sample].CartesianPosRz = value; break;
                    case SecuenciaLecturaDatosSs.ValueDegreesM1: joints.ArrayDataSS.Add(new PointTheta123 { RobotTheta1 = value }); break;
                    case SecuenciaLecturaDatosSs.ValueDegreesM2: joints.ArrayDataSS[sample].RobotTheta2 = value; break;
                    case SecuenciaLecturaDatosSs.ValueDegreesM3: joints.ArrayDataSS[sample].RobotTheta3 = value; break;
                    case SecuenciaLecturaDatosSs.ValueDegreesSrot: joints.ArrayDataSS[sample].AngleRz = value; break;
                    case SecuenciaLecturaDatosSs.ValuePointNbrLabel: cartesian.ArrayDataCartesianSS[sample].PointNbrLabel = value; break;
                    case SecuenciaLecturaDatosSs.ValueTcpVelocity: cartesian.ArrayDataCartesianSS[sample].TcpVelocity = value; break;
                }
                field = NextField(field, samples, ref sample);
            }
            if (field != SecuenciaLecturaDatosSs.End)
                throw new InvalidDataException(path);
            RobotDataCartesianSS = cartesian;
            RobotDataInverseCinematicSS = joints;
            Cycle_Time = cartesian.RobotCycleTime;
        }

        /// <summary>
        /// The field after this one: the last value of a sample's block goes back to the block's
        /// first value until every sample is read; a block with no sample is skipped.
        /// </summary>
        private static SecuenciaLecturaDatosSs NextField(SecuenciaLecturaDatosSs field, int samples, ref int sample)
        {
            SecuenciaLecturaDatosSs first;
            switch (field)
            {
                case SecuenciaLecturaDatosSs.ValueCartPosRz: first = SecuenciaLecturaDatosSs.ValueCartPosX; break;
                case SecuenciaLecturaDatosSs.ValueDegreesSrot: first = SecuenciaLecturaDatosSs.ValueDegreesM1; break;
                case SecuenciaLecturaDatosSs.ValuePointNbrLabel: first = SecuenciaLecturaDatosSs.ValuePointNbrLabel; break;
                case SecuenciaLecturaDatosSs.ValueTcpVelocity: first = SecuenciaLecturaDatosSs.ValueTcpVelocity; break;
                default:
                    SecuenciaLecturaDatosSs next = field + 1;
                    bool emptyBlock = samples == 0 && next.ToString().StartsWith("Value") && next > SecuenciaLecturaDatosSs.ValueRobotCycleTime;
                    return emptyBlock ? NextField(next + ValuesOfBlock(next) - 1, samples, ref sample) : next;
            }
            if (++sample < samples)
                return first;
            sample = 0;
            return field + 1;
        }

        private static int ValuesOfBlock(SecuenciaLecturaDatosSs firstValue)
        {
            return firstValue == SecuenciaLecturaDatosSs.ValueCartPosX || firstValue == SecuenciaLecturaDatosSs.ValueDegreesM1 ? 4 : 1;
        }

        /// <summary>
        /// Writes the robot's results in the layout that LoadResults reads.
        /// </summary>
        public void SaveResults(string path)
        {
            DataCartesian_Ss cartesian = RobotDataCartesianSS ?? new DataCartesian_Ss();
            DataInverseCinematic_Ss joints = RobotDataInverseCinematicSS ?? new DataInverseCinematic_Ss();
            int samples = Math.Min(cartesian.ArrayDataCartesianSS.Count, joints.ArrayDataSS.Count);
            var text = new StringBuilder();
            Line(text, "CPUTaskTime", "NbrOfPoints", "RobotCycleTime");
            Line(text, Number(cartesian.CPUTaskTime), Number(samples), Number(cartesian.RobotCycleTime));
            Line(text, "X", "Y", "Z", "Rz");
            foreach (DataCartesianSsXYZRz p in cartesian.ArrayDataCartesianSS.Take(samples))
                Line(text, Number(p.CartesianPosX), Number(p.CartesianPosY), Number(p.CartesianPosZ), Number(p.CartesianPosRz));
            Line(text, "M1", "M2", "M3", "Srot");
            foreach (PointTheta123 p in joints.ArrayDataSS.Take(samples))
                Line(text, Number(p.RobotTheta1), Number(p.RobotTheta2), Number(p.RobotTheta3), Number(p.AngleRz));
            Line(text, "PointNbr");
            foreach (DataCartesianSsXYZRz p in cartesian.ArrayDataCartesianSS.Take(samples))
                Line(text, Number(p.PointNbrLabel));
            Line(text, "TcpVelocity");
            foreach (DataCartesianSsXYZRz p in cartesian.ArrayDataCartesianSS.Take(samples))
                Line(text, Number(p.TcpVelocity));
            Line(text, "End");
            File.WriteAllText(path, text.ToString());
        }

        private static void Line(StringBuilder text, params string[] fields)
        {
            text.AppendLine(string.Join(";", fields));
        }

        private static string Number(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
