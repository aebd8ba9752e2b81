/*
 * Supplies the data objects that the report pages bind to. AccessoryReport, GraphReport and
 * CheckReport are small holders: their setters store a value and raise a property change through
 * the NotificationObject base, and their label properties read resource strings on every access.
 * SizingResultsDataReport takes a one-time snapshot of an Axis in its constructor. It rounds each
 * numeric result with significativeDecimal and copies the label and ratio strings, so the axis and
 * its selected motor must already hold their results when it is built, and later axis changes do
 * not reach it. GenericFormulaeReport holds no state and only returns formula texts from the
 * Strings resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xceed.Wpf.Toolkit;
using System.IO;
using System.Windows;

using Calmerix.Views;
using System.Windows.Controls;
using Calmerix.Helpers;
using Calmerix.Models;

namespace Calmerix.Reports
{
    /// <summary>
    /// Data object necessary for the generation of reports pages three & four. Contains information of the axis
    /// accessories and the list of graphs included in the graph report page.
    /// </summary>
    [Serializable()]
    public class AccessoryReport : NotificationObject
    {
        /// <summary>
        /// The constructor stores these without checks, so a null name or model is allowed here;
        /// the getters turn null into "".
        /// </summary>
        private string _accessoryName;
        private string _model;
        /// <summary>
        /// Stored as given with no range check, so a zero or negative count passes straight through
        /// to the report.
        /// </summary>
        private int _quantity;                  //Number of units of the accessory

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="accessoryName">Accessory name</param>
        /// <param name="model">Accessory model</param>
        /// <param name="quantity">Number of units of the accessory</param>
        public AccessoryReport(string accessoryName, string model, int quantity)
        {
            // Fields are set directly, so construction raises no property change; only later
            // assignments through the setters notify listeners.
            _accessoryName = accessoryName;
            _model = model;
            _quantity = quantity;
        }

        #region Data Accessors
        /// <summary>
        /// Accessory name
        /// </summary>
        public string AccessoryName
        {
            // Replaces a null name with "" and keeps it in the field, so readers never get null.
            // For example, new AccessoryReport(null, "M1", 2) returns "" on the first read of
            // AccessoryName, and the field stays "" from then on.
            get
            {
                if (_accessoryName == null)
                    _accessoryName = "";
                return _accessoryName;
            }
            set
            {
                // Null is accepted here; the getter turns it back into "" on the next read.
                _accessoryName = value;
                RaisePropertyChanged(() => this.AccessoryName);
            }
        }
        /// <summary>
        /// Accessory Model
        /// </summary>
        public string Model
        {
            // Same null-to-empty rule as AccessoryName: a null model is stored as "" on first
            // read.
            get
            {
                if (_model == null)
                    _model = "";
                return _model;
            }
            set
            {
                _model = value;
                RaisePropertyChanged(() => this.Model);
            }
        }
        /// <summary>
        /// Number of units of the accessory
        /// </summary>
        public int Quantity
        {
            get
            {
                return _quantity;
            }
            set
            {
                // Raises the change on every assignment, even when the new count equals the old
                // one, since there is no equality check.
                _quantity = value;
                RaisePropertyChanged(() => this.Quantity);
            }
        }
        #endregion

        #region Labels from resx
        /// <summary>
        /// Label properties have no backing field or setter. Each read fetches the resource string
        /// again, so nothing is captured when the object is built and no change notification is
        /// ever raised for them.
        /// </summary>
        public string AccNameLabel
        {
            get
            {
                return Strings.Rep_NameLabel;
            }
        }
        public string AccModelLabel
        {
            get
            {
                return Strings.Rep_ModelLabel;
            }
        }
        public string AccQuantityLabel
        {
            get
            {
                return Strings.Rep_QuantityLabel;
            }
        }
        /// <summary>
        /// The machine and axis part-list headings do not depend on the accessory's own data, yet
        /// every AccessoryReport instance exposes them next to its name, model and quantity.
        /// </summary>
        public string AccPartListLabel
        {
            get
            {
                return Strings.Rep_MachinePartList;
            }
        }
        public string AccAxisPartListLabel
        {
            get
            {
                return Strings.Rep_AxisPartList;
            }
        }
        #endregion
    }

    /// <summary>
    /// Data object for the graph report page: a graph name and the path of its file.
    /// </summary>
    public class GraphReport : NotificationObject
    {
        /// <summary>
        /// Neither field is checked: a null name or path is stored and returned as is, unlike
        /// AccessoryReport, which maps null to "".
        /// </summary>
        private string _path;
        private string _name;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Graph name: Graph Name Without Extension</param>
        /// <param name="path">Graph path: Graph Name, we need the files to be extracted in the same folder is the file is selected</param>
        public GraphReport(string name, string path)
        {
            _name = name;
            _path = path;
        }

        #region Data Accessors
        /// <summary>
        /// Graph name: Graph Name Without Extension
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            // Like every setter in these report classes, this one notifies on each assignment
            // without comparing old and new values.
            set
            {
                _name = value;
                RaisePropertyChanged(() => this.Name);
            }
        }
        /// <summary>
        /// Graph path: Graph Name, we need the files to be extracted in the same folder is the file is selected
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
                RaisePropertyChanged(() => this.Path);
            }
        }
        #endregion

        #region Labels from resx
        /// <summary>
        /// The robot and motor profile labels come from resources on each read. Every GraphReport
        /// returns the same two texts, whatever graph its Name and Path describe.
        /// </summary>
        public string RobotGraphLabel
        {
            get
            {
                return Strings.Rep_ProfileRobotLabel;
            }
        }
        public string MotorGraphLabel
        {
            get
            {
                return Strings.Rep_ProfileMotorLabel;
            }
        }
        #endregion
    }

    /// <summary>
    /// List of all different Labels and Texts depending on Axis CheckReport mode and System Selected.
    /// </summary>
    public class CheckReport : NotificationObject
    {
        /// <summary>
        /// The constructor does not set _isChecked, so every new CheckReport starts unchecked
        /// (false) until IsChecked is assigned.
        /// </summary>
        private bool _isChecked;
        private AxisCheckType _type;
        private string _name;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">Check name</param>
        /// <param name="type">Check type</param>
        public CheckReport(string name, AxisCheckType type)
        {
            _name = name;
            _type = type;
        }

        #region Data Accessors
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged(() => this.Name);
            }
        }
        public AxisCheckType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                RaisePropertyChanged(() => this.Type);
            }
        }
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            // A check box bound two-way writes here; each write notifies listeners, even if the
            // state did not change.
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => this.IsChecked);
            }
        }
        #endregion
    }

    /// <summary>
    /// List of all different motor and robot values for the axis used in the sizing.
    /// </summary>
    public class SizingResultsDataReport : NotificationObject
    {
        /// <summary>
        /// The column captions are fixed at construction. Captions 1, 3 and 4 come from resources,
        /// caption 2 adds the axis serial number, and caption 5 is copied from the axis.
        /// </summary>
        private string _calcResultCaption1;
        private string _calcResultCaption2;
        private string _calcResultCaption3;
        private string _calcResultCaption4;
        private string _calcResultCaption5;
        /// <summary>
        /// The row labels are copied from the axis once and are not rebuilt from resources later.
        /// </summary>
        private string _calcSpeedLabel;
        private string _calcMaxTorqueLabel;
        private string _calcRmsTorqueLabel;
        private string _calcInertiaLabel;
        private string _calcEnergyLabel;
        private string _calcPowerRegenerationLabel;
        private string _externalR;
        /// <summary>
        /// Numeric results rounded in the constructor. Each In and Out value comes from the axis
        /// field with the matching name; speed has only an Out value.
        /// </summary>
        private double _calcMaxSpeedOut;
        private double _calcMaxTorqueIn;
        private double _calcMaxTorqueOut;
        private double _calcRmsTorqueIn;
        private double _calcRmsTorqueOut;
        private double _calcInertiaIn;
        private double _calcInertiaOut;
        private double _calcEnergyIn;
        private double _calcEnergyOut;
        private double _calcPowerRegenerationIn;
        private double _calcPowerRegenerationOut;
        /// <summary>
        /// The motor columns hold the values of axis.SelectedMotor, plus the motor inertia taken
        /// from axis.CalcMotorInertia.
        /// </summary>
        private double _calcMotorMaxSpeed;
        private double _calcMotorMaxTorque;
        private double _calcMotorRmsTorque;
        private double _calcMotorInertia;
        /// <summary>
        /// The ratio results are kept as the strings the axis already holds, so no rounding or
        /// formatting is applied here.
        /// </summary>
        private string _calcSpeedRatio;
        private string _calcMaxTorqueRatio;
        private string _calcRmsTorqueRatio;
        private string _calcInertiaRatio;
        private string _calcEnergyRatio;
        private string _calcPowerRegenerationRatio;
        private string _name;
        private int _axisNumber;

        /// <summary>
        /// Fields for the regenerative resistor section: two labels, a result string and one
        /// rounded average power.
        /// </summary>
        private string _minimumResistorLabel;
        private string _averagePowerLabel;
        private double _calcRRAveragePower;
        private string _minimumResistorResultLabel;

        /// <summary>
        /// Constructor
        /// </summary>
        public SizingResultsDataReport(Axis axis, int machineNumber, int axisNumber)
        {
            // Reads every value from the axis once and keeps its own copies rather than a link to
            // the axis, so reflecting later axis changes needs a new instance. Both axis and
            // axis.SelectedMotor are dereferenced and must not be null.
            _name = axis.Name;
            _axisNumber = axisNumber;

            _calcResultCaption1 = Strings.MS_WithoutMotor;
            // The serial number follows a single space. A null serial still yields the resource
            // text and the trailing space, because string concatenation treats null as empty.
            _calcResultCaption2 = Strings.MS_WithMotor + " " + axis._serialNumber;
            _calcResultCaption3 = Strings.MS_DriveMotorData;
            _calcResultCaption4 = Strings.MS_RatioMotor;
            _calcResultCaption5 = axis.inertiaCriteriaLabel;
                        
            _calcSpeedLabel = axis._maxSpeedLabel;
            _calcMaxTorqueLabel = axis._maxTorqueLabel;
            _calcRmsTorqueLabel = axis._rmsTorqueLabel;
            _calcInertiaLabel = axis._inertiaLabel;
            _calcEnergyLabel = axis._energyLabel;
            _calcPowerRegenerationLabel = axis._powerLabel;

            // Each value is rounded with significativeDecimal + 1 digits. That keeps two
            // significant digits below magnitude 1 and one decimal from 1 up. For example, 0.0347
            // gives 2, so Math.Round(0.0347, 3) = 0.035; 12.56 gives 0, so it rounds to 12.6.
            // Math.Round uses its default midpoint-to-even rule.
            _calcMaxTorqueIn = Math.Round(axis._maxTorqueIn, significativeDecimal(axis._maxTorqueIn) + 1);
            _calcRmsTorqueIn = Math.Round(axis._rmsTorqueIn, significativeDecimal(axis._rmsTorqueIn) + 1);
            _calcInertiaIn = Math.Round(axis._inertiaIn, significativeDecimal(axis._inertiaIn) + 1);
            _calcEnergyIn = Math.Round(axis._energyIn, significativeDecimal(axis._energyIn) + 1);
            _calcPowerRegenerationIn = Math.Round(axis._powerIn, significativeDecimal(axis._powerIn) + 1);

            // The same rule applies to the Out values. A zero result makes significativeDecimal
            // return 0, so it is rounded to one decimal and stays 0.
            _calcMaxSpeedOut = Math.Round(axis._maxSpeedOut, significativeDecimal(axis._maxSpeedOut) + 1);
            _calcMaxTorqueOut = Math.Round(axis._maxTorqueOut, significativeDecimal(axis._maxTorqueOut) + 1);
            _calcRmsTorqueOut = Math.Round(axis._rmsTorqueOut, significativeDecimal(axis._rmsTorqueOut) + 1);
            _calcInertiaOut = Math.Round(axis._inertiaOut, significativeDecimal(axis._inertiaOut) + 1);
            _calcEnergyOut = Math.Round(axis._energyOut, significativeDecimal(axis._energyOut) + 1);
            _calcPowerRegenerationOut = Math.Round(axis._powerOut, significativeDecimal(axis._powerOut) + 1);

           
            // The motor values follow the same rounding; the RMS motor figure is taken from the
            // motor's RatedTorque.
            _calcMotorMaxSpeed = Math.Round(axis.SelectedMotor.MaxSpeed, significativeDecimal(axis.SelectedMotor.MaxSpeed) + 1);
            _calcMotorMaxTorque = Math.Round(axis.SelectedMotor.MaxTorque, significativeDecimal(axis.SelectedMotor.MaxTorque) + 1);
            _calcMotorRmsTorque = Math.Round(axis.SelectedMotor.RatedTorque, significativeDecimal(axis.SelectedMotor.RatedTorque) + 1);
            _calcMotorInertia = Math.Round(axis.CalcMotorInertia, significativeDecimal(axis.CalcMotorInertia) + 1);
            
            // The ratio strings are copied exactly as the axis holds them.
            _calcSpeedRatio = axis._maxSpeedRatio;
            _calcMaxTorqueRatio = axis._maxTorqueRatio;
            _calcRmsTorqueRatio = axis._rmsTorqueRatio;
            _calcInertiaRatio = axis._inertiaRatio;
            _calcEnergyRatio = axis._energyRatio;
            _calcPowerRegenerationRatio = axis._powerRatio;

            _externalR = axis._powerRatio;

            // Regenerative Resistor
            _averagePowerLabel = axis._averagePowerLabel;
            // The resistor labels and the result string are copied as is; only the average power
            // on the next line is rounded.
            _minimumResistorLabel = axis._minimumResistorLabel;
            _minimumResistorResultLabel = axis._minimumResistorResultLabel;
            _calcRRAveragePower = Math.Round(axis._calcRRAveragePower, significativeDecimal(axis._calcRRAveragePower) + 1);
        }

        /// <summary>
        /// Counts how many times the number must be multiplied by 10 before its magnitude reaches
        /// 1. Examples: 0.5 gives 1, 0.0034 gives 3 (0.034, 0.34, 3.4) and -0.05 gives 2 (-0.5,
        /// -5). Numbers of magnitude 1 or more, 0 and NaN give 0, because the loop condition fails
        /// at once. The value is passed by copy, so the caller's number is untouched.
        /// </summary>
        private int significativeDecimal(double number)
        {
            int i = 0;
            while (number < 1 && number != 0 && number > -1)
            {
                number = number * 10;
                i++;
            }
            // Values needing more than 14 steps (magnitude below about 1e-14) return 0. This keeps
            // the callers' digit count, i + 1, at 15 or less, the most Math.Round accepts without
            // throwing. Such tiny values are then rounded to one decimal, which gives 0.
            if (i > 14) return 0;
            return i;
        }

        #region Data Accessors
        /// <summary>
        /// The section titles have no backing field and are read from resources on every access,
        /// unlike the captions, which are fixed in the constructor.
        /// </summary>
        public string ResultTittle
        {
            get
            {
                return Strings.Rep_SizingResult;
            }
        }
        public string RegenerationTittle
        {
            get
            {
                return Strings.MS_RegenerationResistor;
            }
        }
        public string RegenerationCalculation
        {
            get
            {
                return Strings.MS_Regeneration;
            }
        }
        /// <summary>
        /// Holds the axis number passed in by the caller, unchanged; nothing in this class derives
        /// it.
        /// </summary>
        public int AxisNumber
        {
            get
            {
                return _axisNumber;
            }
            set
            {
                _axisNumber = value;
                RaisePropertyChanged(() => this.AxisNumber);
            }
        }
        public string CalcResultCaption1
        {
            get
            {
                return _calcResultCaption1;
            }
            set
            {
                _calcResultCaption1 = value;
                RaisePropertyChanged(() => this.CalcResultCaption1);
            }
        }
        public string CalcResultCaption2
        {
            get
            {
                return _calcResultCaption2;
            }
            set
            {
                _calcResultCaption2 = value;
                RaisePropertyChanged(() => this.CalcResultCaption2);
            }
        }
        public string CalcResultCaption3
        {
            get
            {
                return _calcResultCaption3;
            }
            set
            {
                _calcResultCaption3 = value;
                RaisePropertyChanged(() => this.CalcResultCaption3);
            }
        }
        public string CalcResultCaption4
        {
            get
            {
                return _calcResultCaption4;
            }
            set
            {
                _calcResultCaption4 = value;
                RaisePropertyChanged(() => this.CalcResultCaption4);
            }
        }
        public string CalcResultCaption5
        {
            get
            {
                return _calcResultCaption5;
            }
            set
            {
                _calcResultCaption5 = value;
                RaisePropertyChanged(() => this.CalcResultCaption5);
            }
        }
        public string ExternalR
        {
            get
            {
                return _externalR;
            }
            set
            {
                _externalR = value;
                RaisePropertyChanged(() => this.ExternalR);
            }
        }
        public string CalcSpeedLabel
        {
            get
            {
                return _calcSpeedLabel;
            }
            set
            {
                _calcSpeedLabel = value;
                RaisePropertyChanged(() => this.CalcSpeedLabel);
            }
        }
        public string CalcMaxTorqueLabel
        {
            get
            {
                return _calcMaxTorqueLabel;
            }
            set
            {
                _calcMaxTorqueLabel = value;
                RaisePropertyChanged(() => this.CalcMaxTorqueLabel);
            }
        }
        public string CalcRmsTorqueLabel
        {
            get
            {
                return _calcRmsTorqueLabel;
            }
            set
            {
                _calcRmsTorqueLabel = value;
                RaisePropertyChanged(() => this.CalcRmsTorqueLabel);
            }
        }
        public string CalcInertiaLabel
        {
            get
            {
                return _calcInertiaLabel;
            }
            set
            {
                _calcInertiaLabel = value;
                RaisePropertyChanged(() => this.CalcInertiaLabel);
            }
        }
        public string CalcEnergyLabel
        {
            get
            {
                return _calcEnergyLabel;
            }
            set
            {
                _calcEnergyLabel = value;
                RaisePropertyChanged(() => this.CalcEnergyLabel);
            }
        }
        public string CalcPowerRegenerationLabel
        {
            get
            {
                return _calcPowerRegenerationLabel;
            }
            set
            {
                _calcPowerRegenerationLabel = value;
                RaisePropertyChanged(() => this.CalcPowerRegenerationLabel);
            }
        }

        /// <summary>
        /// Setters on the numeric properties store the value exactly as given. The
        /// significativeDecimal rounding happens only in the constructor.
        /// </summary>
        public double CalcMaxSpeedOut
        {
            get
            {
                return _calcMaxSpeedOut;
            }
            set
            {
                _calcMaxSpeedOut = value;
                RaisePropertyChanged(() => this.CalcMaxSpeedOut);
            }
        }
        
        public string CalcSpeedRatio
        {
            get
            {
                return _calcSpeedRatio;
            }
            set
            {
                _calcSpeedRatio = value;
                RaisePropertyChanged(() => this.CalcSpeedRatio);
            }
        }

        public double CalcMaxTorqueOut
        {
            get
            {
                return _calcMaxTorqueOut;
            }
            set
            {
                _calcMaxTorqueOut = value;
                RaisePropertyChanged(() => this.CalcMaxTorqueOut);
            }
        }
        
        public double CalcMaxTorqueIn
        {
            get
            {
                return _calcMaxTorqueIn;
            }
            set
            {
                _calcMaxTorqueIn = value;
                RaisePropertyChanged(() => this.CalcMaxTorqueIn);
            }
        }
        
        public string CalcMaxTorqueRatio
        {
            get
            {
                return _calcMaxTorqueRatio;
            }
            set
            {
                _calcMaxTorqueRatio = value;
                RaisePropertyChanged(() => this.CalcMaxTorqueRatio);
            }
        }
        
        public double CalcRmsTorqueIn
        {
            get
            {
                return _calcRmsTorqueIn;
            }
            set
            {
                _calcRmsTorqueIn = value;
                RaisePropertyChanged(() => this.CalcRmsTorqueIn);
            }
        }

        public double CalcRmsTorqueOut
        {
            get
            {
                return _calcRmsTorqueOut;
            }
            set
            {
                _calcRmsTorqueOut = value;
                RaisePropertyChanged(() => this.CalcRmsTorqueOut);
            }
        }

        public string CalcRmsTorqueRatio
        {
            get
            {
                return _calcRmsTorqueRatio;
            }
            set
            {
                _calcRmsTorqueRatio = value;
                RaisePropertyChanged(() => this.CalcRmsTorqueRatio);
            }
        }
        
        public double CalcInertiaOut
        {
            get
            {
                return _calcInertiaOut;
            }
            set
            {
                _calcInertiaOut = value;
                RaisePropertyChanged(() => this.CalcInertiaOut);
            }
        }
        
        public double CalcInertiaIn
        {
            get
            {
                return _calcInertiaIn;
            }
            set
            {
                _calcInertiaIn = value;
                RaisePropertyChanged(() => this.CalcInertiaIn);
            }
        }
        
        public string CalcInertiaRatio
        {
            get
            {
                return _calcInertiaRatio;
            }
            set
            {
                _calcInertiaRatio = value;
                RaisePropertyChanged(() => this.CalcInertiaRatio);
            }
        }
        
        public double CalcEnergyOut
        {
            get
            {
                return _calcEnergyOut;
            }
            set
            {
                _calcEnergyOut = value;
                RaisePropertyChanged(() => this.CalcEnergyOut);
            }
        }
        
        public double CalcEnergyIn
        {
            get
            {
                return _calcEnergyIn;
            }
            set
            {
                _calcEnergyIn = value;
                RaisePropertyChanged(() => this.CalcEnergyIn);
            }
        }

        public string CalcEnergyRatio
        {
            get
            {
                return _calcEnergyRatio;
            }
            set
            {
                _calcEnergyRatio = value;
                RaisePropertyChanged(() => this.CalcEnergyRatio);
            }
        }
        public double CalcPowerRegenerationOut
        {
            get
            {
                return _calcPowerRegenerationOut;
            }
            set
            {
                _calcPowerRegenerationOut = value;
                RaisePropertyChanged(() => this.CalcPowerRegenerationOut);
            }
        }
        
        public double CalcPowerRegenerationIn
        {
            get
            {
                return _calcPowerRegenerationIn;
            }
            set
            {
                _calcPowerRegenerationIn = value;
                RaisePropertyChanged(() => this.CalcPowerRegenerationIn);
            }
        }
        
        public string CalcPowerRegenerationRatio
        {
            get
            {
                return _calcPowerRegenerationRatio;
            }
            set
            {
                _calcPowerRegenerationRatio = value;
                RaisePropertyChanged(() => this.CalcPowerRegenerationRatio);
            }
        }
        public string MinimumResistorLabel
        {
            get
            {
                return _minimumResistorLabel;
            }
            set
            {
                _minimumResistorLabel = value;
                RaisePropertyChanged(() => this.MinimumResistorLabel);
            }
        }
        public string AveragePowerLabel
        {
            get
            {
                return _averagePowerLabel;
            }
            set
            {
                _averagePowerLabel = value;
                RaisePropertyChanged(() => this.AveragePowerLabel);
            }
        }
        /// <summary>
        /// An empty result string is shown as "0" so the report cell is not blank. Any other text,
        /// including whitespace, is returned unchanged.
        /// </summary>
        public string MinimumResistorResultLabel
        {
            get
            {
                if (_minimumResistorResultLabel.Equals(""))
                {
                    return "0";
                }
                return _minimumResistorResultLabel;
            }
            set
            {
                _minimumResistorResultLabel = value;
                RaisePropertyChanged(() => this.MinimumResistorResultLabel);
            }
        }

        /// <summary>
        /// Exposes _calcRRAveragePower, the average power rounded in the constructor, under a
        /// different property name.
        /// </summary>
        public double CalcAveragePower
        {
            get
            {
                return _calcRRAveragePower;
            }
            set
            {
                _calcRRAveragePower = value;
                RaisePropertyChanged(() => this.CalcAveragePower);
            }
        }

        public double CalcMotorMaxSpeed
        {
            get
            {
                return _calcMotorMaxSpeed;
            }
            set
            {
                _calcMotorMaxSpeed = value;
                RaisePropertyChanged(() => this.CalcMotorMaxSpeed);
            }
        }
        public double CalcMotorMaxTorque
        {
            get
            {
                return _calcMotorMaxTorque;
            }
            set
            {
                _calcMotorMaxTorque = value;
                RaisePropertyChanged(() => this.CalcMotorMaxTorque);
            }
        }
        public double CalcMotorRmsTorque
        {
            get
            {
                return _calcMotorRmsTorque;
            }
            set
            {
                _calcMotorRmsTorque = value;
                RaisePropertyChanged(() => this.CalcMotorRmsTorque);
            }
        }
        public double CalcMotorInertia
        {
            get
            {
                return _calcMotorInertia;
            }
            set
            {
                _calcMotorInertia = value;
                RaisePropertyChanged(() => this.CalcMotorInertia);
            }
        }
        #endregion
    }

    /// <summary>
    /// Formulae Translations To the Reports
    /// </summary>
    public class GenericFormulaeReport
    {
        /// <summary>
        /// Holds no state: the constructor does nothing, and every property returns a resource text
        /// at the moment it is read.
        /// </summary>
        public GenericFormulaeReport()
        {
        }

        #region Data Accessors
        public string GenericFormulaeTittle
        {
            get
            {
                return Strings.GF_Tittle;
            }
        }
        /// <summary>
        /// Six properties return MS_ texts: inertia, torque, maximum torque, RMS torque (through
        /// GFEffectiveTorque), speed and maximum speed. All the others return GF_ texts.
        /// </summary>
        public string GFInertia
        {
            get
            {
                return Strings.MS_Inertia;
            }
        }
        public string GFLoadInertia
        {
            get
            {
                return Strings.GF_LoadInertia;
            }
        }
        public string GFText1
        {
            get
            {
                return Strings.GF_Text1;
            }
        }
        public string GFText2
        {
            get
            {
                return Strings.GF_Text2;
            }
        }
        public string GFMassInertia
        {
            get
            {
                return Strings.GF_MassInertia;
            }
        }
        public string GFText3
        {
            get
            {
                return Strings.GF_Text3;
            }
        }
        public string GFAccumulatedValue
        {
            get
            {
                return Strings.GF_AccumulatedValue;
            }
        }
        public string GFTotalInertia
        {
            get
            {
                return Strings.GF_TotalInertia;
            }
        }
        public string GFJa
        {
            get
            {
                return Strings.GF_Ja;
            }
        }
        public string GFInertiaRatio
        {
            get
            {
                return Strings.GF_InertiaRatio;
            }
        }
        public string GFInertiaRatioFormulae
        {
            get
            {
                return Strings.GF_InertiaRatioFormulae;
            }
        }
        public string GFTorque
        {
            get
            {
                return Strings.MS_Torque;
            }
        }
        public string GFMaximumTorque
        {
            get
            {
                return Strings.MS_MaxTorque;
            }
        }
        public string GFTorqueWithoutMotor
        {
            get
            {
                return Strings.GF_TorqueWithoutMotor;
            }
        }
        public string GFTorqueWithMotor
        {
            get
            {
                return Strings.GF_TorqueWithMotor;
            }
        }
        public string GFAccumulatedFormulae
        {
            get
            {
                return Strings.GF_AccumulatedFormulae;
            }
        }
        public string GFEffectiveTorque
        {
            get
            {
                return Strings.MS_RmsTorque;
            }
        }
        public string GFRmsTorqueWithoutMotor
        {
            get
            {
                return Strings.GF_RmsTorqueWithoutMotor;
            }
        }
        public string GFRmsTorqueWithMotor
        {
            get
            {
                return Strings.GF_RmsTorqueWithMotor;
            }
        }
        public string GFSpeed
        {
            get
            {
                return Strings.MS_Speed;
            }
        }
        public string GFMaxSpeed
        {
            get
            {
                return Strings.MS_MaxSpeed;
            }
        }
        /// <summary>
        /// Like every property here it has no setter, and this class does not derive from
        /// NotificationObject, so views get no change notification from it.
        /// </summary>
        public string GFMaxSpeedFormulae
        {
            get
            {
                return Strings.GF_MaxSpeedFormulae;
            }
        }
        #endregion
    }
}
