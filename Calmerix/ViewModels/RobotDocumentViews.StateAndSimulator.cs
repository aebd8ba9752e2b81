/*
 * Holds the state of a robot document's exchange with the controller simulator, its menu actions,
 * the commands that edit the robot's path, and the pose that the 3D view shows. The constructor
 * starts TimerCallbackSim3D with a 1 ms period and this document's cancellation token, and enables
 * the robot menu items. Closing cancels that token and leaves the menu enabled only if another
 * robot document is still open. Simulate initialises the simulator, writes the robot's path into
 * Prg_Points, sets the step to INIT_COMMS and sets IsStartCommunication. Stop only sets
 * IsStopCommunication while a run is active. An imported file goes through
 * LoadGenerateTrayectoriaSysmacStudio, which marks the robot and opens its plots once.
 */
using Calmerix.Helpers;
using Calmerix.Models;
using ControllerSimulator;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The steps of the simulation's communication with the controller simulator.
    /// </summary>
    public enum SequenceComms
    {
        INIT_COMMS,
        SAVE_ADD_SIM3D,
        WRITE_VAR_SIM3D,
        READ_AND_SET_VAR_SIM3D,
        SAVE_VAR_DATA_3D,
        /// <summary>
        /// PAUSE_PROGRAM_SS is pinned to 6, so the values run 0 to 4 and then 6 to 9;
        /// SequenceCommunications holds them as int.
        /// </summary>
        PAUSE_PROGRAM_SS = 6,
        READ_ERROR_SS_SIM3D,
        ENDCOMM_SIM3D,
        LOAD_TRAYECTORIA_OCULTAR
    }

    public enum ConfigCinematicaInversa
    {
        INITIAL_CONFIG
    }

    /// <summary>
    /// A variable of the simulator: the acknowledgements (0 = done) and answers of reading its
    /// address and its value.
    /// </summary>
    public class CommunicationStruct
    {
        public CommunicationStruct(int readAddress, int readVariable)
        {
            ReadAddress = readAddress;
            ReadVariable = readVariable;
        }

        public int ReadAddress { get; set; }
        public char[] OutCharAddress { get; set; }
        public int ReadVariable { get; set; }
        public char[] OutCharData { get; set; }
    }

    public partial class RobotDocumentViews : AvalonDockVMBase
    {
        private const int CLOSE_SOCKET = 20;
        private const int END_COMMS = 21;
        /// <summary>
        /// Every answer buffer given to Simulator.Command has this size, and Text reads it only up
        /// to the first NUL.
        /// </summary>
        private const int MaxDataCharSS = 256;

        /// <summary>
        /// Each error flag is a distinct power of two, so a combination such as 2 + 8 = 10 still
        /// shows which flags were raised when ShowWindowMessageText prints the number.
        /// </summary>
        private const int MESSAGE_ERROR_NO_COMUNICATION_FROM_SS = 1;
        private const int MESSAGE_ERROR_TRANSMIT_FROM_SS = 2;
        private const int MESSAGE_ERROR_SIMULATION_UNFINISHED_FROM_SS = 4;
        private const int MESSAGE_ERROR_DURING_SIMULATION_FROM_SS = 8;
        private const int MESSAGE_ERROR_RECIVED_FROM_SS = 16;
        private const int MESSAGE_SIMULATION_ABORTED = 32;

        /// <summary>
        /// Only OnClose cancels this source; its token is the one passed to the timer task.
        /// </summary>
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private int _globalMessageErrorToShow;
        private int _incrementSimulation3D = 1;
        private string _timerValue;
        private Cursor _cursorArrow = Cursors.Arrow;
        private double _theta1, _theta2, _theta3, _angleRz;

        /// <summary>
        /// The group holds mGeometryTCP from construction on and is exposed through Group.
        /// </summary>
        private Model3DGroup group = new Model3DGroup();
        private GeometryModel3D mGeometryTCP = new GeometryModel3D();

        public RobotDocumentViews(MainWindowViewModel vm, Robotics robot)
            : base(vm)
        {
            AsociateRobot = robot;
            Title = robot.Name;
            group.Children.Add(mGeometryTCP);
            vm.IsCheckRobotMenuItems = true;
            // Starts at once with a 1 ms period; the task is not awaited, so the constructor does
            // not wait for it.
            var task = TimerCallbackSim3D(TimeSpan.Zero, TimeSpan.FromMilliseconds(1), _cancel.Token);
        }

        public Robotics AsociateRobot { get; private set; }

        private int SequenceCommunications { get; set; }
        private bool IsStartCommunication { get; set; }
        private bool IsStopCommunication { get; set; }
        private bool IsInCancelState { get; set; }
        private bool IsSetPlay3D { get; set; }
        private bool IsCancelToken { get { return _cancel.IsCancellationRequested; } }

        public ControlView3D ControlSimulation3D { get; set; }

        public Cursor CursorArrow
        {
            get { return _cursorArrow; }
            set { _cursorArrow = value; RaisePropertyChanged(() => CursorArrow); }
        }

        public string TimerValue
        {
            get { return _timerValue; }
            set { _timerValue = value; RaisePropertyChanged(() => TimerValue); }
        }

        /// <summary>
        /// The pose that the 3D view shows: the three arm angles and the rotation of the tool.
        /// </summary>
        public double Theta1 { get { return _theta1; } }
        public double Theta2 { get { return _theta2; } }
        public double Theta3 { get { return _theta3; } }
        public double AngleRz { get { return _angleRz; } }

        public Model3DGroup Group { get { return group; } }

        /// <summary>
        /// The robot menu: simulate (the points go to the simulator and its program is started),
        /// stop, save the results, import a result file.
        /// </summary>
        public override void UpMenuCommandsRobot()
        {
            // The action is chosen by the robot menu item last picked in the main view model.
            switch (vm.MenuCommandRobot)
            {
                case RobotMenuItems.Item_RobotSynchronizeAndSimulate:
                    // A second simulate request during an active run is ignored.
                    if (IsStartCommunication)
                        break;
                    // Error flags are cleared before each run, so only that run's flags are
                    // reported.
                    _globalMessageErrorToShow = 0;
                    Simulator.Initialize();
                    // The whole path text goes in one SetVarText command; the answer and its
                    // acknowledgement are not read here.
                    Simulator.Command("SetVarText VAR://Prg_Points " + AsociateRobot.PathForSimulator(), new char[MaxDataCharSS]);
                    SequenceCommunications = (int)SequenceComms.INIT_COMMS;
                    IsStartCommunication = true;
                    break;
                case RobotMenuItems.Item_RobotStopSynchronizeAndSimulate:
                    // Stop outside an active run does nothing.
                    if (IsStartCommunication)
                        IsStopCommunication = true;
                    break;
                case RobotMenuItems.Item_RobotSaveDataPoints:
                    // The robot's name is the default file name, and only .txt files are offered.
                    var save = new SaveFileDialog { Filter = "txt|*.txt", FileName = AsociateRobot.Name };
                    if (save.ShowDialog() == true)
                        AsociateRobot.SaveResults(save.FileName);
                    break;
                case RobotMenuItems.Item_RobotImportFileResult:
                    var open = new OpenFileDialog { Filter = "txt|*.txt" };
                    if (open.ShowDialog() == true)
                        LoadGenerateTrayectoriaSysmacStudio(open.FileName);
                    break;
            }
        }

        #region Path and playback

        private PointXYZ _selectedPoint;
        private RelayCommand _addPointCommand, _removePointCommand, _controlSimulation3DCommand;

        /// <summary>
        /// The move chosen in the robot's path; the property grid edits it.
        /// </summary>
        public PointXYZ SelectedPoint
        {
            get { return _selectedPoint; }
            set
            {
                _selectedPoint = value;
                // A selected point is wrapped for the property grid under the robot's name, and a
                // null selection clears the grid.
                vm.LastObjectSelected = value == null ? null : DynamicViewModelFactory.CreateDynamicInstance(value, typeof(DynamicViewModel), AsociateRobot.Name);
                RaisePropertyChanged(() => SelectedPoint);
            }
        }

        /// <summary>
        /// Adds a move of the type given (MoveTimeAbsolut, SyncLinearConveyor or SyncOut) at the
        /// end of the path and selects it.
        /// </summary>
        public RelayCommand AddPointCommand
        {
            get
            {
                return _addPointCommand ?? (_addPointCommand = new RelayCommand(p =>
                {
                    // The parameter must be a Type deriving from PointXYZ that has a parameterless
                    // constructor; otherwise the creation or the cast throws.
                    var point = (PointXYZ)Activator.CreateInstance((Type)p);
                    AsociateRobot.RobotArrayListPoints.Add(point);
                    SelectedPoint = point;
                }));
            }
        }

        public RelayCommand RemovePointCommand
        {
            get
            {
                return _removePointCommand ?? (_removePointCommand = new RelayCommand(
                    p => { AsociateRobot.RobotArrayListPoints.Remove(SelectedPoint); SelectedPoint = null; },
                    p => SelectedPoint != null));
            }
        }

        /// <summary>
        /// Plays, pauses or stops the simulated path (the ControlView3D given); there is something
        /// to play once a simulation or a result file gave the robot its trajectory.
        /// </summary>
        public RelayCommand ControlSimulation3DCommand
        {
            get
            {
                return _controlSimulation3DCommand ?? (_controlSimulation3DCommand = new RelayCommand(
                    p => ControlSimulation3D = (ControlView3D)p,
                    p => AsociateRobot.RobotDataInverseCinematicSS.ArrayDataSS.Count > 0));
            }
        }

        #endregion

        #region Simulator

        private bool _pac_initialize()
        {
            return Simulator.Initialize();
        }

        private void _pac_terminate()
        {
            Simulator.Terminate();
        }

        private static string Text(char[] chars)
        {
            // The characters before the first NUL are kept: {'a','b','\0','c'} gives "ab", and an
            // array with no NUL gives all of it.
            return new string(chars.TakeWhile(c => c != '\0').ToArray());
        }

        private void ReadAddresOfVariablesSS(string command, out int ack, out char[] data)
        {
            data = new char[MaxDataCharSS];
            // A new buffer is made on each call, and ack is the value Command returns.
            ack = Simulator.Command(command, data);
        }

        private void ReadValueOfVariablesSS(char[] address, out int ack, out char[] data)
        {
            data = new char[MaxDataCharSS];
            // The address text, read from an earlier answer, follows GetVarText.
            ack = Simulator.Command("GetVarText " + Text(address), data);
        }

        private void WriteValueOfVariablesSS(char[] address, int value, out int ack, out char[] data)
        {
            data = new char[MaxDataCharSS];
            // Address A and value 3 give the command "SetVarText A 3".
            ack = Simulator.Command("SetVarText " + Text(address) + " " + value, data);
        }

        #endregion

        /// <summary>
        /// Reads the trajectory of a simulation or an imported result file into the robot and
        /// shows it; the robot is judged by whether it was read.
        /// </summary>
        private void LoadGenerateTrayectoriaSysmacStudio(string path)
        {
            try
            {
                // If LoadResults throws, nothing below runs, and the handler marks the robot as
                // not OK and shows the path and the message.
                AsociateRobot.LoadResults(path);
                AsociateRobot.IsRobotOkBySimulation = true;
                // Playback is reset to Stop before IsSetPlay3D is set, so a loaded trajectory
                // starts stopped.
                ControlSimulation3D = ControlView3D.Stop;
                IsSetPlay3D = true;
                // A plots document is opened only if none is open for this robot, so repeated
                // imports reuse the existing one.
                if (!vm.OpenDocuments.OfType<PlotsViewsRobot>().Any(x => x.AssociatedElement == AsociateRobot))
                    vm.OpenDocuments.Add(new PlotsViewsRobot(vm, AsociateRobot));
            }
            catch (Exception ex)
            {
                AsociateRobot.IsRobotOkBySimulation = false;
                MessageBox.Show(path + Environment.NewLine + ex.Message, Strings.Robot_TitleMessageCommSS, MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Reports what went wrong in the simulation: the flags gathered and the error code, id
        /// and point that the simulator answered.
        /// </summary>
        private void ShowWindowMessageText(char[] code, char[] point, char[] id)
        {
            AsociateRobot.IsRobotOkBySimulation = false;
            string text = Strings.RobotNG + " (" + _globalMessageErrorToShow + ")";
            // Only the first character of each answer is used and shown as its character code; the
            // line is added only when at least one answer starts with something other than NUL.
            if (code[0] != '\0' || point[0] != '\0' || id[0] != '\0')
                text += Environment.NewLine + "Code " + (int)code[0] + ", Id " + (int)id[0] + ", Point " + (int)point[0];
            // The flags are cleared before the message box, which blocks until it is closed.
            _globalMessageErrorToShow = 0;
            MessageBox.Show(text, Strings.Robot_TitleMessageCommSS, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Puts the robot of the 3D view in the pose of the given arm angles and tool rotation.
        /// </summary>
        private void CinematicaInversa(ConfigCinematicaInversa config, double theta1, double theta2, double theta3, double angleRz)
        {
            // All four values are stored before any change is raised, so the view never reads a
            // pose that is only partly updated.
            _theta1 = theta1;
            _theta2 = theta2;
            _theta3 = theta3;
            _angleRz = angleRz;
            RaisePropertyChanged(() => Theta1);
            RaisePropertyChanged(() => Theta2);
            RaisePropertyChanged(() => Theta3);
            RaisePropertyChanged(() => AngleRz);
        }

        protected override void OnClose()
        {
            _cancel.Cancel();
            // This document is still in OpenDocuments at this point, so x != this is needed for
            // the flag to drop when it is the last robot document.
            vm.IsCheckRobotMenuItems = vm.OpenDocuments.OfType<RobotDocumentViews>().Any(x => x != this);
            vm.OpenDocuments.Remove(this);
        }
    }
}
