/*
 * Builds the report data for one machine and renders its charts as PNG files in the TEMP folder,
 * all from the constructor. The constructor copies header values from the Machine, walks the axes
 * without partners and then the grouped axes, and gives each healthy axis a running number. It
 * exports four motor charts for that axis and adds an AxisReport under the same number. Robots
 * with both sample sets get ten PNG charts and a RobotReport each; any other axis or robot only
 * raises a warning box. Accessories from all axis reports are then merged by model into one
 * machine-wide list, and the IsChecked setter pushes its value down to the axis and robot reports.
 */
using Calmerix.Models;
using Calmerix.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using Xceed.Wpf.Toolkit;
using Calmerix.Reports;
using Calmerix.AxisElements;
using Calmerix.DataBase;
using System.Collections.ObjectModel;
using DiagramDesigner.Models;
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using OxyPlot.Wpf;
using Axis = Calmerix.Models.Axis;
using LinearAxis = OxyPlot.Axes.LinearAxis;
using LineSeries = OxyPlot.Series.LineSeries;
using TickStyle = OxyPlot.Axes.TickStyle;
using OxyPlot.Legends;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Calmerix.Reports
{
    /// <summary>
    /// Report data and chart images for one machine.
    /// </summary>
    public class MachineReport : NotificationObject
    {
        #region Fields

        /// <summary>
        /// Header values are copied from the Machine once, in the constructor; the setters below
        /// only change these copies and raise notifications, and never write back to the machine.
        /// </summary>
        private string _name;
        private string _machineImagePath;
        private string _controllerName;
        private string _controllerType;
        private string _controllerSupply;
        /// <summary>
        /// Machine index given by the caller; it is passed to every AxisReport and RobotReport and
        /// forms the "Machine{n}" part of every temp image name this instance writes.
        /// </summary>
        private int _machineNumber;
        private Machine _machine;
        /// <summary>
        /// Running axis number shared by both axis loops, so grouped axes continue the count after
        /// the individual ones; each value names that axis's chart files and is passed to its
        /// AxisReport.
        /// </summary>
        private int axisN;
        /// <summary>
        /// Running robot number, raised only for robots whose charts are generated, so skipped
        /// robots leave no gap in the numbering.
        /// </summary>
        private int robotN;

        /// <summary>
        /// Filled by the constructor in the order the axes are numbered; the accessory merge at the
        /// end of the constructor reads this list, so it must be complete by then.
        /// </summary>
        private List<AxisReport> _axesReport = new List<AxisReport>();

        /// <summary>
        /// One entry for each robot that had both cartesian and inverse kinematic sample data.
        /// </summary>
        private List<RobotReport> _robotsReport = new List<RobotReport>();

        /// <summary>
        /// Accessories merged across all axes of this machine: one entry per distinct Model, with
        /// Quantity summed over the axes.
        /// </summary>
        private List<AccessoryReport> _accessoriesMachineReport = new List<AccessoryReport>();

        /// <summary>
        /// Scratch holder for the members of the group being processed; it is replaced with the
        /// collection returned by FindAxesInGroup for every grouped axis.
        /// </summary>
        private ObservableCollection<Axis> AxesInGroup = new ObservableCollection<Axis>();

        private bool _isChecked;
        #endregion

        #region Constructors
        /// <summary>
        /// All work is done here: building the report lists and writing every PNG happen as a side
        /// effect of construction, and warning dialogs may open while it runs. The machine must
        /// have a Controller with Model and Supply set, or the header reads throw before any axis
        /// is handled.
        /// </summary>
        public MachineReport(Machine machine,int machineNumber)
        {
            // The machine reference is kept for the lifetime of the report, though after
            // construction the values shown come from the copied fields.
            _machine = machine;
            _name = _machine.Name;
            _controllerName = _machine.Controller.Name;
            _controllerType = _machine.Controller.Model.Model;
            // Supply is stored as its ToString text, so the report shows whatever text that type
            // or enum gives rather than a number that could be formatted again.
            _controllerSupply = _machine.Controller.Supply.ToString();
            _machineNumber = machineNumber;
            // Path to an image that was rendered beforehand; it is only copied here, and the
            // MachineImagePath getter turns null into an empty string.
            _machineImagePath = _machine.PictureRenderedPath;

            // Axis numbering restarts at zero for every machine, so file names differ between
            // machines only through the machine number.
            axisN = 0;
            //Print individual axis
            foreach (Axis axis in _machine.Axes.Where(x=> x.Others_Axis.Count==0).ToList())
            {
                // Only axes in the Axis_Ok state get charts and a report entry; every other status
                // produces a warning and the axis is left out of AxesReport and its accessories.
                if (axis.Status==AxisStatus.Axis_Ok)
                {
                    axisN++;
                    // Picks the first item whose direct base type is Motor; a type that derives
                    // from Motor through a further class would not match. First throws if the axis
                    // has no such item.
                    var motor = axis.Items.First(c => c.GetType().BaseType == typeof(Motor)) as ElementsBase;
                    var mModel = axis.SelectedMotor;
                    // Charts are written before the AxisReport is created, and both get the same
                    // machine and axis numbers, so the report entry and its image files share one
                    // numbering.
                    GenerateAxisPNG(motor, mModel, machineNumber,axisN);
                    AxesReport.Add(new AxisReport(axis, _machineNumber,axisN));
                }
                else
                {
                    // The enum member name picks the localized message: a status member named S is
                    // looked up under the resource key "AxisStatus_S".
                    string name = Enum.GetName(axis.Status.GetType(), axis.Status);
                    string file = "Calmerix.Properties.Strings";
                    // A new ResourceManager is built over the Strings resources of the assembly
                    // that holds Strings, so the lookup uses the current UI culture like the
                    // Strings properties do.
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(file, typeof(Strings).Assembly);
                    string display = rm.GetString("AxisStatus_" + name);

                    // If the resource key is missing or blank, the raw enum member name is shown
                    // instead, so a newly added status still produces a readable warning.
                    string error = string.IsNullOrWhiteSpace(display) ? name : display;

                    // The OK button caption is set and the manager is registered only around this
                    // one dialog, then unregistered straight after, so other message boxes in the
                    // program are left unchanged.
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    // The dialog is modal, so the constructor, and with it the report build, stops
                    // until the user dismisses each warning.
                    MessageBox.Show(axis.Name + ": " + error, Strings.Error_Print, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    MessageBoxManager.Unregister();
                }
            }

            //Print group axis
            foreach (Axis axis in _machine.Axes.Where(x => x.Others_Axis.Count != 0).ToList())
            {
                // Only axes with partners reach this loop; for a healthy one the whole group is
                // fetched and each member is charted and reported under its own consecutive
                // number.
                if (axis.Status == AxisStatus.Axis_Ok)
                {
                    // The collection is emptied and then replaced by the one FindAxesInGroup
                    // returns, so members of an earlier group never carry over into this one.
                    AxesInGroup.Clear();
                    AxesInGroup = ModelHelper.FindAxesInGroup(axis);
                    foreach (Axis groupAxis in AxesInGroup)
                    {
                        // Numbering continues from the individual-axis loop; with three individual
                        // axes, the first group member becomes axis 4 and writes files named
                        // Machine{n}Axis4….
                        axisN++;
                        // Same motor lookup as for individual axes, applied to the group member
                        // rather than to the axis that led to the group.
                        var motor = groupAxis.Items.First(c => c.GetType().BaseType == typeof(Motor)) as ElementsBase;
                        var mModel = groupAxis.SelectedMotor;
                        GenerateAxisPNG(motor, mModel, machineNumber,axisN);
                        AxesReport.Add(new AxisReport(groupAxis, _machineNumber,axisN));
                    }
                }
                else
                {
                    // The warning names the axis that led to the group, not each member, and none
                    // of the group's members are added to the report.
                    string name = Enum.GetName(axis.Status.GetType(), axis.Status);
                    string file = "Calmerix.Properties.Strings";
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(file, typeof(Strings).Assembly);
                    string display = rm.GetString("AxisStatus_" + name);

                    string error = string.IsNullOrWhiteSpace(display) ? name : display;

                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    MessageBox.Show(axis.Name + ": " + error, Strings.Error_Print, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    MessageBoxManager.Unregister();
                }
            }
            // Robots are numbered separately from axes, starting again at zero for each machine.
            robotN = 0;
            foreach (Robotics robot in _machine.Robots)
            {
                // Both the cartesian and the inverse kinematic sample sets are needed, since
                // GenerateRobotPNG reads both of them without null checks.
                if (robot.RobotDataCartesianSS!=null && robot.RobotDataInverseCinematicSS != null)
                {
                    robotN++;
                    GenerateRobotPNG(robot, machineNumber,robotN);
                    RobotsReport.Add(new RobotReport(robot, _machineNumber,robotN));
                }
                else
                {
                    // The warning for a robot without data shows only the robot's name as its
                    // text, with the localized print error as caption.
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    MessageBox.Show(robot.Name,Strings.Error_Print, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    MessageBoxManager.Unregister();
                }

            }

            // The merge runs after all axes and robots have been handled, so it covers every
            // accessory of every reported axis, whether individual or grouped.
            foreach (AxisReport axisReport in AxesReport)
            {
                foreach (AccessoryReport accessoryReport in axisReport.AccessoriesReport)
                {
                    // The merged list holds a clone, so adding quantities to it never changes the
                    // Quantity held in the axis's own AccessoryReport.
                    AccessoryReport accessory = ModelHelper.DeepClone(accessoryReport);
                    // Entries are matched by Model alone: two accessories with the same model but
                    // other differing fields count as one line, keeping the first one's other
                    // values.
                    if (AccessoriesMachineReport.Any(x => x.Model == accessory.Model) != true)
                    {
                        AccessoriesMachineReport.Add(accessory);
                    }
                    else
                    {
                        // Worked example: model A with quantity 2 on axis 1 and 3 on axis 2 gives
                        // one entry for A, a clone of the axis 1 entry, whose Quantity becomes 5.
                        AccessoriesMachineReport.First(x => x.Model == accessory.Model).Quantity += accessoryReport.Quantity;
                    }
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Never returns null: a null name is replaced by an empty string on first read and kept,
        /// so bindings always get a string.
        /// </summary>
        public string Name
        {
            get
            {
                // The replacement happens inside the getter and raises no notification, since the
                // bound value was already shown as empty.
                if (_name == null)
                {
                    _name = "";
                }
                return _name;
            }
            set
            {
                // Setting this changes only the report's copy; the Machine keeps its own name.
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }
        public string ControllerName
        {
            get
            {
                return _controllerName;
            }
            set
            {
                _controllerName = value;
                RaisePropertyChanged(() => ControllerName);
            }
        }
        public string ControllerType
        {
            get
            {
                return _controllerType;
            }
            set
            {
                _controllerType = value;
                RaisePropertyChanged(() => ControllerType);
            }
        }
        public string ControllerSupply
        {
            get
            {
                return _controllerSupply;
            }
            set
            {
                _controllerSupply = value;
                RaisePropertyChanged(() => ControllerSupply);
            }
        }
        /// <summary>
        /// Changing the number after construction does not rename the PNG files already written
        /// under the old number, nor does it update the child reports, which received the number
        /// when they were built.
        /// </summary>
        public int MachineNumber
        {
            get
            {
                return _machineNumber;
            }
            set
            {
                _machineNumber = value;
                RaisePropertyChanged(() => MachineNumber);
            }
        }
        /// <summary>
        /// Like Name, never returns null; a machine without a rendered picture yields an empty
        /// path.
        /// </summary>
        public string MachineImagePath
        {
            get
            {
                if (_machineImagePath == null)
                {
                    _machineImagePath = "";
                }
                return _machineImagePath;
            }
            set
            {
                _machineImagePath = value;
                RaisePropertyChanged(() => MachineImagePath);
            }
        }
        /// <summary>
        /// Read-only reference to the internal list; callers can still add or remove entries, and
        /// the accessory merge only reflects what the list held at construction time.
        /// </summary>
        public List<AxisReport> AxesReport
        {
            get
            {
                return _axesReport;
            }
        }

        public List<RobotReport> RobotsReport
        {
            get
            {
                return _robotsReport;
            }
        }
        /// <summary>
        /// Filled once in the constructor; it is not rebuilt if AxesReport changes afterwards.
        /// </summary>
        public List<AccessoryReport> AccessoriesMachineReport
        {
            get
            {
                return _accessoriesMachineReport;
            }
        }

        /// <summary>
        /// Setting this cascades the same value to every axis and robot report, so checking a
        /// machine selects or clears all its children at once.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                // Children are updated before this object's own notification is raised, so
                // listeners that react to the machine change already see the new child states.
                foreach (var a in AxesReport)
                {
                    a.IsChecked = _isChecked;
                }

                foreach (var a in RobotsReport)
                {
                    a.IsChecked = _isChecked;
                }

                RaisePropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        /// These label properties give bindings the localized captions; each read returns the
        /// Strings value for the current culture, and there are no setters.
        /// </summary>
        public string ControllerLabel
        {
            get
            {
                return Strings.Rep_ControllerLabel;
            }
        }

        public string ControllerNameLabel
        {
            get
            {
                return Strings.Rep_ControllerNameLabel;
            }
        }

        public string ControllerModelLabel
        {
            get
            {
                return Strings.Rep_ControllerModelLabel;
            }
        }

        public string ControllerSupplyLabel
        {
            get
            {
                return Strings.Rep_ControllerSupplyLabel;
            }
        }

        public string MachineLabel
        {
            get
            {
                return Strings.Rep_Machine;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes four PNG charts for one axis into the TEMP folder: speed, torque and power over
        /// time, and a torque-speed chart with the motor's peak and continuous envelopes. The
        /// profile comes from the motor element's OutProfile, whose Time, Speed, Torque and Power
        /// lists are indexed together and must be at least as long as Time. A null motor model only
        /// drops the envelopes, while a null motor element fails at once.
        /// </summary>
        private void GenerateAxisPNG(ElementsBase motor, DataBase.databaseMotorCommon motormodel, int numM, int numA)
        {
            var Axis = motor as ElementsBase;
            var motorModel = motormodel as databaseMotorCommon;
            // File base name, for example %TEMP%\Machine1Axis2, to which the chart suffix is
            // appended, giving %TEMP%\Machine1Axis2Speed.png; running the report again overwrites
            // the same files.
            string tempPath = System.Environment.GetEnvironmentVariable("TEMP") + "\\Machine" + numM.ToString() + "Axis" + numA;
            List<DataPoint> speedPoints = new List<DataPoint>();
            List<DataPoint> torquePoints = new List<DataPoint>();
            List<DataPoint> powerPoints = new List<DataPoint>();
            List<DataPoint> mnPoints = new List<DataPoint>();

            List<DataPoint> motorMomenPoints = new List<DataPoint>();
            List<DataPoint> motorContinPoints = new List<DataPoint>();

            // Rotary and linear motors differ in the units for converting speed and torque and in
            // the shape of the envelope; the same check picks the axis titles further down.
            if (ModelHelper.IsRotary(Axis as Motor))
            {

                for (int i = 0; i < Axis.OutProfile.Time.Count; i++)
                {
                    // Speed and torque are converted to the user's display units for the time
                    // charts, while power is plotted as stored, which matches the fixed "[W]"
                    // title of the power chart.
                    speedPoints.Add(new DataPoint(Axis.OutProfile.Time[i], UnitsConverter.ConvertUnits(Axis.OutProfile.Speed[i], UnitsTypes.MotorSpeed)));

                    torquePoints.Add(new DataPoint(Axis.OutProfile.Time[i], UnitsConverter.ConvertUnits(Axis.OutProfile.Torque[i], UnitsTypes.MotorTorque)));

                    powerPoints.Add(new DataPoint(Axis.OutProfile.Time[i], Axis.OutProfile.Power[i]));

                    // Speed times 30/π turns radians per second into revolutions per minute, for
                    // example 10 rad/s × 30/π ≈ 95.5 r/min, which matches the "[r/min]" title;
                    // torque is not converted on this chart.
                    mnPoints.Add(new DataPoint(Axis.OutProfile.Speed[i] * 30 / Math.PI, Axis.OutProfile.Torque[i]));

                    // The peak envelope is a closed outline through all four quadrants: flat at
                    // MaxTorque up to Mn1Speed, falling to Mn2Torque at MaxSpeed, mirrored for
                    // negative torque and negative speed, ending back at its start point (0,
                    // MaxTorque).
                    if (motorModel != null)
                    {
                        motorMomenPoints.Add(new DataPoint(0, motorModel.MaxTorque));
                        motorMomenPoints.Add(new DataPoint(motorModel.Mn1Speed, motorModel.MaxTorque));
                        motorMomenPoints.Add(new DataPoint(motorModel.MaxSpeed, motorModel.Mn2Torque));
                        motorMomenPoints.Add(new DataPoint(motorModel.MaxSpeed, -motorModel.Mn2Torque));
                        motorMomenPoints.Add(new DataPoint(motorModel.Mn1Speed, -motorModel.MaxTorque));
                        motorMomenPoints.Add(new DataPoint(-motorModel.Mn1Speed, -motorModel.MaxTorque));
                        motorMomenPoints.Add(new DataPoint(-motorModel.MaxSpeed, -motorModel.Mn2Torque));
                        motorMomenPoints.Add(new DataPoint(-motorModel.MaxSpeed, motorModel.Mn2Torque));
                        motorMomenPoints.Add(new DataPoint(-motorModel.Mn1Speed, motorModel.MaxTorque));
                        motorMomenPoints.Add(new DataPoint(0, motorModel.MaxTorque));

                        // The continuous envelope follows the same pattern with RatedTorque up to
                        // RatedSpeed, falling to Mn3Torque at MaxSpeed, mirrored in the same order
                        // so the line closes at (0, RatedTorque).
                        motorContinPoints.Add(new DataPoint(0, motorModel.RatedTorque));
                        motorContinPoints.Add(new DataPoint(motorModel.RatedSpeed, motorModel.RatedTorque));
                        motorContinPoints.Add(new DataPoint(motorModel.MaxSpeed, motorModel.Mn3Torque));
                        motorContinPoints.Add(new DataPoint(motorModel.MaxSpeed, -motorModel.Mn3Torque));
                        motorContinPoints.Add(new DataPoint(motorModel.RatedSpeed, -motorModel.RatedTorque));
                        motorContinPoints.Add(new DataPoint(-motorModel.RatedSpeed, -motorModel.RatedTorque));
                        motorContinPoints.Add(new DataPoint(-motorModel.MaxSpeed, -motorModel.Mn3Torque));
                        motorContinPoints.Add(new DataPoint(-motorModel.MaxSpeed, motorModel.Mn3Torque));
                        motorContinPoints.Add(new DataPoint(-motorModel.RatedSpeed, motorModel.RatedTorque));
                        motorContinPoints.Add(new DataPoint(0, motorModel.RatedTorque));
                    }
                }
            }
            else
            {
                // Linear motors use the linear speed and force units for the time charts, and the
                // torque-speed chart takes speed straight from the profile with no r/min
                // conversion, shown as "[m/s]".
                for (int i = 0; i < Axis.OutProfile.Time.Count; i++)
                {
                    speedPoints.Add(new DataPoint(Axis.OutProfile.Time[i], UnitsConverter.ConvertUnits(Axis.OutProfile.Speed[i], UnitsTypes.MotorSpeedLinear)));

                    torquePoints.Add(new DataPoint(Axis.OutProfile.Time[i], UnitsConverter.ConvertUnits(Axis.OutProfile.Torque[i], UnitsTypes.MotorTorueLinear)));

                    powerPoints.Add(new DataPoint(Axis.OutProfile.Time[i], Axis.OutProfile.Power[i]));

                    // On this branch both coordinates of the operating point are raw profile
                    // values, so the chart stays in the base units named by its "[m/s]" and "[N]"
                    // titles.
                    mnPoints.Add(new DataPoint(Axis.OutProfile.Speed[i], Axis.OutProfile.Torque[i]));

                    // As on rotary motors, the envelopes are drawn only when a motor model is
                    // selected.
                    if (motorModel == null)
                        continue;

                    // For linear motors the peak envelope is a plain rectangle: ±MaxTorque across
                    // ±MaxSpeed, with no falling corner, closed at (0, MaxTorque).
                    motorMomenPoints.Add(new DataPoint(0, motorModel.MaxTorque));
                    motorMomenPoints.Add(new DataPoint(motorModel.MaxSpeed, motorModel.MaxTorque));
                    motorMomenPoints.Add(new DataPoint(motorModel.MaxSpeed, -motorModel.MaxTorque));
                    motorMomenPoints.Add(new DataPoint(-motorModel.MaxSpeed, -motorModel.MaxTorque));
                    motorMomenPoints.Add(new DataPoint(-motorModel.MaxSpeed, motorModel.MaxTorque));
                    motorMomenPoints.Add(new DataPoint(0, motorModel.MaxTorque));

                    // The continuous envelope is the same rectangle at ±RatedTorque, so on this
                    // chart it always lies inside the peak rectangle when RatedTorque ≤ MaxTorque.
                    motorContinPoints.Add(new DataPoint(0, motorModel.RatedTorque));
                    motorContinPoints.Add(new DataPoint(motorModel.MaxSpeed, motorModel.RatedTorque));
                    motorContinPoints.Add(new DataPoint(motorModel.MaxSpeed, -motorModel.RatedTorque));
                    motorContinPoints.Add(new DataPoint(-motorModel.MaxSpeed, -motorModel.RatedTorque));
                    motorContinPoints.Add(new DataPoint(-motorModel.MaxSpeed, motorModel.RatedTorque));
                    motorContinPoints.Add(new DataPoint(0, motorModel.RatedTorque));
                }
            }

            // Each chart gets a fresh PlotModel with its own axes; an OxyPlot axis instance
            // belongs to one model, which is why every chart builds new axis objects.
            var plot = new PlotModel();
            plot.Title = Strings.Rep_ProfileMotorLabel + " " + Strings.Rep_MotorSpeed;
            plot.TitleFontSize = 18;
            plot.TitleFontWeight = 100;
            var xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.None;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            // IntervalLength is the target pixel gap between major ticks, so on the 500×250 image
            // the time axis shows about a dozen ticks and the value axis about ten.
            xAxis.IntervalLength = 40;
            xAxis.FontSize = 14;
            xAxis.FontWeight = 100;
            // The "0.####" format prints at most four decimals and drops trailing zeros, so 0.5
            // reads as 0.5 and 0.123456 as 0.1235.
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_Time;
            xAxis.TitleFontSize = 16;
            plot.Axes.Add(xAxis);
            var yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.None;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 14;
            yAxis1.FontWeight = 100;
            yAxis1.StringFormat = "0.####";
            // The value axis title is the unit symbol of the units used to convert the points
            // above, so the label and the data always follow the same unit setting.
            yAxis1.Title = ModelHelper.IsRotary(Axis as Motor) ? UnitsConverter.GetUnitSymbol(UnitsTypes.MotorSpeed) : UnitsConverter.GetUnitSymbol(UnitsTypes.MotorSpeedLinear);
            yAxis1.TitleFontSize = 16;
            yAxis1.AxisTitleDistance = 20;
            plot.Axes.Add(yAxis1);
            var line = new LineSeries();
            foreach (DataPoint data in speedPoints)
                line.Points.Add(data);
            plot.Series.Add(line);

            // Exported at 500×250 pixels, 96 dpi, with a transparent background, so the image
            // takes on the colour of the page it is placed on.
            PngExporter.Export(plot, tempPath + "Speed.png", 500, 250, OxyColors.Transparent, 96);

            // The torque chart repeats the speed chart's layout, changing only the title, the unit
            // symbol and the data.
            plot = new PlotModel();
            plot.Title = Strings.Rep_ProfileMotorLabel + " " + Strings.Rep_MotorTorque;
            plot.TitleFontSize = 18;
            plot.TitleFontWeight = 100;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.None;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 40;
            xAxis.FontSize = 14;
            xAxis.FontWeight = 100;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_Time;
            xAxis.TitleFontSize = 16;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.None;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 14;
            yAxis1.FontWeight = 100;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = ModelHelper.IsRotary(Axis as Motor) ? UnitsConverter.GetUnitSymbol(UnitsTypes.MotorTorque) : UnitsConverter.GetUnitSymbol(UnitsTypes.MotorTorueLinear);
            yAxis1.TitleFontSize = 16;
            yAxis1.AxisTitleDistance = 20;
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in torquePoints)
                line.Points.Add(data);
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "Torque.png", 500, 250, OxyColors.Transparent, 96);

            // Power is neither converted nor checked for rotary or linear, so the title is a fixed
            // watt label.
            plot = new PlotModel();
            plot.Title = Strings.Rep_ProfileMotorLabel + " " + Strings.Rep_MotorPower;
            plot.TitleFontSize = 18;
            plot.TitleFontWeight = 100;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.None;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 40;
            xAxis.FontSize = 14;
            xAxis.FontWeight = 100;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_Time;
            xAxis.TitleFontSize = 16;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.None;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 14;
            yAxis1.FontWeight = 100;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = "[W]";
            yAxis1.TitleFontSize = 16;
            yAxis1.AxisTitleDistance = 20;
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in powerPoints)
                line.Points.Add(data);
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "Power.png", 500, 250, OxyColors.Transparent, 96);

            // The torque-speed chart plots the operating points against the two envelopes; points
            // lying outside an outline show where the profile goes past that motor limit.
            plot = new PlotModel();
            plot.Title = Strings.Rep_ProfileMotorLabel + " " + Strings.Rep_MotorMn;
            plot.TitleFontSize = 18;
            plot.TitleFontWeight = 100;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.None;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 40;
            xAxis.FontSize = 14;
            xAxis.FontWeight = 100;
            xAxis.StringFormat = "0.####";
            // The titles here are fixed strings rather than converted unit symbols, since this
            // chart's data is in r/min or base units regardless of the display unit setting.
            xAxis.Title = ModelHelper.IsRotary(Axis as Motor) ? "[r/min]" : "[m/s]"; ;
            xAxis.TitleFontSize = 16;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.None;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 14;
            yAxis1.FontWeight = 100;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = ModelHelper.IsRotary(Axis as Motor) ? "[N·m]" : "[N]";
            yAxis1.TitleFontSize = 16;
            plot.Axes.Add(yAxis1);
            // This is the only axis chart with a legend, placed outside on the right, because it
            // is the only one with more than one series.
            plot.Legends.Add(new Legend { LegendPlacement = LegendPlacement.Outside,
            LegendPosition = LegendPosition.RightMiddle,
            LegendFontWeight = 100,
            LegendFontSize = 14 });
            // Set after the legend is added, but still before export, so the title spacing matches
            // the other charts.
            yAxis1.AxisTitleDistance = 20;
            line = new LineSeries();
            foreach (DataPoint data in mnPoints)
                line.Points.Add(data);
            // Series order sets the default colours: the motor's operating points come first, then
            // the peak outline, then the continuous outline.
            line.Title = Strings.Rep_MotorApp;
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in motorMomenPoints)
                line.Points.Add(data);
            line.Title = Strings.Rep_MotorMomen;
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in motorContinPoints)
                line.Points.Add(data);
            line.Title = Strings.Rep_MotorContin;
            plot.Series.Add(line);

            // If no motor model was selected, the two envelope series are empty and only the
            // operating points appear in this image.
            PngExporter.Export(plot, tempPath + "MnGraph.png", 500, 250, OxyColors.Transparent, 96);
        }

        /// <summary>
        /// Writes ten PNG charts for one robot: cartesian position, velocity and acceleration of X,
        /// Y and Z and of Rz, and the same for joints 1 to 3 and the fourth joint angle. Velocity
        /// and acceleration are not read from the data but derived by differencing neighbouring
        /// samples over the controller task time. Load-based limit curves are added to the TCP and
        /// joint velocity and acceleration charts. The caller must make sure both sample sets are
        /// not null.
        /// </summary>
        private void GenerateRobotPNG(Robotics robot, int numM, int numR)
        {
            var Robot = robot as Robotics;
            // File base name such as %TEMP%\Machine1Robot2, to which each chart suffix is
            // appended, for example %TEMP%\Machine1Robot2PositionRob.png.
            string tempPath = System.Environment.GetEnvironmentVariable("TEMP") + "\\Machine" + numM.ToString() + "Robot" + numR;
            // These working values are shared by the cartesian and the joint loops, so whatever a
            // loop leaves in them is what the next loop starts with.
            double vel1 = 0;
            double vel2 = 0;
            double vel3 = 0;
            double velRz = 0;

            double accel1 = 0;
            double accel2 = 0;
            double accel3 = 0;
            double accelRz = 0;

            double maxVelAxi = 0;


            // One list per plotted series; the x value of every point is the sample index, not a
            // time in seconds.
            List<DataPoint> xPointsPosRob = new List<DataPoint>();
            List<DataPoint> yPointsPosRob = new List<DataPoint>();
            List<DataPoint> zPointsPosRob = new List<DataPoint>();
            List<DataPoint> RzPointsPosRob = new List<DataPoint>();

            List<DataPoint> xPointsVelRob = new List<DataPoint>();
            List<DataPoint> yPointsVelRob = new List<DataPoint>();
            List<DataPoint> zPointsVelRob = new List<DataPoint>();
            List<DataPoint> RzPointsVelRob = new List<DataPoint>();

            List<DataPoint> xPointsAccRob = new List<DataPoint>();
            List<DataPoint> yPointsAccRob = new List<DataPoint>();
            List<DataPoint> zPointsAccRob = new List<DataPoint>();
            List<DataPoint> RzPointsAccRob = new List<DataPoint>();

            List<DataPoint> axis1PointsPosAx = new List<DataPoint>();
            List<DataPoint> axis2PointsPosAx = new List<DataPoint>();
            List<DataPoint> axis3PointsPosAx = new List<DataPoint>();
            List<DataPoint> axis4PointsPosAx = new List<DataPoint>();

            List<DataPoint> axis1PointsVelAx = new List<DataPoint>();
            List<DataPoint> axis2PointsVelAx = new List<DataPoint>();
            List<DataPoint> axis3PointsVelAx = new List<DataPoint>();
            List<DataPoint> axis4PointsVelAx = new List<DataPoint>();

            List<DataPoint> maxVelAx = new List<DataPoint>();

            List<DataPoint> axis1PointsAccAx = new List<DataPoint>();
            List<DataPoint> axis2PointsAccAx = new List<DataPoint>();
            List<DataPoint> axis3PointsAccAx = new List<DataPoint>();
            List<DataPoint> axis4PointsAccAx = new List<DataPoint>();

            List<DataPoint> maxAccAx = new List<DataPoint>();
            List<DataPoint> limitVelAx = new List<DataPoint>();
            List<DataPoint> limitAccAx = new List<DataPoint>();

            // NbrOfPoints sets how many samples are read, so ArrayDataCartesianSS must hold at
            // least that many entries.
            for (int i = 0; i < Robot.RobotDataCartesianSS.NbrOfPoints; i++)
            {
                xPointsPosRob.Add(new DataPoint(i, Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosX));
                yPointsPosRob.Add(new DataPoint(i, Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosY));
                zPointsPosRob.Add(new DataPoint(i, Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosZ));
                RzPointsPosRob.Add(new DataPoint(i, Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosRz));

                // The velocity variables start at zero, so the first two cartesian samples plot
                // zero velocity.
                if (i > 1)
                {
                    // Each takes the current sample minus the previous one.
                    vel1 = (Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosX - Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i - 1].CartesianPosX) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);
                    vel2 = (Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosY - Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i - 1].CartesianPosY) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);
                    vel3 = (Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosZ - Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i - 1].CartesianPosZ) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);
                    velRz = (Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].CartesianPosRz - Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i - 1].CartesianPosRz) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);
                }

                // Points are added for every sample, including those before differencing begins,
                // so each velocity list has exactly NbrOfPoints entries and matches the index used
                // by the acceleration loop.
                xPointsVelRob.Add(new DataPoint(i, vel1));
                yPointsVelRob.Add(new DataPoint(i, vel2));
                zPointsVelRob.Add(new DataPoint(i, vel3));
                RzPointsVelRob.Add(new DataPoint(i, velRz));
            }

            // Starting at 1 gives each acceleration list one point fewer than the velocity list,
            // with x values from 1 up; a robot with a single sample gets empty acceleration
            // charts.
            for (int i = 1; i < Robot.RobotDataCartesianSS.NbrOfPoints; i++)
            {
                // Acceleration is the difference between neighbouring velocities over the task
                // time in seconds, current minus previous, as for velocity.
                accel1 = (xPointsVelRob[i].Y - xPointsVelRob[i - 1].Y) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);
                accel2 = (yPointsVelRob[i].Y - yPointsVelRob[i - 1].Y) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);
                accel3 = (zPointsVelRob[i].Y - zPointsVelRob[i - 1].Y) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);
                accelRz = (RzPointsVelRob[i].Y - RzPointsVelRob[i - 1].Y) / (Robot.RobotDataCartesianSS.CPUTaskTime * 0.001);

                xPointsAccRob.Add(new DataPoint(i, accel1 * 100));
                yPointsAccRob.Add(new DataPoint(i, accel2 * 100));
                zPointsAccRob.Add(new DataPoint(i, accel3 * 100));
                RzPointsAccRob.Add(new DataPoint(i, accelRz));
            }

            // The joint samples are counted by their own NbrOfPoints, which may differ from the
            // cartesian count.
            for (int i = 0; i < Robot.RobotDataInverseCinematicSS.NbrOfPoints; i++)
            {
                axis1PointsPosAx.Add(new DataPoint(i, Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].RobotTheta1));
                axis2PointsPosAx.Add(new DataPoint(i, Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].RobotTheta2));
                axis3PointsPosAx.Add(new DataPoint(i, Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].RobotTheta3));
                axis4PointsPosAx.Add(new DataPoint(i, Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].AngleRz));

                // Same differencing rule as the cartesian loop, applied to the three joint angles
                // and AngleRz with the inverse kinematic set's own task time.
                if (i > 1)
                {
                    vel1 = (Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].RobotTheta1 - Robot.RobotDataInverseCinematicSS.ArrayDataSS[i - 1].RobotTheta1) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);
                    vel2 = (Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].RobotTheta2 - Robot.RobotDataInverseCinematicSS.ArrayDataSS[i - 1].RobotTheta2) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);
                    vel3 = (Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].RobotTheta3 - Robot.RobotDataInverseCinematicSS.ArrayDataSS[i - 1].RobotTheta3) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);
                    velRz = (Robot.RobotDataInverseCinematicSS.ArrayDataSS[i].AngleRz - Robot.RobotDataInverseCinematicSS.ArrayDataSS[i - 1].AngleRz) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);
                }

                axis1PointsVelAx.Add(new DataPoint(i, vel1));
                axis2PointsVelAx.Add(new DataPoint(i, vel2));
                axis3PointsVelAx.Add(new DataPoint(i, vel3));
                axis4PointsVelAx.Add(new DataPoint(i, velRz));

                if (maxVelAxi < vel1)
                {
                    maxVelAxi = vel1;
                }
            }

            // Joint accelerations are differenced from the joint velocity lists in the same way as
            // the cartesian ones, one point fewer than the velocity list.
            for (int i = 1; i < Robot.RobotDataInverseCinematicSS.NbrOfPoints; i++)
            {
                accel1 = (axis1PointsVelAx[i].Y - axis1PointsVelAx[i - 1].Y) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);
                accel2 = (axis2PointsVelAx[i].Y - axis2PointsVelAx[i - 1].Y) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);
                accel3 = (axis3PointsVelAx[i].Y - axis3PointsVelAx[i - 1].Y) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);
                accelRz = (axis4PointsVelAx[i].Y - axis4PointsVelAx[i - 1].Y) / (Robot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001);

                axis1PointsAccAx.Add(new DataPoint(i, accel1));
                axis2PointsAccAx.Add(new DataPoint(i, accel2));
                axis3PointsAccAx.Add(new DataPoint(i, accel3));
                axis4PointsAccAx.Add(new DataPoint(i, accelRz));
            }

            //Load Robot
            double[] pointLoad = new double[Math.Max(15, Robot.RobotArrayListPoints.Count)];
            // Only the three point types with a Load field fill this array, in list order, so an
            // entry's index is its position among load-carrying points, not among all points.
            int nPointLoad = 0;

            // The array holds at least 15 entries and at least one per listed point; entries that
            // no point fills stay at zero load.
            foreach (var point in Robot.RobotArrayListPoints)
            {
                if (point is MoveTimeAbsolut)
                {
                    pointLoad[nPointLoad++] =((MoveTimeAbsolut)point).Load;
                }
                if (point is SyncLinearConveyor)
                {
                    pointLoad[nPointLoad++] = ((SyncLinearConveyor)point).Load;
                }
                if (point is SyncOut)
                {
                    pointLoad[nPointLoad++] = ((SyncOut)point).Load;
                }
            }

            double accMax;
            double velAngMax;
            double accAngMax;

            // The limit curves follow the cartesian samples, using each sample's PointNbrLabel,
            // converted to an integer, to pick the load of the point that sample belongs to.
            for (int i = 0; i < Robot.RobotDataCartesianSS.NbrOfPoints; i++)
            {
                // Each limit starts from the robot's configured maximum and is lowered in
                // proportion to how far ToolLoad exceeds the point's load, with a separate fixed
                // factor per limit; a point load equal to ToolLoad leaves the maximum unchanged.
                accMax = (Robot.AccMaxTCP) - ((Robot.ToolLoad - pointLoad[Convert.ToInt32(Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].PointNbrLabel)])*10000);
                velAngMax = (Robot.VelAngMax) - ((Robot.ToolLoad - pointLoad[Convert.ToInt32(Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].PointNbrLabel)])*1000);
                accAngMax= (Robot.AccAngMax) - ((Robot.ToolLoad - pointLoad[Convert.ToInt32(Robot.RobotDataCartesianSS.ArrayDataCartesianSS[i].PointNbrLabel)]) * 100000);

                // The same velAngMax values feed both the TCP velocity curve and the joint
                // velocity limit curve, while the TCP acceleration and joint acceleration curves
                // use different limits.
                maxVelAx.Add(new DataPoint(i, velAngMax));
                maxAccAx.Add(new DataPoint(i, accMax));
                limitVelAx.Add(new DataPoint(i, velAngMax));
                limitAccAx.Add(new DataPoint(i, accAngMax));
            }

            // The robot charts use smaller fonts, dotted minor gridlines and no axis font weight,
            // unlike the axis charts, but are exported at the same size and resolution.
            var plot = new PlotModel();
            plot.Title = Strings.Rep_RobotPos;
            plot.TitleFontSize = 10;
            var xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            var yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = "mm";
            plot.Axes.Add(yAxis1);
            var line = new LineSeries();
            // Rz is left out of this chart and gets its own chart further down, since it is an
            // angle and would not share the millimetre axis.
            foreach (DataPoint data in xPointsPosRob)
                line.Points.Add(data);
            line.Title = "X Pos";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in yPointsPosRob)
                line.Points.Add(data);
            line.Title = "Y Pos";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in zPointsPosRob)
                line.Points.Add(data);
            line.Title = "Z Pos";
            plot.Series.Add(line);

            // Every robot chart goes through the same export call, so all ten images are 500×250
            // pixels, 96 dpi, with a transparent background.
            PngExporter.Export(plot, tempPath + "PositionRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_RobotVel;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = "mm/s";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in xPointsVelRob)
                line.Points.Add(data);
            line.Title = "X Vel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in yPointsVelRob)
                line.Points.Add(data);
            line.Title = "Y Vel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in zPointsVelRob)
                line.Points.Add(data);
            line.Title = "Z Vel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in maxVelAx)
                line.Points.Add(data);
            // The limit curve is added as a fourth series, so it appears in the default colour
            // after X, Y and Z.
            line.Title = "TCP Vel";
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "VelocityRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_RobotAccel;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            // This chart's time axis uses a fixed "Time [ms]" title, while the other robot charts
            // use the localized Rep_RobotTime text.
            xAxis.Title = "Time [ms]";
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = "mm/s2";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in xPointsAccRob)
                line.Points.Add(data);
            line.Title = "X Accel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in yPointsAccRob)
                line.Points.Add(data);
            line.Title = "Y Accel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in zPointsAccRob)
                line.Points.Add(data);
            line.Title = "Z Accel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in maxAccAx)
                line.Points.Add(data);
            line.Title = "TCP Acc";
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "AccelerationRob.png", 500, 250, OxyColors.Transparent, 96);

            // The Rz charts each hold a single series with no title, for position, velocity and
            // acceleration in turn.
            plot = new PlotModel();
            plot.Title = Strings.Rep_RobotRzPos;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = Strings.Rep_degrees;
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in RzPointsPosRob)
                line.Points.Add(data);
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "RzPositionRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_RobotRzVel;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = Strings.Rep_degrees + "/s";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in RzPointsVelRob)
                line.Points.Add(data);
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "RzVelocityRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_RobotRzAccel;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = Strings.Rep_degrees + "/s2";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in RzPointsAccRob)
                line.Points.Add(data);
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "RzAccelerationRob.png", 500, 250, OxyColors.Transparent, 96);

            // The joint charts show only joints 1 to 3, so the fourth joint, taken from AngleRz,
            // is charted on its own in degrees further down.
            plot = new PlotModel();
            plot.Title = Strings.Rep_AxesPos;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime; 
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = "mm";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in axis1PointsPosAx)
                line.Points.Add(data);
            line.Title = "Axis 1 Pos";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in axis2PointsPosAx)
                line.Points.Add(data);
            line.Title = "Axis 2 Pos";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in axis3PointsPosAx)
                line.Points.Add(data);
            line.Title = "Axis 3 Pos";
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "AxisPositionRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_AxesVel;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = "mm/s2";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in axis1PointsVelAx)
                line.Points.Add(data);
            line.Title = "Axis 1 Vel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in axis2PointsVelAx)
                line.Points.Add(data);
            line.Title = "Axis 2 Vel";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in axis3PointsVelAx)
                line.Points.Add(data);
            line.Title = "Axis 3 Vel";
            plot.Series.Add(line);
            line = new LineSeries();
            // The joint velocity limit holds one point per cartesian sample, so its length follows
            // the cartesian count even when the joint data has a different sample count.
            foreach (DataPoint data in limitVelAx)
                line.Points.Add(data);
            line.Title = "Limit Vel";
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "AxisVelocityRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_AxesAccel;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = "mm/s2";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in axis1PointsAccAx)
                line.Points.Add(data);
            line.Title = "Axis 1 Acc";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in axis2PointsAccAx)
                line.Points.Add(data);
            line.Title = "Axis 2 Acc";
            plot.Series.Add(line);
            line = new LineSeries();
            foreach (DataPoint data in axis3PointsAccAx)
                line.Points.Add(data);
            line.Title = "Axis 3 Acc";
            plot.Series.Add(line);
            line = new LineSeries();
            // The joint acceleration limit comes from the accAngMax values and is added last,
            // after the three joint series.
            foreach (DataPoint data in limitAccAx)
                line.Points.Add(data);
            line.Title = "Limit Acc";
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "AxisAccelerationRob.png", 500, 250, OxyColors.Transparent, 96);

            // The last three charts show the fourth joint alone, with degree titles built from the
            // localized word plus "/s" or "/s2".
            plot = new PlotModel();
            plot.Title = Strings.Rep_AxesRotPos;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = Strings.Rep_degrees;
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in axis4PointsPosAx)
                line.Points.Add(data);
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "RzAxisPositionRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_AxesRotVel;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = Strings.Rep_degrees + "/s";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in axis4PointsVelAx)
                line.Points.Add(data);
            plot.Series.Add(line);

            PngExporter.Export(plot, tempPath + "RzAxisVelocityRob.png", 500, 250, OxyColors.Transparent, 96);

            plot = new PlotModel();
            plot.Title = Strings.Rep_AxesRotAcc;
            plot.TitleFontSize = 10;
            xAxis = new LinearAxis();
            xAxis.MajorGridlineStyle = LineStyle.Solid;
            xAxis.MinorGridlineStyle = LineStyle.Dot;
            xAxis.Position = AxisPosition.Bottom;
            xAxis.TickStyle = TickStyle.Outside;
            xAxis.IntervalLength = 20;
            xAxis.FontSize = 10;
            xAxis.StringFormat = "0.####";
            xAxis.Title = Strings.Rep_RobotTime;
            plot.Axes.Add(xAxis);
            yAxis1 = new LinearAxis();
            yAxis1.MajorGridlineStyle = LineStyle.Solid;
            yAxis1.MinorGridlineStyle = LineStyle.Dot;
            yAxis1.Position = AxisPosition.Left;
            yAxis1.TickStyle = TickStyle.Outside;
            yAxis1.IntervalLength = 20;
            yAxis1.FontSize = 8;
            yAxis1.StringFormat = "0.####";
            yAxis1.Title = Strings.Rep_degrees + "/s2";
            plot.Axes.Add(yAxis1);
            line = new LineSeries();
            foreach (DataPoint data in axis4PointsAccAx)
                line.Points.Add(data);
            plot.Series.Add(line);

            // This is the last file written for the robot, and nothing is returned, so anything
            // that uses the charts has to rebuild the file name from the machine and robot
            // numbers.
            PngExporter.Export(plot, tempPath + "RzAxisAccelerationRob.png", 500, 250, OxyColors.Transparent, 96);
        }

        #endregion
    }
}
