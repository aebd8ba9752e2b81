/*
 * Part of the axis document view model: holds the per-axis motor and drive selection, Lite-project
 * layout switches, and the values bound to the curve and calculation panels. Commands are created
 * on first read and cached. Five of them sort the drive list through SortDriveList, one prints,
 * and one pushes a TextBox's text to its binding source. Setting PreSelectedItemMotor drives a
 * chain of updates. Clearing it also clears SelectedAxisMotor, which clears SelectedAxisDrive and
 * empties SelectableDrives, and each of these setters writes the choice onto AsociatedAxis. Most
 * other members store a backing field and raise PropertyChanged, and several getters read
 * vm.Projects.First() on every call.
 */
using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.Views;
using OxyPlot;
using OxyPlot.Annotations;
using DiagramDesigner.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using DiagramDesigner.Models;
using DiagramDesigner.Helpers;
using DiagramDesigner;
using System.Windows.Threading;


namespace Calmerix.ViewModels
{
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
//-------------------------------------- Ordenar lista
        public ICommand SortModelDriveCommand
        {
            // Creates the RelayCommand only on the first read and caches it in the field, so every
            // binding gets the same instance; the command parameter is ignored.
            get
            {
                if (_sortModelDriveCommand == null)
                {
                    _sortModelDriveCommand = new RelayCommand(param => this.SortModelDrive());
                }
                return _sortModelDriveCommand;
            }
        }

        /// <summary>
        /// Passes the key "Model" to SortDriveList, which all five sort commands share; only the
        /// key string differs between them.
        /// </summary>
        private void SortModelDrive()
        {
            SortDriveList("Model");
        }

        public ICommand SortRatedCurrentDriveCommand
        {
            // Same lazy create-and-cache pattern as SortModelDriveCommand.
            get
            {
                if (_sortRatedCurrentDriveCommand == null)
                {
                    _sortRatedCurrentDriveCommand = new RelayCommand(param => this.SortRatedCurrentDrive());
                }
                return _sortRatedCurrentDriveCommand;
            }
        }

        /// <summary>
        /// Sorts on the rated output current key.
        /// </summary>
        private void SortRatedCurrentDrive()
        {
            SortDriveList("RatedOutCurrent");
        }

        public ICommand SortPeakCurrentDriveCommand
        {
            // Same lazy pattern; the parameter is discarded.
            get
            {
                if (_sortPeakCurrentDriveCommand == null)
                {
                    _sortPeakCurrentDriveCommand = new RelayCommand(param => this.SortPeakCurrentDrive());
                }
                return _sortPeakCurrentDriveCommand;
            }
        }

        private void SortPeakCurrentDrive()
        {
            SortDriveList("PeakOutCurrent");
        }

        public ICommand SortJudgementDriveCommand
        {
            // Same lazy pattern; the parameter is discarded.
            get
            {
                if (_sortJudgementDriveCommand == null)
                {
                    _sortJudgementDriveCommand = new RelayCommand(param => this.SortJudgementDrive());
                }
                return _sortJudgementDriveCommand;
            }
        }

        private void SortJudgementDrive()
        {
            SortDriveList("Judgement");
        }

        public ICommand SortDescriptionDriveCommand
        {
            // Same lazy pattern; the parameter is discarded.
            get
            {
                if (_sortDescriptionDriveCommand == null)
                {
                    _sortDescriptionDriveCommand = new RelayCommand(param => this.SortDescriptionDrive());
                }
                return _sortDescriptionDriveCommand;
            }
        }

        private void SortDescriptionDrive()
        {
            // The description column sorts on the key "Name", not on a key called Description.
            SortDriveList("Name");
        }

        public ICommand PrintReportCommand
        {
            get
            {
                if (_printReportCommand == null)
                {
                    _printReportCommand = new RelayCommand(param => this.PrintReport());
                }
                return _printReportCommand;
            }
        }

        /// <summary>
        /// Printing is handed entirely to VM.Print_Project; nothing from this axis view is passed
        /// to it.
        /// </summary>
        private void PrintReport()
        {
            VM.Print_Project();
        }

        public ICommand UpdateTextCommand
        {
            get
            {
                if (_updateTextCommand == null)
                {
                    // Unlike the sort commands, this one forwards its parameter, so the view must
                    // pass the TextBox itself as CommandParameter.
                    _updateTextCommand = new RelayCommand(param => this.UpdateText(param));
                }
                return _updateTextCommand;
            }
        }

   
        /// <summary>
        /// Forces the TextBox's Text binding to write to its source at once, instead of waiting for
        /// its UpdateSourceTrigger. WPF's default trigger for TextBox.Text is LostFocus.
        /// </summary>
        public void UpdateText(object parameter)
        {
            // A null parameter or one that is not a TextBox makes the cast yield null, and the
            // method does nothing.
            var textBox = parameter as TextBox;
            if (textBox != null)
            {
                DependencyProperty prop = TextBox.TextProperty;

                // GetBindingExpression returns null when Text is not data-bound, which the
                // following check handles.
                BindingExpression binding = BindingOperations.GetBindingExpression(textBox, prop);
                
                if (binding != null)
                {
                    binding.UpdateSource();
                }
                
            }
        }

        #region Properties
        public DiagramDesignerItemBase LastItemSelected
        {
            get { return this.lastItemSelected; }
        }
        #region TooltipsMotorList
        public string TooltipTableRatioInertia
        {
            get
            {
                // Reads the static criteria on UnitsConverter: IntelligentMethod selects the
                // energy-criteria tooltip, and any other value selects the inertia-criteria one.
                if (UnitsConverter._selectedInertiaCalculationCriteria == InertiaMethodTypes.IntelligentMethod)
                {
                    return Strings.Tooltip_MaxEnergyCriteria_MotorList;
                }
                return Strings.Tooltip_MaxInertiaCriteria_MotorList;
            }
        }

        public String TableRatioInertia
        {
            get
            {
                // Same test as the tooltip above, choosing between the advanced and the plain
                // ratio-inertia header text.
                if (UnitsConverter._selectedInertiaCalculationCriteria == InertiaMethodTypes.IntelligentMethod)
                {
                    return Strings.MS_TableRatioInertiaAdv;
                }
                return Strings.MS_TableRatioInertia;
            }
        }
        #endregion

        #region HideR88LEA
        public Boolean IsFullR88LEA
        {

            // Returns false only when the first project is Lite and the axis title contains
            // "R88LEA" (a case-sensitive match), otherwise true. First() throws if Projects is
            // empty, so at least one project must exist.
            get
            {
                Boolean hidden = true;
                if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite && AsociatedAxis.Title.Contains("R88LEA"))
                {
                    hidden = false;
                }
                return hidden;
            }
        }


        public Visibility IsLiteHiddenR88LEA
        {
            // Same condition as IsFullR88LEA. It yields Hidden, which keeps the element's layout
            // space, rather than Collapsed.
            get
            {
                Visibility visibleIsLite = Visibility.Visible;
                if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite && AsociatedAxis.Title.Contains("R88LEA"))
                {
                    visibleIsLite = Visibility.Hidden;
                }
                return visibleIsLite;
            }
        }

        #endregion

        #region LiteVersionConfiguration


        public Visibility IsLiteVisible
        {

            // Visible only for Lite projects. IsLiteHidden below is its exact inverse.
            get
            {
                Visibility visibleIsLite = Visibility.Hidden;
                if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
                {
                    visibleIsLite = Visibility.Visible;
                }
                return visibleIsLite;
            }
        }


        public Visibility IsLiteHidden
        {

            get
            {
                Visibility visibleIsLite = Visibility.Visible;
                if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
                {
                    visibleIsLite = Visibility.Hidden;
                }
                return visibleIsLite;
            }
        }

        public int LiteGridColumn
        {
            // Outside Lite the element sits in grid column 2. In Lite it moves to column 0, and
            // LiteColumnSpan widens it to 3, covering columns 0 to 2.
            get
            {
                int ColumnNumber = 2;
                if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
                {

                    ColumnNumber = 0;
                }
                return ColumnNumber;
            }
        }

        public int LiteColumnSpan
        {

            get
            {
                // The span is 1 normally and 3 in Lite, paired with LiteGridColumn.
                int ColumnSpan = 1;
                if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
                {

                    ColumnSpan = 3;
                }
                return ColumnSpan;
            }
        }

        public double ScaleX
        {
            // The getter shrinks the stored value by 0.6 in Lite, while the setter stores the raw
            // value. So in Lite, setting 1.0 reads back as 0.6, and copying the read value back
            // into the setter gives 0.36.
            get {
                double result = _scaleX;

                if(vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
                {
                    result = _scaleX * 0.6;
                }
                return result;
            }
            set {
                _scaleX = value;
                RaisePropertyChanged(() => ScaleX);
                    }
            }

        public double ScaleY { get {
                // Same Lite scaling as ScaleX. Set 2.0 in a Lite project and the getter returns
                // 1.2.
                double result = _scaleY; 

                if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
                {
                    result = _scaleY * 0.6;
                }
                return result;
            } 
            set {
                _scaleY = value; 
                RaisePropertyChanged(() => ScaleY); 
            } 
        }

        #endregion

        /// <summary>
        /// These commands have private setters, so only this class can assign them; none is built
        /// lazily like the commands above.
        /// </summary>
        public RelayCommand OpenItemCommand { get; private set; }

        public RelayCommand AlignItemsCommand { get; private set; }

        public RelayCommand ConnectItemsCommand { get; private set; }

        public RelayCommand OpenPlotsViewCommand { get; private set; }

        public RelayCommand OpenEditorViewCommand { get; private set; }

        public RelayCommand InsertNewAxisCommand { get; private set; }

        public RelayCommand AutoConnectSelectionCommand { get; private set; }

        public Boolean IsSelectedMotorChanged { get; private set; }

        public Motor AssociatedMotor
        {
            get { return _associatedMotor; }
            // Does nothing when the same reference is assigned again. Otherwise it moves the
            // MotorChanged subscription from the old motor to the new one, so only the current
            // motor's changes reach this view model and the old motor's event no longer holds a
            // reference to it.
            private set
            {
                if (_associatedMotor != value)
                {
                    if (_associatedMotor != null) { _associatedMotor.PropertyChanged -= MotorChanged; }
                    _associatedMotor = value;
                    if (_associatedMotor != null) { _associatedMotor.PropertyChanged += MotorChanged; }
                    // MotorFamilies is raised after the assignment because its getter picks the
                    // family list by the new motor's type. The model list and curve window are
                    // then refreshed before AssociatedMotor itself is announced.
                    RaisePropertyChanged(() => MotorFamilies);

                    UpdateAvailableMotorModelsList();
                    UpdateMnGraphWindow();

                    RaisePropertyChanged(() => AssociatedMotor);
                }
            }
        }

        public databaseMotorCommon PreSelectedItemMotor
        {
            get
            {
                return _preSelectedItemMotor;
            }
            set
            {
                // The field is stored first, because the update calls below all receive it as
                // their argument.
                _preSelectedItemMotor = value;
                // A non-null value copies its database mass onto AssociatedMotor. Only the
                // clearing branch checks AssociatedMotor for null, so a motor must already be
                // associated before a model is preselected.
                if (value != null)
                {
                    AssociatedMotor.Mass = value.Mass;
                }
                else if (AssociatedMotor != null)
                {
                    // Clearing the preselection resets the mass to 0, but only when a motor is
                    // associated.
                    AssociatedMotor.Mass = 0;
                }

                // Inertia and option updates receive the value even when it is null.
                UpdateMotorInertia(_preSelectedItemMotor);

                // Clearing the preselection also clears the committed motor. That setter in turn
                // clears the drive and empties the selectable drive list.
                if (_preSelectedItemMotor == null)
                    SelectedAxisMotor = null;
               
                UpdateMotorOptions(_preSelectedItemMotor);

                // The judgement, curve and tab updates run after the drive list has been rebuilt
                // for the new preselection.
                UpdateSelectableDriveList(_preSelectedItemMotor);

                this.UpdateJudgementDriveThirdParty();

                UpdateMnGraphWindow();

                ViewMotorTabs();

                // The notification comes last, after every dependent update has run.
                RaisePropertyChanged(() => PreSelectedItemMotor);
            }
        }

        public databaseMotorCommon SelectedAxisMotor
        {
            get
            {
                return _selectedAxisMotor;
            }
            set
            {
                // No equality check is made, so assigning the same motor again repeats all the
                // work below.
                _selectedAxisMotor = value;
                if (_selectedAxisMotor == null)
                {
                    MotorSerialNumber = Strings.unselected;
                    // Null marks the motor slot as unselected in red.
                    MotorBackgroundColor = "Red";

                    // deseleccionar drive
                    SelectedAxisDrive = null;
                    // Detaches OnDriveSelectableChanged from each listed drive before the list is
                    // emptied, so dropped drives no longer call back into this view model.
                    // SelectableDrives must not be null here, or the foreach throws.
                    foreach (databaseDriveModel driveModel in SelectableDrives)
                    {
                        driveModel.PropertyChanged -= this.OnDriveSelectableChanged;
                    }
                    SelectableDrives.Clear();
                }
                else
                {
                    // A full garbage collection runs on every non-null motor selection, before the
                    // labels are updated.
                    System.GC.Collect();
                    MotorSerialNumber = _selectedAxisMotor.ModelLong;
                    MotorBackgroundColor = "Green";

                    // Third-party motors are cast with "as". If a motor tagged ThirdParty is not a
                    // databaseThirdParty, the axis receives null as its motor.
                    if (_selectedAxisMotor.MotorType == MotorOrigenType.ThirdParty)
                    {
                        AsociatedAxis.SelectedMotor = _selectedAxisMotor as databaseThirdParty;
                    }
                    else
                    {
                        AsociatedAxis.SelectedMotor = _selectedAxisMotor;
                    }
                }

                // Both colour properties are raised in either branch. No notification is raised
                // for SelectedAxisMotor itself.
                RaisePropertyChanged(() => InertiaRatioColor);
                RaisePropertyChanged(() => StabilityRatioColor);

            }
        }

        public databaseDriveModel SelectedAxisDrive
        {
            get
            {
                return _selectedAxisDrive;
            }
            set
            {
                // No equality check is made, so each assignment, including null, re-runs every
                // update below.
                _selectedAxisDrive = value;
                if (_selectedAxisDrive == null)
                {
                    // Null shows the unselected text in red; otherwise the drive's model name is
                    // shown in green.
                    DriveSerialNumber = Strings.unselected;
                    DriveBackgroundColor = "Red";
                }
                else
                {
                    DriveSerialNumber = _selectedAxisDrive.Model;
                    DriveBackgroundColor = "Green";
                }

                // The axis always receives the current value, including null. The tab, accessory,
                // dynamic brake, regeneration resistor and curve updates run after it, in that
                // order, and the property notification comes last.
                AsociatedAxis.SelectedDrive = _selectedAxisDrive;
                ViewMotorTabs();
                UpdateAccessories();
                CalculateDynamicBrakeStop();
                CalculateRegenerationResistor();
                UpdateMnGraphWindow();


                RaisePropertyChanged(() => SelectedAxisDrive);
            }
        }

        /// <summary>
        /// Many getters and setters here dereference this axis, so it must be set before they are
        /// used.
        /// </summary>
        public Axis AsociatedAxis { get; private set; }

        public Machine AsociatedMachine { get; private set; }

        public ObservableCollection<DiagramDesignerElementsBase> Items
        {
            // Passes the axis's own collection through; changes made to it change the axis.
            get { return AsociatedAxis.Items; }
        }

        public List<DiagramDesignerElementsBase> SelectedItems
        {
            // Builds a new list on every read. The result is a snapshot: later selection changes
            // do not alter it, and editing it does not change Items.
            get { return  Items.Where(x => x.IsSelected).ToList(); }
        }
        public ObservableCollection<databaseMotorFamily> MotorFamilies
        {
            get
            {

                // With no associated motor, all families are returned.
                if (AssociatedMotor != null)
                {
                    // GetType() is compared exactly, so a subclass of RotaryMotor or LinearMotor
                    // is not matched and falls through to the full family list.
                    if(AssociatedMotor.GetType() == typeof(RotaryMotor))
                    {
                        return _allRotaryFamilies;
                    }
                    else if(AssociatedMotor.GetType() == typeof(LinearMotor))
                    {
                        return _allLinearFamilies;
                    }
                }

                return _allMotorFamilies;
            }
        }

        public ObservableCollection<databaseRatedRotation> MotorRotations
        {
            get
            {
                // Returns the stored collection itself, not a copy, as the other catalogue lists
                // below also do.
                return _allMotorRotations;
            }
        }

        public ObservableCollection<databaseRatedVoltage> MotorVoltages
        {
            get
            {
                return _allMotorVoltages;
            }
        }

        public ObservableCollection<databaseBrake> MotorBrakes
        {
            get
            {
                return _allMotorBrakes;
            }
        }

        public ObservableCollection<databaseMotorFamily> SelectedMotorFamilies
        {
            get
            {
               return _selectedMotorFamilies;
            }
            set
            {
                // The setter replaces the whole collection and notifies. Adding or removing items
                // inside it is reported only through the collection's own CollectionChanged event.
                _selectedMotorFamilies = value;
                RaisePropertyChanged(() => SelectedMotorFamilies);
            }
        }
        public ObservableCollection<databaseRatedRotation> SelectedMotorRotations
        {
            get
            {                
                return _selectedMotorRotations;
            }
            set
            {
                // Same replace-and-notify rule as SelectedMotorFamilies.
                _selectedMotorRotations = value;
                RaisePropertyChanged(() => SelectedMotorRotations);
            }
        }
        public ObservableCollection<databaseRatedVoltage> SelectedMotorVoltages
        {
            get
            {
                return _selectedMotorVoltages;
            }
            set
            {
                // Same replace-and-notify rule as SelectedMotorFamilies.
                _selectedMotorVoltages = value;
                RaisePropertyChanged(()=>SelectedMotorVoltages);
            }
        }

        public ObservableCollection<databaseBrake> SelectedMotorBrakes
        {
            get
            {
                return _selectedMotorBrakes;
            }
            set
            {
                // Same replace-and-notify rule as SelectedMotorFamilies.
                _selectedMotorBrakes = value;
                RaisePropertyChanged(() => SelectedMotorBrakes );
            }
        }

        public ObservableCollection<databaseMotorCommon> SelectableMotorModels
        {
            get
            {
                return _selectableMotorModels;
            }
            set
            {
                // Replacing the list notifies the view, but the old list's items are not touched.
                _selectableMotorModels = value;
                RaisePropertyChanged(() => SelectableMotorModels);
            }
        }
        public ObservableCollection<databaseMotorCommon> MotorModels
        {
            get
            {
                // Returns the full motor catalogue, unfiltered, unlike SelectableMotorModels.
                return _allMotorModels;
            }
        }
        
        public ObservableCollection<databaseDriveModel> DriveModels
        {
            get
            {
                // Returns the full drive catalogue, unfiltered, unlike SelectableDrives.
                return _allDriveModels;
            }
        }

        public ObservableCollection<databaseAccessory> Accessories
        {
            get
            {
                return _allAccessories;
            }
        }

        public ObservableCollection<databaseDriveModel> SelectableDrives
        {
            get
            {
                return _selectableDrives;
            }
            set
            {
                // Only the null-motor path in SelectedAxisMotor detaches OnDriveSelectableChanged
                // from the listed drives; this setter just swaps the collection and notifies.
                _selectableDrives = value;
                RaisePropertyChanged(() => SelectableDrives);
            }
        }

        public ObservableCollection<databaseAccessory> SelectableAccessories
        {
            get
            {
                return _selectableAccessories;
            }
            set
            {
                // Replaces the accessory list and notifies; the items themselves are not changed.
                _selectableAccessories = value;
                RaisePropertyChanged(() => SelectableAccessories);
            }
        }

        public List<DataPoint> Effective_Torque_OGB_wMotor
        {
            get
            {
                return _effective_Torque_OGB_wMotor;
            }
            // Curve data setters raise no PropertyChanged. Assigning a new list does not, on its
            // own, make a bound plot redraw, and the same holds for the curve lists below.
            private set
            {
                _effective_Torque_OGB_wMotor = value;
            }
        }
        public List<DataPoint> Max_Speed_OGB_wMotor
        {
            get
            {
                return _max_Speed_OGB_wMotor;
            }
            private set
            {
                _max_Speed_OGB_wMotor = value;
            }
        }
        public List<DataPoint> Max_Torque_OGB_wMotor
        {
            get
            {
                return _max_Torque_OGB_wMotor;
            }
            private set
            {
                _max_Torque_OGB_wMotor = value;
            }
        }

        public List<DataPoint> Inertia_OGB_wMotor
        {
            get
            {
                return _inertia_OGB_wMotor;
            }
            // Curve data for the case without motor, set privately and without notification like
            // the with-motor lists.
            private set
            {
                _inertia_OGB_wMotor = value;
            }
        }

        public List<DataPoint> Inertia_OGB
        {
            get
            {
                return _inertia_OGB;
            }
            private set
            {
                _inertia_OGB = value;
            }
        }

        public List<DataPoint> Effective_Torque_OGB_woMotor
        {
            get
            {
                return _effective_Torque_OGB_woMotor;
            }
            private set
            {
                _effective_Torque_OGB_woMotor = value;
            }
        }
        public List<DataPoint> Max_Speed_OGB_woMotor
        {
            get
            {
                return _max_Speed_OGB_woMotor;
            }
            private set
            {
                _max_Speed_OGB_woMotor = value;
            }
        }
        public List<DataPoint> Max_Torque_OGB_woMotor
        {
            get
            {
                return _max_Torque_OGB_woMotor;
            }
            private set
            {
                _max_Torque_OGB_woMotor = value;
            }
        }
        public List<DataPoint> Inertia_OGB_woMotor
        {
            get
            {
                return _inertia_OGB_woMotor;
            }
            private set
            {
                _inertia_OGB_woMotor = value;
            }
        }

        public double minX_Inertia
        {
            get
            {
               return _minX_Inertia;
            }
            // Each plot-limit setter stores its value and notifies. None of them checks that a
            // minimum stays below its maximum.
            set
            {
                _minX_Inertia = value;
                RaisePropertyChanged(() => minX_Inertia);
            }
        }

        public double maxX_Inertia
        {
            get
            {
                return _maxX_Inertia;
            }
            set
            {
                _maxX_Inertia = value;
                RaisePropertyChanged(() => maxX_Inertia);
            }
        }

        public double minY_Inertia
        {
            get
            {
                return _minY_Inertia;
            }
            set
            {
                _minY_Inertia = value;
                RaisePropertyChanged(() => minY_Inertia);
            }
        }

        public double maxY_Inertia
        {
            get
            {
                return _maxY_Inertia;
            }
            set
            {
                _maxY_Inertia = value;
                RaisePropertyChanged(() => maxY_Inertia);
            }
        }

        public double minX_Speed
        {
            get
            {
                return _minX_Speed;
            }
            set
            {
                _minX_Speed = value;
                RaisePropertyChanged(() => minX_Speed);
            }
        }

        public double maxX_Speed
        {
            get
            {
                return _maxX_Speed;
            }
            set
            {
                _maxX_Speed = value;
                RaisePropertyChanged(() => maxX_Speed);
            }
        }

        public double minY_Speed
        {
            get
            {
                return _minY_Speed;
            }
            set
            {
                _minY_Speed = value;
                RaisePropertyChanged(() => minY_Speed);
            }
        }

        public double maxY_Speed
        {
            get
            {
                return _maxY_Speed;
            }
            set
            {
                _maxY_Speed = value;
                RaisePropertyChanged(() => maxY_Speed);
            }
        }

        public double minX_Torque
        {
            get
            {
                return _minX_Torque;
            }
            set
            {
                _minX_Torque = value;
                RaisePropertyChanged(() => minX_Torque);
            }
        }

        public double maxX_Torque
        {
            get
            {
                return _maxX_Torque;
            }
            set
            {
                _maxX_Torque = value;
                RaisePropertyChanged(() => maxX_Torque);
            }
        }

        public double minY_Torque
        {
            get
            {
                return _minY_Torque;
            }
            set
            {
                _minY_Torque = value;
                RaisePropertyChanged(() => minY_Torque);
            }
        }

        public double maxY_Torque
        {
            get
            {
                return _maxY_Torque;
            }
            set
            {
                _maxY_Torque = value;
                RaisePropertyChanged(() => maxY_Torque);
            }
        }

        public double minX_Torque0
        {
            get
            {
                return _minX_Torque0;
            }
            // The Torque0 limits follow the same store-and-notify rule, with no range check.
            set
            {
                _minX_Torque0 = value;
                RaisePropertyChanged(() => minX_Torque0);
            }
        }

        public double maxX_Torque0
        {
            get
            {
                return _maxX_Torque0;
            }
            set
            {
                _maxX_Torque0 = value;
                RaisePropertyChanged(() => maxX_Torque0);
            }
        }

        public double maxX_Green
        {
            get
            {
                return _maxX_Green;
            }
            // The green limits follow the same store-and-notify rule, with no range check.
            set
            {
                _maxX_Green = value;
                RaisePropertyChanged(() => maxX_Green);
            }
        }

        public double minX_Green
        {
            get
            {
                return _minX_Green;
            }
            set
            {
                _minX_Green = value;
                RaisePropertyChanged(() => minX_Green);
            }
        }
#endregion
        /// <summary>
        /// These curve lists are auto-properties with private setters and no change notification.
        /// </summary>
        public List<DataPoint> MnApplication { get; private set; }
        public List<DataPoint> MnApplicationWithMotor { get; private set; }
        public List<DataPoint> MnMotorMomentary { get; private set; }
        public List<DataPoint> MnMotorContinuous { get; private set; }
        public List<DataPoint> MnRMSApplicationWithMotor { get; private set; }
        public List<DataPoint> MnOverLoadLevel { get; private set; }

        /// <summary>
        /// Dynamic brake curves, also set privately without notification.
        /// </summary>
        public List<DataPoint> DynamicBrakeDistance { get; private set; }
        public List<DataPoint> DynamicBrakeSpeed { get; private set; }

        /// <summary>
        /// Regeneration resistor curves, also set privately without notification.
        /// </summary>
        public List<DataPoint> RRPowerAfterLosses { get; private set; }
        public List<DataPoint> RRPowerInResistor { get; private set; }
        public List<DataPoint> RRDCBusVoltage { get; private set; }

        public string DBLabelDistance
        {
            get { return _DBLabelDistance; }
            // Text and status setters store the value and notify, with no validation.
            set
            {
                _DBLabelDistance = value;
                RaisePropertyChanged(() => DBLabelDistance);
            }
        }
        public string DB_Status
        {
            get { return _DBStatus; }
            set
            {
                _DBStatus = value;
                RaisePropertyChanged(() => DB_Status);
            }
        }
        public string RR_Status
        {
            get { return _RR_Status; }
            set
            {
                _RR_Status = value;
                RaisePropertyChanged(() => RR_Status);
            }
        }
        public string DBLabelSpeed
        {
            get { return _DBLabelSpeed; }
            set
            {
                _DBLabelSpeed = value;
                RaisePropertyChanged(() => DBLabelSpeed);
            }
        }

        public Double RRMinimumResistor
        {
            get { return _minimumResistor; }
            // Regeneration figures are stored as given and notified, with no range check.
            set
            {
                _minimumResistor = value;
                RaisePropertyChanged(() => RRMinimumResistor);
            }
        }
        public Double RRAveragePower
        {
            get { return _averagePower; }
            set
            {
                _averagePower = value;
                RaisePropertyChanged(() => RRAveragePower);
            }
        }
        public String CalcInertiaCriteriaLabel
        {
            get { return _calcInertiaCriteriaLabel; }
            // The label is stored as given and notified.
            set {
                _calcInertiaCriteriaLabel = value;
                RaisePropertyChanged(() => CalcInertiaCriteriaLabel);
            }
        }
        /// <summary>
        /// Captions are rebuilt on each read from the localized strings and carry no notification
        /// of their own.
        /// </summary>
        public string CalcResult_Caption1 { get { return "(1): " + Strings.MS_WithoutMotor; } }

        /// <summary>
        /// Includes MotorSerialNumber, which is the unselected text or the motor's long model name.
        /// The result reads "(2): " plus the with-motor text, a space and that value.
        /// </summary>
        public String CalcResult_Caption2 { get { return "(2): " + Strings.MS_WithMotor + " " + MotorSerialNumber; } }

        public String CalcResult_Caption3 { get { return "(3): " + Strings.MS_DriveMotorData; } }

        public String CalcResult_Caption4 { get { return "(4): " + Strings.MS_RatioMotor; } }

        /// <summary>
        /// One-line result properties: each stores its value and notifies, with no validation or
        /// rounding.
        /// </summary>
        public Double CalcMaxSpeed_Out { get { return _calcMaxSpeed_Out; } set { _calcMaxSpeed_Out = value; RaisePropertyChanged(() => CalcMaxSpeed_Out); } }
        public Double CalcMaxTorque_Out { get { return _calcMaxTorque_Out; } set { _calcMaxTorque_Out = value; RaisePropertyChanged(() => CalcMaxTorque_Out); } }
        public Double CalcRmsTorque_Out { get { return _calcRmsTorque_Out; } set { _calcRmsTorque_Out = value; RaisePropertyChanged(() => CalcRmsTorque_Out); } }
        public Double CalcResult_Out4 { get { return _calcResult_Out4; } set { _calcResult_Out4 = value; RaisePropertyChanged(() => CalcResult_Out4); } }
        public Double CalcInertia_Out { get { return _calcInertia_Out; } set { _calcInertia_Out = value; RaisePropertyChanged(() => CalcInertia_Out); } }
        public Double CalcEnergy_Out { get { return _calcEnergy_Out; } set { _calcEnergy_Out = value; RaisePropertyChanged(() => CalcEnergy_Out); } }
        public Double CalcResult_Out7 { get { return _calcResult_Out7; } set { _calcResult_Out7 = value; RaisePropertyChanged(() => CalcResult_Out7); } }
        public String CalcSpeed_Ratio { get { return _calcSpeed_Ratio; } set { _calcSpeed_Ratio = value; RaisePropertyChanged(() => CalcSpeed_Ratio); } }

    }
}
