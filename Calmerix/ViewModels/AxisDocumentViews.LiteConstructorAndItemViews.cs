/*
 * Builds a lighter axis document view. It binds the main view model and the axis, then finds the
 * machine and controller that hold the axis. It makes per-view deep copies of motor families,
 * rated rotations, voltages, brakes, motor models, drives and accessories, and restores their
 * checked state from the axis's persisted filters. After that it puts back the earlier motor,
 * drive and accessory choices into the selectable lists, validates the axis and stores a snapshot
 * of it. OpenItem sends an opened item to the profile editor, a plots view, or a tab for another
 * axis, depending on the item's type and the project type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Linq;
using Calmerix.Views;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.AxisElements;
using System.Collections.ObjectModel;
using Calmerix.DataBase;
using DiagramDesigner.ViewModels;
using DiagramDesigner.Models;
using System.Reflection;
using System.Collections.Generic;

namespace Calmerix.ViewModels
{
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        #region Constructor
        
        /// <summary>
        /// Step order matters here: the machine search sets _controller, and the family filter
        /// below reads it, so the search has to run first. The selection restore near the end reads
        /// lists that are filled in between.
        /// </summary>
        private void liteConstructor(MainWindowViewModel vm, Axis axis)
        {
            VM = vm;

            AsociatedAxis = axis;

            Title = GetTabTitle();
            
            ClearSelectedItemsCommand = new RelayCommand(ExecuteClearSelectedItemsCommand);
            
            // The command forwards its parameter unchanged, so OpenItem receives whatever item the
            // view passes in.
            OpenItemCommand = new RelayCommand((param) =>
            {
                OpenItem(param);
            });

            //based on asociated axis, generate asociated machine
            foreach (Machine machine in VM.Projects.First().Machines)
            {
                // The axis list is rebuilt for each machine of the first project. The loop stops
                // at the first machine whose axes contain AsociatedAxis by ==, so the list ends up
                // holding that machine's axes.
                AxesInMachineList = ModelHelper.FindAxesInMachine(machine);
                if(AxesInMachineList.Any(x => x == AsociatedAxis))
                {
                    AsociatedMachine = machine;
                    _controller = machine.Controller;
                    break;
                }
            }

            //subscribe to elemntsbase properites
            foreach (DiagramDesignerElementsBase item in AsociatedAxis.Items)
            {
                if (item is ElementsBase)
                {
                    // Only ElementsBase items are watched; other diagram items in the axis raise
                    // no OnElementChanged.
                    item.PropertyChanged += new PropertyChangedEventHandler(OnElementChanged);
                }
            }

            //generate all master table
            foreach (databaseMotorFamily family in VM.MotorFamilies)
            {
                //return all motor families check box asociated with selected axis
                //avoid reference, create a copy
                databaseMotorFamily asociatedfamily = ModelHelper.DeepClone<databaseMotorFamily>(family);

                // A skipped family is left out of every list below. The test compares the
                // controller model name by prefix and the family name by exact string.
                if ((_controller.Model.Name.StartsWith("NJ") || _controller.Model.Name.StartsWith("NX") || _controller.Model.Name.StartsWith("NY")) && (asociatedfamily.Family=="R88M-G"|| asociatedfamily.Family == "R88M-GP"))
                {
                    //if NJ, do not load the "G-Series RSBE type
                    continue;
                }
                if (AsociatedAxis.PersistFilterMotorFamilies.Any(type => type.MotorFamilyID == asociatedfamily.MotorFamilyID))
                {
                    // The checked state comes from the first persisted entry with the same ID. A
                    // family with no persisted entry keeps the IsChecked value its clone copied.
                    asociatedfamily.IsChecked = AsociatedAxis.PersistFilterMotorFamilies.FirstOrDefault(type => type.MotorFamilyID == asociatedfamily.MotorFamilyID).IsChecked;
                }

                // The family with ID 7 is always collapsed; every other family is visible.
                asociatedfamily.IsVisible = asociatedfamily.MotorFamilyID == 7 ? Visibility.Collapsed : Visibility.Visible;

                // The handler is attached after IsChecked is restored, so the restore does not
                // call OnMotorSelectableChanged for this copy.
                asociatedfamily.PropertyChanged += new PropertyChangedEventHandler(OnMotorSelectableChanged);

                //splitt by type (rotatory or linear)
                if (asociatedfamily.Movement == "Rotary")
                {
                    _allRotaryFamilies.Add(asociatedfamily);
                }
                else if (asociatedfamily.Movement == "Linear")
                {
                    _allLinearFamilies.Add(asociatedfamily);
                }
                // Every kept family goes into _allMotorFamilies. A Movement other than "Rotary" or
                // "Linear" puts it only here.
                _allMotorFamilies.Add(asociatedfamily);
            }

            foreach (databaseRatedRotation rotation in VM.RatedRotations)
            {
                databaseRatedRotation asociatedRotation = ModelHelper.DeepClone<databaseRatedRotation>(rotation);

                // Rotations, voltages and brakes below follow the family pattern: clone, restore
                // IsChecked by matching ID, subscribe, then add.
                if (AsociatedAxis.PersistFilterMotorRotations.Any(type => type.RatedRotationID == asociatedRotation.RatedRotationID))
                {
                    asociatedRotation.IsChecked = AsociatedAxis.PersistFilterMotorRotations.FirstOrDefault(type => type.RatedRotationID == asociatedRotation.RatedRotationID).IsChecked;
                }

                asociatedRotation.PropertyChanged += new PropertyChangedEventHandler(OnMotorSelectableChanged);
                _allMotorRotations.Add(asociatedRotation);
            }

            foreach (databaseRatedVoltage voltage in VM.RatedVoltages)
            {
                databaseRatedVoltage asociatedVoltage = ModelHelper.DeepClone<databaseRatedVoltage>(voltage);

                if (AsociatedAxis.PersistFilterMotorVoltages.Any(type => type.RatedVoltageID == asociatedVoltage.RatedVoltageID))
                {
                    asociatedVoltage.IsChecked = AsociatedAxis.PersistFilterMotorVoltages.FirstOrDefault(type => type.RatedVoltageID == asociatedVoltage.RatedVoltageID).IsChecked;
                }

                asociatedVoltage.PropertyChanged += new PropertyChangedEventHandler(OnMotorSelectableChanged);
                _allMotorVoltages.Add(asociatedVoltage);
            }

            foreach (databaseBrake brake in VM.Brakes)
            {
                databaseBrake asociatedBrake = ModelHelper.DeepClone<databaseBrake>(brake);

                if (AsociatedAxis.PersistFilterMotorBrakes.Any(type => type.BrakeID == asociatedBrake.BrakeID))
                {
                    asociatedBrake.IsChecked = AsociatedAxis.PersistFilterMotorBrakes.FirstOrDefault(type => type.BrakeID == asociatedBrake.BrakeID).IsChecked;
                }

                asociatedBrake.PropertyChanged += new PropertyChangedEventHandler(OnMotorSelectableChanged);
                _allMotorBrakes.Add(asociatedBrake);
            }

            // These are written to backing fields rather than properties, so no property setter
            // runs during the restore.
            _motorSafetyMargin = AsociatedAxis.PersistSafetyMargin;
            _driveSupplyVoltage = AsociatedAxis.PersistDriveSupplyVoltage;

            //supported Motor
            foreach (var motorModel in VM.MotorModelsAll)
            {
                databaseMotorCommon copyMotorModel = ModelHelper.DeepClone<databaseMotorCommon>(motorModel);
                _allMotorModels.Add(copyMotorModel);
            }

            //supported Drive 
            foreach(var driveModel in VM.DriveModels)
            {
                databaseDriveModel copydriveModel = ModelHelper.DeepClone<databaseDriveModel>(driveModel);
                _allDriveModels.Add(copydriveModel);
            }

            foreach (var accessory in VM.Accessories)
            {
                databaseAccessory copyaccessory = ModelHelper.DeepClone<databaseAccessory>(accessory);
                _allAccessories.Add(copyaccessory);
            }

            //select the drive if there is an element previously implemented in this axis
            if (AsociatedAxis.SelectedDrive != null)
            {
                // With no saved drive, copyDrive keeps its current value.
                copyDrive = ModelHelper.DeepClone<databaseDriveModel>(AsociatedAxis.SelectedDrive);
            }

            if (AsociatedAxis.AxisAccessories != null)
            {
                copyAccessories = ModelHelper.DeepClone<ObservableCollection<databaseAccessory>>(AsociatedAxis.AxisAccessories);
            }

            // Only the direct base type is compared. A class deriving from Motor matches, but a
            // class deriving from that subclass does not.
            AssociatedMotor = AsociatedAxis.Items.FirstOrDefault(c => c.GetType().BaseType == typeof(Motor)) as Motor;

            // These run before the restore below, which reads SelectableMotorModels,
            // SelectableDrives and SelectableAccessories.
            ViewMotorTabs();
            SelectTabs();

            SelectedAxisMotor = AsociatedAxis.SelectedMotor;

            if (SelectedAxisMotor == null)
            {
                Unselect();
            }
            else if (SelectedAxisMotor is databaseMotorModel)
            {
                // A saved database motor is matched by ModelShort; a third-party motor is matched
                // by MotorModelID. If nothing matches, PreSelectedItemMotor becomes null.
                PreSelectedItemMotor = (SelectableMotorModels.Where(x => (x.ModelShort == SelectedAxisMotor.ModelShort && x.MotorType == MotorOrigenType.OmronDatabase))).FirstOrDefault();
            }
            else if (SelectedAxisMotor is databaseThirdParty)
            {
                PreSelectedItemMotor = (SelectableMotorModels.Where(x => (x.MotorModelID == SelectedAxisMotor.MotorModelID && x.MotorType == MotorOrigenType.ThirdParty))).FirstOrDefault();
            }

            // The drive is matched by Model string, and the same instance is both checked and
            // selected. If either side is null the selection is cleared, but when both exist and
            // nothing matches, SelectedAxisDrive is left as it was.
            if (SelectableDrives != null && copyDrive != null)
            {
                if (SelectableDrives.Any(x => x.Model == copyDrive.Model))
                {
                    SelectableDrives.First(x => x.Model == copyDrive.Model).IsChecked = true;
                    SelectedAxisDrive = SelectableDrives.First(x => x.Model == copyDrive.Model);
                }
            }
            else
            {
                SelectedAxisDrive = null;
            }

            //select the accesories in the State
            foreach (var accessory in copyAccessories)
            {
                // An accessory matches only when both AccessoryID and ModelGlobal are equal.
                // Checked state, option and quantity are then copied over, and saved accessories
                // with no match are ignored.
                if (SelectableAccessories.Any(x => x.AccessoryID == accessory.AccessoryID && x.ModelGlobal == accessory.ModelGlobal))
                {
                    SelectableAccessories.First(x => x.AccessoryID == accessory.AccessoryID && x.ModelGlobal == accessory.ModelGlobal).IsChecked = accessory.IsChecked;
                    SelectableAccessories.First(x => x.AccessoryID == accessory.AccessoryID && x.ModelGlobal == accessory.ModelGlobal).OptionSelected = accessory.OptionSelected;
                    SelectableAccessories.First(x => x.AccessoryID == accessory.AccessoryID && x.ModelGlobal == accessory.ModelGlobal).Quantity = accessory.Quantity;
                }
            }

            // Filter visibility is updated only after all selections have been restored.
            VM.UpdateFiltersVisibility(this);

            // The flag is cleared only once every restore step above has run.
            _contructorFlag = false;

            AsociatedAxis.Validate_Axis();

            // The snapshot is taken after validation, so it holds the validated axis state.
            old_Axis = ModelHelper.DeepClone<Axis>(axis);

            VM.LastObjectSelected = null;
        }

        #endregion Constructor

        #region Command Implimentation

        /// <summary>
        /// Routing example: in a non-Lite project, a Profile opens the editor. Any type other than
        /// Profile, Splitter or Carriatge passes CanOpenPlotsView, so only a Splitter or Carriatge
        /// can reach the axis insertion step. In a Lite project, anything but a Profile does
        /// nothing.
        /// </summary>
        private void OpenItem(object param)
        {
            if (VM.Projects.First().MyTypeOfProject == TypeOfProject.Lite)
            {
                if (CanOpenEditorView(param))
                {
                    OpenEditorView(param);
                }
                return;
            }

            if (CanOpenEditorView(param))
            {
                OpenEditorView(param);
                return;
            }

            if (CanOpenPlotsView(param))
            {
                OpenPlotsView(param);
                return;
            }

            if (CanInsertNewAxis(param))
            {
                InsertNewAxis(param);
            }
        }

        /// <summary>
        /// This returns true for every other value, including null. OpenPlotsView then acts only on
        /// ElementsBase, so for other types OpenItem returns without trying InsertNewAxis.
        /// </summary>
        private bool CanOpenPlotsView(object param)
        {
            if (param is Profile || param is Splitter || param is Carriatge)
            {
                return false;
            }
            return true;
        }

        private void OpenPlotsView(object param)
        {
            if (param is ElementsBase)
            {
                VM.OpenPlotsView(param);
            }
        }

        private bool CanOpenEditorView(object param)
        {
            if (param is Profile)
            {
                return true;
            }
            return false;
        }

        private void OpenEditorView(object param)
        {
            if (param is Profile)
            {
                Profile profile = param as Profile;
                //Fix for the Bug #5770
                if ((profile).PreviousElement.Count > 0 && (profile).PreviousElement[0].GetType() == typeof(WinderUnwinder))
                {
                    VM.SelectedItemChanged((profile).PreviousElement[0] as WinderUnwinder);
                }
                Window win = new ProfileView();
                // The instructions are deep-copied before the dialog opens so they can be put back
                // after a cancel or a memory failure.
                ObservableCollection<Instruction> instructionsCopy = new ObservableCollection<Instruction>();
                foreach (Instruction instruction in profile.Instructions)
                {
                    instructionsCopy.Add(ModelHelper.DeepClone(instruction));
                }
                try
                {
                    ProfileViewModel profileVM = new ProfileViewModel(profile, AsociatedAxis, win);
                    win.DataContext = profileVM;

                    var result = win.ShowDialog();
                    // Any result other than true, including null, restores the copy. The
                    // collection is cleared and refilled, so the same collection instance stays in
                    // place.
                    if (!result.GetValueOrDefault() || result == null)
                    {
                        profile.Instructions.Clear();
                        foreach (Instruction instruction in instructionsCopy)
                        {
                            profile.Instructions.Add(instruction);
                        }
                    }
                }
                catch (OutOfMemoryException ex)
                {
                    // After an out-of-memory failure the message is shown and the instructions are
                    // restored.
                    MessageBox.Show(ex.Message);

                    profile.Instructions.Clear();
                    foreach (Instruction instruction in instructionsCopy)
                    {
                        profile.Instructions.Add(instruction);
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception only shows its message, and whatever edits were made to
                    // the instructions stay in place.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private bool CanInsertNewAxis(object param)
        {
            if (param is ElementsBase)
            {
                // Reflection looks for a public property named OtherAxis on the runtime type, so
                // any ElementsBase that declares one qualifies.
                PropertyInfo p = (param.GetType().GetProperty("OtherAxis"));
                if (p != null)
                {
                    return true;
                }
            }
            return false;
        }

        private void InsertNewAxis(object param)
        {
            if (param is ElementsBase)
            {
                PropertyInfo p = (param.GetType().GetProperty("OtherAxis"));
                if (p != null)
                {
                    // The tab is opened for the OtherAxis value read through the Carriatge type.
                    VM.OpenTabView((param as Carriatge).OtherAxis);
                }
            }
        }
        #endregion Command Implimentation
    }
}
