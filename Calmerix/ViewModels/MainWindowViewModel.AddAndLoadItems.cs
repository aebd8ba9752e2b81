/*
 * Adds an axis or a robot to a machine, either newly built or loaded from a file the user picks.
 * Each path takes an id from ListItemsIds.FindIdValue and refuses the add once that id reaches 50.
 * It then names the item and hooks its PropertyChanged to the open MachineDocumentViews showing
 * that machine, if there is one. Last, it selects the item, adds it to the machine's collection
 * and records the id in ListItemsIds. Axis paths also check the controller's axis capacity first
 * and build a three-digit name from the highest axis number in the first project.
 */
using DiagramDesigner;
using Calmerix.AxisElements;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Layout;
using Microsoft.Win32;
using Calmerix.Helpers;
using Calmerix.Models;
using System.Windows.Interop;
using Xceed.Wpf.Toolkit.PropertyGrid.Editors;
using DiagramDesigner.Models;
using System.Windows.Threading;
using System.Data;
using Xceed.Wpf.Toolkit;
using WPFLocalizeExtension.Engine;
using Calmerix.Reports;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Shapes;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Web.Security;
namespace Calmerix.ViewModels
{
	public partial class MainWindowViewModel : BaseViewModel
	{
		private void AddAxis(object param)
		{
			if (param == null)return;

         // A machine whose controller cannot take another axis is rejected, and the warning shows
         // the controller's NumberOfAxes in parentheses.
         if (!ModelHelper.IsAllowedAddAxis2Machine(param as Machine, 0))
         {
            MessageBoxManager.OK = Strings.PE_OK;
            // MessageBoxManager is registered just before Show and unregistered right after, so
            // the PE_OK label override applies only to this one box.
            MessageBoxManager.Register();
            System.Windows.Forms.MessageBox.Show(Strings.Error_AddAxisController + " (" + ((param as Machine).Controller.NumberOfAxes).ToString() + ")", Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            MessageBoxManager.Unregister();
            return;
         }

			int nextId = 0;
			// Ids of 50 or more are refused. The id is recorded in ListItemsIds only after the
			// axis has been attached, at the end of this branch.
			nextId = ListItemsIds.FindIdValue();

			if (nextId < 50)
			{
				Machine machine_selected = param as Machine;
				Axis newAxis = new Axis("DefaultAxis");

				int axisNumber = 0;
				int max  = 0; //Tìm số lớn nhất
				int newIndex = 0; //Số sẽ lấy

				// Scans every axis of every machine in the first project, not only the selected
				// machine, so axis numbers stay unique project-wide.
				foreach (Machine item in Projects.First().Machines)
				{
					foreach (Axis axi in item.Axes)
					{
						string prefix = Strings.Axis;
						if (axi.Name.StartsWith(prefix))
						{
							try
							{
								// Parses the last three characters, so "Axis007" gives 7. A short
								// or non-numeric name throws, and the catch leaves axisNumber at
								// the last value parsed, which max already covers.
								axisNumber = Convert.ToInt32(axi.Name.Substring(axi.Name.Length - 3, 3));
							}
							catch
							{
							}

							//Tìm giá trị lớn nhất
							if (axisNumber > max)
								max = axisNumber;
						}
					}
				}

				// Example: with existing Axis001 and Axis007, max is 7, so the new index is 8.
				newIndex = max + 1;
				
				// Pads the index to three digits, so 8 becomes "Axis008" and 12 becomes "Axis012".
				if (newIndex < 10)
				{
					newAxis.Name = Strings.Axis + "00" + newIndex;
					newAxis.Id = nextId;
				}
				else
				{
					newAxis.Name = Strings.Axis + "0" + newIndex;
					newAxis.Id = nextId;
				}

				// Open documents are matched to the machine by reference. If the machine has no
				// open document, the axis still goes into the model but into no view.
				List<MachineDocumentViews> machinevm = new List<MachineDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>());
				if (machinevm.Any(x => x.AsociatedMachine == machine_selected))
				{
					// The view subscribes to the axis's changes, adds it, then clears its
					// selection. Setting IsSelected below therefore leaves the new axis as the
					// only selected item.
					newAxis.PropertyChanged += machinevm.First(x => x.AsociatedMachine == machine_selected).OnElementChanged;
					machinevm.First(x => x.AsociatedMachine == machine_selected).Items.Add(newAxis);
					machinevm.First(x => x.AsociatedMachine == machine_selected).ClearSelectedItemsCommand.Execute(null);
					// Only the axis paths refresh selectable links; the robot paths do not call
					// this.
					machinevm.First(x => x.AsociatedMachine == machine_selected).UpdateSelectableLinks();
				}

				newAxis.IsSelected = true;
				// Positions the axis before it joins machine_selected.Axes.
				UpdateAxisPosition(newAxis);
				machine_selected.Axes.Add(newAxis);
				ListItemsIds.Add(nextId);
			}
			else
			{
				MessageBoxManager.OK = Strings.PE_OK;
				MessageBoxManager.Register();
				System.Windows.Forms.MessageBox.Show(Strings.Error_Add, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				MessageBoxManager.Unregister();
			}
		}

		/// <summary>
		/// Unlike the axis paths, there is no controller capacity check here.
		/// </summary>
		private void AddRobot(object param)
		{
			if (param == null)
				return;

			int nextId = 0;
			nextId = ListItemsIds.FindIdValue();

			if (nextId < 50)
			{
				Machine machine_selected = param as Machine;
				// The name comes from the id, so id 3 gives "Robot3". Template, model and the 110
				// by 110 size are fixed defaults.
				Robotics newRobot = new Robotics() { Name = "Robot" + nextId.ToString(), Id = nextId, Template = RobotTemplate.Template_1, Model = RobotModel.CR_UGD4_NR, ItemHeight = 110d, ItemWidth = 110d };

			   
				List<MachineDocumentViews> machinevm = new List<MachineDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>());
				if (machinevm.Any(x => x.AsociatedMachine == machine_selected))
				{
				   newRobot.PropertyChanged += machinevm.First(x => x.AsociatedMachine == machine_selected).OnElementChanged;
					machinevm.First(x => x.AsociatedMachine == machine_selected).Items.Add(newRobot);
					machinevm.First(x => x.AsociatedMachine == machine_selected).ClearSelectedItemsCommand.Execute(null);
				}

				newRobot.IsSelected = true;
				machine_selected.Robots.Add(newRobot);
				ListItemsIds.Add(nextId);
			}
			else
			{
				MessageBoxManager.OK = Strings.PE_OK;
				MessageBoxManager.Register();
				System.Windows.Forms.MessageBox.Show(Strings.Error_Add, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				MessageBoxManager.Unregister();
			}
		}

		private void LoadAxis(object param)
		{
			if (param == null)
				return;

			// The capacity check runs before the file dialog opens, so a full machine never
			// prompts for a file.
			if (!ModelHelper.IsAllowedAddAxis2Machine(param as Machine, 0))
         {
            MessageBoxManager.OK = Strings.PE_OK;
            MessageBoxManager.Register();
            System.Windows.Forms.MessageBox.Show(Strings.Error_AddAxisController + " (" + ((param as Machine).Controller.NumberOfAxes).ToString() + ")", Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            MessageBoxManager.Unregister();
            return;
         }

			Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
			openFileDialog.RestoreDirectory = false;
			openFileDialog.InitialDirectory = GlobalParams.SaveLoadPath; 
         openFileDialog.Filter = "Axis XML (*.axis.xml)|*.axis.xml";
			if (openFileDialog.ShowDialog() == true)
			{
				// Remembers the chosen folder, which also serves as the folder where the axis
				// image is looked for below.
				GlobalParams.SaveLoadPath = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
            // A chosen file not ending in ".axis.xml" is ignored with no message.
            if (openFileDialog.FileName.EndsWith(".axis.xml"))
				{
					try
					{
						int nextId = 0;
						nextId = ListItemsIds.FindIdValue();

						if (nextId < 50)
						{
							Machine machine_selected = param as Machine;
							SerializedFormat format = SerializedFormat.Binary;

							Axis loadedAxis = ObjectSerializer<Axis>.Load(openFileDialog.FileName, format);
                     // Lite projects reject axes that contain a MechanicalCam, Lever, Balancer or
                     // Crank item. The thrown message reaches the catch below and is shown beside
                     // the corrupt-file text.
                     if (loadedAxis != null && this.Projects[0].MyTypeOfProject == TypeOfProject.Lite)
							   if (loadedAxis.Items.Where(x => x is MechanicalCam || x is Lever || x is Balancer || x is Crank).Count() > 0)
									throw new Exception("Lite version do not support complex types like CAM, Lever, Crank or linear Balancer.");

                     // The image name is the file name without its extension, so "Press.axis.xml"
                     // gives "Press".
                     var imageName = System.IO.Path.GetFileName(openFileDialog.FileName).Replace(".axis.xml", "");
                     ImageHelper.LoadUriImageAxis(loadedAxis, imageName, GlobalParams.SaveLoadPath);
						   ImageHelper.CheckUriImageAxis(loadedAxis);

						   // Renaming happens while ListItemsNames.allowRemove is false, and the
						   // flag is set back to true after the name is assigned.
						   ListItemsNames.allowRemove = false;

						   int axisNumber = 0;
						   int max  = 0; //Tìm số lớn nhất
						   int newIndex = 0; //Số sẽ lấy
							foreach (Machine item in Projects.First().Machines)
							{
								foreach (Axis axi in item.Axes)
								{
									string prefix = Strings.Axis;
									if (axi.Name.StartsWith(prefix))
									{
										try
										{
											axisNumber = Convert.ToInt32(axi.Name.Substring(axi.Name.Length - 3, 3));
										}
										catch
										{
										}

										//Tìm giá trị lớn nhất
										if (axisNumber > max)
											max = axisNumber;
									}
								}
							}

							newIndex = max + 1;

							if (newIndex < 10)
							{
								loadedAxis.Name = Strings.Axis + "00" + newIndex;
								loadedAxis.Id = nextId;
							}
							else
							{
								loadedAxis.Name = Strings.Axis + "0" + newIndex;
								loadedAxis.Id = nextId;
							}

							ListItemsNames.allowRemove = true;
							loadedAxis.Id = nextId;
							loadedAxis.ItemWidth = 110d;
							loadedAxis.ItemHeight = 110d;
							UpdateAxisPosition(loadedAxis);

							// Follows the chain through the first entry of each Others_Axis list.
							// Each linked axis gets an id 50 higher than the one before, with that
							// id appended to its name. Example: with nextId 4 and two linked axes,
							// the ids become 54 and 104. This keeps linked ids at or above 50,
							// apart from main ids, which are always below 50.
							if (loadedAxis.Others_Axis.Count != 0)
							{
								int phantomId = nextId;
								Axis otherAxis = loadedAxis.Others_Axis.First();
								bool isTheLast = false;
								while (!isTheLast)
								{
									phantomId += 50;
									otherAxis.Id = phantomId;
									ListItemsNames.allowRemove = false;
									otherAxis.Name = otherAxis.Name + phantomId;
									ListItemsNames.allowRemove = true;
									if (otherAxis.Others_Axis.Count == 0)
										isTheLast = true;
									else
										otherAxis = otherAxis.Others_Axis.First();
								}
							}

							List<MachineDocumentViews> machinevm = new List<MachineDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>());
							if (machinevm.Any(x => x.AsociatedMachine == machine_selected))
							{
								loadedAxis.PropertyChanged += machinevm.First(x => x.AsociatedMachine == machine_selected).OnElementChanged;
								machinevm.First(x => x.AsociatedMachine == machine_selected).Items.Add(loadedAxis);
								machinevm.First(x => x.AsociatedMachine == machine_selected).ClearSelectedItemsCommand.Execute(null);
								machinevm.First(x => x.AsociatedMachine == machine_selected).UpdateSelectableLinks();
							}

							// Clearing a stored selection first means the assignment below is a
							// real change, even when the file saved the axis as selected.
							if (loadedAxis.IsSelected)
								loadedAxis.IsSelected = false;

							loadedAxis.IsSelected = true;

							loadedAxis.IsFisrtTimeLite = true;
							machine_selected.Axes.Add(loadedAxis);
							ListItemsIds.Add(nextId);
						}
						else
						{
							MessageBoxManager.OK = Strings.PE_OK;
							MessageBoxManager.Register();
							System.Windows.Forms.MessageBox.Show(Strings.Error_Add, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							MessageBoxManager.Unregister();
						}
					}
					catch (Exception er)
					{
						MessageBoxManager.OK = Strings.PE_OK;
						MessageBoxManager.Register();
						System.Windows.Forms.MessageBox.Show(openFileDialog.FileName + ": " + Strings.Error_Corrupt + Environment.NewLine + er.Message, Strings.Error_Load, MessageBoxButtons.OK, MessageBoxIcon.Error);
						MessageBoxManager.Unregister();
					}
				}
			}
		}

		/// <summary>
		/// Follows the LoadAxis flow, but with no capacity check, no Lite restriction and no
		/// linked-item renumbering.
		/// </summary>
		private void LoadRobot(object param)
		{
			if (param == null)
				return;

			Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
			openFileDialog.InitialDirectory = GlobalParams.SaveLoadPath; 
			openFileDialog.Filter = "Robot XML (*.robot.xml)|*.robot.xml";
			if (openFileDialog.ShowDialog() == true)
			{
				GlobalParams.SaveLoadPath = System.IO.Path.GetDirectoryName(openFileDialog.FileName);
				if (openFileDialog.FileName.EndsWith(".robot.xml"))
				{
					try
					{
						int nextId = 0;
						nextId = ListItemsIds.FindIdValue();

						if (nextId < 50)
						{
							SerializedFormat format = SerializedFormat.Binary;

							Robotics loadedRobot = ObjectSerializer<Robotics>.Load(openFileDialog.FileName, format);
							Machine machine_selected = param as Machine;
							// A new image is chosen only when the URI is missing or points to a
							// local file that no longer exists. Non-file URIs are kept as loaded.
							if (loadedRobot.ImageUri == null ||
							(loadedRobot.ImageUri.IsFile && !System.IO.File.Exists(Uri.UnescapeDataString(loadedRobot.ImageUri.AbsolutePath))))
								loadedRobot.SelecImageUriRobot();

							ListItemsNames.allowRemove = false;
							// The id is appended to the stored name, so a robot saved as "Arm" and
							// loaded with id 7 becomes "Arm7".
							loadedRobot.Name = loadedRobot.Name + nextId.ToString();
							ListItemsNames.allowRemove = true;
							loadedRobot.Id = nextId;
							loadedRobot.ItemWidth = 110d;
							loadedRobot.ItemHeight = 110d;

							List<MachineDocumentViews> machinevm = new List<MachineDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>());
							if (machinevm.Any(x => x.AsociatedMachine == machine_selected))
							{
								loadedRobot.PropertyChanged += machinevm.First(x => x.AsociatedMachine == machine_selected).OnElementChanged;
								machinevm.First(x => x.AsociatedMachine == machine_selected).Items.Add(loadedRobot);
								machinevm.First(x => x.AsociatedMachine == machine_selected).ClearSelectedItemsCommand.Execute(null);
							}

							// As with axes, clearing the selection first makes the next line an
							// actual change.
							if (loadedRobot.IsSelected)
								loadedRobot.IsSelected = false;

							loadedRobot.IsSelected = true;
							machine_selected.Robots.Add(loadedRobot);
							ListItemsIds.Add(nextId);
						}
						else
						{
							MessageBoxManager.OK = Strings.PE_OK;
							MessageBoxManager.Register();
							System.Windows.Forms.MessageBox.Show(Strings.Error_Add, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							MessageBoxManager.Unregister();
						}
					}
					catch (Exception er)
					{
						MessageBoxManager.OK = Strings.PE_OK;
						MessageBoxManager.Register();
						System.Windows.Forms.MessageBox.Show(openFileDialog.FileName + ": " + Strings.Error_Corrupt + Environment.NewLine + er.Message, Strings.Error_Load, MessageBoxButtons.OK, MessageBoxIcon.Error);
						MessageBoxManager.Unregister();
					}
				}
			}
		}
	}
}
