/*
 * Adds axes and robots to a machine in the first project by three routes: loading a predefined
 * axis file, pasting a copied item, and saving an item to disk for later reuse. Loading and
 * pasting share the same steps: check the controller's axis allowance, take a free id from
 * ListItemsIds below 50, name the axis after the highest existing numbered axis, attach it to the
 * open MachineDocumentViews for that machine if one exists, then add it to the machine and record
 * the id. CopyItem fills ItemToCopyPaste and resets copyItemCounter, and PasteItem and
 * CanPasteItem read both. Each message box is wrapped in MessageBoxManager Register/Unregister so
 * its buttons carry the localized labels.
 */
#region Header
using DiagramDesigner.Helpers;
using DiagramDesigner.Models;
using Calmerix.Helpers;
using Calmerix.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
#endregion

namespace Calmerix.ViewModels
{
    public partial class MainWindowViewModel : BaseViewModel
    {
        /// <summary>
        /// Expects a Tuple of the target machine and a file name relative to the predefined axes
        /// folder. A null param does nothing.
        /// </summary>
        void LoadPredefinedAxis(object param)
        {
            if (param == null) return;
            // The cast is outside the try block, so a param of any other type throws to the caller
            // instead of showing a message.
            var machine_selected_predefined_axis = (Tuple<Machine, string>)param;

            Machine machine_selected = machine_selected_predefined_axis.Item1;
            string selected_file_axis = machine_selected_predefined_axis.Item2;

            // Check if you can add mechanicals 
            if (ModelHelper.IsAllowedAddAxis2Machine(machine_selected, 0) == false)
            {
                // The OK label is set before Register so this box shows the localized text, and
                // Unregister follows Show so later boxes are not affected.
                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                // The warning shows the controller's NumberOfAxes in parentheses so the user can
                // see the limit that was reached.
                System.Windows.Forms.MessageBox.Show(Strings.Error_AddAxisController + " (" + machine_selected.Controller.NumberOfAxes + ")", Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                System.Windows.Forms.MessageBoxManager.Unregister();

                return;
            }

            // The folder and file name are joined by plain concatenation, with no separator added
            // between them.
            string predefined_axis_file_path = PredefinedAxis.PredefinedAxesPath + selected_file_axis;
            if (File.Exists(predefined_axis_file_path))
            {
                try
                {
                    // The id is only claimed through ListItemsIds.Add at the very end, so a failed
                    // or rejected load does not use up an id.
                    int new_item_id = 0;

                    // Add Element
                    new_item_id = ListItemsIds.FindIdValue();


                    // Ids of 50 and above are refused. PasteItem also steps kinematic chain ids by
                    // 50 from this base.
                    if (new_item_id < 50) // Maximum number of created elements
                    {
                        Axis new_axis;

                        new_axis = PredefinedAxis.LoadPredefinedAxis(predefined_axis_file_path);
                        // A null result from the loader leaves the machine unchanged and shows no
                        // message.
                        if (new_axis != null)
                        {
                            int numberAxes = 0;
                            int higherAxesName = 0;
                            int nextAxesName = 0;
                            // Scans every axis of every machine in the first project. Names that
                            // start with the Axis text have their last three characters parsed as
                            // a number, and the highest one is kept. A name shorter than three
                            // characters, or one ending in non-digits, throws inside the empty
                            // catch. numberAxes then keeps its earlier value, which cannot exceed
                            // the current highest, so the name is skipped.
                            foreach (Machine itemMachine in Projects.First().Machines)
                                foreach (Axis itemAxis in itemMachine.Axes)
                                {
                                    string axisName = (Strings.Axis);
                                    if (itemAxis.Name.StartsWith(axisName))
                                    {
                                        try
                                        {
                                            numberAxes = Convert.ToInt32(itemAxis.Name.Substring(itemAxis.Name.Length - 3, 3));
                                        }
                                        catch { }
                                        if (numberAxes > higherAxesName) higherAxesName = numberAxes;
                                    }
                                }
                            // For example, existing Axis001 and Axis007 give nextAxesName 8.
                            nextAxesName = higherAxesName + 1;
                            // Pads to three digits: 8 becomes "008" and 12 becomes "012". From 100
                            // upward the single "0" gives four digits, such as "0100". Its last
                            // three characters, "100", still parse back to 100 in the next scan.
                            if (nextAxesName < 10) { new_axis.Name = (Strings.Axis) + "00" + nextAxesName; new_axis.Id = new_item_id; }
                            else { new_axis.Name = (Strings.Axis) + "0" + nextAxesName; new_axis.Id = new_item_id; }
                            new_axis.Id = new_item_id;
                            // Loaded axes always get a 110 by 110 item size, whatever the file
                            // held.
                            new_axis.ItemWidth = 110;
                            new_axis.ItemHeight = 110;

                            // Matches on the exact runtime type, so documents of a type derived
                            // from MachineDocumentViews are not included.
                            var AllMachineDocumentsOpen = new List<MachineDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>());
                            // When no document for this machine is open, the axis is only added to
                            // the model below.
                            if (AllMachineDocumentsOpen.Any(x => x.AsociatedMachine == machine_selected) == true)
                            {
                                // The handler is attached before the axis enters Items, so the
                                // document is notified of later property changes.
                                new_axis.PropertyChanged += AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).OnElementChanged;
                                AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).Items.Add(new_axis);
                                // Clears the document's selection and then refreshes its
                                // selectable links, so the new axis is not combined with a
                                // previous selection.
                                AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).ClearSelectedItemsCommand.Execute(null);
                                AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).UpdateSelectableLinks();
                            }

                            // Unselect the Initial Default Item if is present, or else this will cause block in Undo / Redo
                            if (new_axis.IsSelected == true) new_axis.IsSelected = false;
                            // The new axis ends up as the selected item and is flagged with
                            // IsFisrtTimeLite.
                            new_axis.IsSelected = true;
                            new_axis.IsFisrtTimeLite = true;

                            // The position is updated before the axis joins machine_selected.Axes.
                            UpdateAxisPosition(new_axis);
                            machine_selected.Axes.Add(new_axis);

                            ListItemsIds.Add(new_item_id);

                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                        System.Windows.Forms.MessageBoxManager.Register();
                        System.Windows.Forms.MessageBox.Show(Strings.Error_Add, Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        System.Windows.Forms.MessageBoxManager.Unregister();
                    }
                }
                catch (Exception exception)
                {
                    // Any failure in loading, naming or attaching is reported with the file path,
                    // the corrupt-file text and the exception message.
                    System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                    System.Windows.Forms.MessageBoxManager.Register();
                    System.Windows.Forms.MessageBox.Show(predefined_axis_file_path + ": " + Strings.Error_Corrupt + Environment.NewLine + exception.Message, Strings.Error_Load, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    System.Windows.Forms.MessageBoxManager.Unregister();
                }
            }
            else
            {
                // A missing file is reported with the same corrupt-file text as a file that failed
                // to load.
                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(predefined_axis_file_path + ": " + Strings.Error_Corrupt, Strings.Error_Load, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                System.Windows.Forms.MessageBoxManager.Unregister();
            }
        }

        /// <summary>
        /// Only Axis and Robotics are handled. Any other param, including null, does nothing.
        /// </summary>
        public void SaveItem(object param)
        {
            if (param == null) return;

            if (param is Axis)
            {
                var itemToSave = param as Axis;

                var sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.Title = Strings.TreeSaveAs;
                // Axis saves always start in a fixed AxesToolbox folder under the user's Personal
                // folder. The robot branch starts at the last used GlobalParams.SaveLoadPath
                // instead.
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\MotorSizingTool\AxesToolbox\";
                sfd.Filter = "XML (*.xml)|*.xml|All Files (*.*)|*.*";
                sfd.FileName = itemToSave.ToString();
                // The dialog's own overwrite prompt is off because the name is changed below. The
                // check for an existing file is done later on the final name.
                sfd.OverwritePrompt = false;
                sfd.RestoreDirectory = false;

                if (sfd.ShowDialog() == true)
                {
                    // The remembered folder is updated as soon as the dialog is confirmed, even if
                    // the user later declines to overwrite.
                    GlobalParams.SaveLoadPath = Path.GetDirectoryName(sfd.FileName);

                    // ChangeExtension replaces only the last extension. For example, "Axis001.xml"
                    // becomes "Axis001.axis.xml" and "Axis001" becomes "Axis001.axis.xml".
                    if (!sfd.FileName.EndsWith(".axis.xml")) sfd.FileName = Path.ChangeExtension(sfd.FileName, ".axis.xml");
                    // Collapses a doubled suffix. For example, "Axis001.axis.axis" becomes
                    // "Axis001.axis.axis.xml" on the previous line and then "Axis001.axis.xml"
                    // here.
                    if (sfd.FileName.EndsWith(".axis.axis.xml")) sfd.FileName = sfd.FileName.Replace(".axis.axis.xml", ".axis.xml");


                    // Choosing No cancels the save, tells the user nothing was saved, and returns
                    // before any image handling or writing.
                    if (File.Exists(sfd.FileName))
                    {
                        System.Windows.Forms.MessageBoxManager.Yes = Strings.PE_OK;
                        System.Windows.Forms.MessageBoxManager.No = Strings.PE_No;
                        System.Windows.Forms.MessageBoxManager.Register();
                        DialogResult result = System.Windows.Forms.MessageBox.Show(Strings.WarningOverWrite, Strings.WarningOver, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                        System.Windows.Forms.MessageBoxManager.Unregister();

                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                            System.Windows.Forms.MessageBoxManager.Register();
                            System.Windows.Forms.MessageBox.Show(Strings.WarningNotSaved, Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            System.Windows.Forms.MessageBoxManager.Unregister();

                            return;
                        }
                    }

                    // The axis image is checked before writing, and it is embedded only when
                    // UnitsConverter._canEmbedImages is set.
                    ImageHelper.CheckUriImageAxis(itemToSave);
                    if (UnitsConverter._canEmbedImages) ImageHelper.SaveUriImageAxis(itemToSave);
                    
                    try
                    {
                        // The file is written in the Binary serialization format, whatever its
                        // .xml extension suggests.
                        SerializedFormat serializationFormat = SerializedFormat.Binary;
                        ObjectSerializer<Axis>.Save(itemToSave, sfd.FileName, serializationFormat);
                    }
                    catch (Exception e)
                    {
                        // Nothing was saved, so no toolbox entry is offered for the file.
                        System.Windows.MessageBox.Show(e.Message);
                        return;
                    }

                    // Asks whether the saved file should also appear in the toolbox. This runs
                    // only after a successful save.
                    System.Windows.Forms.MessageBoxManager.Yes = Strings.PE_OK;
                    System.Windows.Forms.MessageBoxManager.No = Strings.PE_No;
                    System.Windows.Forms.MessageBoxManager.Register();
                    DialogResult result_add_axes_toolbox = System.Windows.Forms.MessageBox.Show(Strings.QuestionAddItem, Strings.QuestionAdd, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    System.Windows.Forms.MessageBoxManager.Unregister();

                    if (result_add_axes_toolbox == System.Windows.Forms.DialogResult.Yes)
                    {

                        // The new toolbox entry points at the saved file path and uses the axis
                        // name both as its name and as its description. The "MyAxes" key must
                        // exist in ToolBoxItems.
                        ToolBoxMachine.ToolBoxItems["MyAxes"].ToolBoxElements.Add(new ToolBoxData(itemToSave.ImageUri, itemToSave.GetType(), itemToSave.Name, sfd.FileName, itemToSave.Name, System.Windows.Visibility.Visible));
                        // Raised on the whole ToolBoxMachine property so that bindings pick up the
                        // added element.
                        RaisePropertyChanged(() => ToolBoxMachine);
                    }
                }
            }
            else if (param is Robotics)
            {
                // Robots follow the same save steps as axes, except that the dialog has no title,
                // there is no toolbox offer, and the fallback image is handled inline below.
                var itemToSave = param as Robotics;

                var sfd = new Microsoft.Win32.SaveFileDialog();
                sfd.InitialDirectory = GlobalParams.SaveLoadPath;
                sfd.Filter = "XML (*.xml)|*.xml|All Files (*.*)|*.*";
                sfd.FileName = itemToSave.ToString();

                sfd.OverwritePrompt = false;

                // Show save file dialog box
                if (sfd.ShowDialog() == true)
                {
                    GlobalParams.SaveLoadPath = Path.GetDirectoryName(sfd.FileName);

                    // Same suffix normalisation as for axes, using ".robot.xml". For example,
                    // "Arm.xml" becomes "Arm.robot.xml".
                    if (!sfd.FileName.EndsWith(".robot.xml")) sfd.FileName = Path.ChangeExtension(sfd.FileName, ".robot.xml");
                    if (sfd.FileName.EndsWith(".robot.robot.xml")) sfd.FileName = sfd.FileName.Replace(".robot.robot.xml", ".robot.xml");

                    if (File.Exists(sfd.FileName))
                    {
                        System.Windows.Forms.MessageBoxManager.Yes = Strings.PE_OK;
                        System.Windows.Forms.MessageBoxManager.No = Strings.PE_No;
                        System.Windows.Forms.MessageBoxManager.Register();
                        DialogResult result = System.Windows.Forms.MessageBox.Show(Strings.WarningOverWrite, Strings.WarningOver, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
                        System.Windows.Forms.MessageBoxManager.Unregister();

                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                            System.Windows.Forms.MessageBoxManager.Register();
                            System.Windows.Forms.MessageBox.Show(Strings.WarningNotSaved, Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                            System.Windows.Forms.MessageBoxManager.Unregister();
                            return;
                        }
                    }

                    // A robot with no image, or with a file image that no longer exists, gets the
                    // packaged Robot.bmp icon. UnescapeDataString turns escapes such as %20 back
                    // into spaces before File.Exists checks the path.
                    if (itemToSave.ImageUri == null) itemToSave.ImageUri = new Uri(@"pack://application:,,,/Calmerix.AxisElements;component/Icons/Robot.bmp", UriKind.RelativeOrAbsolute);
                    if (itemToSave.ImageUri.IsFile && !File.Exists(Uri.UnescapeDataString(itemToSave.ImageUri.AbsolutePath))) itemToSave.ImageUri = new Uri(@"pack://application:,,,/Calmerix.AxisElements;component/Icons/Robot.bmp", UriKind.RelativeOrAbsolute);

                    try
                    {
                        SerializedFormat serializationFormat = SerializedFormat.Binary;
                        ObjectSerializer<Robotics>.Save(itemToSave, sfd.FileName, serializationFormat);
                    }
                    catch (Exception e)
                    {
                        // A failed save only shows the exception message, and the method then
                        // ends.
                        System.Windows.MessageBox.Show(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Copies an Axis or Robotics into ItemToCopyPaste as a deep clone, so later edits to the
        /// original do not change what gets pasted.
        /// </summary>
        public void CopyItem(object param)
        {
            if (param == null) return;

            try
            {
                // Any other param type leaves ItemToCopyPaste unchanged, but copyItemCounter is
                // still reset below.
                if (param is Axis) { var itemToCopy = param as Axis; ItemToCopyPaste = ModelHelper.DeepClone(itemToCopy); }
                else if (param is Robotics) { var itemToCopy = param as Robotics; ItemToCopyPaste = ModelHelper.DeepClone(itemToCopy); }

                // Restarts the paste offset, so the first paste of a new copy is shifted by 20.
                copyItemCounter = 1;
            }
            catch (Exception ex)
            {
                // If cloning throws, the message is shown, and both ItemToCopyPaste and
                // copyItemCounter keep their earlier values.
                System.Windows.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Pastes a fresh deep clone of ItemToCopyPaste into the machine given as param, so one
        /// copy can be pasted many times.
        /// </summary>
        public void PasteItem(object param)
        {
            if (param == null) return;

            // The axis allowance is checked before the clipboard type is looked at, so this check
            // also applies when a robot is pasted.
            if (ModelHelper.IsAllowedAddAxis2Machine((param as Machine), 0) == false)
            {
                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Strings.Error_AddAxisController + " (" + (param as Machine).Controller.NumberOfAxes + ")", Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                System.Windows.Forms.MessageBoxManager.Unregister();
                return;
            }
            var machine_selected = (param as Machine);

            int new_item_id = 0;

            // The same id rule as loading applies: a free id below 50, recorded only after the
            // item is added.
            new_item_id = ListItemsIds.FindIdValue();

            // Maximum number of created elements
            if (new_item_id < 50)
            {
                if (ItemToCopyPaste is Axis)
                {
                    // Create a copy (deep) because we can paste multiple from the same item
                    var item_copy = ModelHelper.DeepClone(ItemToCopyPaste as Axis);

                    // Name                  
                    ListItemsNames.allowRemove = false;

                    // The same naming scan as LoadPredefinedAxis: the highest three-digit suffix
                    // across all machines plus one.
                    int numberAxes = 0;
                    int higherAxesName = 0;
                    int nextAxesName = 0;
                    foreach (Machine itemMachine in Projects.First().Machines)
                        foreach (Axis itemAxis in itemMachine.Axes)
                        {
                            string axisName = (Strings.Axis);
                            if (itemAxis.Name.StartsWith(axisName))
                            {
                                try
                                {
                                    numberAxes = Convert.ToInt32(itemAxis.Name.Substring(itemAxis.Name.Length - 3, 3));
                                }
                                catch { }
                                if (numberAxes > higherAxesName) higherAxesName = numberAxes;
                            }
                        }
                    nextAxesName = higherAxesName + 1;
                    if (nextAxesName < 10) { item_copy.Name = (Strings.Axis) + "00" + nextAxesName; item_copy.Id = new_item_id; }
                    else { item_copy.Name = (Strings.Axis) + "0" + nextAxesName; item_copy.Id = new_item_id; }

                    ListItemsNames.allowRemove = true;

                    // Id
                    item_copy.Id = new_item_id;

                    // Add also all Kinematics Links Sequence
                    if (item_copy.Others_Axis.Count > 0)
                    {
                        // Walks the chain through the first entry of each Others_Axis list. Each
                        // linked axis gets an id 50 higher than the one before it and has that id
                        // appended to its name. For example, a new id 3 gives the chain ids 53,
                        // 103 and 153. These chain ids are not added to ListItemsIds.
                        int idToAdd = new_item_id;
                        Axis currentAxis = item_copy.Others_Axis.First();
                        bool lastLoop = false;
                        while (lastLoop == false)
                        {
                            idToAdd = idToAdd + 50; // The simulations use this increment for correct axis identification among the machine
                            currentAxis.Id = idToAdd;

                            ListItemsNames.allowRemove = false;
                            currentAxis.Name = currentAxis.Name + idToAdd.ToString();
                            ListItemsNames.allowRemove = true;

                            // The walk ends at the first axis whose Others_Axis list is empty.
                            if (currentAxis.Others_Axis.Count == 0) lastLoop = true; // End of the Kinematics
                            else currentAxis = currentAxis.Others_Axis.First();
                        }
                    }

                    // Position
                    item_copy.Left += (20 * copyItemCounter);
                    // Each paste is shifted by 20 times the counter, so repeated pastes do not sit
                    // on top of each other.
                    item_copy.Top += (20 * copyItemCounter);

                    // copyItemCounter -> 1..20 and reset
                    copyItemCounter++;
                    // The counter goes from 1 to 19 and resets when it reaches 20, so offsets
                    // cycle from 20 to 380.
                    if (copyItemCounter >= 20) copyItemCounter = 1;

                    // Keeps the item inside an 840 by 540 area. For example, with ItemWidth 110,
                    // Left is capped at 730. Only the right and bottom edges are clamped.
                    if (item_copy.Left > 840d - item_copy.ItemWidth) item_copy.Left = 840d - item_copy.ItemWidth;
                    if (item_copy.Top > 540d - item_copy.ItemHeight) item_copy.Top = 540d - item_copy.ItemHeight;

                    // Attaches to the machine's open document in the same way as for loaded axes.
                    var AllMachineDocumentsOpen = new List<MachineDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>());
                    if (AllMachineDocumentsOpen.Any(x => x.AsociatedMachine == machine_selected) == true)
                    {
                        item_copy.PropertyChanged += AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).OnElementChanged;
                        AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).Items.Add(item_copy);
                        AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).ClearSelectedItemsCommand.Execute(null);
                        AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).UpdateSelectableLinks();
                    }

                    machine_selected.Axes.Add(item_copy);

                    ListItemsIds.Add(new_item_id); // Add the id at the list
                }
                else if (ItemToCopyPaste is Robotics)
                {
                    // Create a copy (deep) because we can paste multiple from the same item
                    var item_copy = ModelHelper.DeepClone(ItemToCopyPaste as Robotics);

                    // Name                  
                    ListItemsNames.allowRemove = false;
                    // A pasted robot keeps its copied name with the new id appended, such as
                    // "Robot" with id 4 becoming "Robot4". It gets no position offset, and the
                    // document's selection and links are not refreshed.
                    item_copy.Name = item_copy.Name + new_item_id.ToString();
                    ListItemsNames.allowRemove = true;

                    // Number                    
                    item_copy.Id = new_item_id;

                    var AllMachineDocumentsOpen = new List<MachineDocumentViews>(OpenDocuments.Where(x => x.GetType() == typeof(MachineDocumentViews)).ToList().Cast<MachineDocumentViews>());
                    if (AllMachineDocumentsOpen.Any(x => x.AsociatedMachine == machine_selected) == true)
                    {
                        item_copy.PropertyChanged += AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).OnElementChanged;
                        AllMachineDocumentsOpen.First(x => x.AsociatedMachine == machine_selected).Items.Add(item_copy);
                    }

                    machine_selected.Robots.Add(item_copy);

                    ListItemsIds.Add(new_item_id); // Add the id at the list
                }
            }
            else
            {
                // Shown when no id below 50 is free.
                System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Strings.Error_Add, Strings.Warning, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                System.Windows.Forms.MessageBoxManager.Unregister();
            }
        }

        /// <summary>
        /// An axis that appears in any other axis's Others_Axis list, in any machine of the first
        /// project, cannot be edited. Every other param, including null and non-axes, is editable.
        /// </summary>
        public bool CanEditItem(object param)
        {
            if (param is Axis)
            {
                foreach (var itemMachine in Projects.First().Machines)
                {
                    if (itemMachine.Axes.Any(x => x.Others_Axis.Contains(param as Axis))) return false;
                }
            }
            return true;
        }

        public bool CanPasteItem(object param)
        {
            // Paste is enabled only for a Machine target and only after something has been copied.
            // The id limit and the axis allowance are checked later, in PasteItem.
            if (param is Machine && ItemToCopyPaste != null) return true;

            return false;
        }
    }
}
