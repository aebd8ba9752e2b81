/*
 * Holds the instance state of a serializable, dockable view model that also serves as a diagram
 * view model. Because the class is partial, every field declared here is shared by all parts of
 * it. The fields group motor and drive selections, label strings, plot axis ranges, numeric inputs
 * and outputs, visibility flags, command slots and OxyPlot point lists. None has an initializer,
 * so each starts at its type's default until another part of the class assigns it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Xml.Serialization;
using OxyPlot;
using System.ComponentModel;
using DiagramDesigner.ViewModels;
using Calmerix.DataBase;
using Calmerix.AxisElements;
using Calmerix.Models;
using Calmerix.Helpers;

namespace Calmerix.ViewModels
{
    [Serializable]
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        #region Member Variables
        #region Objects
        /// <summary>
        /// Reference fields such as this one start null, so code that reads them must run after
        /// they are set or check for null. The class is [Serializable] and no field carries
        /// [NonSerialized]. A runtime serializer such as BinaryFormatter therefore follows every
        /// field, this one included, and fails if any type it reaches is not serializable.
        /// </summary>
        private MainWindowViewModel VM;
        private Motor _associatedMotor;
        /// <summary>
        /// The fully qualified name resolves to the same databaseMotorCommon type as the field
        /// below, since Calmerix.DataBase is already imported.
        /// </summary>
        private Calmerix.DataBase.databaseMotorCommon _preSelectedItemMotor;
        private databaseMotorCommon _selectedAxisMotor;
        private databaseDriveModel _selectedAxisDrive;
        private Axis old_Axis;



        #endregion
        #region Strings

        /// <summary>
        /// These label strings start null rather than empty, so string operations on them need a
        /// null check until they are assigned.
        /// </summary>
        private string _calcSpeed_Label;
        private string _calcMaxTorqueLabel;
        private string _calcLabel_3;
        private string _calcLabel_4;
        private string _calcInertiaLabel;
        private string _calcEnergyLabel;
        private string _calcLabel_7;
        private string _calcLabel_8;
        private string _calcLabel_9;

        private string _mUnits;
        private string _nUnits;

        private string _DBLabelDistance;
        private string _DBStatus;

        private string _RR_Status;

        private string _DBLabelSpeed;

        private string _calcTorqueLabel;

        #endregion
        #region Double values
        //Graphic Calculation Variables
        // Speed

        private double _minY_Speed;
        /// <summary>
        /// Each min/max pair starts at 0 and 0, an empty range, until it is assigned. Nothing here
        /// keeps a minimum below its maximum.
        /// </summary>
        private double _minX_Speed;
        private double _maxY_Speed;
        private double _maxX_Speed;

        // Inertia
        private double _minY_Inertia;
        private double _minX_Inertia;
        private double _maxY_Inertia;
        private double _maxX_Inertia;

        //Labels to Inertia

        private string _calcInertiaCriteriaLabel;

        private double _maxX_Green;


        // Torque
        private double _minX_Green;
        /// <summary>
        /// The torque limits follow the same pattern and have no enforced ordering. For example,
        /// _minX_Torque0 and _maxX_Torque0 are both 0 until set.
        /// </summary>
        private double _minY_Torque;
        private double _minX_Torque;
        private double _maxY_Torque;
        private double _maxX_Torque;
        private double _minX_Torque0;
        private double _maxX_Torque0;

        private double _minimumResistor;
        private double _averagePower;

        //Calculation inputs Variables
        private double _calcMaxTorque_In;
        /// <summary>
        /// Inputs and outputs are plain doubles with no range checks, so zero, negative, NaN or
        /// infinite values can be stored. Each starts at 0.0.
        /// </summary>
        private double _calcRmsTorque_In;
        private double _calcInertia_In;
        private double _calcEnergy_In;
        private double _calcResult_In7;

        //Calculation outputs
        private double _calcMaxSpeed_Out;
        private double _calcMaxTorque_Out;
        private double _calcRmsTorque_Out;
        private double _calcResult_Out4;
        private double _calcInertia_Out;
        private double _calcEnergy_Out;
        private double _calcResult_Out7;
        //Ratio
        private string _calcSpeed_Ratio;
        /// <summary>
        /// Ratios are kept as strings, unlike the numeric inputs and outputs beside them, so any
        /// arithmetic on them needs a parse first.
        /// </summary>
        private string _calcMaxTorque_Ratio;
        private string _calcResult_Ratio3;
        private string _calcInertia_Ratio;
        //Internal Ext resistor
        private string _calcExternal_R;

        // RR Efficiency
        private string _rRMinimumResistorLabel;
        #endregion
        #region Database
        /// <summary>
        /// Each database selection starts null until one is chosen.
        /// </summary>
        private databaseDriveModel copyDrive;
        private databaseMotorEncoder _encoderSelected;
        private databaseMotorOilSeal _oilSealSelected;
        private databaseMotorShaft _shaftSelected;
        private databaseMotorConnector _connectorSelected;
        #endregion
        #region Windows Forms Elements

        /// <summary>
        /// Visibility's zero value is Visible, so each of these fields means shown until it is set
        /// to Collapsed or Hidden. The bools beside them start false.
        /// </summary>
        private Visibility _visibilityDriveSelection;
        private Visibility _visibilityTabTemperature;
        private Visibility _visibilityParamsTemperature;
        private Visibility _visibilityLinearParam;
        private bool _isSelectedTabTemperature;
        private double _motorSafetyMargin;
        private bool _cancel_GBO_enable;
        private double _driveSupplyVoltage;

        #endregion
        #region Other Objects
        /// <summary>
        /// Starts null. The two constructor and report flags below start false.
        /// </summary>
        private Controller _controller;
        private bool _contructorFlag;
        private bool _isReported;
        private string _label_WideTable;
        private string _label_LengthTable;
        private string _label_HeightTable;
        private string _label_MotorTopSurface;
        private string _label_Density;
        private string _label_MassTable;
        private double _motorStallCurrent;
        private double _appPeakCurrent;
        private double _maxFrequencyNeeded;
        private double _totalVoltageNeeded;
        #endregion

        #endregion
        #region Objects

        /// <summary>
        /// Holds a window reference that stays null until a window instance is assigned.
        /// </summary>
        private Views.GearReductionGraphWindow win_GRG;

        #endregion
        #region GBO Outputs

        /// <summary>
        /// Holds one DiagramDesignerItemBase reference, null until an item is assigned.
        /// </summary>
        private DiagramDesigner.Models.DiagramDesignerItemBase lastItemSelected;

        // Transmission Editor Variables
        private bool _enableGBOpt;
        /// <summary>
        /// Written with the full System.Windows.Visibility name, but it is the same type as the
        /// fields above and also starts as Visible.
        /// </summary>
        private System.Windows.Visibility _enableGBOptVisibility;
        private string _gearBoxControlMessage;
        private double _calcMotorMaxSpeed;
        private double _calcMotorMaxTorque;
        private double _calcMotorRmsTorque;
        private double _calcMotorInertia;

        #endregion
        #region Commands
        //Commands
        private RelayCommand _selectAllFCommand;
        /// <summary>
        /// Every RelayCommand slot starts null, so each must be created before it can be executed.
        /// </summary>
        private RelayCommand _unselectAllFCommand;
        private RelayCommand _selectAllRCommand;
        private RelayCommand _unselectAllRCommand;
        private RelayCommand _selectAllVCommand;
        private RelayCommand _unselectAllVCommand;
        private RelayCommand _selectAllBCommand;
        private RelayCommand _unselectAllBCommand;
        private RelayCommand _unselectCommand;
        private RelayCommand _showOptimumCommand;
        private RelayCommand _showValidsCommand;
        private RelayCommand _showSelectedMotorCommand;
        private RelayCommand _showAllCommand;
        private RelayCommand _sortJudgementCommand;
        private RelayCommand _sortNameCommand;
        private RelayCommand _sortCapacityCommand;
        private RelayCommand _sortRatedSpeedCommand;
        private RelayCommand _sortMaxSpeedCommand;
        private RelayCommand _sortRatedTorqueCommand;
        private RelayCommand _sortMaxTorqueCommand;
        private RelayCommand _sortInertiaCommand;
        private RelayCommand _sortMaxInertiaCommand;
        private RelayCommand _sortBrakeCommand;
        private RelayCommand _sortMassCommand;
        private RelayCommand _sortThermalCommand;
        private RelayCommand _sortResistanceThermalCommand;
        //drive
        private RelayCommand _sortModelDriveCommand;
        private RelayCommand _sortRatedCurrentDriveCommand;
        private RelayCommand _sortPeakCurrentDriveCommand;
        private RelayCommand _sortJudgementDriveCommand;
        private RelayCommand _sortDescriptionDriveCommand;
        //Report
        private RelayCommand _printReportCommand;
        //Graph
        private RelayCommand _updateTextCommand;

        #endregion
        #region Graphic Members

        // Grpahic scale
        private double _scaleX;
        /// <summary>
        /// Both scale factors start at 0. Any division by one of them before assignment yields
        /// infinity or NaN rather than an exception, because the values are doubles.
        /// </summary>
        private double _scaleY;

        // Effective torque
        private List<DataPoint> _effective_Torque_OGB_wMotor;
        /// <summary>
        /// DataPoint is OxyPlot's pair of X and Y doubles. These lists start null rather than
        /// empty, so no point can be added until a list is allocated.
        /// </summary>
        private List<DataPoint> _max_Speed_OGB_wMotor;
        private List<DataPoint> _max_Torque_OGB_wMotor;
        private List<DataPoint> _inertia_OGB_wMotor;
        private List<DataPoint> _inertia_OGB;
        private List<DataPoint> _effective_Torque_OGB_woMotor;
        private List<DataPoint> _max_Speed_OGB_woMotor;
        private List<DataPoint> _max_Torque_OGB_woMotor;
        private List<DataPoint> _inertia_OGB_woMotor;

        /// <summary>
        /// Both default to 0, so the minimum and maximum ratio are equal until assigned.
        /// </summary>
        private double _axis_Stiffness_Min_Ratio;
        private double _axis_Stiffness_Max_Ratio;

        #endregion
        #region xml branch opening Stuff
        /// <summary>
        /// Each tuple pairs a UInt16, limited to 0 through 65535, with an int, and the list starts
        /// null. XmlSerializer, imported here, writes only public members, so it does not write
        /// private fields like this one directly.
        /// </summary>
        private List<Tuple<UInt16, int>> idsOf1SMotors;
        #endregion
        #region Diagram Commands
        /// <summary>
        /// The diagram command slots, like the other RelayCommand fields, start null.
        /// </summary>
        private RelayCommand addItemCommand;
        private RelayCommand removeItemCommand;
        private RelayCommand _renderCommand;
        #endregion
    }



}
