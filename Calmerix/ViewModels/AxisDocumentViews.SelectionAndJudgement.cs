using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Helpers;
using Calmerix.Models;
using DiagramDesigner.Models;
using DiagramDesigner.ViewModels;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The motor and drive selection of the axis document: the catalogue motors that pass the
    /// filters, their judgement against the load that the element chain computes, the options,
    /// drives and accessories of the chosen motor, and the sizing results written to the axis.
    /// </summary>
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        /// <summary>
        /// Judgement flags of a catalogue motor; 0 means the motor suits the axis.
        /// </summary>
        private const int JudgementMomentary = 1, JudgementContinuous = 2, JudgementOverload = 4, JudgementInertia = 8, JudgementTemperature = 16;

        /// <summary>
        /// The table temperature [°C] above which a linear motor is judged too hot.
        /// </summary>
        private const double LinearMotorMaxTemperature = 110;

        /// <summary>
        /// Set while the document itself updates the motor element (trying each catalogue motor on
        /// the chain, or handing it the profile), so that the motor's updates do not refresh the
        /// document in between; the caller refreshes once afterwards.
        /// </summary>
        private bool _updatingMotor;

        #region Tabs and handlers

        private string GetTabTitle()
        {
            return AsociatedAxis.Name;
        }

        private void OnAxisChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Name")
                Title = GetTabTitle();
        }

        /// <summary>
        /// A new controller model changes which motor families the axis may use, so the document
        /// closes and is opened again with the new lists.
        /// </summary>
        private void OnCloseBecauseChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Model")
                OnClose();
        }

        private void OnElementChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected")
            {
                var item = sender as DiagramDesignerItemBase;
                NewItemSelected(item != null && item.IsSelected ? item : null);
                return;
            }
            AsociatedAxis.Validate_Axis();
        }

        private void ItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
                foreach (DiagramDesignerElementsBase item in e.OldItems)
                    item.PropertyChanged -= OnElementChanged;
            if (e.NewItems != null)
                foreach (DiagramDesignerElementsBase item in e.NewItems)
                    if (item is ElementsBase || item is Plotter || item is LitePlotter)
                        item.PropertyChanged += OnElementChanged;
            AsociatedAxis.Validate_Axis();
        }

        /// <summary>
        /// The motor raises AxisReducedInertia after every update of its chain; the results and
        /// the judgement follow the new load.
        /// </summary>
        private void MotorChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_updatingMotor || IsSelectedMotorChanged || _contructorFlag || e.PropertyName != "AxisReducedInertia")
                return;
            UpdateAssociatedMotorParams(AssociatedMotor);
            UpdateMnGraphWindow();
            UpdateJudgementMotorList();
            UpdateJudgementDriveThirdParty();
            CalculateDynamicBrakeStop();
            CalculateRegenerationResistor();
        }

        /// <summary>
        /// A family, rotation, voltage or brake filter was ticked: it is kept on the axis and the
        /// list of motors is built again.
        /// </summary>
        private void OnMotorSelectableChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsChecked")
                return;
            AsociatedAxis.PersistFilterMotorFamilies = new ObservableCollection<databaseMotorFamily>(_allMotorFamilies.Select(x => x.DeepClone()));
            AsociatedAxis.PersistFilterMotorRotations = new ObservableCollection<databaseRatedRotation>(_allMotorRotations.Select(x => x.DeepClone()));
            AsociatedAxis.PersistFilterMotorVoltages = new ObservableCollection<databaseRatedVoltage>(_allMotorVoltages.Select(x => x.DeepClone()));
            AsociatedAxis.PersistFilterMotorBrakes = new ObservableCollection<databaseBrake>(_allMotorBrakes.Select(x => x.DeepClone()));
            if (_contructorFlag)
                return;
            UpdateAvailableMotorModelsList();
            UpdateMnGraphWindow();
        }

        /// <summary>
        /// Ticking a drive selects it with the pre-selected motor; the other drives are unticked.
        /// Unticking the selected drive leaves the axis without a drive.
        /// </summary>
        private void OnDriveSelectableChanged(object sender, PropertyChangedEventArgs e)
        {
            var drive = sender as databaseDriveModel;
            if (e.PropertyName != "IsChecked" || drive == null)
                return;
            if (drive.IsChecked)
            {
                foreach (databaseDriveModel other in SelectableDrives.Where(x => x != drive && x.IsChecked))
                    other.IsChecked = false;
                if (PreSelectedItemMotor != null && SelectedAxisMotor != PreSelectedItemMotor)
                    SelectedAxisMotor = PreSelectedItemMotor;
                if (SelectedAxisDrive != drive)
                    SelectedAxisDrive = drive;
            }
            else if (SelectedAxisDrive == drive)
            {
                SelectedAxisDrive = null;
            }
            UpdateAssociatedMotorParams(AssociatedMotor);
            AsociatedAxis.Validate_Axis();
        }

        /// <summary>
        /// A ticked accessory or a new cable length is kept on the axis.
        /// </summary>
        private void OnAccessorySelectableChanged(object sender, PropertyChangedEventArgs e)
        {
            var accessory = sender as databaseAccessory;
            if (accessory == null)
                return;
            if (e.PropertyName == "OptionSelected")
                accessory.ModelSelected = AccessoryModel(accessory);
            if (e.PropertyName == "IsChecked" || e.PropertyName == "OptionSelected")
                AsociatedAxis.AxisAccessories = ModelHelper.DeepClone(SelectableAccessories);
        }

        /// <summary>
        /// Tabs, in order: motor list, motor options, drives, accessories and results. Each shows
        /// once what it needs is chosen; the temperature tab and parameters only for linear
        /// motors.
        /// </summary>
        private void ViewMotorTabs()
        {
            bool motor = AssociatedMotor != null;
            bool catalogue = PreSelectedItemMotor != null && PreSelectedItemMotor.MotorType == MotorOrigenType.OmronDatabase;
            VisibilityTabsMotor = new ObservableCollection<Visibility>(new[]
            {
                Show(motor),
                Show(catalogue),
                Show(PreSelectedItemMotor != null),
                Show(catalogue && SelectedAxisDrive != null),
                Show(motor)
            });
            VisibilityDriveSelection = Show(PreSelectedItemMotor != null);
            VisibilityLinearParam = Show(ModelHelper.IsLinear(AssociatedMotor));
            VisibilityTabTemperature = Show(ModelHelper.IsLinear(AssociatedMotor) && PreSelectedItemMotor != null);
            VisibilityParamsTemperature = VisibilityLinearParam;
        }

        private static Visibility Show(bool visible)
        {
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// The motor list is the tab shown when the document opens or the motor changes.
        /// </summary>
        private void SelectTabs()
        {
            SelectedTabsMotor = new ObservableCollection<bool>(new[] { true, false, false, false, false });
            IsSelectedTabTemperature = false;
        }

        #endregion

        #region Motors

        /// <summary>
        /// The catalogue motors of the motor element's kind (rotary or linear, catalogue or third
        /// party) whose family, rated rotation, voltage and brake are ticked, judged.
        /// </summary>
        private void UpdateAvailableMotorModelsList()
        {
            int preSelectedId = PreSelectedItemMotor == null ? 0 : PreSelectedItemMotor.MotorModelID;
            _selectableMotorModels.Clear();
            if (AssociatedMotor != null)
            {
                string movement = ModelHelper.IsLinear(AssociatedMotor) ? "Linear" : "Rotary";
                MotorOrigenType origin = ModelHelper.IsThirdParty(AssociatedMotor) ? MotorOrigenType.ThirdParty : MotorOrigenType.OmronDatabase;
                foreach (databaseMotorCommon motor in _allMotorModels)
                {
                    if (motor.MotorType != origin || motor.MovementType != movement || motor.Hidden)
                        continue;
                    if (origin == MotorOrigenType.OmronDatabase &&
                        !(MotorFamilies.Any(x => x.IsChecked && x.MotorFamilyID == motor.MotorFamilyID)
                          && _allMotorRotations.Any(x => x.IsChecked && x.RatedRotationID == motor.RatedRotationID)
                          && _allMotorVoltages.Any(x => x.IsChecked && x.RatedVoltageID == motor.RatedVoltageID)
                          && _allMotorBrakes.Any(x => x.IsChecked && x.BrakeID == motor.BrakeID)))
                        continue;
                    _selectableMotorModels.Add(motor);
                }
            }
            UpdateJudgementMotorList();
            databaseMotorCommon kept = _selectableMotorModels.FirstOrDefault(x => x.MotorModelID == preSelectedId);
            if (kept != PreSelectedItemMotor && !_contructorFlag)
                PreSelectedItemMotor = kept;
            RaisePropertyChanged(() => SelectableMotorModels);
        }

        /// <summary>
        /// Judges each listed motor on the chain: its rotor (or moving mass) is tried on the motor
        /// element, the torque, speed and thermal load that result are held against its ratings
        /// less the safety margin, and its inertia against the criterion of the settings.
        /// </summary>
        private void UpdateJudgementMotorList()
        {
            if (AssociatedMotor == null || _updatingMotor)
                return;
            _updatingMotor = true;
            double rotorInertia = AssociatedMotor.RotorInertia;
            try
            {
                foreach (databaseMotorCommon candidate in _selectableMotorModels)
                {
                    AssociatedMotor.RotorInertia = ElementRotorInertia(candidate);
                    databaseMotorCommon limits = WithSafetyMargin(candidate);
                    int judgement = 0;
                    if (!ModelHelper.IsMotorInsideMomentaryArea(limits, AssociatedMotor))
                        judgement |= JudgementMomentary;
                    if (!ModelHelper.IsMotorInsideContinuosArea(limits, AssociatedMotor))
                        judgement |= JudgementContinuous;
                    if (ModelHelper.CalculateOverloadLevel(limits, AssociatedMotor))
                        judgement |= JudgementOverload;
                    if (ModelHelper.IsLinear(AssociatedMotor))
                    {
                        double temperature = ModelHelper.CalculateLinearMotorTemperature(limits, AssociatedMotor);
                        if (temperature > LinearMotorMaxTemperature)
                            judgement |= JudgementTemperature;
                        candidate.InertiaRatioLabel = temperature.ToString("0") + " °C";
                    }
                    else
                    {
                        double criterion = InertiaCriterion(candidate);
                        if (criterion > candidate.RatioInertiaProxy)
                            judgement |= JudgementInertia;
                        candidate.InertiaRatioLabel = criterion.ToString("0.0") + " / " + candidate.RatioInertiaProxy.ToString("0.0");
                    }
                    candidate.OverloadRatioLabel = (100 * AssociatedMotor.OutProfile.RmsTorque / limits.RatedTorque).ToString("0") + " %";
                    candidate.Judgement = judgement;
                }
            }
            finally
            {
                AssociatedMotor.RotorInertia = rotorInertia;
                _updatingMotor = false;
            }
        }

        /// <summary>
        /// The inertia that a catalogue motor gives the motor element: the rotor in kg·m² (the
        /// catalogue holds kg·cm²), or for a linear motor its moving mass with the table.
        /// </summary>
        private double ElementRotorInertia(databaseMotorCommon motor)
        {
            if (ModelHelper.IsLinear(AssociatedMotor))
                return motor.RotorInertia + AssociatedMotor.TableHeatSink.MassTable;
            return motor.RotorInertia / 10000;
        }

        /// <summary>
        /// The motor's torque ratings reduced by the safety margin [%].
        /// </summary>
        private databaseMotorCommon WithSafetyMargin(databaseMotorCommon motor)
        {
            databaseMotorCommon limits = ModelHelper.DeepClone(motor);
            double factor = 1 + _motorSafetyMargin / 100;
            limits.MaxTorque /= factor;
            limits.RatedTorque /= factor;
            limits.Mn2Torque /= factor;
            limits.Mn3Torque /= factor;
            return limits;
        }

        /// <summary>
        /// What the inertia criterion compares with the motor's RatioInertiaProxy: the load to
        /// rotor inertia ratio, or with the energy criterion the kinetic energy of load and rotor
        /// at the highest speed of the cycle [J].
        /// </summary>
        private double InertiaCriterion(databaseMotorCommon motor)
        {
            double rotor = motor.RotorInertia / 10000;
            if (UnitsConverter._selectedInertiaCalculationCriteria == InertiaMethodTypes.byMaxInertiaRatio)
                return AssociatedMotor.AxisReducedInertia / rotor;
            double speed = MaxAbs(AssociatedMotor.OutProfile.Speed);
            return 0.5 * (AssociatedMotor.AxisReducedInertia + rotor) * speed * speed;
        }

        private static double MaxAbs(IEnumerable<double> values)
        {
            return values.Select(Math.Abs).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// The options of a catalogue motor: those chosen for it when the axis holds that motor,
        /// else its own encoder, oil seal, shaft and connector.
        /// </summary>
        private void UpdateMotorOptions(databaseMotorCommon motor)
        {
            bool catalogue = motor != null && motor.MotorType == MotorOrigenType.OmronDatabase;
            databaseMotorCommon chosen = catalogue && SelectedAxisMotor != null && SelectedAxisMotor.ModelShort == motor.ModelShort ? SelectedAxisMotor : null;
            EncoderTypes = catalogue ? VM.MotorEncoders.ToList() : null;
            OilSealTypes = catalogue ? VM.MotorOilSeals.ToList() : null;
            ShaftTypes = catalogue ? VM.MotorShafts.ToList() : null;
            ConnectorTypes = catalogue ? VM.MotorConnectors.ToList() : null;
            _encoderSelected = catalogue ? EncoderTypes.FirstOrDefault(x => x.MotorEncoderID == (chosen?.MotorEncoderSelected?.MotorEncoderID ?? motor.MotorEncoderID)) ?? EncoderTypes.FirstOrDefault() : null;
            _oilSealSelected = catalogue ? OilSealTypes.FirstOrDefault(x => x.MotorOilSealID == (chosen?.MotorOilSealSelected?.MotorOilSealID ?? motor.MotorOilSealID)) ?? OilSealTypes.FirstOrDefault() : null;
            _shaftSelected = catalogue ? ShaftTypes.FirstOrDefault(x => x.MotorShaftID == (chosen?.MotorShaftSelected?.MotorShaftID ?? motor.MotorShaftID)) ?? ShaftTypes.FirstOrDefault() : null;
            _connectorSelected = catalogue ? ConnectorTypes.FirstOrDefault(x => x.MotorConnectorID == (chosen?.MotorConnectorSelected?.MotorConnectorID ?? motor.MotorConnectorID)) ?? ConnectorTypes.FirstOrDefault() : null;
            RaisePropertyChanged(() => EncoderTypes);
            RaisePropertyChanged(() => OilSealTypes);
            RaisePropertyChanged(() => ShaftTypes);
            RaisePropertyChanged(() => ConnectorTypes);
            RaisePropertyChanged(() => EncoderSelected);
            RaisePropertyChanged(() => OilSealSelected);
            RaisePropertyChanged(() => ShaftSelected);
            RaisePropertyChanged(() => ConnectorSelected);
        }

        #endregion

        #region Drives and accessories

        /// <summary>
        /// The drives that the link table pairs with a catalogue motor, or every drive for a
        /// third-party motor; the motor takes the options selected for it.
        /// </summary>
        private void UpdateSelectableDriveList(databaseMotorCommon motor)
        {
            foreach (databaseDriveModel drive in _selectableDrives)
                drive.PropertyChanged -= OnDriveSelectableChanged;
            _selectableDrives.Clear();
            if (motor != null)
            {
                if (motor.MotorType == MotorOrigenType.OmronDatabase)
                {
                    motor.MotorEncoderSelected = _encoderSelected;
                    motor.MotorOilSealSelected = _oilSealSelected;
                    motor.MotorShaftSelected = _shaftSelected;
                    motor.MotorConnectorSelected = _connectorSelected;
                    if (motor == SelectedAxisMotor)
                        MotorSerialNumber = motor.ModelLong;
                }
                IEnumerable<databaseDriveModel> drives = motor.MotorType == MotorOrigenType.ThirdParty
                    ? _allDriveModels
                    : _allDriveModels.Where(d => VM.LinkTables.Any(l => l.MotorModelID == motor.MotorModelID && l.DriveModelID == d.DriveModelID));
                foreach (databaseDriveModel drive in drives)
                {
                    drive.IsChecked = SelectedAxisDrive != null && SelectedAxisDrive.Model == drive.Model;
                    drive.FilterSelected = UnitsConverter._regionType == RegionTypes.Europe ? drive.FilterEurope
                        : UnitsConverter._regionType == RegionTypes.America ? drive.FilterAmerica : drive.FilterGlobal;
                    drive.PropertyChanged += OnDriveSelectableChanged;
                    _selectableDrives.Add(drive);
                }
            }
            RaisePropertyChanged(() => SelectableDrives);
        }

        /// <summary>
        /// For a third-party motor, what a drive must give: the current at stall and at the peak
        /// torque of the cycle, the voltage and the electrical frequency at the highest speed.
        /// Each drive is judged against them (1 rated current, 2 peak current, 4 voltage, 8
        /// frequency; 0 suits).
        /// </summary>
        private void UpdateJudgementDriveThirdParty()
        {
            databaseMotorCommon motor = PreSelectedItemMotor;
            if (motor == null || motor.MotorType != MotorOrigenType.ThirdParty || AssociatedMotor == null || motor.Kt == 0)
                return;
            bool linear = ModelHelper.IsLinear(AssociatedMotor);
            double speed = MaxAbs(AssociatedMotor.OutProfile.Speed);
            MotorStallCurrent = motor.StallCurrent;
            AppPeakCurrent = MaxAbs(AssociatedMotor.OutProfile.Torque) / motor.Kt;
            TotalVoltageNeeded = motor.Ke * speed + Math.Sqrt(3) * motor.Req * AppPeakCurrent;
            MaxFrequencyNeeded = linear
                ? (motor.PolePitch > 0 ? speed / (2 * motor.PolePitch) : 0)
                : speed * motor.Npoles / (4 * Math.PI);
            foreach (databaseDriveModel drive in _selectableDrives)
            {
                drive.MaxVoltageOut = _driveSupplyVoltage > 0 ? _driveSupplyVoltage : drive.UpdateVoltageAC(motor.RatedVoltageID);
                int judgement = 0;
                if (drive.RatedOutCurrent < MotorStallCurrent)
                    judgement |= 1;
                if (drive.PeakOutCurrent < AppPeakCurrent)
                    judgement |= 2;
                if (drive.MaxVoltageOut < TotalVoltageNeeded)
                    judgement |= 4;
                if (drive.MaxFrequencyOut < MaxFrequencyNeeded)
                    judgement |= 8;
                drive.Judgement = judgement;
            }
        }

        /// <summary>
        /// The accessories that the link table gives the selected motor with the selected drive,
        /// with the model of the region; cables take a length.
        /// </summary>
        private void UpdateAccessories()
        {
            foreach (databaseAccessory accessory in _selectableAccessories)
                accessory.PropertyChanged -= OnAccessorySelectableChanged;
            _selectableAccessories.Clear();
            if (SelectedAxisMotor != null && SelectedAxisDrive != null && SelectedAxisMotor.MotorType == MotorOrigenType.OmronDatabase)
            {
                foreach (databaseLinkTable link in VM.LinkTables.Where(l => l.AccessoryID != 0 && l.MotorModelID == SelectedAxisMotor.MotorModelID && l.DriveModelID == SelectedAxisDrive.DriveModelID))
                {
                    databaseAccessory source = _allAccessories.FirstOrDefault(a => a.AccessoryID == link.AccessoryID);
                    if (source == null)
                        continue;
                    databaseAccessory accessory = ModelHelper.DeepClone(source);
                    bool cable = accessory.Type == "Cable";
                    accessory.Options = cable
                        ? (UnitsConverter._regionType == RegionTypes.Europe ? Enum.GetNames(typeof(CableOptionsEurope)) : Enum.GetNames(typeof(CableOptionsGlobal))).ToList()
                        : new List<string>();
                    accessory.OptionSelected = accessory.Options.FirstOrDefault();
                    accessory.ModelSelected = AccessoryModel(accessory);
                    accessory.LengthVisibility = Show(cable);
                    accessory.QuantityVisibility = Show(!cable);
                    accessory.PropertyChanged += OnAccessorySelectableChanged;
                    _selectableAccessories.Add(accessory);
                }
            }
            AsociatedAxis.AxisAccessories = ModelHelper.DeepClone(_selectableAccessories);
            RaisePropertyChanged(() => SelectableAccessories);
        }

        /// <summary>
        /// The accessory's model in the region; a cable's "__" stands for its length code.
        /// </summary>
        private static string AccessoryModel(databaseAccessory accessory)
        {
            string model = UnitsConverter._regionType == RegionTypes.Europe ? accessory.ModelEurope
                : UnitsConverter._regionType == RegionTypes.America ? accessory.ModelAmerica : accessory.ModelGlobal;
            if (model != null && accessory.OptionSelected != null)
                model = model.Replace("__", ModelHelper.ConvertCableLength(accessory.OptionSelected));
            return model;
        }

        #endregion

        #region Dynamic brake

        /// <summary>
        /// The stop by dynamic brake from the highest speed of the cycle: the axis coasts for the
        /// drive's switch delay, then the shorted windings brake it with a torque of Kt²·ω over
        /// the winding and brake resistance, in steps of the settings' step time.
        /// </summary>
        private void CalculateDynamicBrakeStop()
        {
            DynamicBrakeDistance = new List<DataPoint>();
            DynamicBrakeSpeed = new List<DataPoint>();
            DBLabelDistance = "";
            DBLabelSpeed = "";
            DB_Status = "";
            if (SelectedAxisMotor != null && SelectedAxisDrive != null && AssociatedMotor != null)
            {
                double resistance = SelectedAxisMotor.Req + SelectedAxisDrive.DBEffectiveR;
                double inertia = AssociatedMotor.AxisReducedInertia + AssociatedMotor.RotorInertia;
                double speed = MaxAbs(AssociatedMotor.OutProfile.Speed);
                if (resistance > 0 && inertia > 0 && SelectedAxisMotor.Kt > 0)
                {
                    double step = UnitsConverter._dbStepTime;
                    double time = 0, distance = 0, initial = speed;
                    for (int i = 0; i < UnitsConverter._dbIterations && speed > initial * 0.001; i++)
                    {
                        DynamicBrakeSpeed.Add(new DataPoint(time, UnitsConverter.ConvertUnits(speed, SpeedUnits())));
                        DynamicBrakeDistance.Add(new DataPoint(time, UnitsConverter.ConvertUnits(distance, DistanceUnits())));
                        double torque = time < SelectedAxisDrive.DBSwitchDelay ? 0 : SelectedAxisMotor.Kt * SelectedAxisMotor.Kt * speed / resistance;
                        distance += speed * step;
                        speed = Math.Max(speed - torque / inertia * step, 0);
                        time += step;
                    }
                    DBLabelDistance = UnitsConverter.ConvertUnits(distance, DistanceUnits()).ToString("0.###") + " " + UnitsConverter.GetUnitSymbol(DistanceUnits());
                    DBLabelSpeed = UnitsConverter.ConvertUnits(initial, SpeedUnits()).ToString("0.###") + " " + UnitsConverter.GetUnitSymbol(SpeedUnits());
                }
                else
                {
                    DB_Status = Strings.DB_Warning;
                }
            }
            RaisePropertyChanged(() => DynamicBrakeDistance);
            RaisePropertyChanged(() => DynamicBrakeSpeed);
        }

        #endregion

        #region Results

        private UnitsTypes SpeedUnits()
        {
            return ModelHelper.IsLinear(AssociatedMotor) ? UnitsTypes.LongitudeSpeedSI : UnitsTypes.AngleSpeedSI;
        }

        private UnitsTypes DistanceUnits()
        {
            return ModelHelper.IsLinear(AssociatedMotor) ? UnitsTypes.Length : UnitsTypes.Angle;
        }

        private UnitsTypes TorqueUnits()
        {
            return ModelHelper.IsLinear(AssociatedMotor) ? UnitsTypes.force : UnitsTypes.Torque;
        }

        private UnitsTypes InertiaUnits()
        {
            return ModelHelper.IsLinear(AssociatedMotor) ? UnitsTypes.Mass : UnitsTypes.Inertia;
        }

        private static string Label(string name, UnitsTypes units)
        {
            return name + " [" + UnitsConverter.GetUnitSymbol(units) + "]";
        }

        private static string Ratio(double application, double motor)
        {
            return motor == 0 ? "" : (100 * application / motor).ToString("0.0") + " %";
        }

        /// <summary>
        /// The chain's motion and brake go to the motor element, which computes its torque again.
        /// </summary>
        private void UpdateAssociatedMotorProfile(Motor motor)
        {
            if (motor == null)
                return;
            Profile profile = Items.OfType<Profile>().FirstOrDefault();
            _updatingMotor = true;
            try
            {
                if (profile != null)
                    motor.Brake = profile.Brake.ToList();
                else
                    motor.UpdateElement();
            }
            finally
            {
                _updatingMotor = false;
            }
        }

        /// <summary>
        /// The sizing results: (1) the load at the motor shaft without the motor, (2) with the
        /// motor chosen, (3) the motor's ratings and (4) their ratio; written to the axis for the
        /// report.
        /// </summary>
        private void UpdateAssociatedMotorParams(Motor motor)
        {
            if (motor == null)
                return;
            databaseMotorCommon chosen = PreSelectedItemMotor ?? SelectedAxisMotor;
            bool linear = ModelHelper.IsLinear(motor);
            double rpm = linear ? 1 : 2 * Math.PI / 60;

            ElementsBase load = ModelHelper.FindLoadElement(AsociatedAxis);
            _axis_Stiffness_Min_Ratio = load != null && load.MinStabilityRatio > 0 ? load.MinStabilityRatio : 1000;
            _axis_Stiffness_Max_Ratio = load != null && load.MaxStabilityRatio > 0 ? load.MaxStabilityRatio : 1000;

            double speed = MaxAbs(motor.OutProfile.Speed);
            double maxTorque = MaxAbs(motor.OutProfile.Torque);
            double loadInertia = motor.AxisReducedInertia;
            double totalInertia = loadInertia + motor.RotorInertia;

            CalcSpeed_Label = Label(Strings.MS_MaxSpeed, SpeedUnits());
            CalcMaxTorqueLabel = Label(Strings.MS_MaxTorque, TorqueUnits());
            CalcRmsTorqueLabel = Label(Strings.MS_RmsTorque, TorqueUnits());
            CalcInertiaLabel = Label(Strings.MS_Inertia, InertiaUnits());
            CalcEnergyLabel = Strings.MS_TableRatioInertiaAdv + " [J]";
            CalcLabel_7 = Strings.MS_Regeneration + " [W]";
            CalcInertiaCriteriaLabel = TableRatioInertia;

            CalcMaxSpeed_Out = UnitsConverter.ConvertUnits(speed, SpeedUnits());
            CalcMaxTorque_In = UnitsConverter.ConvertUnits(MaxAbs(motor.InProfile.Torque), TorqueUnits());
            CalcMaxTorque_Out = UnitsConverter.ConvertUnits(maxTorque, TorqueUnits());
            CalcRmsTorque_In = UnitsConverter.ConvertUnits(GlobalCalc.RMS_Calcul(motor.InProfile.Torque, motor.InProfile.Time), TorqueUnits());
            CalcRmsTorque_Out = UnitsConverter.ConvertUnits(motor.OutProfile.RmsTorque, TorqueUnits());
            CalcInertia_In = UnitsConverter.ConvertUnits(loadInertia, InertiaUnits());
            CalcInertia_Out = UnitsConverter.ConvertUnits(totalInertia, InertiaUnits());
            CalcEnergy_In = 0.5 * loadInertia * speed * speed;
            CalcEnergy_Out = 0.5 * totalInertia * speed * speed;
            CalcResult_In7 = -motor.InProfile.Power.DefaultIfEmpty(0).Min();
            CalcResult_Out7 = -motor.OutProfile.Power.DefaultIfEmpty(0).Min();

            if (chosen != null)
            {
                CalcMotorMaxSpeed = UnitsConverter.ConvertUnits(chosen.MaxSpeed * rpm, SpeedUnits());
                CalcMotorMaxTorque = UnitsConverter.ConvertUnits(chosen.MaxTorque, TorqueUnits());
                CalcMotorRmsTorque = UnitsConverter.ConvertUnits(chosen.RatedTorque, TorqueUnits());
                CalcMotorInertia = linear ? 0 : chosen.RatioInertiaProxy;
                CalcSpeed_Ratio = Ratio(speed, chosen.MaxSpeed * rpm);
                CalcMaxTorque_Ratio = Ratio(maxTorque, chosen.MaxTorque);
                CalcRmsTorque_Ratio = Ratio(motor.OutProfile.RmsTorque, chosen.RatedTorque);
                CalcInertia_Ratio = linear || chosen.RotorInertia == 0 ? "" : InertiaCriterion(chosen).ToString("0.0");
                if (linear)
                    motor.TableHeatSink.FinalTemp = ModelHelper.CalculateLinearMotorTemperature(chosen, motor);
            }
            else
            {
                CalcMotorMaxSpeed = CalcMotorMaxTorque = CalcMotorRmsTorque = CalcMotorInertia = 0;
                CalcSpeed_Ratio = CalcMaxTorque_Ratio = CalcRmsTorque_Ratio = CalcInertia_Ratio = "";
            }
            RaisePropertyChanged(() => InertiaRatioColor);
            RaisePropertyChanged(() => StabilityRatioColor);

            Axis axis = AsociatedAxis;
            axis._serialNumber = MotorSerialNumber;
            axis.inertiaCriteriaLabel = CalcInertiaCriteriaLabel;
            axis._maxSpeedLabel = CalcSpeed_Label;
            axis._maxTorqueLabel = CalcMaxTorqueLabel;
            axis._rmsTorqueLabel = CalcRmsTorqueLabel;
            axis._inertiaLabel = CalcInertiaLabel;
            axis._energyLabel = CalcEnergyLabel;
            axis._powerLabel = CalcLabel_7;
            axis._maxSpeedOut = CalcMaxSpeed_Out;
            axis._maxTorqueIn = CalcMaxTorque_In;
            axis._maxTorqueOut = CalcMaxTorque_Out;
            axis._rmsTorqueIn = CalcRmsTorque_In;
            axis._rmsTorqueOut = CalcRmsTorque_Out;
            axis._inertiaIn = CalcInertia_In;
            axis._inertiaOut = CalcInertia_Out;
            axis._energyIn = CalcEnergy_In;
            axis._energyOut = CalcEnergy_Out;
            axis._powerIn = CalcResult_In7;
            axis._powerOut = CalcResult_Out7;
            axis._maxSpeedRatio = CalcSpeed_Ratio;
            axis._maxTorqueRatio = CalcMaxTorque_Ratio;
            axis._rmsTorqueRatio = CalcRmsTorque_Ratio;
            axis._inertiaRatio = CalcInertia_Ratio;
            axis._energyRatio = chosen == null || linear ? "" : Ratio(CalcEnergy_Out, chosen.RatioInertiaProxy);
            axis._powerRatio = CalcExternal_R;
        }

        /// <summary>
        /// The torque-speed chart: the cycle without and with the motor, the chosen motor's
        /// momentary and continuous areas, its RMS torque and the evolution of its thermal load.
        /// </summary>
        private void UpdateMnGraphWindow()
        {
            MnApplication = new List<DataPoint>();
            MnApplicationWithMotor = new List<DataPoint>();
            MnMotorMomentary = new List<DataPoint>();
            MnMotorContinuous = new List<DataPoint>();
            MnRMSApplicationWithMotor = new List<DataPoint>();
            MnOverLoadLevel = new List<DataPoint>();
            Motor motor = AssociatedMotor;
            if (motor != null)
            {
                double toCatalogue = ModelHelper.IsLinear(motor) ? 1 : 60 / (2 * Math.PI);
                for (int i = 0; i < motor.OutProfile.Speed.Count && i < motor.OutProfile.Torque.Count; i++)
                {
                    MnApplicationWithMotor.Add(new DataPoint(Math.Abs(motor.OutProfile.Speed[i]) * toCatalogue, Math.Abs(motor.OutProfile.Torque[i])));
                    if (i < motor.InProfile.Torque.Count)
                        MnApplication.Add(new DataPoint(Math.Abs(motor.OutProfile.Speed[i]) * toCatalogue, Math.Abs(motor.InProfile.Torque[i])));
                }
                databaseMotorCommon chosen = PreSelectedItemMotor;
                if (chosen != null)
                {
                    MnMotorMomentary.Add(new DataPoint(0, chosen.MaxTorque));
                    MnMotorMomentary.Add(new DataPoint(chosen.Mn1Speed, chosen.MaxTorque));
                    MnMotorMomentary.Add(new DataPoint(chosen.MaxSpeed, chosen.Mn2Torque));
                    MnMotorContinuous.Add(new DataPoint(0, chosen.RatedTorque));
                    MnMotorContinuous.Add(new DataPoint(chosen.RatedSpeed, chosen.RatedTorque));
                    MnMotorContinuous.Add(new DataPoint(chosen.MaxSpeed, chosen.Mn3Torque));
                    MnRMSApplicationWithMotor.Add(new DataPoint(0, motor.OutProfile.RmsTorque));
                    MnRMSApplicationWithMotor.Add(new DataPoint(chosen.MaxSpeed, motor.OutProfile.RmsTorque));
                    ModelHelper.CalculateOverloadLevel(chosen, motor, MnOverLoadLevel);
                }
            }
            RaisePropertyChanged(() => MnApplication);
            RaisePropertyChanged(() => MnApplicationWithMotor);
            RaisePropertyChanged(() => MnMotorMomentary);
            RaisePropertyChanged(() => MnMotorContinuous);
            RaisePropertyChanged(() => MnRMSApplicationWithMotor);
            RaisePropertyChanged(() => MnOverLoadLevel);
        }

        #endregion
    }
}
