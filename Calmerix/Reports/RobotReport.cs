/*
 * Captures a snapshot of one robot for the report. The constructor copies the name, model,
 * description, cycle time and a pass/fail text from the Robotics object. It also registers twelve
 * graph images by their file paths in the TEMP folder. After that the properties hold only these
 * copies, so later changes to the robot do not show, and the setters just store and notify. The
 * Label properties supply localized headings, and IsChecked is a plain selection flag with no
 * fan-out, unlike AxisReport.
 */
using System;
using System.Collections.Generic;
using Calmerix;
using Calmerix.AxisElements;
using Calmerix.Models;
using Calmerix.Helpers;

namespace Calmerix.Reports
{
    public class RobotReport : NotificationObject

    {
        #region Component
        /* COMPONENTS */
        private Robotics _robot;
        private string _name;
        private int _robotNumber;

        private string _robotModel;
        private string _robotDescription;
        private double _cycleTime;
        private string _robotEvaluation;

        #endregion

        #region Constructors

        /// <summary>
        /// machineNumber is used only in the image file names; robotNumber is used there and is
        /// also stored for display.
        /// </summary>
        public RobotReport(Robotics robot, int machineNumber, int robotNumber)
        {
            _robot = robot;
            _name = _robot.Name;
            _robotNumber = robotNumber;

            // The model is kept as its ToString text.
            _robotModel = _robot.Model.ToString();
            _robotDescription = _robot.Description;
            _cycleTime = _robot.Cycle_Time;
            // The evaluation is one of two localized strings, chosen once by IsRobotOkBySimulation
            // at construction.
            _robotEvaluation = _robot.IsRobotOkBySimulation ? Calmerix.Strings.RobotOK : Calmerix.Strings.RobotNG;

            // Example: machine 2, robot 1 gives %TEMP%\Machine2Robot1, so the first graph is
            // Machine2Robot1PositionRob.png. The constructor only records these paths.
            string tempFilePath = System.Environment.GetEnvironmentVariable("TEMP") + "\\Machine" + machineNumber + "Robot" + robotNumber;
            _graphReports.Add(new GraphReport("Robot Position vs Time", tempFilePath + "PositionRob.png"));
            _graphReports.Add(new GraphReport("Robot Velocity vs Time", tempFilePath + "VelocityRob.png"));
            _graphReports.Add(new GraphReport("Robot Acceleration vs Time", tempFilePath + "AccelerationRob.png"));

            // The graphs come in four groups of three (position, velocity and acceleration): for
            // the robot, its rotation (Rz prefix), its axes, and the axes' rotation.
            _graphReports.Add(new GraphReport("Robot Rot. Position vs Time", tempFilePath + "RzPositionRob.png"));
            _graphReports.Add(new GraphReport("Robot Rot. Velocity vs Time", tempFilePath + "RzVelocityRob.png"));
            _graphReports.Add(new GraphReport("Robot Rot. Acceleration vs Time", tempFilePath + "RzAccelerationRob.png"));

            _graphReports.Add(new GraphReport("Robot Axes Position vs Time", tempFilePath + "AxisPositionRob.png"));
            _graphReports.Add(new GraphReport("Robot Axes Velocity vs Time", tempFilePath + "AxisVelocityRob.png"));
            _graphReports.Add(new GraphReport("Robot Axes Acceleration vs Time", tempFilePath + "AxisAccelerationRob.png"));

            _graphReports.Add(new GraphReport("Robot Axes Rot. Position vs Time", tempFilePath + "RzAxisPositionRob.png"));
            _graphReports.Add(new GraphReport("Robot Axes Rot. Velocity vs Time", tempFilePath + "RzAxisVelocityRob.png"));
            _graphReports.Add(new GraphReport("Robot Axes Rot. Acceleration vs Time", tempFilePath + "RzAxisAccelerationRob.png"));

        }

        /* PROPERTIES */
            public string Name
        {
            get
            {
                // Null text properties read back as empty strings, and the empty string is stored
                // so later reads skip the check.
                if (_name == null)
                {
                    _name = "";
                }
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }
            public int RobotNumber
        {
            get
            {
                return _robotNumber;
            }
            set
            {
                _robotNumber = value;
                RaisePropertyChanged(() => RobotNumber);
            }
        }
            public string RobotModel
        {
            get
            {
                if (_robotModel == null)
                {
                    _robotModel = "";
                }
                return _robotModel;
            }
            set
            {
                _robotModel = value;
                RaisePropertyChanged(() => RobotModel);
            }
        }

            public string RobotDescription
        {
            get
            {
                if (_robotDescription == null)
                {
                    _robotDescription = "";
                }
                return _robotDescription;
            }
            set
            {
                _robotDescription = value;
                RaisePropertyChanged(() => RobotDescription);
            }
        }

            public double CycleTime
        {
            get
            {
                return _cycleTime;
            }
            set
            {
                _cycleTime = value;
                RaisePropertyChanged(() => CycleTime);
            }
        }

            public string RobotEvaluation
        {
            get
            {
                if (_robotEvaluation == null)
                {
                    _robotEvaluation = "";
                }
                return _robotEvaluation;
            }
            set
            {
                _robotEvaluation = value;
                RaisePropertyChanged(() => RobotEvaluation);
            }
        }

        /* GRAPH REPORT */
        private List<GraphReport> _graphReports = new List<GraphReport>();
            public List<GraphReport> GraphReports
        {
            get
            {
                return _graphReports;
            }
        }
        /* IsChecked */
        private bool _isChecked;
            /// <summary>
            /// Only stores and notifies; unlike the axis report, there are no section checks to
            /// update.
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
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public string RobotModelLabel
        {
            get
            {
                return Strings.Rep_RobotModelLabel;
            }
        }

        public string RobotDescriptionLabel
        {
            get
            {
                return Strings.Rep_RobotDescriptionLabel;
            }
        }

        public string RobotEvaluationLabel
        {
            get
            {
                return Strings.Rep_RobotEvaluationLabel;
            }
        }

        public string RobotTimeLabel
        {
            get
            {
                return Strings.Rep_RobotTimeLabel;
            }
        }
        public string RobotLabel
        {
            get
            {
                return Strings.Rep_Robot;
            }
        }

        #endregion

    }
}
