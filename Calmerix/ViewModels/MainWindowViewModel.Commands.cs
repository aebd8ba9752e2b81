/*
 * Sets which toolbox groups, open documents and motor filters are available for the selected
 * region, and builds the RelayCommands that the menus and tree bind to. The two visibility methods
 * read the static UnitsConverter._regionType and either show region-specific items or hide them.
 * Hiding also closes power-supply documents, unchecks motor families and clears a motor selection.
 * CreateCommands must run before any command property is used, since each one stays null until it
 * is assigned there. The robot handlers store the requested action in the shared MenuCommandRobot
 * field and then have the active document act on it, so the field must be set before that call.
 */
using DiagramDesigner;
using DiagramDesigner.Helpers;
using DiagramDesigner.Models;
using Microsoft.Win32;
using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.Reports;
using Calmerix.Views;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Threading;
using System.Xml.Serialization;
using WPFLocalizeExtension.Engine;
using System.Resources;

namespace Calmerix.ViewModels
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        #region Properties

        /// <summary>
        /// In Europe this shows the power-supply group, the ThirdParty axis group and every element
        /// of the Axes group. Elsewhere it hides them, closes power-supply documents, warns about
        /// third-party axis items in the first project and hides seven slider elements.
        /// </summary>
        public void UpdateRegionVisibility()
        {

            if (UnitsConverter._regionType == RegionTypes.Europe)
            {
                // Each group is looked up with Any before First, so a missing key skips the step
                // instead of making First throw.
                if (ToolBoxMachine.ToolBoxItems.Any(x => x.Key == Strings.PowerSupply))
                {
                    KeyValuePair<string, GroupedToolBoxData> psTBI = ToolBoxMachine.ToolBoxItems.First(x => x.Key == Strings.PowerSupply);
                    psTBI.Value.Visibility = Visibility.Visible;
                }
                RegionItemsVisibility = Visibility.Visible;
                if (ToolBoxAxis.ToolBoxItems.Any(x => x.Key == "ThirdParty"))
                {
                    KeyValuePair<string, GroupedToolBoxData> tpTBI = ToolBoxAxis.ToolBoxItems.First(x => x.Key == "ThirdParty");
                    tpTBI.Value.Visibility = Visibility.Visible;
                }
                if (ToolBoxMachine.ToolBoxItems.Any(x => x.Key == "Axes"))
                {
                    KeyValuePair<string, GroupedToolBoxData> midTBI = ToolBoxMachine.ToolBoxItems.First(x => x.Key == "Axes");
                    // Every element is made visible here, including the sliders that the other
                    // branch collapses.
                    foreach (ToolBoxData ele in midTBI.Value.ToolBoxElements)
                    {
                        ele.Visibility = Visibility.Visible;
                    }
                }
            }
            else
            {
                if (ToolBoxMachine.ToolBoxItems.Any(x => x.Key == Strings.PowerSupply))
                {
                    KeyValuePair<string, GroupedToolBoxData> psTBI = ToolBoxMachine.ToolBoxItems.First(x => x.Key == Strings.PowerSupply);
                    psTBI.Value.Visibility = Visibility.Collapsed;
                }
                // The matches are copied into a separate list before anything is removed. Removing
                // from OpenDocuments while enumerating its own Where query would break the
                // enumeration. The exact-type comparison skips subclasses of
                // PowerSupplyDocumentViews.
                List<PowerSupplyDocumentViews> npsDocs = new List<PowerSupplyDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(PowerSupplyDocumentViews)).ToList().Cast<PowerSupplyDocumentViews>());
                foreach (PowerSupplyDocumentViews document in npsDocs)
                {
                    OpenDocuments.Remove(document);
                }
                // Only Projects[0] is checked. A warning appears once for each axis holding a
                // RotaryThirdParty or LinearThirdParty item, so a machine with three such axes
                // gives three boxes. The items themselves stay in the axes.
                if (Projects.Count > 0)
                {
                    foreach (Machine mac in Projects[0].Machines)
                    {
                        foreach (Axis a in mac.Axes)
                        {
                            if (a.Items.Any(x => x.GetType() == typeof(RotaryThirdParty) || x.GetType() == typeof(LinearThirdParty)))
                            {
                                // The localized OK caption is registered just before Show and
                                // unregistered right after, so the custom caption covers only this
                                // message box.
                                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                                System.Windows.Forms.MessageBoxManager.Register();
                                System.Windows.Forms.MessageBox.Show(Strings.Error_ThirdPartyDisabled, Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                System.Windows.Forms.MessageBoxManager.Unregister();
                            }
                        }
                    }
                }
                RegionItemsVisibility = Visibility.Collapsed;
                if (ToolBoxAxis.ToolBoxItems.Any(x => x.Key == "ThirdParty"))
                {
                    KeyValuePair<string, GroupedToolBoxData> tpTBI = ToolBoxAxis.ToolBoxItems.First(x => x.Key == "ThirdParty");
                    tpTBI.Value.Visibility = Visibility.Collapsed;
                }
                if (ToolBoxMachine.ToolBoxItems.Any(x => x.Key == "Axes"))
                {
                    KeyValuePair<string, GroupedToolBoxData> midTBI = ToolBoxMachine.ToolBoxItems.First(x => x.Key == "Axes");
                    foreach (ToolBoxData ele in midTBI.Value.ToolBoxElements)
                    {
                        // Only these seven slider titles are collapsed; other Axes elements keep
                        // whatever visibility they already had.
                        if (ele.Title == Strings.Slider0303 || ele.Title == Strings.Slider0306 ||
                            ele.Title == Strings.Slider0606 || ele.Title == Strings.Slider0609 ||
                            ele.Title == Strings.Slider0612 || ele.Title == Strings.Slider1112 ||
                            ele.Title == Strings.Slider1115)
                        {
                            ele.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts the motor family and voltage filters of one axis document. In Europe families 9
        /// and 2 are shown. Outside Europe they are hidden and unchecked, and a pre-selected motor
        /// from either family is unselected. Family 11 then follows family 10 in every region.
        /// </summary>
        public void UpdateFiltersVisibility(AxisDocumentViews axisdoc)
        {
            if (UnitsConverter._regionType == RegionTypes.Europe)
            {
                if (axisdoc.MotorFamilies.Any(x => x.MotorFamilyID == 9))
                {
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 9).IsVisible = Visibility.Visible;
                }
                if (axisdoc.MotorFamilies.Any(x => x.MotorFamilyID == 2))
                {
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 2).IsVisible = Visibility.Visible;
                }
                // If voltage ID 1 is checked but no motor is selected, or the selected motor has a
                // different RatedVoltageID, that filter is unchecked. It stays checked only when
                // the selected motor is rated at voltage 1.
                if (axisdoc.MotorVoltages.Any(x => x.RatedVoltageID == 1 && x.IsChecked))
                {
                    if (axisdoc.SelectedAxisMotor == null || (axisdoc.SelectedAxisMotor != null && axisdoc.SelectedAxisMotor.RatedVoltageID != 1))
                    {
                        axisdoc.MotorVoltages.First(x => x.RatedVoltageID == 1).IsChecked = false;
                    }
                }
            }
            else
            {
                if (axisdoc.MotorFamilies.Any(x => x.MotorFamilyID == 9))
                {
                    // Hiding alone would leave the family filtering the list while invisible, so
                    // it is also unchecked.
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 9).IsVisible = Visibility.Collapsed;
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 9).IsChecked = false;
                    // Unselect runs only when the pre-selected motor belongs to the family being
                    // removed; motors from other families stay selected.
                    if (axisdoc.PreSelectedItemMotor != null)
                    {
                        if (axisdoc.PreSelectedItemMotor.MotorFamilyID == 9)
                        {
                            axisdoc.Unselect();
                        }
                    }
                }
                if (axisdoc.MotorFamilies.Any(x => x.MotorFamilyID == 2))
                {
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 2).IsVisible = Visibility.Collapsed;
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 2).IsChecked = false;
                    if (axisdoc.PreSelectedItemMotor != null)
                    {
                        if (axisdoc.PreSelectedItemMotor.MotorFamilyID == 2)
                        {
                            axisdoc.Unselect();
                        }
                    }
                }
            }
            // Family 10 drives family 11. Family 11 is always hidden, and its check state copies
            // family 10's, so checking 10 also applies 11. If family 10 is absent nothing happens.
            // If 10 is present, family 11 is required, because First throws when it is missing.
            databaseMotorFamily onb = axisdoc.MotorFamilies.FirstOrDefault(x => x.MotorFamilyID == 10);
            if (onb != null)
            {
                if (onb.IsChecked)
                {
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 11).IsVisible = Visibility.Collapsed;
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 11).IsChecked = true;
                }
                else
                {
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 11).IsVisible = Visibility.Collapsed;
                    axisdoc.MotorFamilies.First(x => x.MotorFamilyID == 11).IsChecked = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Staggers new axes diagonally on the canvas using the shared newItemCounter. With counter
        /// 0 the axis lands at (280, 20); with counter 3 it lands at (340, 80). After the placement
        /// that uses counter 19, at (660, 400), the counter wraps to 0, so a new axis never goes
        /// further than that.
        /// </summary>
        private void UpdateAxisPosition(Axis axis)
        {
            axis.Left = 280 + (20 * newItemCounter);

            axis.Top = 20 + (20 * newItemCounter);

            newItemCounter++;
            if (newItemCounter >= 20)
            {
                newItemCounter = 0;
            }
        }

        /// <summary>
        /// Each command is created in CreateCommands, and the private setters keep it from being
        /// replaced from outside.
        /// </summary>
        public RelayCommand MenuItem_SortAxeinMachine { get; private set; }
        public RelayCommand MenuItem_AddMachine { get; private set; }
        public RelayCommand MenuItem_AddAxis { get; private set; }
        public RelayCommand MenuItem_AddRobot { get; private set; }
        public RelayCommand MenuItem_ExistingAxis { get; private set; }
        public RelayCommand MenuItem_ExistingRobot { get; private set; }
        public RelayCommand MenuItem_LoadPredefinedAxis { get; private set; }
        public RelayCommand MenuItem_SaveItem { get; private set; }
        public RelayCommand MenuItem_CopyItem { get; private set; }
        public RelayCommand MenuItem_PasteItem { get; private set; }
        public RelayCommand MenuItem_DeleteItem { get; private set; }
        public RelayCommand SelectedItemChangedCommand { get; private set; }
        public RelayCommand OpenTabViewCommand { get; private set; }

        public RelayCommand ChgLang_Click { get; private set; }
        public RelayCommand ChgSettings_Click { get; private set; }
        public RelayCommand ChgDB3rdParty_Click { get; private set; }
        public RelayCommand ChgLiteToFull_Click { get; private set; }

        public RelayCommand Menu_New_Project { get; private set; }
        public RelayCommand Menu_Close_Project { get; private set; }
        public RelayCommand Menu_Open_Project { get; private set; }
        public RelayCommand Menu_SaveAs_Project { get; private set; }
        public RelayCommand Menu_Save_Project { get; private set; }
        public RelayCommand Menu_Export_Project { get; private set; }
        public RelayCommand Menu_Print_Project { get; private set; }
        public RelayCommand Menu_Exit_Project { get; private set; }
        public RelayCommand Menu_About_Program { get; private set; }
        public RelayCommand Menu_Help_File { get; private set; }
        public RelayCommand PropertyValueChangedCommand { get; private set; }

        public RelayCommand RobotSynchronizeSimulate_Click { get; private set; }
        public RelayCommand RobotStopSynchronizeSimulate_Click { get; private set; }
        public RelayCommand RobotSaveDataPointsInFile_Click { get; private set; }
        public RelayCommand RobotImportFileResult_Click { get; private set; }

        /// <summary>
        /// The change notification is raised on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool IsCheckRobotMenuItems
        {
            get
            {
                return _isCheckRobotMenuItems;
            }
            set
            {
                _isCheckRobotMenuItems = value;
                RaisePropertyChanged(() => IsCheckRobotMenuItems);
            }
        }

        #endregion //Properties

        #region Commands

        /// <summary>
        /// Wires each command to its handler. A second lambda becomes the command's CanExecute
        /// check: save and delete depend on CanEditItem, paste on CanPasteItem, export and print on
        /// their own checks, and the third-party database and lite-to-full commands on theirs.
        /// Close always asks with Yes/No/Cancel and passes false, and Exit always reports that it
        /// came from the main window.
        /// </summary>
        private void CreateCommands()
        {
            MenuItem_SortAxeinMachine = new RelayCommand(param => this.SortTreeAxisByName(param));
            MenuItem_AddMachine = new RelayCommand(param => this.AddMachine(param));
            MenuItem_AddAxis = new RelayCommand(param => this.AddAxis(param));
            MenuItem_AddRobot = new RelayCommand(param => this.AddRobot(param));
            MenuItem_ExistingAxis = new RelayCommand(param => this.LoadAxis(param));
            MenuItem_ExistingRobot = new RelayCommand(param => this.LoadRobot(param));
            MenuItem_LoadPredefinedAxis = new RelayCommand(param => this.LoadPredefinedAxis(param));
            MenuItem_SaveItem = new RelayCommand(param => this.SaveItem(param), param => this.CanEditItem(param));
            MenuItem_CopyItem = new RelayCommand(param => this.CopyItem(param));
            MenuItem_PasteItem = new RelayCommand(param => this.PasteItem(param), param => this.CanPasteItem(param));
            MenuItem_DeleteItem = new RelayCommand(param => this.DeleteItem(param), param => this.CanEditItem(param));
            SelectedItemChangedCommand = new RelayCommand(param => this.SelectedItemChanged(param));
            OpenTabViewCommand = new RelayCommand(param => this.OpenTabView(param));

            ChgLang_Click = new RelayCommand(param => ChangeLanguage(param));
            ChgSettings_Click = new RelayCommand(param => ChangeSettings(param));
            ChgDB3rdParty_Click = new RelayCommand(param => ChangeDBThirdParty(), param => CanDBThirdParty(param));
            ChgLiteToFull_Click = new RelayCommand(param => ChangeLiteToFull(), param => CanChangeLiteToFull(param));

            Menu_New_Project = new RelayCommand(param => this.New_Project());
            Menu_Close_Project = new RelayCommand(param => this.Close_Project(MessageBoxButtons.YesNoCancel, false));
            Menu_Open_Project = new RelayCommand(param => this.OpenWindow_Project());
            Menu_SaveAs_Project = new RelayCommand(param => this.SaveAs_Project());
            Menu_Save_Project = new RelayCommand(param => this.Save_Project());
            Menu_Export_Project = new RelayCommand(param => this.Export_ProjectCommand(), param => this.CanExport_Project());
            Menu_Print_Project = new RelayCommand(param => this.Print_Project(), param => this.CanPrint_Project());
            Menu_Exit_Project = new RelayCommand(param => this.Exit_Project(ExitFrom.From_MainWindow));
            Menu_About_Program = new RelayCommand(param => this.About_Program());
            Menu_Help_File = new RelayCommand(param => this.Help_File());
            PropertyValueChangedCommand = new RelayCommand(param => this.PropertyValueChanged());

            RobotSynchronizeSimulate_Click = new RelayCommand(param => RobotSynchronizeAndSimulate());
            RobotStopSynchronizeSimulate_Click = new RelayCommand(param => RobotStopSynchronizeAndSimulate());
            RobotSaveDataPointsInFile_Click = new RelayCommand(param => this.RobotSaveDataPoints());
            RobotImportFileResult_Click = new RelayCommand(param => this.RobotImportFileResult());
        }

        /// <summary>
        /// Setting MenuCommandRobot before calling UpMenuCommandsRobot is what tells the active
        /// document which robot action was chosen. These four robot handlers differ only in that
        /// value, and each expects ActiveDocument to be set.
        /// </summary>
        private void RobotSynchronizeAndSimulate()
        {
            MenuCommandRobot = RobotMenuItems.Item_RobotSynchronizeAndSimulate;
            this.ActiveDocument.UpMenuCommandsRobot();
            return;
        }

        private void RobotStopSynchronizeAndSimulate()
        {
            MenuCommandRobot = RobotMenuItems.Item_RobotStopSynchronizeAndSimulate;
            this.ActiveDocument.UpMenuCommandsRobot();
            return;
        }

        private void RobotSaveDataPoints()
        {
            MenuCommandRobot = RobotMenuItems.Item_RobotSaveDataPoints;
            this.ActiveDocument.UpMenuCommandsRobot();
            return;
        }

        private void RobotImportFileResult()
        {
            MenuCommandRobot = RobotMenuItems.Item_RobotImportFileResult;
            this.ActiveDocument.UpMenuCommandsRobot();
            return;
        }

        /// <summary>
        /// Refreshes the dock of every open document except those whose exact type is
        /// AxisDocumentViews; subclasses of that type are still refreshed.
        /// </summary>
        private void PropertyValueChanged()
        {
            foreach (AvalonDockVMBase doc in this.OpenDocuments)
            {
                if (doc.GetType() != typeof(AxisDocumentViews))
                {
                    doc.UpDateDock();
                }
            }
            return;
        }

        /// <summary>
        /// Holds the sorted copy from the most recent SortTreeAxisByName call. It is replaced on
        /// every sort and is not cleared afterwards.
        /// </summary>
        public ObservableCollection<Axis> axesSorted { get; set; }

        /// <summary>
        /// Expects a Machine and does nothing for null. The sorted copy is built first and the
        /// machine's own Axes collection is then cleared and refilled, so anything bound to that
        /// collection instance stays attached and sees the new order. OrderBy compares names with
        /// the default string comparer and keeps equal names in their previous order.
        /// </summary>
        private void SortTreeAxisByName(object param)
        {
            if (param is null)
                return;
            var m = param as Machine;
            axesSorted = new ObservableCollection<Axis>(m.Axes.OrderBy(x => x.Name));
            m.Axes.Clear();
            foreach (var item in axesSorted)
                (param as Machine).Axes.Add(item);
        }

        /// <summary>
        /// Expects a Project and does nothing for null. The loop finds the smallest positive Id not
        /// used by any machine: for existing Ids 1, 2 and 4 it stops at 3, and for an empty project
        /// it gives 1. The number becomes both the Id and the suffix of the localized name. The new
        /// machine is added to the project and then opened in a tab.
        /// </summary>
        private void AddMachine(object param)
        {
            if (param is null)
                return;

            var project = param as Project;
            var _id = 0;
            do
            {
                _id++;
            } while (project.Machines.Any(x => x.Id == _id));

            Machine machine = new Machine("Machine")
            {
                Name = Strings.Machine + _id.ToString(),
                Id = _id
            };

            project.Machines.Add(machine);

            this.OpenTabView(machine);
            return;
        }
        #endregion //Commands
    }
}
