using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calmerix.DataBase;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.Views;

namespace Calmerix.ViewModels
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        #region State

        private AvalonDockVMBase _activeDocument;
        private string _currentLanguage;
        private bool _firstTime = true;
        private bool _isCheckRobotMenuItems;
        private object _LastObjectSelected;
        private Visibility _regionItemsVisibility = Visibility.Visible;
        private string _windowTitle;
        private MainWindow _window;
        private int copyItemCounter;
        private int newItemCounter;

        /// <summary>
        /// The open project as it was last opened or saved, to tell whether it has changed.
        /// </summary>
        public Project copy;

        /// <summary>
        /// The type of the last project opened; the wizard starts a Lite project after a Lite one.
        /// </summary>
        public TypeOfProject lastTypeProjectOpened;

        /// <summary>
        /// The robot menu item chosen last, which the active robot document carries out.
        /// </summary>
        public RobotMenuItems MenuCommandRobot { get; private set; }

        /// <summary>
        /// The machine toolboxes of Full and Lite projects.
        /// </summary>
        public ToolBoxViewModel tbFull, tbLite;

        #endregion

        /// <summary>
        /// Makes the commands and reads the catalogue; a catalogue that cannot be read sets
        /// DatabaseError, and the program stops.
        /// </summary>
        public MainWindowViewModel()
        {
            Projects = new ObservableCollection<Project>();
            OpenDocuments = new ObservableCollection<AvalonDockVMBase>();
            CreateCommands();
            try
            {
                LoadCatalogue();
            }
            catch (Exception ex)
            {
                DatabaseError = true;
                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Catalogue.Folder + ": " + Strings.Error_Corrupt + Environment.NewLine + ex.Message, Strings.Error_Load,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.MessageBoxManager.Unregister();
            }
        }

        /// <summary>
        /// Reads every table of the catalogue into the arrays that the documents read.
        /// </summary>
        private void LoadCatalogue()
        {
            Accessories = Catalogue.Read<databaseAccessories>("Accessories.xml").Accessory;
            Brakes = Catalogue.Brakes = Catalogue.Read<databaseBrakes>("Brakes.xml").Brake;
            DriveModels = Catalogue.Read<databaseDriveModels>("DriveModels.xml").DriveModel;
            LinkTables = Catalogue.Read<databaseLinkTables>("LinkTables.xml").LinkTable;
            MotorConnectors = Catalogue.Read<databaseMotorConnectors>("MotorConnectors.xml").MotorConnector;
            MotorEncoders = Catalogue.Read<databaseMotorEncoders>("MotorEncoders.xml").MotorEncoder;
            MotorFamilies = Catalogue.Read<databaseMotorFamilies>("MotorFamilies.xml").MotorFamily;
            MotorOilSeals = Catalogue.Read<databaseMotorOilSeals>("MotorOilSeals.xml").MotorOilSeal;
            MotorShafts = Catalogue.Read<databaseMotorShafts>("MotorShafts.xml").MotorShaft;
            Names = Catalogue.Read<databaseNames>("Names.xml").Name;
            RatedRotations = Catalogue.Read<databaseRatedRotations>("RatedRotations.xml").RatedRotation;
            RatedVoltages = Catalogue.Read<databaseRatedVoltages>("RatedVoltages.xml").RatedVoltage;
            dataBaseThirdparty = Catalogue.Read<databaseThirdParties>("ThirdParties.xml");
            ControllerModels = Catalogue.ControllerModels = Catalogue.Read<databaseControllerModels>("ControllerModels.xml").ControllerModel;
            RobotModels = Catalogue.RobotModels = Catalogue.Read<databaseRobotModels>("RobotModels.xml").RobotModel;
            PowerSupplyModels = Catalogue.Read<databasePowerSupplyModels>("PowerSupplyModels.xml").PowerSupplyModel;
            MotorModelsAll = new List<databaseMotorCommon>(Catalogue.Read<databaseMotorModels>("MotorModels.xml").MotorModel);
            MotorModelsAll.AddRange(dataBaseThirdparty.ThirdParty ?? new databaseThirdParty[0]);
        }

        public void setWindow(MainWindow window)
        {
            _window = window;
        }

        private void setVisibilityOfAxisToolBox(bool value)
        {
            _window?.setVisibilityOfAnchorableToolBoxAxis(value);
        }
    }
}
