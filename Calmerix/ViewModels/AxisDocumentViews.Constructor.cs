/*
 * Builds the editing state for one axis document. Lite projects hand off to a separate setup
 * routine. Otherwise the constructor finds the machine that owns the axis and its controller,
 * subscribes to axis, controller and element changes, and creates the commands. It then
 * deep-clones the view model's motor, drive and accessory catalogues into per-document lists,
 * restoring each filter's check state from the axis's persisted filters. Next it restores the
 * motor, drive and accessory selections, refreshes filter visibility and the motor list, validates
 * the axis and keeps a deep copy of it. The fields below hold the filter lists, optimization
 * defaults and auto-align working sets.
 */
using DiagramDesigner.Helpers;
using DiagramDesigner.Messenger;
using DiagramDesigner.Models;
using DiagramDesigner.ViewModels;
using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.Views;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using Xceed.Wpf.Toolkit;


namespace Calmerix.ViewModels
{
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        public AxisDocumentViews(MainWindowViewModel vm, Axis axis):base(vm)
        {
            // Created before the project-type branch, so this list and the two commands below
            // exist in Lite documents too.
            idsOf1SMotors = new List<Tuple<ushort,int>>();

            AlignItemsCommand = new RelayCommand((param) => this.AlignElements());
            ConnectItemsCommand = new RelayCommand((param) => this.AutoConnectElements());

            // Only the first project's type decides between the Lite setup and the full setup
            // below.
            if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
            {
                liteConstructor(vm,axis);
            }
            else 
            {
                DiagramDesigner.Messenger.Mediator.Instance.Register(this);
                VM = vm;
                // The flag stays true through all of the setup below and is cleared only after the
                // motor model list has been rebuilt.
                this._contructorFlag = true;
                this.IsSelectedMotorChanged = false;

                this.AsociatedAxis = axis;
                AsociatedAxis.PropertyChanged += OnAxisChanged;
                this.Title = GetTabTitle();

                foreach (Machine machine in VM.Projects.First().Machines)
                {
                    // Overwritten on each pass, so after the loop it holds the axes of the machine
                    // that matched, or of the last machine if none matched.
                    this.AxesInMachineList = ModelHelper.FindAxesInMachine(machine);

                    if (AxesInMachineList.Any((Axis x) => x == this.AsociatedAxis))
                    {
                        AsociatedMachine = machine;
                        this._controller = machine.Controller;
                        break;
                    }
                }

                _controller.PropertyChanged += OnCloseBecauseChanged;

                // Every existing item is deselected, but only ElementsBase items and the two
                // plotter kinds get OnElementChanged; other item types are not watched.
                foreach (DiagramDesignerElementsBase item in AsociatedAxis.Items)
                {
                    item.IsSelected = false;
                    if (item is ElementsBase)
                        item.PropertyChanged += OnElementChanged;
                    else if (item is Calmerix.AxisElements.Plotter || item is Calmerix.AxisElements.LitePlotter)
                        item.PropertyChanged += OnElementChanged;
                }

                this.AsociatedAxis.Items.CollectionChanged += new NotifyCollectionChangedEventHandler(ItemsCollectionChanged);

                this.ClearSelectedItemsCommand = new RelayCommand(ExecuteClearSelectedItemsCommand);
                this.DeleteSelectedItemsCommand = new RelayCommand(ExecuteDeleteSelectedItemsCommand);
                this.OpenPlotsViewCommand = new RelayCommand((object param) => this.OpenPlotsView(param), (object param) => this.CanOpenPlotsView(param));
                this.OpenEditorViewCommand = new RelayCommand((object param) => this.OpenEditorView(param), (object param) => this.CanOpenEditorView(param));
                this.InsertNewAxisCommand = new RelayCommand((object param) => this.InsertNewAxis(param), (object param) => this.CanInsertNewAxis(param));
                this.AutoConnectSelectionCommand = new RelayCommand((object param) => this.AutoConnectSelection(param), (object param) => this.CanAutoConenct(param));

                this.OpenItemCommand = new RelayCommand((object param) => this.OpenItem(param));

                // Inicializar Familias de Motor
                foreach (databaseMotorFamily motorFamily in VM.MotorFamilies)
                {
                    databaseMotorFamily asociatedfamily = ModelHelper.DeepClone(motorFamily);

                    // For controllers whose model name starts with any of these three prefixes,
                    // the two families named below are skipped and never reach any family list.
                    if (_controller.Model.Name.StartsWith("NJ") || _controller.Model.Name.StartsWith("NX") || _controller.Model.Name.StartsWith("NY"))
                    {
                        if(asociatedfamily.Family == "R88M-G" || asociatedfamily.Family == "R88M-GP")
                        {
                            continue;
                        }

                    }

                    // A persisted entry with the same ID overrides the clone's IsChecked; families
                    // with no persisted entry keep the value copied from the catalogue.
                    if (AsociatedAxis.PersistFilterMotorFamilies.Any((databaseMotorFamily type) => type.MotorFamilyID == asociatedfamily.MotorFamilyID))
                        asociatedfamily.IsChecked = this.AsociatedAxis.PersistFilterMotorFamilies.FirstOrDefault((databaseMotorFamily type) => type.MotorFamilyID == asociatedfamily.MotorFamilyID).IsChecked;
                    // Only the family with this fixed ID is collapsed; every other family is
                    // shown.
                    asociatedfamily.IsVisible = asociatedfamily.MotorFamilyID == 7 ? Visibility.Collapsed : Visibility.Visible;
                    // Subscribed after IsChecked has been restored, so the restore step does not
                    // raise this handler.
                    asociatedfamily.PropertyChanged += this.OnMotorSelectableChanged;

                    // Families whose Movement is neither "Rotary" nor "Linear" end up only in
                    // _allMotorFamilies.
                    if (asociatedfamily.Movement == "Rotary")
                    {
                        _allRotaryFamilies.Add(asociatedfamily);
                    }
                    else if (asociatedfamily.Movement == "Linear")
                    {
                        _allLinearFamilies.Add(asociatedfamily);
                    }
                    _allMotorFamilies.Add(asociatedfamily);
                }
                // Inicializar Rotaciones de Motor
                foreach (databaseRatedRotation ratedRotation in VM.RatedRotations)
                {
                    databaseRatedRotation asociatedRotation = ModelHelper.DeepClone(ratedRotation);
                    if (AsociatedAxis.PersistFilterMotorRotations.Any((databaseRatedRotation type) => type.RatedRotationID == asociatedRotation.RatedRotationID))
                        asociatedRotation.IsChecked = this.AsociatedAxis.PersistFilterMotorRotations.FirstOrDefault((databaseRatedRotation type) => type.RatedRotationID == asociatedRotation.RatedRotationID).IsChecked;
                    asociatedRotation.PropertyChanged += this.OnMotorSelectableChanged;

                    _allMotorRotations.Add(asociatedRotation);
                }
                // Inicializar Voltaje de Motor
                foreach (databaseRatedVoltage ratedVoltage in VM.RatedVoltages)
                {
                    databaseRatedVoltage asociatedVoltage = ModelHelper.DeepClone(ratedVoltage);
                    if (AsociatedAxis.PersistFilterMotorVoltages.Any((databaseRatedVoltage type) => type.RatedVoltageID == asociatedVoltage.RatedVoltageID))
                        asociatedVoltage.IsChecked = this.AsociatedAxis.PersistFilterMotorVoltages.FirstOrDefault((databaseRatedVoltage type) => type.RatedVoltageID == asociatedVoltage.RatedVoltageID).IsChecked;
                    asociatedVoltage.PropertyChanged += this.OnMotorSelectableChanged;

                    _allMotorVoltages.Add(asociatedVoltage);
                }
                // Inicializar Brake de Motor
                foreach (databaseBrake brake in VM.Brakes)
                {
                    databaseBrake asociatedBrake = ModelHelper.DeepClone(brake);
                    if (AsociatedAxis.PersistFilterMotorBrakes.Any((databaseBrake type) => type.BrakeID == asociatedBrake.BrakeID))
                        asociatedBrake.IsChecked = this.AsociatedAxis.PersistFilterMotorBrakes.FirstOrDefault((databaseBrake type) => type.BrakeID == asociatedBrake.BrakeID).IsChecked;
                    asociatedBrake.PropertyChanged += this.OnMotorSelectableChanged;

                    _allMotorBrakes.Add(asociatedBrake);
                }

                // Written to the backing fields, so any logic in the property setters is not run
                // while loading.
                this._motorSafetyMargin = this.AsociatedAxis.PersistSafetyMargin;
                this._driveSupplyVoltage = this.AsociatedAxis.PersistDriveSupplyVoltage;

                foreach (databaseMotorCommon motor in VM.MotorModelsAll)
                {
                    // Deep clones keep edits in this document from changing the shared catalogue
                    // held by the main view model.
                    databaseMotorCommon assocMotor = ModelHelper.DeepClone<databaseMotorCommon>(motor);
                    _allMotorModels.Add(assocMotor);
                }

                foreach (databaseDriveModel drive in VM.DriveModels)
                {
                    databaseDriveModel assocDrive = ModelHelper.DeepClone<databaseDriveModel>(drive);
                    _allDriveModels.Add(assocDrive);
                }

                foreach (databaseAccessory accessory in VM.Accessories)
                {
                    databaseAccessory assocAccessory = ModelHelper.DeepClone<databaseAccessory>(accessory);
                    _allAccessories.Add(assocAccessory);
                }

                // copyDrive stays null when the axis has no drive, which makes the drive restore
                // below set SelectedAxisDrive to null.
                if (AsociatedAxis.SelectedDrive != null)
                    this.copyDrive = ModelHelper.DeepClone<databaseDriveModel>(AsociatedAxis.SelectedDrive);

                if (AsociatedAxis.AxisAccessories != null)
                    this.copyAccessories = ModelHelper.DeepClone<ObservableCollection<databaseAccessory>>(AsociatedAxis.AxisAccessories);

                // Matches only items whose direct base type is Motor; an item whose type is Motor
                // itself, or derives from it further down, is not picked.
                AssociatedMotor = AsociatedAxis.Items.FirstOrDefault((DiagramDesignerElementsBase c) => c.GetType().BaseType == typeof(Motor)) as Motor;

                ViewMotorTabs();
                SelectTabs();

                SelectedAxisMotor = AsociatedAxis.SelectedMotor;

                if (SelectedAxisMotor == null)
                {
                    Unselect();
                }
                else if (SelectedAxisMotor is databaseMotorModel)
                {
                    // Catalogue motors are matched by short model name, while third-party motors
                    // below are matched by ID; each match is also limited to its own origin type.
                    PreSelectedItemMotor = SelectableMotorModels.Where((databaseMotorCommon x) => x.ModelShort == SelectedAxisMotor.ModelShort && x.MotorType == MotorOrigenType.OmronDatabase).FirstOrDefault();
                }
                else if ((SelectedAxisMotor as databaseThirdParty) != null)
                {
                    PreSelectedItemMotor = SelectableMotorModels.Where((databaseMotorCommon x) => x.MotorModelID == SelectedAxisMotor.MotorModelID && x.MotorType == MotorOrigenType.ThirdParty).FirstOrDefault();
                }

                // When both lists exist but no drive has the saved model name, SelectedAxisDrive
                // is left as it was.
                if (SelectableDrives != null && this.copyDrive != null)
                {
                    if (SelectableDrives.Any((databaseDriveModel x) => x.Model == copyDrive.Model))
                    {
                        SelectableDrives.First((databaseDriveModel x) => x.Model == copyDrive.Model).IsChecked = true;
                        SelectedAxisDrive = SelectableDrives.First((databaseDriveModel x) => x.Model == copyDrive.Model);
                    }
                }
                else
                {
                    SelectedAxisDrive = null;
                }

                // Acts as a one-way switch: 0 writes to the first selectable accessory with a
                // given ID, 1 writes to the last one.
                int indexAccesory = 0;

                // Example: saved accessories with IDs 10, 157 and 10, all present in the
                // selectable list. The first 10 updates the first entry with ID 10. The 157 also
                // goes to its first match and flips the switch. The second 10 then updates the
                // last entry with ID 10.
                foreach (databaseAccessory accessory in copyAccessories)
                {
                    if (SelectableAccessories.Any((databaseAccessory x) => x.AccessoryID == accessory.AccessoryID))
                    {
                        if (indexAccesory == 0)
                        {
                            SelectableAccessories.First((databaseAccessory x) => x.AccessoryID == accessory.AccessoryID).IsChecked = accessory.IsChecked;
                            SelectableAccessories.First((databaseAccessory x) => x.AccessoryID == accessory.AccessoryID).OptionSelected = accessory.OptionSelected;
                            SelectableAccessories.First((databaseAccessory x) => x.AccessoryID == accessory.AccessoryID).Quantity = accessory.Quantity;

                            // Once an accessory in this ID range has been applied, the switch
                            // never goes back to 0 for the rest of the loop.
                            if (accessory.AccessoryID >= 156 && accessory.AccessoryID <= 158)
                                indexAccesory = 1;
                        }
                        else if (indexAccesory == 1)
                        {
                            SelectableAccessories.Last((databaseAccessory x) => x.AccessoryID == accessory.AccessoryID).IsChecked = accessory.IsChecked;
                            SelectableAccessories.Last((databaseAccessory x) => x.AccessoryID == accessory.AccessoryID).OptionSelected = accessory.OptionSelected;
                            SelectableAccessories.Last((databaseAccessory x) => x.AccessoryID == accessory.AccessoryID).Quantity = accessory.Quantity;
                        }
                    }
                }

                // Filter visibility is refreshed before the model list is rebuilt.
                VM.UpdateFiltersVisibility(this);
                // The list follows the filters as the region left them.
                UpdateAvailableMotorModelsList();

                _contructorFlag = false;

                // Validation runs before the snapshot below, so the copy already holds the
                // validated state.
                AsociatedAxis.Validate_Axis();

                // A deep copy of the axis as it was when the document opened, kept apart from
                // later edits.
                old_Axis = ModelHelper.DeepClone<Axis>(axis);

                VM.LastObjectSelected = null;
            }
        }

        #region Filters

        /// <summary>
        /// Filter values checked by the user, one collection per filter kind.
        /// </summary>
        private ObservableCollection<databaseMotorFamily> _selectedMotorFamilies = new ObservableCollection<databaseMotorFamily>();
        private ObservableCollection<databaseRatedRotation> _selectedMotorRotations = new ObservableCollection<databaseRatedRotation>();
        private ObservableCollection<databaseRatedVoltage> _selectedMotorVoltages = new ObservableCollection<databaseRatedVoltage>();
        private ObservableCollection<databaseBrake> _selectedMotorBrakes = new ObservableCollection<databaseBrake>();

        /// <summary>
        /// Motor models left after filtering, drawn from _allMotorModels.
        /// </summary>
        private ObservableCollection<databaseMotorCommon> _selectableMotorModels = new ObservableCollection<databaseMotorCommon>();

        #region Filters data

        /// <summary>
        /// Per-document clones of the catalogue, filled once in the constructor and kept apart from
        /// the main view model's lists.
        /// </summary>
        private ObservableCollection<databaseMotorCommon> _allMotorModels = new ObservableCollection<databaseMotorCommon>();
        private ObservableCollection<databaseMotorFamily> _allMotorFamilies = new ObservableCollection<databaseMotorFamily>();
        /// <summary>
        /// Subsets of _allMotorFamilies, split by the Movement value.
        /// </summary>
        private ObservableCollection<databaseMotorFamily> _allRotaryFamilies = new ObservableCollection<databaseMotorFamily>();
        private ObservableCollection<databaseMotorFamily> _allLinearFamilies = new ObservableCollection<databaseMotorFamily>();
        private ObservableCollection<databaseRatedRotation> _allMotorRotations = new ObservableCollection<databaseRatedRotation>();
        private ObservableCollection<databaseRatedVoltage> _allMotorVoltages = new ObservableCollection<databaseRatedVoltage>();
        private ObservableCollection<databaseBrake> _allMotorBrakes = new ObservableCollection<databaseBrake>();

        private ObservableCollection<databaseAccessory> _allAccessories = new ObservableCollection<databaseAccessory>();
        private ObservableCollection<databaseDriveModel> _allDriveModels = new ObservableCollection<databaseDriveModel>();

        private ObservableCollection<databaseDriveModel> _selectableDrives = new ObservableCollection<databaseDriveModel>();
        private ObservableCollection<databaseAccessory> _selectableAccessories = new ObservableCollection<databaseAccessory>();
        /// <summary>
        /// Starts empty and is replaced by a deep copy of the axis's accessories when the axis has
        /// any.
        /// </summary>
        private ObservableCollection<databaseAccessory> copyAccessories = new ObservableCollection<databaseAccessory>();

        /// <summary>
        /// Nombre del codigo del motor seleccionado
        /// </summary>
        private string _motorSerialNumber = Strings.unselected;
        /// <summary>
        /// Nombre del codigo del drive seleccionado
        /// </summary>
        private string _driveSerialNumber = Strings.unselected;

        /// <summary>
        /// Both colour strings start as "Red", which goes with the unselected serial numbers above.
        /// </summary>
        private string _motorBackgroundColor = "Red";

        private string _driveBackgroundColor = "Red";

        /// <summary>
        /// Per-tab visibility and selection flags, one element per tab.
        /// </summary>
        private ObservableCollection<Visibility> _visibilityTabsMotor = new ObservableCollection<Visibility>();

        private ObservableCollection<Visibility> _visibilityTabsResults = new ObservableCollection<Visibility>();

        private ObservableCollection<bool> _selectedTabsMotor = new ObservableCollection<bool>();




        private bool IsFirstTime = true;

        #endregion


        #endregion

        #region GBOptimization

        /// <summary>
        /// Starting values for gearbox ratio optimization: a range from 0.1 to 10 with a step value
        /// of 100.
        /// </summary>
        private double _min_ratio_GBOpt = 0.1;

        private double _max_ratio_GBOpt = 10;

        private double _step_ratio_GBOpt = 100;

        private bool _execute_GBO_enable = true;

        private string _opt_ratio = "";

        #endregion

        /// <summary>
        /// Reassigned while the constructor searches the machines, as noted there.
        /// </summary>
        private ObservableCollection<Axis> AxesInMachineList = new ObservableCollection<Axis>();

        private double epsilonMargin = 1.0000001;


        private bool _ascendingOrder = true;

        #region Copy Properties

        public bool _GBO_enable = true;

        #endregion

        #region Autoalign Properties

        /// <summary>
        /// Working lists for auto-align and auto-connect; as fields, they keep their content
        /// between calls.
        /// </summary>
        private List<DiagramDesignerElementsBase> itemsToAutoConnect = new List<DiagramDesignerElementsBase>();

        private List<ElementsBase> orderedItems = new List<ElementsBase>();

        private List<ElementsBase> DistributedNotConnectedItems = new List<ElementsBase>();

        private List<ElementsBase> mechanicalComponents = new List<ElementsBase>();

        private List<DiagramDesignerElementsBase> targetList = new List<DiagramDesignerElementsBase>();

        /// <summary>
        /// Four element queues kept as fields, so whatever is left in them persists between
        /// auto-align runs.
        /// </summary>
        private Queue<ElementsBase> QueueRotational = new Queue<ElementsBase>();

        private Queue<ElementsBase> QueueRotational2Linear = new Queue<ElementsBase>();

        private Queue<ElementsBase> QueueLinear = new Queue<ElementsBase>();

        private Queue<ElementsBase> QueueLinear2Rotational = new Queue<ElementsBase>();
        #endregion
    }
}
