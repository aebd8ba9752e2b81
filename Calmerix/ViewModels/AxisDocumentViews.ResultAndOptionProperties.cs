/*
 * Holds the bindable properties of the axis document view model: calculated result strings and
 * inch-unit values, unit labels, motor option selections, tab visibility flags, gearbox
 * optimisation bounds, safety-margin and supply-voltage inputs, and shared diagram values. Setters
 * store a backing field and raise change notification through RaisePropertyChanged; some do so
 * only when the value differs, and some first clamp the value or start recalculation calls. Two
 * brush getters grade the ratio of reduced axis inertia to motor rotor inertia against the active
 * inertia criterion. Two private methods re-sort the selectable motor and drive collections in
 * place by a property name. They share one _ascendingOrder flag, which flips direction on every
 * call, and afterwards they restore the previous selection by its model ID.
 */
namespace Calmerix.ViewModels
{
    using System;
    using System.Windows.Media;
    using DataBase;
    using System.Collections.Generic;
    using Helpers;
    using System.Linq;
    using Models;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Data;
    using DiagramDesigner.ViewModels;


    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        #region Maximum Torque - Ratio-Variable

        /// <summary>
        /// Result text for the ratio view. The setter raises notification on every assignment, even
        /// when the same string is assigned again.
        /// </summary>
        public string CalcMaxTorque_Ratio
        {
            get { return _calcMaxTorque_Ratio; }
            set
            {
                _calcMaxTorque_Ratio = value;
                RaisePropertyChanged(() => CalcMaxTorque_Ratio);
            }
        }


        /// <summary>
        /// Reads and writes the field _calcResult_Ratio3, not a field named after the property, so
        /// trace that field when following where the RMS ratio text is set.
        /// </summary>
        public string CalcRmsTorque_Ratio
        {
            get { return _calcResult_Ratio3; }
            set
            {
                _calcResult_Ratio3 = value;
                RaisePropertyChanged(() => CalcRmsTorque_Ratio);
            }
        }


        public string CalcInertia_Ratio
        {
            get { return _calcInertia_Ratio; }
            set
            {
                _calcInertia_Ratio = value;
                RaisePropertyChanged(() => CalcInertia_Ratio);
            }
        }


        /// <summary>
        /// Gets the Inertia ratio parameter color.
        /// </summary>
        public Brush InertiaRatioColor
        {
            get
            {
                // When the criterion is byMaxInertiaRatio, the ratio is AxisReducedInertia /
                // (RotorInertia / 10000) and is compared with the motor's RatioInertia. Example:
                // AxisReducedInertia 0.003 and RotorInertia 10 give 0.003 / 0.001 = 3. With
                // RatioInertia 2, 3 is above 2 but not above 4, so the colour is DarkOrange.
                if (UnitsConverter._selectedInertiaCalculationCriteria == InertiaMethodTypes.byMaxInertiaRatio)
                {
                    // In this mode the colour falls back to Green when no axis motor is selected
                    // or the associated motor is not rotary, so the ratio check runs only for
                    // rotary motors.
                    if (_selectedAxisMotor != null && ModelHelper.IsRotary(AssociatedMotor))
                    {
                        // the motor inertia from the motor catalogue needs to be divided by 10.000
                        if (AssociatedMotor.AxisReducedInertia / (_selectedAxisMotor.RotorInertia / 10000) > _selectedAxisMotor.RatioInertia)
                        {
                            // Red when the ratio is more than twice the catalogue limit,
                            // DarkOrange when it is above the limit but no more than twice it.
                            if (AssociatedMotor.AxisReducedInertia / (_selectedAxisMotor.RotorInertia / 10000) > 2.0 * _selectedAxisMotor.RatioInertia)
                                return Brushes.Red;
                            else
                                return Brushes.DarkOrange;
                        }
                        else
                            return Brushes.Green;
                    }
                    else
                        return Brushes.Green;
                }
                else // AUTO MODE
                {
                    // Used for every criterion other than byMaxInertiaRatio. Black means no motor
                    // is selected. The same ratio is graded against the stiffness bounds: below
                    // the minimum is Green, above the maximum is Red, and anything in between is
                    // DarkOrange. Example: with bounds 5 and 10, a ratio of 7 is DarkOrange, and a
                    // ratio of exactly 5 or exactly 10 is also DarkOrange because both tests are
                    // strict. Unlike the branch above, this one has no rotary check.
                    if (_selectedAxisMotor == null)
                        return Brushes.Black;
                    else if (_selectedAxisMotor != null && AssociatedMotor.AxisReducedInertia / (_selectedAxisMotor.RotorInertia / 10000) < _axis_Stiffness_Min_Ratio)
                        return Brushes.Green;
                    else if (AssociatedMotor.AxisReducedInertia / (_selectedAxisMotor.RotorInertia / 10000) > _axis_Stiffness_Max_Ratio)
                        return Brushes.Red;
                    else
                        return Brushes.DarkOrange;
                }
            }
        }

        /// <summary>
        /// Gets the AUTO MODE inertia ratio parameter color.
        /// </summary>
        public Brush StabilityRatioColor
        {
            get
            {
                // Under byMaxInertiaRatio the stability grading is not used, so the brush stays
                // neutral Black.
                if (UnitsConverter._selectedInertiaCalculationCriteria == InertiaMethodTypes.byMaxInertiaRatio)
                {
                    return Brushes.Black;
                }
                else if (ModelHelper.IsRotary(AssociatedMotor) && AssociatedMotor != null && _selectedAxisMotor != null)
                {
                    // Same thresholds and colours as the non-byMaxInertiaRatio branch of
                    // InertiaRatioColor, but reached only for a rotary associated motor with a
                    // selected axis motor. Every other case gives Black.
                    if (AssociatedMotor.AxisReducedInertia / (_selectedAxisMotor.RotorInertia / 10000) < _axis_Stiffness_Min_Ratio)
                        return Brushes.Green;
                    else if (AssociatedMotor.AxisReducedInertia / (_selectedAxisMotor.RotorInertia / 10000) > _axis_Stiffness_Max_Ratio)
                        return Brushes.Red;
                    else
                        return Brushes.DarkOrange;
                }
                else
                    return Brushes.Black;
            }
        }

        public string CalcExternal_R
        {
            get { return _calcExternal_R; }
            set
            {
                _calcExternal_R = value;
                RaisePropertyChanged(() => CalcExternal_R);
            }
        }

        public string RRMinimumResistorLabel
        {
            get { return _rRMinimumResistorLabel; }
            set
            {
                _rRMinimumResistorLabel = value;
                RaisePropertyChanged(() => RRMinimumResistorLabel);
            }
        }

        #endregion


        #region Conversion - INCH

        /// <summary>
        /// The inch-unit results in this region are doubles. Each setter raises notification on
        /// every assignment, with no equality check.
        /// </summary>
        public double CalcMaxTorque_In
        {
            get { return _calcMaxTorque_In; }
            set
            {
                _calcMaxTorque_In = value;
                RaisePropertyChanged(() => CalcMaxTorque_In);
            }
        }


        //***************-RMS_Torque_Conversion-**********************

        public double CalcRmsTorque_In
        {
            get { return _calcRmsTorque_In; }
            set
            {
                _calcRmsTorque_In = value;
                RaisePropertyChanged(() => CalcRmsTorque_In);
            }
        }


        public double CalcInertia_In
        {
            get { return _calcInertia_In; }
            set
            {
                _calcInertia_In = value;
                RaisePropertyChanged(() => CalcInertia_In);
            }
        }


        public double CalcEnergy_In
        {
            get { return _calcEnergy_In; }
            set
            {
                _calcEnergy_In = value;
                RaisePropertyChanged(() => CalcEnergy_In);
            }
        }

        public double CalcResult_In7
        {
            get { return _calcResult_In7; }
            set
            {
                _calcResult_In7 = value;
                RaisePropertyChanged(() => CalcResult_In7);
            }
        }

        /// <summary>
        /// Label strings for the calculation table. Their setters also notify unconditionally, so
        /// assigning the same text still refreshes the bindings.
        /// </summary>
        public string CalcSpeed_Label
        {
            get { return _calcSpeed_Label; }
            set
            {
                _calcSpeed_Label = value;
                RaisePropertyChanged(() => CalcSpeed_Label);
            }
        }

        public string CalcMaxTorqueLabel
        {
            get { return _calcMaxTorqueLabel; }
            set
            {
                _calcMaxTorqueLabel = value;
                RaisePropertyChanged(() => CalcMaxTorqueLabel);
            }
        }


        /// <summary>
        /// Reads and writes the field _calcLabel_3, not a field named after the property.
        /// </summary>
        public string CalcRmsTorqueLabel
        {
            get { return _calcLabel_3; }
            set
            {
                _calcLabel_3 = value;
                RaisePropertyChanged(() => CalcRmsTorqueLabel);
            }
        }

        public string CalcLabel_4
        {
            get { return _calcLabel_4; }
            set
            {
                _calcLabel_4 = value;
                RaisePropertyChanged(() => CalcLabel_4);
            }
        }

        public string CalcInertiaLabel
        {
            get { return _calcInertiaLabel; }
            set
            {
                _calcInertiaLabel = value;
                RaisePropertyChanged(() => CalcInertiaLabel);
            }
        }

        public string CalcEnergyLabel
        {
            get { return _calcEnergyLabel; }
            set
            {
                _calcEnergyLabel = value;
                RaisePropertyChanged(() => CalcEnergyLabel);
            }
        }

        public string CalcTorqueLabel
        {
            get { return _calcTorqueLabel; }
            set
            {
                _calcTorqueLabel = value;
                RaisePropertyChanged(() => CalcTorqueLabel);
            }
        }

        public string CalcLabel_7
        {
            get { return _calcLabel_7; }
            set
            {
                _calcLabel_7 = value;
                RaisePropertyChanged(() => CalcLabel_7);
            }
        }

        public string CalcLabel_8
        {
            get { return _calcLabel_8; }
            set
            {
                _calcLabel_8 = value;
                RaisePropertyChanged(() => CalcLabel_8);
            }
        }

        public string CalcLabel_9
        {
            get { return _calcLabel_9; }
            set
            {
                _calcLabel_9 = value;
                RaisePropertyChanged(() => CalcLabel_9);
            }
        }

        /// <summary>
        /// Gets or sets the m units.
        /// </summary>
        public string MUnits
        {
            get { return _mUnits; }
            set
            {
                _mUnits = value;
                RaisePropertyChanged(() => MUnits);
            }
        }

        /// <summary>
        /// Gets or sets the n units.
        /// </summary>
        public string nUnits
        {
            get { return _nUnits; }
            set
            {
                _nUnits = value;
                RaisePropertyChanged(() => nUnits);
            }
        }

        #endregion


        #region MOTOR INPUT VIEW MODEL PROPERTIES

        /// <summary>
        /// Besides storing the text, the setter copies it into AssociatedMotor.SerialNumber when an
        /// associated motor exists. Otherwise only the view model keeps it. It also raises
        /// notification for CalcResult_Caption2, so bindings on that caption are told to re-read it
        /// after a serial change.
        /// </summary>
        public string MotorSerialNumber
        {
            get { return _motorSerialNumber; }
            set
            {
                _motorSerialNumber = value;
                if (AssociatedMotor != null)
                    AssociatedMotor.SerialNumber = _motorSerialNumber;

                RaisePropertyChanged(() => MotorSerialNumber);

                RaisePropertyChanged(() => CalcResult_Caption2);
            }
        }

        /// <summary>
        /// Unlike MotorSerialNumber, the drive serial is kept only in this view model and is not
        /// written to any model object.
        /// </summary>
        public string DriveSerialNumber
        {
            get { return _driveSerialNumber; }
            set
            {
                _driveSerialNumber = value;
                RaisePropertyChanged(() => DriveSerialNumber);
            }
        }

        /// <summary>
        /// Gets the encoders list.
        /// </summary>
        public List<databaseMotorEncoder> EncoderTypes { get; private set; }

        /// <summary>
        /// Gets the oil seal list.
        /// </summary>
        public List<databaseMotorOilSeal> OilSealTypes { get; private set; }

        /// <summary>
        /// Gets the shaft list.
        /// </summary>
        public List<databaseMotorShaft> ShaftTypes { get; private set; }

        /// <summary>
        /// Gets the connector list.
        /// </summary>
        public List<databaseMotorConnector> ConnectorTypes { get; private set; }


        /// <summary>
        /// The encoder, oil seal, shaft and connector setters all follow one pattern. They store
        /// the choice, call UpdateSelectableDriveList with the current PreSelectedItemMotor, and
        /// only then raise notification, so the drive list is rebuilt before the view sees the new
        /// option.
        /// </summary>
        public databaseMotorEncoder EncoderSelected
        {
            get { return _encoderSelected; }
            set
            {
                _encoderSelected = value;
                UpdateSelectableDriveList(PreSelectedItemMotor);
                RaisePropertyChanged(() => EncoderSelected);
            }
        }

        public databaseMotorOilSeal OilSealSelected
        {
            get { return _oilSealSelected; }
            set
            {
                _oilSealSelected = value;
                UpdateSelectableDriveList(PreSelectedItemMotor);
                RaisePropertyChanged(() => OilSealSelected);
            }
        }

        public databaseMotorShaft ShaftSelected
        {
            get { return _shaftSelected; }
            set
            {
                _shaftSelected = value;
                UpdateSelectableDriveList(PreSelectedItemMotor);
                RaisePropertyChanged(() => ShaftSelected);
            }
        }

        public databaseMotorConnector ConnectorSelected
        {
            get { return _connectorSelected; }
            set
            {
                _connectorSelected = value;
                UpdateSelectableDriveList(PreSelectedItemMotor);
                RaisePropertyChanged(() => ConnectorSelected);
            }
        }

        public string MotorBackgroundColor
        {
            get { return _motorBackgroundColor; }
            set
            {
                _motorBackgroundColor = value;
                RaisePropertyChanged(() => MotorBackgroundColor);
            }
        }

        public string DriveBackgroundColor
        {
            get { return _driveBackgroundColor; }
            set
            {
                _driveBackgroundColor = value;
                RaisePropertyChanged(() => DriveBackgroundColor);
            }
        }

        /// <summary>
        /// Notification fires only when a new collection instance is assigned. Changes to
        /// individual elements are reported by the ObservableCollection's own events, not by this
        /// setter.
        /// </summary>
        public ObservableCollection<Visibility> VisibilityTabsMotor
        {
            get { return _visibilityTabsMotor; }
            set
            {
                _visibilityTabsMotor = value;
                RaisePropertyChanged(() => VisibilityTabsMotor);
            }
        }

        public Visibility VisibilityDriveSelection
        {
            get { return _visibilityDriveSelection; }
            set
            {
                _visibilityDriveSelection = value;
                RaisePropertyChanged(() => VisibilityDriveSelection);
            }
        }

        public Visibility VisibilityLinearParam
        {
            get { return _visibilityLinearParam; }
            set
            {
                _visibilityLinearParam = value;
                RaisePropertyChanged(() => VisibilityLinearParam);
            }
        }

        public Visibility VisibilityTabTemperature
        {
            get { return _visibilityTabTemperature; }
            set
            {
                _visibilityTabTemperature = value;
                RaisePropertyChanged(() => VisibilityTabTemperature);
            }
        }

        public bool IsSelectedTabTemperature
        {
            get { return _isSelectedTabTemperature; }
            set
            {
                _isSelectedTabTemperature = value;
                RaisePropertyChanged(() => IsSelectedTabTemperature);
            }
        }

        public Visibility VisibilityParamsTemperature
        {
            get { return _visibilityParamsTemperature; }
            set
            {
                _visibilityParamsTemperature = value;
                RaisePropertyChanged(() => VisibilityParamsTemperature);
            }
        }

        /// <summary>
        /// Same rule as VisibilityTabsMotor: replacing the collection raises this notification,
        /// while editing its elements does not.
        /// </summary>
        public ObservableCollection<bool> SelectedTabsMotor
        {
            get { return _selectedTabsMotor; }
            set
            {
                _selectedTabsMotor = value;
                RaisePropertyChanged(() => SelectedTabsMotor);
            }
        }

        #endregion


        #region Gear Box

        /// <summary>
        /// The gearbox setters notify only when the value actually changes. String comparison here
        /// is by content, so assigning equal text is ignored.
        /// </summary>
        public string Opt_ratio
        {
            get
            {
                return _opt_ratio;
            }
            set
            {
                if (_opt_ratio != value)
                {
                    _opt_ratio = value;
                    RaisePropertyChanged(() => Opt_ratio);
                }
            }
        }

        /// <summary>
        /// Clamps the minimum gearbox ratio to the range 0.01 to 1000. Examples: 0 is stored as
        /// 0.01, and 5000 is stored as 1000. The guard compares the raw incoming value with the
        /// stored field, so assigning 0 while 0.01 is stored still runs and re-raises notification.
        /// The ordering against Max_ratio_GBOpt is enforced in the maximum's setter, not here.
        /// </summary>
        public double Min_ratio_GBOpt
        {
            get { return _min_ratio_GBOpt; }
            set
            {
                if (_min_ratio_GBOpt != value)
                {
                    if (value <= 0.01)
                        _min_ratio_GBOpt = 0.01;
                    else if (value >= 1000)
                        _min_ratio_GBOpt = 1000;
                    else
                        _min_ratio_GBOpt = value;

                    RaisePropertyChanged(() => Min_ratio_GBOpt);
                }
            }
        }

        /// <summary>
        /// A value at or below the current minimum becomes the minimum plus 0.01; otherwise values
        /// are capped at 1000. Example: with a minimum of 3, assigning 2 stores 3.01. The first
        /// branch is tested before the cap, so a minimum of 1000 yields 1000.01. Set the minimum
        /// before the maximum, because this clamp reads whatever minimum is stored at that moment.
        /// </summary>
        public double Max_ratio_GBOpt
        {
            get { return _max_ratio_GBOpt; }
            set
            {
                if (_max_ratio_GBOpt != value)
                {
                    if (value <= _min_ratio_GBOpt)
                        _max_ratio_GBOpt = _min_ratio_GBOpt + 0.01;
                    else if (value >= 1000)
                        _max_ratio_GBOpt = 1000;
                    else
                        _max_ratio_GBOpt = value;

                    RaisePropertyChanged(() => Max_ratio_GBOpt);
                }
            }
        }

        public bool GBO_enable
        {
            get { return _GBO_enable; }
            set
            {
                if (_GBO_enable != value)
                {
                    _GBO_enable = value;
                    RaisePropertyChanged(() => GBO_enable);
                }
            }
        }

        #endregion


        #region Controls and Judgement

        /// <summary>
        /// Clamps the margin to 0 to 100 and persists it on AsociatedAxis, which must be non-null
        /// here. There is no equality guard, so every assignment, including an unchanged value,
        /// runs the whole recalculation chain below.
        /// </summary>
        public double MotorSafetyMargin
        {
            get { return _motorSafetyMargin; }
            set
            {
                if (value < 0)
                    _motorSafetyMargin = 0;
                else if (value > 100)
                    _motorSafetyMargin = 100;
                else
                    _motorSafetyMargin = value;

                AsociatedAxis.PersistSafetyMargin = _motorSafetyMargin;            // persist in the axis object

                // Recalculates in this order: the associated motor's profile, its parameters, the
                // Mn graph window, the motor judgement list and the third-party drive judgement.
                // Only after all of them does the property raise notification.
                UpdateAssociatedMotorProfile(AssociatedMotor);
                UpdateAssociatedMotorParams(AssociatedMotor);
                UpdateMnGraphWindow();
                UpdateJudgementMotorList();
                UpdateJudgementDriveThirdParty();

                RaisePropertyChanged(() => MotorSafetyMargin);
            }
        }

        /// <summary>
        /// Negative voltages are stored as 0, and there is no upper bound. The value is persisted
        /// on AsociatedAxis. Only the third-party drive judgement is re-run, not the motor
        /// recalculations that MotorSafetyMargin triggers.
        /// </summary>
        public double DriveSupplyVoltage
        {
            get { return _driveSupplyVoltage; }
            set
            {
                if (value < 0)
                    _driveSupplyVoltage = 0;
                else
                    _driveSupplyVoltage = value;


                AsociatedAxis.PersistDriveSupplyVoltage = _driveSupplyVoltage; 
                
                UpdateJudgementDriveThirdParty();

                RaisePropertyChanged(() => DriveSupplyVoltage);
            }
        }

        #endregion

        #region Wide Format Table

        /// <summary>
        /// The wide-format table labels use guarded setters, so assigning identical text does not
        /// raise notification.
        /// </summary>
        public string Label_WideTable
        {
            get { return _label_WideTable; }
            set
            {
                if (_label_WideTable != value)
                {
                    _label_WideTable = value;
                    RaisePropertyChanged(() => Label_WideTable);
                }
            }
        }

        public string Label_Density
        {
            get { return _label_Density; }
            set
            {
                if (_label_Density != value)
                {
                    _label_Density = value;
                    RaisePropertyChanged(() => Label_Density);
                }
            }
        }


        public string Label_LengthTable
        {
            get { return _label_LengthTable; }
            set
            {
                if (_label_LengthTable != value)
                {
                    _label_LengthTable = value;
                    RaisePropertyChanged(() => Label_LengthTable);
                }
            }
        }

        public string Label_MassTable
        {
            get { return _label_MassTable; }
            set
            {
                if (_label_MassTable != value)
                {
                    _label_MassTable = value;
                    RaisePropertyChanged(() => Label_MassTable);
                }
            }
        }

        public string Label_HeightTable
        {
            get { return _label_HeightTable; }
            set
            {
                if (_label_HeightTable != value)
                {
                    _label_HeightTable = value;
                    RaisePropertyChanged(() => Label_HeightTable);
                }
            }
        }

        public string Label_MotorTopSurface
        {
            get { return _label_MotorTopSurface; }
            set
            {
                if (_label_MotorTopSurface != value)
                {
                    _label_MotorTopSurface = value;
                    RaisePropertyChanged(() => Label_MotorTopSurface);
                }
            }
        }

        #endregion


        #region Common Diagram Data

        /// <summary>
        /// The diagram values in this region are plain stored doubles. Their setters notify on
        /// every assignment and do no range checks.
        /// </summary>
        public double MotorStallCurrent
        {
            get { return _motorStallCurrent; }
            set
            {
                _motorStallCurrent = value;
                RaisePropertyChanged(() => MotorStallCurrent);
            }
        }

        public double AppPeakCurrent
        {
            get
            {
                return _appPeakCurrent;
            }
            set
            {
                _appPeakCurrent = value;
                RaisePropertyChanged(() => AppPeakCurrent);
            }
        }

        public double TotalVoltageNeeded
        {
            get { return _totalVoltageNeeded; }
            set
            {
                _totalVoltageNeeded = value;
                RaisePropertyChanged(() => TotalVoltageNeeded);
            }
        }

       
        public double MaxFrequencyNeeded
        {
            get
            {
            return _maxFrequencyNeeded;
            }
            set
            {
                _maxFrequencyNeeded = value;
                RaisePropertyChanged(() => MaxFrequencyNeeded);
            } 
        }

        /// <summary>
        /// The gearbox optimisation enable flags raise notification only on an actual true/false
        /// change.
        /// </summary>
        public bool Execute_GBO_enable
        {
            get { return _execute_GBO_enable; }
            set
            {
                if (_execute_GBO_enable != value)
                {
                    _execute_GBO_enable = value;
                    RaisePropertyChanged(() => Execute_GBO_enable);
                }
            }
        }


        public bool Cancel_GBO_enable
        {
            get { return _cancel_GBO_enable; }
            set
            {
                if (_cancel_GBO_enable != value)
                {
                    _cancel_GBO_enable = value;
                    RaisePropertyChanged(() => Cancel_GBO_enable);
                }
                
            }
        }

        public bool EnableGBOpt
        {
            get { return _enableGBOpt; }
            set
            {
                if (_enableGBOpt != value)
                {
                    _enableGBOpt = value;
                    RaisePropertyChanged(() => EnableGBOpt);
                }
            }
        }

        /// <summary>
        /// Visibility is an enum, so the guard compares by value, and re-assigning the current
        /// state is silently ignored.
        /// </summary>
        public Visibility EnableGBOptVisibility
        {
            get { return _enableGBOptVisibility; }
            set
            {
                if (_enableGBOptVisibility != value)
                {
                    _enableGBOptVisibility = value;
                    RaisePropertyChanged(() => EnableGBOptVisibility);
                }
            }
        }

        /// <summary>
        /// Gets or sets the info message in GearBoxOptimizationView.
        /// </summary>
        public string GearBoxControlMessage
        {
            get
            {
                return _gearBoxControlMessage;
            }
            set
            {
                _gearBoxControlMessage = value;
                RaisePropertyChanged(() => GearBoxControlMessage);
            }
        }


        public double CalcMotorMaxSpeed
        {
            get { return _calcMotorMaxSpeed; }
            set
            {
                _calcMotorMaxSpeed = value;
                RaisePropertyChanged(() => CalcMotorMaxSpeed);
            }
        }


        public double CalcMotorMaxTorque
        {
            get { return _calcMotorMaxTorque; }
            set
            {
                _calcMotorMaxTorque = value;
                RaisePropertyChanged(() => CalcMotorMaxTorque);
            }
        }

        public double CalcMotorRmsTorque
        {
            get { return _calcMotorRmsTorque; }
            set
            {
                _calcMotorRmsTorque = value;
                RaisePropertyChanged(() => CalcMotorRmsTorque);
            }
        }


        /// <summary>
        /// The getter has a side effect: every read writes the returned value into
        /// AsociatedAxis.CalcMotorInertia. With the IntelligentMethod criterion and a rotary
        /// associated motor, it returns the stiffness minimum ratio and ignores the stored field.
        /// In every other case it returns _calcMotorInertia.
        /// </summary>
        public double CalcMotorInertia
        {
            get 
            {
                if (UnitsConverter._selectedInertiaCalculationCriteria == InertiaMethodTypes.IntelligentMethod && AssociatedMotor != null && ModelHelper.IsRotary(AssociatedMotor))
                {
                    // A minimum ratio of 1000 or more is reported as 0. Example: a minimum of 12
                    // returns 12 and stores 12 on the axis, while a minimum of 1500 returns 0 and
                    // stores 0.
                    if (_axis_Stiffness_Min_Ratio >= 1000) 
                    {
                        AsociatedAxis.CalcMotorInertia = 0;
                        return 0;
                    }

                    AsociatedAxis.CalcMotorInertia = _axis_Stiffness_Min_Ratio;
                    
                    return _axis_Stiffness_Min_Ratio;
                }   
                else
                {
                    // Outside the intelligent rotary case, the value assigned through the setter
                    // is mirrored onto the axis each time it is read.
                    AsociatedAxis.CalcMotorInertia = _calcMotorInertia;

                    return _calcMotorInertia; 
                }
                    
            }
            set
            {
                // In the intelligent rotary case this stored value is not what the getter returns,
                // although notification is still raised.
                _calcMotorInertia = value;
                RaisePropertyChanged(() => CalcMotorInertia);
            }
        }
        #endregion Calculation Fields

        #region Method: SortMotorList(string property)
        /// <summary>
        /// Sorts the selectable motor list with the column names as parameter
        /// </summary>
        /// <param name="property">Must be passed as string with only the oterm output shown six fields</param>
        private void SortMotorList(string property)
        {
            try
            {
                // Captures the selected model ID before the collection is rebuilt, so the
                // selection can be found again afterwards. An ID of 0 means there is nothing to
                // restore.
                int motorID = PreSelectedItemMotor == null ? 0 : PreSelectedItemMotor.MotorModelID;

                // The lookup is by exact, case-sensitive public property name. An unknown name
                // gives a null PropertyInfo, and the key selector then throws while ToList
                // enumerates a non-empty list. That exception reaches the catch below before the
                // collection is touched.
                System.Reflection.PropertyInfo prop = typeof(databaseMotorCommon).GetProperty(property);
                var motorSorted = new List<databaseMotorCommon>();
                
                // _ascendingOrder is shared with SortDriveList and flips on every call of either
                // method. Example: if the flag is true, a motor sort runs ascending and sets it
                // false, so the next drive sort runs descending. Keys are compared as objects, so
                // the property's values must be mutually comparable.
                if (_ascendingOrder)
                {
                    motorSorted = _selectableMotorModels.OrderBy(x => prop.GetValue(x, null)).ToList();
                    _ascendingOrder = false;
                }
                else
                {
                    motorSorted = _selectableMotorModels.OrderByDescending(x => prop.GetValue(x, null)).ToList();
                    _ascendingOrder = true;
                }

                // The same collection instance is cleared and refilled rather than replaced, so
                // anything holding a reference to it sees the new order.
                _selectableMotorModels.Clear();

                foreach (var motor in motorSorted)
                {
                    _selectableMotorModels.Add(motor);
                }

                // Reselects the entry with the captured ID if it is still present; otherwise the
                // selection is cleared. Example: ID 42 still in the list makes that motor the
                // selection again, and a captured 0 always leaves it null.
                if (motorID > 0 && _selectableMotorModels.Any(x => x.MotorModelID == motorID))
                    PreSelectedItemMotor = _selectableMotorModels.First(x => x.MotorModelID == motorID);
                else
                    PreSelectedItemMotor = null;
            }
            catch (Exception ex)
            {
                // Errors are only shown to the user in a message box. An error raised by the sort
                // itself occurs before Clear, so the list keeps its previous order in that case.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Method: SortDriveList(string property)
        /// <summary>
        /// Sorts the selectable drive list with the column names as parameter
        /// </summary>
        /// <param name="property">Must be passed as string with only thefields that take part on the drive constraints: Voltage, Current and Resolution</param>
        private void SortDriveList(string property)
        {
            try
            {
                // Mirrors SortMotorList for drives, capturing the DriveModelID of
                // SelectedAxisDrive so it can be restored after the reorder, with 0 meaning no
                // selection.
                int driveID = SelectedAxisDrive == null ? 0 : SelectedAxisDrive.DriveModelID;

                // The property name must exactly match a public property of databaseDriveModel,
                // with the same null-PropertyInfo behaviour as the motor sort.
                System.Reflection.PropertyInfo prop = typeof(databaseDriveModel).GetProperty(property);
                var driveSorted = new List<databaseDriveModel>();
                // The same shared flag decides direction and flips here, so the alternation
                // continues across motor and drive sorts.
                if (_ascendingOrder)
                {
                    driveSorted = _selectableDrives.OrderBy(x => prop.GetValue(x, null)).ToList();
                    _ascendingOrder = false;
                }
                else
                {
                    driveSorted = _selectableDrives.OrderByDescending(x => prop.GetValue(x, null)).ToList();
                    _ascendingOrder = true;
                }

                // The selectable drive collection is refilled in place, keeping the same instance.
                _selectableDrives.Clear();

                foreach (var drive in driveSorted)
                {
                    _selectableDrives.Add(drive);
                }

                // Assigns SelectedAxisDrive through its property setter, either to the drive with
                // the saved ID or to null when it is gone or none was selected.
                if (driveID > 0 && _selectableDrives.Any(x => x.DriveModelID == driveID))
                    SelectedAxisDrive = _selectableDrives.First(x => x.DriveModelID == driveID);
                else
                    SelectedAxisDrive = null;
            }
            catch (Exception ex)
            {
                // As in the motor sort, a failure is only reported in a message box and the method
                // returns normally.
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
    }
}
