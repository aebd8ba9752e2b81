using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Domain;
using Calmerix.Helpers;
using Calmerix.Main;
using Calmerix.Models;
using Calmerix.Reports;
using Calmerix.Views;
using DiagramDesigner.Models;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The project file and the menu commands of the main window.
    /// </summary>
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// The extension of project files, as the program registers it.
        /// </summary>
        public const string ProjectExtension = ".omst";

        private string _projectFileName;

        #region New, open, save and close

        /// <summary>
        /// The wizard of a new project, as the program starts without a project to open.
        /// </summary>
        public void New_Wizard()
        {
            var wizard = new WizardDialog(this) { Owner = _window };
            if (wizard.ShowDialog() == true && wizard.Result != null)
                OpenProject(wizard.Result, null);
        }

        public void New_Project()
        {
            if (Close_Project(MessageBoxButtons.YesNoCancel, false))
                New_Wizard();
        }

        /// <summary>
        /// Opens the project saved in the file given.
        /// </summary>
        public void OpenManage_Project(string fileName)
        {
            try
            {
                PersistenceProject reader = new ProjectFile();
                OpenProject(reader.getProject(fileName), fileName);
            }
            catch (Exception ex)
            {
                MessageBoxManager.OK = Strings.PE_OK;
                MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(fileName + ": " + Strings.Error_Corrupt + Environment.NewLine + ex.Message, Strings.Error_Load, MessageBoxButtons.OK, MessageBoxIcon.Error);
                MessageBoxManager.Unregister();
            }
        }

        public void OpenWindow_Project()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Project (*" + ProjectExtension + ")|*" + ProjectExtension, InitialDirectory = GlobalParams.SaveLoadPath };
            if (dialog.ShowDialog() != true)
                return;
            GlobalParams.SaveLoadPath = Path.GetDirectoryName(dialog.FileName);
            if (Close_Project(MessageBoxButtons.YesNoCancel, false))
                OpenManage_Project(dialog.FileName);
        }

        public void Save_Project()
        {
            if (Projects.Count == 0)
                return;
            if (_projectFileName == null)
                SaveAs_Project();
            else
                WriteProject(_projectFileName);
        }

        public void SaveAs_Project()
        {
            if (Projects.Count == 0)
                return;
            var dialog = new Microsoft.Win32.SaveFileDialog
            {
                Title = Strings.TreeSaveAs,
                Filter = "Project (*" + ProjectExtension + ")|*" + ProjectExtension,
                FileName = Projects[0].Name,
                InitialDirectory = GlobalParams.SaveLoadPath
            };
            if (dialog.ShowDialog() != true)
                return;
            GlobalParams.SaveLoadPath = Path.GetDirectoryName(dialog.FileName);
            WriteProject(Path.ChangeExtension(dialog.FileName, ProjectExtension));
        }

        private void WriteProject(string fileName)
        {
            try
            {
                ProjectFile.Write(Projects[0], fileName);
                _projectFileName = fileName;
                copy = ModelHelper.DeepClone(Projects[0]);
                WindowTitle = Projects[0].Name + " - " + Path.GetFileName(fileName);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(Strings.WarningNotSaved + Environment.NewLine + ex.Message);
            }
        }

        /// <summary>
        /// Closes the open project; a project changed since it was opened or saved is offered to
        /// be saved first, with the buttons given. Returns false when the user cancels.
        /// </summary>
        public bool Close_Project(MessageBoxButtons buttons, bool exiting)
        {
            if (Projects.Count == 0)
                return true;
            if (copy == null || !ModelHelper.CompareObjects(copy, Projects[0]))
            {
                MessageBoxManager.Yes = Strings.PE_OK;
                MessageBoxManager.No = Strings.PE_No;
                MessageBoxManager.Cancel = Strings.PE_Cancel;
                MessageBoxManager.Register();
                DialogResult answer = System.Windows.Forms.MessageBox.Show(Strings.QuestionSave, Strings.QuestionSaveAxis + ": " + Projects[0].Name, buttons, MessageBoxIcon.Question);
                MessageBoxManager.Unregister();
                if (answer == DialogResult.Cancel)
                    return false;
                if (answer == DialogResult.Yes)
                {
                    Save_Project();
                    // A save that was cancelled or failed leaves the project open.
                    if (copy == null || !ModelHelper.CompareObjects(copy, Projects[0]))
                        return false;
                }
            }
            if (exiting)
                return true;
            foreach (RobotDocumentViews robotDocument in OpenDocuments.OfType<RobotDocumentViews>().ToList())
                robotDocument.CloseCommand.Execute(null);
            OpenDocuments.Clear();
            ActiveDocument = null;
            LastObjectSelected = null;
            Projects.Clear();
            copy = null;
            _projectFileName = null;
            WindowTitle = Strings.MainApp_Title;
            ListItemsIds.Clear();
            ListPowerSuppliesIds.Clear();
            ListItemsNames.Clear();
            return true;
        }

        /// <summary>
        /// Ends the program after its project is closed. A change of language or a Lite project
        /// made Full takes effect in a new start, which opens the project again.
        /// </summary>
        public void Exit_Project(ExitFrom from)
        {
            if (!Close_Project(from == ExitFrom.From_MainWindow ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, true))
                return;
            if (from != ExitFrom.From_MainWindow)
                Process.Start(Assembly.GetEntryAssembly().Location, _projectFileName == null ? "" : "\"" + _projectFileName + "\"");
            Environment.Exit(0);
        }

        /// <summary>
        /// Makes the project the open one: its ids and names are taken, its toolbox shown, and its
        /// first machine opened.
        /// </summary>
        private void OpenProject(Project project, string fileName)
        {
            Projects.Add(project);
            _projectFileName = fileName;
            lastTypeProjectOpened = project.MyTypeOfProject;
            foreach (Machine machine in project.Machines)
            {
                foreach (Axis axis in ModelHelper.FindAxesInMachine(machine))
                {
                    ListItemsIds.Add(axis.Id);
                    ListItemsNames.Record(axis.Name, null);
                }
                foreach (Robotics robot in machine.Robots)
                    ListItemsIds.Add(robot.Id);
                foreach (PowerSupply powerSupply in machine.PowerSupplies)
                    ListPowerSuppliesIds.Add(powerSupply.Id);
            }
            bool full = project.MyTypeOfProject == TypeOfProject.Full;
            ToolBoxMachine = full ? tbFull : tbLite;
            setVisibilityOfAxisToolBox(full);
            RaisePropertyChanged(() => ToolBoxMachine);
            RaisePropertyChanged(() => TextNewProject);
            WindowTitle = project.Name + (fileName == null ? "" : " - " + Path.GetFileName(fileName));
            if (project.Machines.Count > 0)
                OpenTabView(project.Machines[0]);
            // Opening the machine's tab adjusts the project, so the baseline is taken after it.
            copy = fileName == null ? null : ModelHelper.DeepClone(project);
        }

        #endregion

        #region Selection and deletion

        /// <summary>
        /// Shows the item chosen in the project tree in the property grid.
        /// </summary>
        public void SelectedItemChanged(object param)
        {
            if (param == null)
            {
                LastObjectSelected = null;
                return;
            }
            string title = param is Axis ? Strings.Axis : param is Robotics ? Strings.Robot : param is Controller ? Strings.Controller
                : param is Machine ? Strings.Machine : param is PowerSupply ? Strings.PowerSupply : (param as ElementsBase)?.Title;
            LastObjectSelected = DynamicViewModelFactory.CreateDynamicInstance(param, typeof(DynamicViewModel), title);
        }

        /// <summary>
        /// An axis, robot or power supply leaves its machine, the machine's diagram, its tabs,
        /// its id and name, and its links to power supplies.
        /// </summary>
        public void DeleteItem(object param)
        {
            Machine machine = Projects.SelectMany(p => p.Machines).FirstOrDefault(m =>
                m.Axes.Contains(param as Axis) || m.Robots.Contains(param as Robotics) || m.PowerSupplies.Contains(param as PowerSupply));
            if (machine == null)
                return;
            foreach (MachineDocumentViews doc in OpenDocuments.OfType<MachineDocumentViews>().Where(d => d.AsociatedMachine == machine))
            {
                var item = param as DiagramDesignerElementsBase;
                item.PropertyChanged -= doc.OnElementChanged;
                doc.Items.Remove(item);
            }
            if (param is Axis axis)
            {
                machine.Axes.Remove(axis);
                foreach (Axis each in ModelHelper.FindAxesInGroup(axis))
                {
                    ListItemsIds.Remove(each.Id);
                    ListItemsNames.Remove(each.Name);
                    foreach (AvalonDockVMBase doc in OpenDocuments.OfType<AxisDocumentViews>().Where(d => d.AsociatedAxis == each).ToList())
                        OpenDocuments.Remove(doc);
                    foreach (AvalonDockVMBase doc in OpenDocuments.OfType<PlotsViewsModel>().Where(d => each.Items.Contains(d.AssociatedElement)).ToList())
                        OpenDocuments.Remove(doc);
                }
                foreach (LinkInMachine link in machine.LinksInMachine.Where(l => l.IdAxis == axis.Id).ToList())
                    machine.LinksInMachine.Remove(link);
            }
            else if (param is Robotics robot)
            {
                machine.Robots.Remove(robot);
                ListItemsIds.Remove(robot.Id);
                ListItemsNames.Remove(robot.Name);
                foreach (AvalonDockVMBase doc in OpenDocuments.Where(d => (d as RobotDocumentViews)?.AsociateRobot == robot || (d as PlotsViewsRobot)?.AssociatedElement == robot).ToList())
                    doc.CloseCommand.Execute(null);
                if (!OpenDocuments.Contains(ActiveDocument))
                    ActiveDocument = null;
            }
            else if (param is PowerSupply powerSupply)
            {
                machine.PowerSupplies.Remove(powerSupply);
                ListPowerSuppliesIds.Remove(powerSupply.Id);
                ListItemsNames.Remove(powerSupply.Name);
                foreach (LinkInMachine link in machine.LinksInMachine.Where(l => l.IdPowerSupply == powerSupply.Id).ToList())
                    machine.LinksInMachine.Remove(link);
                foreach (AvalonDockVMBase doc in OpenDocuments.OfType<PowerSupplyDocumentViews>().Where(d => d.AsociatedPowerSupply == powerSupply).ToList())
                    OpenDocuments.Remove(doc);
            }
            LastObjectSelected = null;
            machine.Validate_Machine();
        }

        #endregion

        #region Settings and language

        /// <summary>
        /// The settings dialog; its choices are saved and the region applied.
        /// </summary>
        private void ChangeSettings(object param)
        {
            if (new UnitsSettingsWindow { Owner = _window }.ShowDialog() != true)
                return;
            App.Save_Persist_Configuration();
            UpdateRegionVisibility();
            foreach (AvalonDockVMBase doc in OpenDocuments)
                doc.UpDateDock();
        }

        /// <summary>
        /// Applies the language chosen: at the start of the program the interface takes it, and
        /// later it is saved for the next start. The names of the catalogue follow it.
        /// </summary>
        public void ApplyLanguage()
        {
            if (string.IsNullOrEmpty(CurrentLanguage))
                CurrentLanguage = CultureInfo.CurrentCulture.Name;
            if (_firstTime && App.CurrentLanguage == null)
                App.Set_Language(CurrentLanguage);
            else
                Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(CurrentLanguage);
            App.CurrentLanguage = CurrentLanguage;
            LocalizeNamesDatabase();
            App.Save_Persist_Configuration();
        }

        #endregion

        #region Lite and third-party motors

        private bool CanChangeLiteToFull(object param)
        {
            return Projects.Count > 0 && Projects[0].MyTypeOfProject == TypeOfProject.Lite;
        }

        /// <summary>
        /// Makes the open Lite project a Full one: each simplified element gives way to the full
        /// element it stands for, each controller to the one it wraps, and the profile takes all
        /// its instructions again. The project is saved and opened again in a new start.
        /// </summary>
        private void ChangeLiteToFull()
        {
            Project project = Projects[0];
            foreach (Machine machine in project.Machines)
            {
                while (machine.Controller is LiteController lite)
                    machine.Controller = lite.Parent;
                foreach (Axis axis in ModelHelper.FindAxesInMachine(machine))
                {
                    foreach (CommonElementBase element in axis.Items.OfType<CommonElementBase>().ToList())
                    {
                        CommonElementBase full = element.ReplaceByFullElement();
                        if (full != element)
                            axis.Items[axis.Items.IndexOf(element)] = full;
                        if (full is Profile profile)
                        {
                            profile.IsLiteFlag = false;
                            profile.IsFull = true;
                        }
                    }
                    foreach (ConnectorModel connector in axis.Items.OfType<ConnectorModel>().ToList())
                        axis.Items.Remove(connector);
                    foreach (ElementsBase element in axis.Items.OfType<ElementsBase>().Where(e => e.NextElement != null).ToList())
                        axis.Items.Add(new ConnectorModel(new FullyCreatedConnectorInfo(element, ConnectorOrientation.Right), new FullyCreatedConnectorInfo(element.NextElement, ConnectorOrientation.Left)));
                    axis.IsFisrtTimeLite = false;
                    axis.Validate_Axis();
                }
            }
            project.MyTypeOfProject = TypeOfProject.Full;
            Save_Project();
            if (_projectFileName != null)
                Exit_Project(ExitFrom.From_MigrationLiteToFull);
        }

        /// <summary>
        /// The motors of other makers are kept in Europe only.
        /// </summary>
        private bool CanDBThirdParty(object param)
        {
            return UnitsConverter._regionType == RegionTypes.Europe;
        }

        /// <summary>
        /// Edits the third-party motors of the catalogue; the documents opened afterwards offer
        /// them.
        /// </summary>
        private void ChangeDBThirdParty()
        {
            var edited = ModelHelper.DeepClone(dataBaseThirdparty);
            if (new ThirdPartyView { Owner = _window, DataContext = new ThirdPartyViewModel(edited) }.ShowDialog() != true)
                return;
            dataBaseThirdparty = edited;
            Catalogue.Write("ThirdParties.xml", dataBaseThirdparty);
            MotorModelsAll.RemoveAll(m => m.MotorType == MotorOrigenType.ThirdParty);
            MotorModelsAll.AddRange(dataBaseThirdparty.ThirdParty ?? new databaseThirdParty[0]);
        }

        #endregion

        #region Print, export, about and help

        private bool CanPrint_Project()
        {
            return Projects.Count > 0 && Projects[0].Machines.Count > 0;
        }

        /// <summary>
        /// Prints the report of each machine of the project: its controller, its axes with their
        /// parts, sizing results and curves, and its robots.
        /// </summary>
        public void Print_Project()
        {
            if (!CanPrint_Project())
                return;
            try
            {
                var reports = Projects[0].Machines.Select((machine, i) => new MachineReport(machine, i + 1)).ToList();
                new ReportPrinter(Projects[0], reports).Print();
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(Strings.Error_Print + Environment.NewLine + ex.Message);
            }
        }

        private bool CanExport_Project()
        {
            return UnitsConverter._canExport && Projects.Count > 0;
        }

        /// <summary>
        /// Writes the drives of the project's axes, with their product codes and vendor ids, to a
        /// file that the user chooses, for the controller's configuration tool.
        /// </summary>
        private void Export_ProjectCommand()
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { Filter = "CSV (*.csv)|*.csv", FileName = Projects[0].Name, InitialDirectory = GlobalParams.SaveLoadPath };
            if (dialog.ShowDialog() != true)
                return;
            ExportSSErrors result = ProjectFile.ExportDrives(Projects[0], dialog.FileName);
            if (result != ExportSSErrors.EXPORT_OK)
                System.Windows.MessageBox.Show(Strings.WarningNotSaved);
        }

        private void About_Program()
        {
            AssemblyName program = Assembly.GetEntryAssembly().GetName();
            System.Windows.MessageBox.Show(Strings.MainApp_Title + Environment.NewLine + program.Name + " " + program.Version, Strings.MainApp_Title);
        }

        /// <summary>
        /// Opens the help document that ships with the program.
        /// </summary>
        private void Help_File()
        {
            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.html"));
        }

        #endregion
    }
}
