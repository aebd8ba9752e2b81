/*
 * Holds the main window's shared state as one part of a partial view model: open documents and
 * projects, the active document, the object shown for editing, loaded database tables and
 * window-level display settings. Setting ActiveDocument is the main path: it clears
 * LastObjectSelected, then rebuilds it as a dynamic view model from whatever the new document last
 * selected, and raises change notifications so bound views refresh. IsFull and TextNewProject both
 * derive from the type of the first open project. Most other members are plain holders filled by
 * other code.
 */
using DiagramDesigner.Models;
using Calmerix.Helpers;
using Calmerix.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calmerix.DataBase;
using Calmerix.AxisElements;

namespace Calmerix.ViewModels
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Keeps both toolbox variants in tbFull and tbLite at once; nothing here chooses which one
        /// is shown.
        /// </summary>
        public void chooseToolBoxMachine(ToolBoxViewModel toolboxMachine, ToolBoxViewModel liteToolBoxMachine)
        {
            this.tbFull = toolboxMachine;
            this.tbLite = liteToolBoxMachine;
        }

        public string TextNewProject
        {
            // Follows IsFull, so with no project open the full-version label is returned.
            get { if (this.IsFull) return Strings.MainApp_New; else return Strings.MainApp_New_Lite; }
        }

        public Boolean IsFull
        {
            // Only the first project in the collection decides; an empty collection counts as
            // full, so a fresh workspace starts in full mode.
            get { if (Projects.Count == 0) return true; else return Projects.First().MyTypeOfProject == TypeOfProject.Full; }
        }

        public CommandCancelled IsCommandCancelled { get; set; }

        public DiagramDesignerItemBase ItemToCopyPaste { get; set; }
        public Boolean DatabaseError { get; set; }

        public ObservableCollection<AvalonDockVMBase> OpenDocuments { get; private set; }

        public Object LastObjectSelected
        {
            get { return _LastObjectSelected; }
            set
            {
                // Notification fires only when the reference changes, so assigning the same object
                // again raises nothing.
                if (_LastObjectSelected != value)
                {
                    _LastObjectSelected = value;
                    RaisePropertyChanged(() => LastObjectSelected);
                }
            }
        }

        public AvalonDockVMBase ActiveDocument
        {
            get
            {
                return _activeDocument;
            }

            set
            {

                if (_activeDocument != value)
                {
                    _activeDocument = value;
                    // Cleared before the new selection is built, so a document type not handled
                    // below, or an axis document with nothing selected, leaves LastObjectSelected
                    // null instead of keeping the previous document's object.
                    this.LastObjectSelected = null;
                    if (value is MachineDocumentViews)
                    {
                        MachineDocumentViews machineDocument = value as MachineDocumentViews;
                        string tipusDynamicViewModel = null;
                        if (machineDocument.LastItemSelected == null)
                        {
                            // The early return skips the notification at the end of the setter, so
                            // it is raised here; LastObjectSelected stays null from the reset
                            // above.
                            this.RaisePropertyChanged(() => this.ActiveDocument);
                            return;
                        }
                        // Matches on the full runtime type name as text, so any other type,
                        // including a subclass of these three, falls to default and the factory
                        // receives a null name.
                        switch (machineDocument.LastItemSelected.GetType().ToString())
                        {
                            case "Calmerix.Models.Axis":
                                tipusDynamicViewModel = Strings.Axis;
                                break;
                            case "Calmerix.Models.Robotics":
                                tipusDynamicViewModel = Strings.Robot;
                                break;
                            case "Calmerix.Models.Controller":
                                tipusDynamicViewModel = Strings.Controller;
                                break;
                            default: 
                                break;
                        }
                        LastObjectSelected = Calmerix.Helpers.DynamicViewModelFactory.CreateDynamicInstance(machineDocument.LastItemSelected, typeof(Calmerix.Helpers.DynamicViewModel), tipusDynamicViewModel);
                    }
                    else if (value is AxisDocumentViews)
                    {
                        AxisDocumentViews axisDocument = value as AxisDocumentViews;

                        if (axisDocument.LastItemSelected != null)
                        {
                            // The selected element's Title becomes the third factory argument,
                            // where the machine branch passes a localized type label.
                            LastObjectSelected = Calmerix.Helpers.DynamicViewModelFactory.CreateDynamicInstance(axisDocument.LastItemSelected, typeof(Calmerix.Helpers.DynamicViewModel), (axisDocument.LastItemSelected as ElementsBase).Title);
                        }
                    }
                    else if (value is PlotsViewsModel)
                    {

                        PlotsViewsModel plotsView = value as PlotsViewsModel;
                        // Unlike the other branches there is no null check here, so every plots
                        // view yields an instance built from its AssociatedElement.
                        LastObjectSelected = Calmerix.Helpers.DynamicViewModelFactory.CreateDynamicInstance(plotsView.AssociatedElement, typeof(Calmerix.Helpers.DynamicViewModel), plotsView.AssociatedElement.Title);
                    }

                    // Reached for every changed value, whichever branch ran or none, so bindings
                    // on ActiveDocument always refresh after a switch.
                    this.RaisePropertyChanged(() => this.ActiveDocument);
                }
            }
        }

        /// <summary>
        /// The setter is private, so only this class can change which view counts as the most
        /// recently added.
        /// </summary>
        public AvalonDockVMBase RecentAddedDocumentView
        {
            get;
            private set;
        }

        public ToolBoxViewModel ToolBoxAxis 
        { 
            get; 
            set; 
        }

        public ToolBoxViewModel ToolBoxMachine
        {
            get;
            set;
        }

        public databaseAccessory[] Accessories { get; set; }
        public databaseBrake[] Brakes { get; set; }
        public databaseDriveModel[] DriveModels { get; set; }
        public databaseLinkTable[] LinkTables { get; set; }
        public databaseMotorConnector[] MotorConnectors { get; set; }
        public databaseMotorEncoder[] MotorEncoders { get; set; }
        public databaseMotorFamily[] MotorFamilies { get; set; }
        public databaseMotorOilSeal[] MotorOilSeals { get; set; }
        public databaseMotorShaft[] MotorShafts { get; set; }
        public databaseName[] Names { get; set; }
        public databaseRatedRotation[] RatedRotations { get; set; }
        public databaseRatedVoltage[] RatedVoltages { get; set; }

        /// <summary>
        /// A single object rather than an array, unlike the catalogue tables above.
        /// </summary>
        public databaseThirdParties dataBaseThirdparty { get; set; }

        public List<databaseMotorCommon> MotorModelsAll { get; set; }

        /// <summary>
        /// Static, so the controller table is shared by every instance of this view model, while
        /// the other tables belong to each instance.
        /// </summary>
        public static databaseControllerModel[] ControllerModels { get; set; }
        public databaseRobotModel[] RobotModels { get; set; }
        public databasePowerSupplyModel[] PowerSupplyModels { get; set; }
        

        /// <summary>
        /// The setter is private, so outside code can change the collection's contents but cannot
        /// replace it; IsFull and TextNewProject read its first item.
        /// </summary>
        public ObservableCollection<Project> Projects { get; private set; }

        public string WindowTitle
        {
            get { return _windowTitle; }
            set
            {
                // Like the other notifying setters here, an unchanged value raises no
                // PropertyChanged event.
                if (_windowTitle != value)
                {
                    _windowTitle = value;
                    RaisePropertyChanged(() => this.WindowTitle);
                }
            }
        }

        public string CurrentLanguage
        {
            get { return _currentLanguage; }
            set
            {
                if (_currentLanguage != value)
                {
                    _currentLanguage = value;
                    RaisePropertyChanged(() => this.CurrentLanguage);
                }
            }
        }

        public System.Windows.Visibility RegionItemsVisibility
        {
            get { return _regionItemsVisibility; }
            set
            {
                if (_regionItemsVisibility != value)
                {
                    _regionItemsVisibility = value;
                    RaisePropertyChanged(() => this.RegionItemsVisibility);
                }
            }
        }

    }
}
