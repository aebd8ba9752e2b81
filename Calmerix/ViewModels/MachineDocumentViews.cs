/*
 * View model for one machine's document tab: it puts the machine's controller, axes, robots and
 * power supplies into one observable item list and keeps the list and the machine model in step as
 * items are added, removed, selected or edited. Each element's PropertyChanged is routed to
 * OnElementChanged, which drives selection in the property inspector, revalidation and rebuilding
 * of the axis-to-power-supply link rows. UpdateSelectableLinks rebuilds those rows from the
 * machine's LinksInMachine, and a combobox change on a row comes back through OnLinkChanged, which
 * rewrites the link and rebuilds again. Commands mostly delegate to the main window view model,
 * and OnClose detaches every handler that the constructor and later additions attached.
 */
using DiagramDesigner.Models;
using DiagramDesigner.ViewModels;
using Calmerix.AxisElements;
using Calmerix.Helpers;
using Calmerix.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using MessageBox = System.Windows.Forms.MessageBox;
using Point = System.Windows.Point;

namespace Calmerix.ViewModels
{
    [Serializable]
    public class MachineDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        #region Variables and Contructors

        /// <summary>
        /// Main window view model; it owns the open documents, projects, copy/paste buffer and the
        /// inspector selection used throughout this class.
        /// </summary>
        private MainWindowViewModel VM;
        /// <summary>
        /// Backing list for Items; it holds the model objects themselves, so adding here does not
        /// add to the machine and both must be updated together.
        /// </summary>
        private ObservableCollection<DiagramDesignerElementsBase> _machineItems = new ObservableCollection<DiagramDesignerElementsBase>();
        /// <summary>
        /// Names of the power supplies in Items order; a link row's selected index is a position in
        /// this list, so its order must match the combobox.
        /// </summary>
        private List<string> _selectablePowerSupplies = new List<string>();
        /// <summary>
        /// One row per axis whose motor family is 9, rebuilt from scratch by UpdateSelectableLinks.
        /// </summary>
        private ObservableCollection<SelectableLinkInMachine> _linksInAssociatedMachine = new ObservableCollection<SelectableLinkInMachine>();
        private Visibility _expanderLinksVisibility = Visibility.Collapsed;

        /// <summary>
        /// Initializes a new instance of the MachineDocumentViews class.
        /// </summary>
        ///
        public MachineDocumentViews(MainWindowViewModel vm, Machine machine):base(vm)
        {
            // These two commands are created eagerly, unlike the others, which are built lazily on
            // first access.
            ClearSelectedItemsCommand = new RelayCommand(ExecuteClearSelectedItemsCommand);
            DeleteSelectedItemsCommand = new RelayCommand(ExecuteDeleteSelectedItemsCommand);

            VM = vm;
            this.AsociatedMachine = machine;
            // The machine is validated before its elements are gathered, so the view starts from a
            // validated model.
            AsociatedMachine.Validate_Machine();
            Title = machine.Name;
            // The controller goes in first, then axes, robots and power supplies, so power supply
            // names end up in the machine's own order.
            _machineItems.Add(AsociatedMachine.Controller);
            foreach (Axis a in AsociatedMachine.Axes)
            {
                _machineItems.Add(a);
            }
            foreach (Robotics a in AsociatedMachine.Robots)
            {
                _machineItems.Add(a);
            }
            foreach (PowerSupply a in AsociatedMachine.PowerSupplies)
            {
                _machineItems.Add(a);
            }
            // Every element, the controller included, starts unselected and is subscribed; OnClose
            // relies on this to unsubscribe the same set.
            foreach (DiagramDesignerElementsBase element in Items)
            {
                element.IsSelected = false;
                element.PropertyChanged += OnElementChanged;
            }
            AsociatedController = AsociatedMachine.Controller;
            // The controller also gets a second handler, so a change of its Model can be checked
            // against the axis limit.
            AsociatedController.PropertyChanged += OnControllerChanged;


            // The link rows are only built once Items is complete, since they are derived from it.
            UpdateSelectableLinks();
        }

        #endregion Variables and Contructors 

        #region propierties

        public Machine AsociatedMachine { get; private set; }
        public Controller AsociatedController { get; private set; }

            public Uri MachineUri 
        {
            get { return AsociatedMachine.MachineUri; }
            set
            {
                // An unchanged value returns early, so no notification is raised.
                if (value == AsociatedMachine.MachineUri)
                    return;

                AsociatedMachine.MachineUri = value;

                RaisePropertyChanged(() => MachineUri);
            }
        }
        public ObservableCollection<DiagramDesignerElementsBase> Items
        {
            get { return _machineItems; }
        }
        public List<DiagramDesignerElementsBase> SelectedItems
        {
            // Computed on every read as a new list, so callers can remove items while walking it
            // without altering the list they enumerate.
            get { return Items.Where(x => x.IsSelected == true).ToList(); }
        }
        public ObservableCollection<SelectableLinkInMachine> LinksInAssociatedMachine
        {
            get { return _linksInAssociatedMachine; }
        }
        public List<string> SelectablePowerSupplies
        {
            get { return _selectablePowerSupplies; }
        }
        public Visibility ExpanderLinksVisibility
        {
            get { return _expanderLinksVisibility; }
            set { _expanderLinksVisibility = value;
            RaisePropertyChanged(() => ExpanderLinksVisibility);
            }
        }
       

        #endregion propierties 

        /// <summary>
        /// Asks the bound view to read MachineUri and Items again; nothing in the model is changed.
        /// </summary>
        public override void UpDateDock()
        {
            RaisePropertyChanged(() => MachineUri);
            RaisePropertyChanged(() => Items);
        }
        /// <summary>
        /// Rebuilds both the power supply name list and the link rows. An axis gets a row only if
        /// it has a motor with family 9; its row's index is the position of its linked supply's
        /// name, or -1 when it has no link. Every other axis has PSupplyLinkedName cleared. For
        /// example, with supplies named A and B and an axis linked to B, the row is created with
        /// index 1 and the axis shows B.
        /// </summary>
        public void UpdateSelectableLinks()
        {
            _selectablePowerSupplies.Clear();
            // Exact type comparison, so only objects whose runtime type is PowerSupply itself
            // count.
            IEnumerable<DiagramDesignerElementsBase> powerSuppliesList = Items.Where(x => x.GetType() == typeof(PowerSupply));
            foreach (DiagramDesignerElementsBase powersupply in powerSuppliesList)
            {
                PowerSupply powerElement = powersupply as PowerSupply;
                _selectablePowerSupplies.Add(powerElement.Name);
            }
            // The links expander is shown only when the machine has at least one power supply.
            ExpanderLinksVisibility = _selectablePowerSupplies.Count > 0 ? Visibility.Visible : Visibility.Collapsed;

            // Old rows are dropped without unsubscribing; new rows get a fresh OnLinkChanged
            // handler below.
            _linksInAssociatedMachine.Clear();
            IEnumerable<DiagramDesignerElementsBase> itemsList = Items.Where(x => x.GetType() == typeof(Axis));
            foreach (DiagramDesignerElementsBase item in itemsList)
            {
                Axis axisElement = item as Axis;

                if (axisElement.SelectedMotor != null)
                {
                    if (axisElement.SelectedMotor.MotorFamilyID == 9)
                    {
                        int index = -1;
                        if (AsociatedMachine.LinksInMachine.Any(x => x.IdAxis == axisElement.Id))
                        {
                            // Only the first link found for the axis is used; the supply is then
                            // looked up by id and named by its Name.
                            LinkInMachine linkImplemented = AsociatedMachine.LinksInMachine.First(x => x.IdAxis == axisElement.Id);
                            string psID = AsociatedMachine.PowerSupplies.First(x => x.Id == linkImplemented.IdPowerSupply).Name;
                            // IndexOf finds the first equal name, so with duplicate names the
                            // index points at the first supply with that name.
                            index = SelectablePowerSupplies.IndexOf(psID);
                            axisElement.PSupplyLinkedName = psID;
                        }
                        else
                        {
                            axisElement.PSupplyLinkedName = "";
                        }
                        SelectableLinkInMachine newLink = new SelectableLinkInMachine(axisElement.Name, axisElement.Id, index);
                        newLink.PropertyChanged += OnLinkChanged;
                        _linksInAssociatedMachine.Add(newLink);
                    }
                    else
                    {
                        axisElement.PSupplyLinkedName = "";
                    }
                }
                else
                {
                    axisElement.PSupplyLinkedName = "";
                }
            }
        }

        /// <summary>
        /// Método para añadir un nuevo enlace de un eje al model de máquina.
        /// </summary>
        /// <param name="linkedAxis">ID del Eje</param>
        /// <param name="linkedPSupply">ID del PSupply</param>
        public void AddImplementedLinks(int linkedAxis, int linkedPSupply)
        {
            // Finds the smallest positive id not yet used by any link: with ids 1, 2 and 4 in use,
            // the loop stops at 3; with none, at 1.
            int linkId = 0;
            do
            {
                linkId++;
            } while (AsociatedMachine.LinksInMachine.Any(x => x.IdLink == linkId));
            AsociatedMachine.LinksInMachine.Add(new LinkInMachine(linkedAxis, linkedPSupply, linkId));
        }

        /// <summary>
        /// Método para eliminar un enlace de un eje al model de máquina.
        /// </summary>
        /// <param name="linkedAxis">ID del Eje</param>
        /// <param name="linkedPSupply">ID del PSupply</param>
        public void RemoveImplementedLinks(int linkedAxis, int linkedPSupply)
        {
            // A negative argument skips that part, so callers pass -1 for the side they do not
            // want removed.
            if (linkedAxis >= 0)
            {
                // Removes at most one link for the axis, the first one found.
                if (AsociatedMachine.LinksInMachine.Any(x => x.IdAxis == linkedAxis))
                {
                    LinkInMachine linkedElementA = AsociatedMachine.LinksInMachine.First(x => x.IdAxis == linkedAxis);
                    AsociatedMachine.LinksInMachine.Remove(linkedElementA);
                }
            }
            if (linkedPSupply >= 0)
            {
                // Every link to the power supply is removed, since several axes can share it.
                while (AsociatedMachine.LinksInMachine.Any(x => x.IdPowerSupply == linkedPSupply))
                {
                    LinkInMachine linkedElementP = AsociatedMachine.LinksInMachine.First(x => x.IdPowerSupply == linkedPSupply);
                    AsociatedMachine.LinksInMachine.Remove(linkedElementP);
                    // Runs once per removed link, so the supply's tab close is tried on each pass;
                    // after the first it finds no open tab.
                    ClosePowerSupplyTab(linkedPSupply);
                }
            }
        }

        /// <summary>
        /// EventHandler para gestionar el cambio en uno de los combobox de los enlaces posibles.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLinkChanged(object sender, PropertyChangedEventArgs e)
        {
            // Rows are created only in UpdateSelectableLinks, which is the only place this handler
            // is attached.
            SelectableLinkInMachine changedLink = sender as SelectableLinkInMachine;

            if (e.PropertyName == "PowerSupplySelectedIndex")
            {
                // The row's index is turned back into a name through the same list that produced
                // it, then matched to a supply by Name.
                string PSSelectedName = SelectablePowerSupplies.ElementAt(changedLink.PowerSupplySelectedIndex);
                if (AsociatedMachine.PowerSupplies.Any(x => x.Name == PSSelectedName))
                {
                    int idSelectedPSupply = AsociatedMachine.PowerSupplies.First(x => x.Name == PSSelectedName).Id;
                    // The axis keeps a single link: its old link is dropped before the new one is
                    // added, and the rows are rebuilt so each row's index matches the model again.
                    RemoveImplementedLinks(changedLink.AxisId, -1);
                    AddImplementedLinks(changedLink.AxisId, idSelectedPSupply);
                    UpdateSelectableLinks();
                }
                else
                {
                    // Each message box sets the OK button caption, registers the manager, shows
                    // the box and unregisters straight after; every warning in this class uses
                    // this same sequence.
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    MessageBox.Show(Strings.Error_Link, Strings.Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    MessageBoxManager.Unregister();
                }
            }

        }
        /// <summary>
        /// Método para cerrar la pestaña de asociada con la powersupply con ID = associatedPowerSupplyID
        /// </summary>
        /// <param name="associatedPowerSupplyID">ID de la PSupply</param>
        private void ClosePowerSupplyTab(int associatedPowerSupplyID)
        {
            // Open documents are filtered by exact type PowerSupplyDocumentViews, then searched
            // for the first whose supply id matches; only that one tab is removed.
            List<PowerSupplyDocumentViews> allOpenedPowerSupplyDocs = new List<PowerSupplyDocumentViews>(VM.OpenDocuments.Where(x => x.GetType() == typeof(PowerSupplyDocumentViews)).ToList().Cast<PowerSupplyDocumentViews>());
            if (allOpenedPowerSupplyDocs.Any(x => x.AsociatedPowerSupply.Id == associatedPowerSupplyID))
            {
                VM.OpenDocuments.Remove(allOpenedPowerSupplyDocs.First(x=>x.AsociatedPowerSupply.Id==associatedPowerSupplyID));
            }
        }

        /// <summary>
        /// EventHandler para gestionar el cambio del controlador de la máquina.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControllerChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of the controller's Model is handled here. The axis check uses
            // argument 1, while adding an axis uses 0; the warning shows the controller's
            // NumberOfAxes, and the machine is revalidated whether or not the warning appears.
            if (e.PropertyName == "Model")
            {
                if (!ModelHelper.IsAllowedAddAxis2Machine(AsociatedMachine, 1))
                {
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    MessageBox.Show(Strings.Error_AddAxisController + " (" + AsociatedController.NumberOfAxes.ToString() + ")", Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    MessageBoxManager.Unregister();

                }
                AsociatedMachine.Validate_Machine();
            }
        }

        #region commands

        private RelayCommand _openItemCommand;
        /// <summary>
        /// Created on first access and reused afterwards; the later command properties follow this
        /// same lazy pattern.
        /// </summary>
        public ICommand OpenItemCommand
        {
            get
            {
                if (_openItemCommand == null)
                {
                    _openItemCommand = new RelayCommand((param) =>
                    {
                        OpenItemSelected(param);
                    });
                }

                return _openItemCommand;
            }
        }
        /// <summary>
        /// The parameter is passed through unchanged for the main view model to open as a tab.
        /// </summary>
        private void OpenItemSelected(object param)
        {
            VM.OpenTabView(param);
        }

        private RelayCommand _saveAsItemCommand;
        /// <summary>
        /// Enabled only when the parameter is an Axis, through CanEditItem.
        /// </summary>
        public ICommand SaveAsItemCommand
        {
            get
            {
                if (_saveAsItemCommand == null)
                {
                    _saveAsItemCommand = new RelayCommand((param) =>
                    {
                        SaveAsItemSelected(param);
                    }, (param) =>
                    {
                        return CanEditItem(param);
                    });
                }

                return _saveAsItemCommand;
            }
        }
        private void SaveAsItemSelected(object param)
        {
            VM.SaveItem(param);
        }

        private RelayCommand _copyItemCommand;

        /// <summary>
        /// Enabled only for an Axis as well, so only axes can be put in the copy buffer from here.
        /// </summary>
        public ICommand CopyItemCommand
        {
            get
            {
                if (_copyItemCommand == null)
                {
                    _copyItemCommand = new RelayCommand((param) =>
                    {
                        CopyItemSelected(param);
                    }, (param) =>
                    {
                        return CanEditItem(param);
                    });
                }

                return _copyItemCommand;
            }
        }
        private void CopyItemSelected(object param)
        {
            VM.CopyItem(param);
        }
        /// <summary>
        /// Saving and copying are limited to axes.
        /// </summary>
        public bool CanEditItem(object param)
        {
            if (param is Axis)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Axes and power supplies can be deleted by this command; robots and the controller
        /// cannot.
        /// </summary>
        public bool CanDeleteItem(object param)
        {
            if (param is Axis || param is PowerSupply)
                return true;
            else
                return false;
        }
        private RelayCommand _deleteItemCommand;

        public ICommand DeleteItemCommand
        {
            get
            {
                if (_deleteItemCommand == null)
                {
                    _deleteItemCommand = new RelayCommand((param) =>
                    {
                        DeleteItemSelected(param);
                    }, (param) =>
                    {
                        return CanDeleteItem(param);
                    });
                }

                return _deleteItemCommand;
            }
        }
        private void DeleteItemSelected(object param)
        {
            // Delegates to the main view model; id, name and link cleanup are done in
            // ExecuteRemoveItemCommand, not here.
            VM.DeleteItem(param);
        }


        private RelayCommand _pasteItemCommand;
        public ICommand PasteItemCommand
        {
            get
            {
                if (_pasteItemCommand == null)
                {
                    _pasteItemCommand = new RelayCommand((param) =>
                    {
                        PasteItemSelected();
                    }, (param) =>
                    {
                        return CanPasteItem();
                    });
                }

                return _pasteItemCommand;
            }
        }

        private void PasteItemSelected()
        {
            // The paste target is always this document's machine.
            VM.PasteItem(AsociatedMachine);
        }

        /// <summary>
        /// Paste is enabled only while the copy buffer holds an Axis.
        /// </summary>
        public bool CanPasteItem()
        {
            if (VM.ItemToCopyPaste is Axis)
                return true;
            else
                return false;
        }

        private RelayCommand _renderCommand;
        public ICommand RenderCommand
        {
            get
            {
                if (_renderCommand == null)
                {
                    _renderCommand = new RelayCommand((param) =>
                    {
                        RenderMachine(param);
                    });
                }

                return _renderCommand;
            }
        }

        /// <summary>
        /// The parameter must be a Border, otherwise the cast throws. The bitmap is sized from its
        /// RenderSize truncated to whole pixels at 96 DPI, encoded as PNG and written to the TEMP
        /// folder under a name built from the machine id. File.Create overwrites, so each render of
        /// the same machine replaces the previous image.
        /// </summary>
        private void RenderMachine(object param)
        {
            Border visual = (Border)param;
            System.Windows.Size size = visual.RenderSize;
            RenderTargetBitmap png = new RenderTargetBitmap((int)(size.Width), (int)visual.RenderSize.Height, 96, 96, System.Windows.Media.PixelFormats.Default);
            png.Render(visual);

            BitmapEncoder pngEncoder = new PngBitmapEncoder();
            pngEncoder.Frames.Add(BitmapFrame.Create(png));

            string tempPath = Environment.GetEnvironmentVariable("TEMP") + "\\Machine" + AsociatedMachine.Id.ToString() + "Background" + ".png";

            using (var fs = File.Create(tempPath))
            {
                pngEncoder.Save(fs);
            }
            // The machine stores the image path, and afterwards, when at least one project exists,
            // a deep clone of the first project is stored in VM.copy.
            AsociatedMachine.PictureRenderedPath = tempPath;
            if (VM.Projects.Count > 0)
            {
                VM.copy = ModelHelper.DeepClone(VM.Projects.First());
            }
        }

        private RelayCommand addItemCommand;
        public RelayCommand AddItemCommand
        {
            get
            {
                if (addItemCommand == null)
                {
                    addItemCommand = new RelayCommand(ExecuteAddItemCommand);
                }

                return addItemCommand;
            }
        }

        private RelayCommand removeItemCommand;
        public RelayCommand RemoveItemCommand
        {
            get
            {
                if (removeItemCommand == null)
                {
                    removeItemCommand = new RelayCommand(ExecuteRemoveItemCommand);
                }

                return removeItemCommand;
            }
        }

        public RelayCommand ClearSelectedItemsCommand { get; private set; }

        public RelayCommand DeleteSelectedItemsCommand { get; private set; }

        #endregion commands 

        #region command Helpers

        /// <summary>
        /// Adds an Axis, Robotics or PowerSupply dropped as a template; any other parameter adds
        /// nothing but still rebuilds the link rows at the end. Axes and robots draw from
        /// ListItemsIds and are refused once the id reaches 50; power supplies draw from
        /// ListPowerSuppliesIds with no such limit.
        /// </summary>
        public void ExecuteAddItemCommand(object parameter)
        {
            if (parameter is Axis)
            {
                // The check uses argument 0 here, unlike the controller model check, which passes
                // 1.
                if (!ModelHelper.IsAllowedAddAxis2Machine(AsociatedMachine, 0))
                {
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    MessageBox.Show(Strings.Error_AddAxisController + " (" + AsociatedMachine.Controller.NumberOfAxes.ToString() + ")", Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    MessageBoxManager.Unregister();
                    return;
                }

                // The dropped Axis is only a template: its ContentFile is loaded into a new Axis,
                // and just its size and position are copied over.
                Axis toAdd = (Axis)parameter;
                string axisPath = toAdd.ContentFile;
                if (System.IO.File.Exists(axisPath))
                {
                    try
                    {
                        int id = 0;
                        id = ListItemsIds.FindIdValue();
                        if (id < 50)
                        {
                            // Predefined axes are tried first; only if that returns null is the
                            // file read as a user axis.
                            Axis axis = PredefinedAxis.LoadPredefinedAxis(axisPath);
                            if (axis == null)
                            {
                                axis = PredefinedAxis.LoadMyAxes(axisPath);
                            }

                            if (axis != null)
                            {
                                // Lite projects refuse axes that contain a cam, lever, balancer or
                                // crank; the thrown exception is caught below and shown with the
                                // corrupt-file message.
                                if (VM.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
                                {
                                    if (axis.Items.Where(x => x is MechanicalCam || x is Lever || x is Balancer || x is Crank).Count() > 0)
                                    {
                                        throw new Exception("Lite version do not support complex types like CAM, Lever, Crank or linear Balancer.");
                                    }
                                }
                                ListItemsNames.allowRemove = false;
                                int num = 0;
                                int maxNum = 0;
                                int newIndex = 0;
                                // Scans every axis of every machine in the first project whose
                                // name starts with the localized axis word and takes the largest
                                // number in its last three characters. If that conversion fails,
                                // num keeps the value it had before, and the loop moves on.
                                foreach (Machine machines in VM.Projects.First().Machines)
                                {
                                    foreach (Axis ax in machines.Axes)
                                    {
                                        string axisStr = Strings.Axis;
                                        if (ax.Name.StartsWith(axisStr))
                                        {
                                            try
                                            {
                                                num = Convert.ToInt32(ax.Name.Substring(ax.Name.Length - 3, 3));
                                            }
                                            catch
                                            {

                                            }
                                            if (num > maxNum)
                                            {
                                                maxNum = num;
                                            }
                                        }
                                    }
                                }
                                // The new axis number is one above the highest found: with names
                                // ending 001 and 004, newIndex is 5 and the name becomes the axis
                                // word plus 005; with 12 it becomes the axis word plus 012.
                                newIndex = maxNum + 1;
                                if (newIndex < 10)
                                {
                                    axis.Name = Strings.Axis + "00" + newIndex;
                                    axis.Id = id;
                                }
                                else
                                {

                                    axis.Name = Strings.Axis + "0" + newIndex;
                                    axis.Id = id;
                                }


                                ListItemsNames.allowRemove = true;



                                axis.Id = id;
                                axis.ItemHeight = toAdd.ItemHeight;
                                axis.itemWidth = toAdd.itemWidth;
                                axis.Left = toAdd.Left;
                                axis.Top = toAdd.Top;

                                // Subscribed before the selection change below, so selecting the
                                // new axis reaches OnElementChanged and the property inspector.
                                axis.PropertyChanged += OnElementChanged;

                                // Clearing a true value first makes the following assignment of
                                // true an actual change.
                                if (axis.IsSelected == true)
                                {
                                    axis.IsSelected = false;
                                }
                                axis.IsSelected = true;


                                // Each axis down the Others_Axis chain gets an id 50 above the one
                                // before it, plus that id appended to its name. For example, with
                                // id 3 the first linked axis becomes 53 and the next 103.
                                if (axis.Others_Axis.Count != 0)
                                {
                                    int phantomId = id;
                                    Axis other_axis = axis.Others_Axis.First();
                                    bool end = false;
                                    while (end == false)
                                    {
                                        //No puede haber más de 50 elementos similares por lo que se multiplica por 50.
                                        phantomId = phantomId + 50;
                                        other_axis.Id = phantomId;
                                        ListItemsNames.allowRemove = false;
                                        other_axis.Name = other_axis.Name + phantomId.ToString();
                                        ListItemsNames.allowRemove = true;

                                        if (other_axis.Others_Axis.Count == 0)
                                            end = true;
                                        else
                                            other_axis = other_axis.Others_Axis.First();
                                    }
                                }

                                // The loaded axis is brought up to date against a fresh instance
                                // of its own runtime type built with a Default argument, and each
                                // ElementsBase item inside it against a fresh parameterless
                                // instance of its type.
                                axis.updateToNewVersion((Axis)Activator.CreateInstance(axis.GetType(), "Default"));
                                foreach (DiagramDesignerElementsBase axisItem in axis.Items)
                                {
                                    if (axisItem is ElementsBase)
                                    {
                                        (axisItem as ElementsBase).updateObjectToNewVersion((ElementsBase)Activator.CreateInstance(axisItem.GetType()));
                                    }
                                }
                                // The axis is added to the machine, its id is reserved and it is
                                // added to Items, so the model, the id registry and the view all
                                // agree.
                                AsociatedMachine.Axes.Add(axis);
                                ListItemsIds.Add(id);
                                _machineItems.Add(axis);
                            }
                            // This line runs even when both loaders returned null.
                            axis.IsFisrtTimeLite = true;
                        }
                        else
                        {
                            MessageBoxManager.OK = Strings.PE_OK;
                            MessageBoxManager.Register();
                            MessageBox.Show(Strings.Error_Add, Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            MessageBoxManager.Unregister();
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBoxManager.OK = Strings.PE_OK;
                        MessageBoxManager.Register();
                        MessageBox.Show(axisPath + ": " + Strings.Error_Corrupt + Environment.NewLine + ex.Message, Strings.Error_Load, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        MessageBoxManager.Unregister();
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(Strings.WarningItem);
                }
            }
            else if (parameter is Robotics)
            {
                int id = 0;
                id = ListItemsIds.FindIdValue();
                if (id < 50)
                {
                    // Unlike axes, the robot template itself is added rather than a loaded copy;
                    // its name gets the id appended.
                    var templateRobot = (Robotics)parameter;
                    ListItemsNames.allowRemove = false;
                    templateRobot.Name = templateRobot.Name + id.ToString();
                    ListItemsNames.allowRemove = true;

                    templateRobot.Id = id;

                    templateRobot.PropertyChanged += OnElementChanged;

                    templateRobot.IsSelected = true;
                    AsociatedMachine.Robots.Add(templateRobot);
                    ListItemsIds.Add(id);
                    _machineItems.Add(templateRobot);
                }
                else
                {
                    MessageBoxManager.OK = Strings.PE_OK;
                    MessageBoxManager.Register();
                    MessageBox.Show(Strings.Error_Add, Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    MessageBoxManager.Unregister();
                }

            }
            else if (parameter is PowerSupply)
            {
                int id = 0;
                id = ListPowerSuppliesIds.FindIdValue();

                // The power supply template is added as is, with its id appended to its name. The
                // new name then appears as a link choice when the rows are rebuilt below.
                var templatePS = parameter as PowerSupply;
                ListItemsNames.allowRemove = false;
                templatePS.Name = templatePS.Name + id.ToString();
                ListItemsNames.allowRemove = true;
                templatePS.Id = id;
                templatePS.PropertyChanged += OnElementChanged;
                templatePS.IsSelected = true;
                AsociatedMachine.PowerSupplies.Add(templatePS);
                ListPowerSuppliesIds.Add(id);
                _machineItems.Add(templatePS);
            }
            UpdateSelectableLinks();
        }

        /// <summary>
        /// The parameter must be a DiagramDesignerElementsBase, otherwise the cast throws. For each
        /// type the item is deleted through the main view model, then its id and name are freed and
        /// its links are removed.
        /// </summary>
        public void ExecuteRemoveItemCommand(object parameter)
        {

            var itemToBeRemoved = (DiagramDesignerElementsBase)parameter;
            if (itemToBeRemoved is Axis)
            {
                VM.DeleteItem(itemToBeRemoved as Axis);
                ListItemsIds.Remove((itemToBeRemoved as Axis).Id);
                ListItemsNames.Remove((itemToBeRemoved as Axis).Name);
                // Names of every axis down the Others_Axis chain are freed, following only the
                // first entry at each level.
                if ((itemToBeRemoved as Axis).Others_Axis.Count != 0)
                {
                    Axis other_axis = (itemToBeRemoved as Axis).Others_Axis.First();
                    bool end = false;
                    while (end == false)
                    {
                        ListItemsNames.Remove(other_axis.Name);

                        if (other_axis.Others_Axis.Count == 0)
                            end = true;
                        else
                            other_axis = other_axis.Others_Axis.First();
                    }
                }
                // Only this axis's own link is removed; its power supply keeps its other links.
                RemoveImplementedLinks((itemToBeRemoved as Axis).Id, -1);
            }
            else if (itemToBeRemoved is Robotics)
            {
                VM.DeleteItem(itemToBeRemoved as Robotics);
                ListItemsIds.Remove((itemToBeRemoved as Robotics).Id);
                ListItemsNames.Remove((itemToBeRemoved as Robotics).Name);

            }
            else if (itemToBeRemoved is PowerSupply)
            {
                VM.DeleteItem(itemToBeRemoved as PowerSupply);
                ListPowerSuppliesIds.Remove((itemToBeRemoved as PowerSupply).Id);
                ListItemsNames.Remove((itemToBeRemoved as PowerSupply).Name);
                // Every link to the supply is removed and its tab is closed, since several axes
                // can point at it.
                RemoveImplementedLinks(-1, (itemToBeRemoved as PowerSupply).Id);
            }

            // Rebuilt after every removal, so stale rows or supply names do not remain.
            UpdateSelectableLinks();
        }

        public void ExecuteClearSelectedItemsCommand(object parameter)
        {
            foreach(DiagramDesignerElementsBase ditem in this.Items)
            {
                ditem.IsSelected = false;
            }    
        }

        /// <summary>
        /// SelectedItems is a fresh list, so the items can be removed one by one while it is
        /// enumerated.
        /// </summary>
        public void ExecuteDeleteSelectedItemsCommand(object parameter)
        {
            List<DiagramDesignerElementsBase> selectedItems = new List<DiagramDesignerElementsBase>();
            selectedItems = this.SelectedItems;

            foreach (var itemToDelete in selectedItems.OfType<DiagramDesignerElementsBase>())
            {
                ExecuteRemoveItemCommand(itemToDelete);
            }
        }

        /// <summary>
        /// Handles changes on every subscribed element. A selection change drives the property
        /// inspector, a Status change revalidates the machine, and a Name change rebuilds the rows,
        /// since the rows and the power supply choices show names.
        /// </summary>
        public void OnElementChanged(object sender, PropertyChangedEventArgs e)
        {
            DiagramDesignerElementsBase item = sender as DiagramDesignerElementsBase;
            if (e.PropertyName == "IsSelected")
            {
                if (item.IsSelected)
                {
                    NewItemSelected(item);
                }
                else
                {
                    NewItemSelected(null);
                }
            }
            if (e.PropertyName == "Status")
            {
                AsociatedMachine.Validate_Machine();
            }
            if (e.PropertyName == "Name")
            {
                UpdateSelectableLinks();
            }
            if (item is Axis)
            {
                // When an axis loses its motor, or gets one whose family is not 9, its link is
                // removed; the rows are rebuilt in every case, so such an axis loses its row.
                if (e.PropertyName == "SelectedMotor")
                {
                    if ((item as Axis).SelectedMotor == null || (((item as Axis).SelectedMotor != null) && ((item as Axis).SelectedMotor.MotorFamilyID != 9)))
                    {
                        RemoveImplementedLinks((item as Axis).Id, -1);
                    }
                    UpdateSelectableLinks();
                }
            }
        }

        #endregion command Helpers

        #region Drag and Drop and Property Inspector and IDiagramViewModel

        public object LastItemSelected { get { return _lastItemSelected; } }
        private object _lastItemSelected;

        /// <summary>
        /// Null clears both the local selection and the inspector. Otherwise the runtime type's
        /// full name picks a localized label; types not listed, PowerSupply among them, get a null
        /// label. A dynamic view model for the item is then built and sent to the main view model
        /// as the inspected object.
        /// </summary>
        public void NewItemSelected(object item)
        {
            if (item == null)
            {
                _lastItemSelected = null;
                VM.LastObjectSelected = null;
                return;
            }
            string text = null;
            switch (item.GetType().ToString())
            {
                case "Calmerix.Models.Axis":
                    text = Strings.Axis;
                    break;
                case "Calmerix.Models.Controller":
                    text = Strings.Controller;
                    break;
                case "Calmerix.Models.Robotics":
                    text = Strings.Robot;
                    break;

            }
            _lastItemSelected = item;
            VM.LastObjectSelected = DynamicViewModelFactory.CreateDynamicInstance(item, typeof(DynamicViewModel), text);
        }
        #endregion Drag and Drop and Property Inspector and IDiagramViewModel

        #region OnClose

        /// <summary>
        /// Clears current output view and unsubscribe all events before closing the project
        /// </summary>
        protected override void OnClose()
        {
            // Detaches the handlers that the constructor and later additions attached to elements,
            // link rows and the controller.
            foreach (DiagramDesignerElementsBase element in Items)
            {
                element.PropertyChanged -= OnElementChanged;
            }
            foreach (SelectableLinkInMachine link in LinksInAssociatedMachine)
            {
                link.PropertyChanged -= OnLinkChanged;
            }
            AsociatedController.PropertyChanged -= OnControllerChanged;
            // When vm is set, the inspector selection is cleared and this document is removed from
            // the open documents.
            if (vm != null)
            {
                vm.LastObjectSelected = null;
                vm.OpenDocuments.Remove(this);
            }
        }
        #endregion OnClose
    }
}
