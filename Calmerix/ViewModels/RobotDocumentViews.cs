/*
 * Runs a polling loop that, on each pass, performs one step of a state machine that drives a
 * program in the controller simulator through the _pac_ and ...VariablesSS calls. The same pass
 * then moves the 3D playback of the robot along the inverse-kinematics points and refreshes the
 * remaining-time text. The loop reads IsStartCommunication, IsStopCommunication,
 * ControlSimulation3D and _incrementSimulation3D on every pass, so changing them between passes
 * changes what the next pass does. The communication run resolves variable addresses, commands the
 * program through Prg_In, polls its outputs and closes the link. It then either loads a trajectory
 * file or shows the errors gathered as bit flags in errorValue.
 */
using Microsoft.Win32;
using Calmerix.Models;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Wpf;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Media3D;
using System.Windows.Threading;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;

namespace Calmerix.ViewModels
{
	/// <summary>
	/// Una subclase de AvalonDockVMBase que invoca los comandos y gestiona las herramientas de enlace de
	/// Aplicaciones AvalonDock. Aplica bien la función "RobotDockingManager" con los "TabsAction" que
	/// estan conectados en el modelo "RobotView" y vista "RobotView.xaml".
	/// </summary>
	public partial class RobotDocumentViews : AvalonDockVMBase
	{
		/// <summary>
		/// Waits dueTime once, then loops until IsCancelToken is set, with interval between passes;
		/// token only cancels those waits, and Task.Delay then throws TaskCanceledException out of
		/// the method.
		/// </summary>
		private async Task TimerCallbackSim3D(TimeSpan dueTime, TimeSpan interval, CancellationToken token)
		{
			// Counts loop passes in READ_AND_SET_VAR_SIM3D: 2000 before the first poll, then 500
			// between polls, so the real wait is the count times interval.
			int sleepTime = 2000;
			int increment = 0;
			int incerrorSS = 0;
			// Estimated run length in seconds, with CPUTaskTime taken in milliseconds per point:
			// 1000 points at 4 give 4000 × 0.001 = 4 s.
			double totalAproximatedTimeSimulation = (AsociateRobot.RobotDataInverseCinematicSS.NbrOfPoints * AsociateRobot.RobotDataInverseCinematicSS.CPUTaskTime) * 0.001;
			TimeSpan timeSim = TimeSpan.FromSeconds(totalAproximatedTimeSimulation);
			#region Simulado_Sysmac Studio
			// Command texts for ReadAddresOfVariablesSS; Prg_In is the only variable written, and
			// the other four are read back.
			string strIoVarName = "GetVarAddrText 1 VAR://Prg_In";
			string strProgramOutVarName = "GetVarAddrText 1 VAR://Prg_Out";

			string strErrorFbCodeVarName = "GetVarAddrText 1 VAR://Error_FBCode";
			string strErrorIdVarName = "GetVarAddrText 1 VAR://Error_Id";
			string strErrorPointVarName = "GetVarAddrText 1 VAR://Error_Point";
			//Comunicación de pac.
			CommunicationStruct inOutVarName = new CommunicationStruct(0, 0);
			CommunicationStruct outProgramOutVarName = new CommunicationStruct(0, 0);
			CommunicationStruct outErrorFbCodeVarName = new CommunicationStruct(0, 0);
			CommunicationStruct outErrorIdVarName = new CommunicationStruct(0, 0);
			CommunicationStruct outErrorPointVarName = new CommunicationStruct(0, 0);
			// Bit set of MESSAGE_ flags for one run; if it is nonzero at CLOSE_SOCKET, the run
			// ends on the error display instead of the normal end.
			int errorValue = 0;
			int ackReadValue = 0;

			//Datos para recibir puntos desde 3D simulator.
			char[] data = new char[MaxDataCharSS];
			// Data for ShowWindowMessageText: dataCode holds the failing call's text or the error
			// code, dataP the error point and dataC the error id.
			char[] dataCode = new char[MaxDataCharSS];
			char[] dataP = new char[MaxDataCharSS];
			char[] dataC = new char[MaxDataCharSS];
			#endregion
			if (dueTime > TimeSpan.Zero)
			{
				await Task.Delay(dueTime, token);
			}
			while (!IsCancelToken)
			{
				#region Comunicacion_de_Sysmac_Studio
				// Each pass runs one state and sets the next, so the exchange spans many passes
				// while the 3D part below keeps running.
				if (IsStartCommunication)
				{
					switch (SequenceCommunications)
					{
						case (int)SequenceComms.INIT_COMMS:
							{
								errorValue = 0;
								IsStopCommunication = false;
								sleepTime = 2000;
								if (!_pac_initialize())
								{
									errorValue |= MESSAGE_ERROR_NO_COMUNICATION_FROM_SS;
									SequenceCommunications = CLOSE_SOCKET;
									break;
								}
								SequenceCommunications = (int)SequenceComms.SAVE_ADD_SIM3D;
								break;
							}
						case (int)SequenceComms.SAVE_ADD_SIM3D:
							{
								// The status of each lookup goes to ReadAddress, where 0 means
								// success, and the address text goes to OutCharAddress for later
								// reads and writes.
								ReadAddresOfVariablesSS(strIoVarName, out ackReadValue, out data);
								inOutVarName.ReadAddress = ackReadValue;
								inOutVarName.OutCharAddress = data;
								ReadAddresOfVariablesSS(strProgramOutVarName, out ackReadValue, out data);
								outProgramOutVarName.ReadAddress = ackReadValue;
								outProgramOutVarName.OutCharAddress = data;
								ReadAddresOfVariablesSS(strErrorFbCodeVarName, out ackReadValue, out data);
								outErrorFbCodeVarName.ReadAddress = ackReadValue;
								outErrorFbCodeVarName.OutCharAddress = data;
								ReadAddresOfVariablesSS(strErrorIdVarName, out ackReadValue, out data);
								outErrorIdVarName.ReadAddress = ackReadValue;
								outErrorIdVarName.OutCharAddress = data;
								ReadAddresOfVariablesSS(strErrorPointVarName, out ackReadValue, out data);
								outErrorPointVarName.ReadAddress = ackReadValue;
								outErrorPointVarName.OutCharAddress = data;
								SequenceCommunications = (int)SequenceComms.WRITE_VAR_SIM3D;
								// One failed lookup ends the run, since later steps need all five
								// addresses.
								if (inOutVarName.ReadAddress != 0 || outProgramOutVarName.ReadAddress != 0 ||
									outErrorFbCodeVarName.ReadAddress != 0 || outErrorIdVarName.ReadAddress != 0 ||
									outErrorPointVarName.ReadAddress != 0)
								{
									errorValue |= MESSAGE_ERROR_NO_COMUNICATION_FROM_SS;
									SequenceCommunications = CLOSE_SOCKET;
								}
								// Checked after the error test, so a stop request overrides the
								// CLOSE_SOCKET route.
								if (IsStopCommunication)
								{
									SequenceCommunications = (int)SequenceComms.PAUSE_PROGRAM_SS;
								}
								break;
							}
						case (int)SequenceComms.WRITE_VAR_SIM3D:
							{
								// Writes 1 to Prg_In; PAUSE_PROGRAM_SS later writes 2 and
								// READ_ERROR_SS_SIM3D writes 0.
								WriteValueOfVariablesSS(inOutVarName.OutCharAddress, 1, out ackReadValue, out data);
								inOutVarName.ReadVariable = ackReadValue;
								inOutVarName.OutCharData = data;
								SequenceCommunications = (int)SequenceComms.READ_AND_SET_VAR_SIM3D;
								if (inOutVarName.ReadVariable != 0)
								{
									dataCode = inOutVarName.OutCharData;
									errorValue |= MESSAGE_ERROR_TRANSMIT_FROM_SS;
									SequenceCommunications = CLOSE_SOCKET;
								}
								if (IsStopCommunication)
								{
									SequenceCommunications = (int)SequenceComms.PAUSE_PROGRAM_SS;
								}
								break;
							}
						case (int)SequenceComms.READ_AND_SET_VAR_SIM3D:
							{
								// Decrements sleepTime once per pass; at 0 it reloads 500 and
								// polls. From the 2000 set by INIT_COMMS, the first poll comes
								// after 2000 passes and each later one after 500.
								sleepTime--;
								if (sleepTime <= 0)
								{
									sleepTime = 500;
									SequenceCommunications = (int)SequenceComms.SAVE_VAR_DATA_3D;
								}
								CursorArrow = Cursors.Wait;
								if (IsStopCommunication)
								{
									SequenceCommunications = (int)SequenceComms.PAUSE_PROGRAM_SS;
								}
								break;
							}
						case (int)SequenceComms.SAVE_VAR_DATA_3D:
							{
								// incerrorSS goes from 0 to 10 across visits, so the program gets
								// up to 11 polls before being flagged unfinished.
								if (incerrorSS < 10)
								{
									++incerrorSS;
									SequenceCommunications = (int)SequenceComms.READ_AND_SET_VAR_SIM3D;
								}
								else
								{	//Error
									errorValue |= MESSAGE_ERROR_SIMULATION_UNFINISHED_FROM_SS;
									SequenceCommunications = (int)SequenceComms.READ_ERROR_SS_SIM3D;
								}
								ReadValueOfVariablesSS(outProgramOutVarName.OutCharAddress, out ackReadValue, out data);
								outProgramOutVarName.ReadVariable = ackReadValue;
								outProgramOutVarName.OutCharData = data;
								ReadValueOfVariablesSS(outErrorFbCodeVarName.OutCharAddress, out ackReadValue, out data);
								outErrorFbCodeVarName.ReadVariable = ackReadValue;
								outErrorFbCodeVarName.OutCharData = data;
								ReadValueOfVariablesSS(outErrorIdVarName.OutCharAddress, out ackReadValue, out data);
								outErrorIdVarName.ReadVariable = ackReadValue;
								outErrorIdVarName.OutCharData = data;
								ReadValueOfVariablesSS(outErrorPointVarName.OutCharAddress, out ackReadValue, out data);
								outErrorPointVarName.ReadVariable = ackReadValue;
								outErrorPointVarName.OutCharData = data;

								//Todo Correcto Programa Terminado.
								if (outProgramOutVarName.ReadVariable == 0 && outProgramOutVarName.OutCharData[0] == 1)
								{
									// A run that ends on the last poll is finished, not unfinished.
									errorValue &= ~MESSAGE_ERROR_SIMULATION_UNFINISHED_FROM_SS;
									SequenceCommunications = (int)SequenceComms.READ_ERROR_SS_SIM3D;
								}

								// A Prg_Out value of 2 is a failure reported by the program: its
								// error code, point and id are kept for the message.
								if (outProgramOutVarName.ReadVariable == 0 && outProgramOutVarName.OutCharData[0] == 2)
								{
									SequenceCommunications = (int)SequenceComms.READ_ERROR_SS_SIM3D;
									dataCode = outErrorFbCodeVarName.OutCharData;
									dataP = outErrorPointVarName.OutCharData;
									dataC = outErrorIdVarName.OutCharData;
									errorValue |= MESSAGE_ERROR_DURING_SIMULATION_FROM_SS;
								}
								//Lectura OK
								if (outProgramOutVarName.ReadVariable == 0 && outErrorFbCodeVarName.ReadVariable == 0 && outErrorIdVarName.ReadVariable == 0 && outErrorPointVarName.ReadVariable == 0)
								{
									//Todo OK continue.
								}
								else
								{
									// A failed read puts that call's returned text in place of the
									// error data; when the first two reads both fail,
									// outErrorFbCodeVarName wins dataCode.
									if (outProgramOutVarName.ReadVariable != 0) { dataCode = outProgramOutVarName.OutCharData; }
									if (outErrorFbCodeVarName.ReadVariable != 0) { dataCode = outErrorFbCodeVarName.OutCharData; }
									if (outErrorIdVarName.ReadVariable != 0) { dataC = outErrorIdVarName.OutCharData; }
									if (outErrorPointVarName.ReadVariable != 0) { dataP = outErrorPointVarName.OutCharData; }
									errorValue |= MESSAGE_ERROR_RECIVED_FROM_SS;
									SequenceCommunications = (int)SequenceComms.READ_ERROR_SS_SIM3D;
								}
								break;
							}
						case 5:
							{
								break;
							}
						case (int)SequenceComms.PAUSE_PROGRAM_SS:
							{
								// Clears the request so it acts once, marks the run cancelled,
								// writes 2 to Prg_In and resumes polling with the count reset so
								// the program can report its end.
								IsStopCommunication = false;
								IsInCancelState = true;
								errorValue |= MESSAGE_SIMULATION_ABORTED;
								WriteValueOfVariablesSS(inOutVarName.OutCharAddress, 2, out ackReadValue, out data);
								inOutVarName.ReadVariable = ackReadValue;
								inOutVarName.OutCharData = data;
								SequenceCommunications = (int)SequenceComms.READ_AND_SET_VAR_SIM3D;
								incerrorSS = 0;
								if (inOutVarName.ReadVariable != 0)
								{
									dataCode = inOutVarName.OutCharData;
									errorValue |= MESSAGE_ERROR_TRANSMIT_FROM_SS;
									SequenceCommunications = (int)SequenceComms.READ_ERROR_SS_SIM3D;
								}
								break;
							}
						case (int)SequenceComms.READ_ERROR_SS_SIM3D:
							{
								// Writes 0 to Prg_In, then closes whether or not the write
								// succeeds; only the error flag differs.
								WriteValueOfVariablesSS(inOutVarName.OutCharAddress, 0, out ackReadValue, out data);
								inOutVarName.ReadVariable = ackReadValue;
								inOutVarName.OutCharData = data;
								SequenceCommunications = CLOSE_SOCKET;
								if (inOutVarName.ReadVariable != 0)
								{
									dataCode = inOutVarName.OutCharData;
									errorValue |= MESSAGE_ERROR_TRANSMIT_FROM_SS;
									SequenceCommunications = CLOSE_SOCKET;
								}
								break;
							}
						case CLOSE_SOCKET:
							{
								_pac_terminate();
								SequenceCommunications = (int)SequenceComms.ENDCOMM_SIM3D;
								// Only PAUSE_PROGRAM_SS sets IsInCancelState, so only stopped runs
								// add MESSAGE_SIMULATION_ABORTED to the global flags.
								if (IsInCancelState)
								{
									_globalMessageErrorToShow |= MESSAGE_SIMULATION_ABORTED;
								}

								if (errorValue != 0)
								{
									SequenceCommunications = (int)SequenceComms.LOAD_TRAYECTORIA_OCULTAR;
								}
								break;
							}
						case (int)SequenceComms.ENDCOMM_SIM3D:
							{
								// Loading is skipped only while IsStopCommunication is set, and
								// PAUSE_PROGRAM_SS clears that flag. MessageBox.Show blocks this
								// pass, so playback and timer text wait until it closes.
								if (!IsStopCommunication)
								{
									LoadGenerateTrayectoriaSysmacStudio("C:\\OMRON\\Data\\SimulatorData\\CARD\\Memory001\\W_File_V110.txt");
								}
								MessageBox.Show(Strings.Robot_MessageSimulationFinished, Strings.Robot_TitleMessageCommSS, MessageBoxButton.OK, MessageBoxImage.Information);
								SequenceCommunications = END_COMMS;
								break;
							}
						case (int)SequenceComms.LOAD_TRAYECTORIA_OCULTAR:
							{
								// Error route: publishes the flags, shows the kept details and
								// ends without loading any trajectory.
								_globalMessageErrorToShow |= errorValue;
								ShowWindowMessageText(dataCode, dataP, dataC);
								errorValue = 0;
								SequenceCommunications = END_COMMS;
								break;
							}
						case END_COMMS:
							{
								CursorArrow = Cursors.Arrow;
								// Clearing IsStartCommunication idles the machine in INIT_COMMS
								// until the flag is set again.
								SequenceCommunications = (int)SequenceComms.INIT_COMMS;
								IsStartCommunication = false;
								incerrorSS = 0;
								IsInCancelState = false;
								break;
							}
						default:
							{
								SequenceCommunications = END_COMMS;
								break;
							}
					}
				}
				#endregion

				#region Simulador_3D_Play
				switch (ControlSimulation3D)
				{
					case ControlView3D.Stop:
						// Recomputed on each Stop pass, so the display shows the full length and
						// follows changes in point count or task time.
						totalAproximatedTimeSimulation = AsociateRobot.RobotDataInverseCinematicSS.NbrOfPoints * AsociateRobot.RobotDataInverseCinematicSS.CPUTaskTime * 0.001;
						timeSim = TimeSpan.FromSeconds(totalAproximatedTimeSimulation);
						timeSim = TimeSpan.FromSeconds(totalAproximatedTimeSimulation);
						increment = 0;
						break;
					case ControlView3D.Play:
						if (IsSetPlay3D)
						{
							group.Children.Remove(mGeometryTCP);
							IsSetPlay3D = false;
						}
						// Poses the robot at the current point from its three joint angles and Rz.
						CinematicaInversa(ConfigCinematicaInversa.INITIAL_CONFIG, AsociateRobot.RobotDataInverseCinematicSS.ArrayDataSS[increment].RobotTheta1,
							AsociateRobot.RobotDataInverseCinematicSS.ArrayDataSS[increment].RobotTheta2,
							AsociateRobot.RobotDataInverseCinematicSS.ArrayDataSS[increment].RobotTheta3, AsociateRobot.RobotDataInverseCinematicSS.ArrayDataSS[increment].AngleRz);
						// The displayed time and the point index move by the same step each tick,
						// the time by the step's points times the task time of each point. A
						// negative step plays the trajectory backward and adds time back.
						timeSim -= TimeSpan.FromMilliseconds(_incrementSimulation3D * AsociateRobot.RobotDataInverseCinematicSS.CPUTaskTime);

						increment += _incrementSimulation3D;

						// Stops and rewinds once the index reaches the last-but-one point going
						// forward, or 0 going backward. With 100 points and a step of 5, indices 0
						// to 95 are shown, then 100 ≥ 99 stops playback.
						if (increment >= (AsociateRobot.RobotDataInverseCinematicSS.NbrOfPoints - 1) && _incrementSimulation3D > 0)
						{
							ControlSimulation3D = ControlView3D.Stop;
							increment = 0;
						}
						if (increment <= 0 && _incrementSimulation3D < 0)
						{
							ControlSimulation3D = ControlView3D.Stop;
							increment = 0;
						}
						break;
					case ControlView3D.Pause:
						break;
				}
				// D2 pads milliseconds only to two digits, so 4.25 s shows 00:00:04:250 and 5 ms
				// shows 05.
				TimerValue = string.Format("{0}:{1}:{2}:{3}", timeSim.Hours.ToString("D2"), timeSim.Minutes.ToString("D2"), timeSim.Seconds.ToString("D2"), timeSim.Milliseconds.ToString("D2"));
				#endregion

				// A zero or negative interval skips the delay, so passes run back to back and the
				// pass-counted waits shorten.
				if (interval > TimeSpan.Zero)
				{
					await Task.Delay(interval, token);
				}
			}
			increment = 0;
		}
	}
}
