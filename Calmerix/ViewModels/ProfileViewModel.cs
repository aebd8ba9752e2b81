/*
 * Edits a Profile by exposing its own instruction collection, the enum choices the editor offers
 * and the unit symbols used to show values. A unit is chosen through UnitsConverter: the linear
 * symbol when the first instruction moves linearly, and the rotational one otherwise, including
 * when there are no instructions. Commands add a trapezoidal instruction, remove the selected one
 * when that is allowed, and close the window with a true dialog result. Adding and removing are
 * disabled while the profile's IsLiteFlag is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Calmerix.AxisElements;
using Calmerix.Helpers;
using Calmerix.Models;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The editor of an axis profile: its instructions, added, removed and changed in place. The
    /// profile is played again as it changes. A Lite profile keeps its one instruction.
    /// </summary>
    public class ProfileViewModel : BaseViewModel
    {
        private readonly Profile _profile;
        private readonly Window _window;
        private Instruction _selectedInstruction;
        private RelayCommand _addInstructionCommand, _removeInstructionCommand, _okCommand;

        public ProfileViewModel(Profile profile, Axis axis, Window window)
        {
            _profile = profile;
            _window = window;
            Axis = axis;
            _profile.UpdateElement();
        }

        public Axis Axis { get; private set; }

        public ObservableCollection<Instruction> Instructions
        {
            // The profile's own collection is returned, so the add and remove commands change the
            // profile directly and not a copy.
            get { return _profile.Instructions; }
        }

        public Array CurveTypes
        {
            // Curve types are given as enum values, while the control lists below are names as
            // strings.
            get { return Enum.GetValues(typeof(CurveTypeDef)); }
        }

        public string[] RampControls
        {
            get { return Enum.GetNames(typeof(ControlTypeRamp)); }
        }

        public string[] TrapezoidControls
        {
            get { return Enum.GetNames(typeof(ControlTypeTrapAdv)); }
        }

        public string[] ImportControls
        {
            get { return Enum.GetNames(typeof(ControlTypeImport)); }
        }

        /// <summary>
        /// The units in which the instructions show positions, speeds, accelerations and the
        /// external load: those of the settings for the movement of the axis. The rates of an
        /// advanced trapezoid are kept in SI.
        /// </summary>
        public string PositionUnits
        {
            get { return Units(UnitsTypes.LongitudeSI, UnitsTypes.AngleSI); }
        }

        public string SpeedUnits
        {
            get { return Units(UnitsTypes.LongitudeSpeedSI, UnitsTypes.AngleSpeedSI); }
        }

        public string AccelerationUnits
        {
            get { return Units(UnitsTypes.LongitudeAccelerationSI, UnitsTypes.AngleAccelerationSI); }
        }

        public string LoadUnits
        {
            get { return Units(UnitsTypes.LongitudeForceSI, UnitsTypes.AngleTorqueSI); }
        }

        public string RateUnits
        {
            // Fixed SI symbols are used here rather than UnitsConverter, so this unit does not
            // follow the unit settings.
            get { return IsLinear ? "m/s²" : "rad/s²"; }
        }

        private bool IsLinear
        {
            // Only the first instruction decides, whatever the others are; an empty list counts as
            // rotational.
            get { return Instructions.Count > 0 && Instructions[0].ProfileMovementType == MovementType.Linear; }
        }

        private string Units(UnitsTypes linear, UnitsTypes rotational)
        {
            // With a Linear first instruction, PositionUnits is the symbol for LongitudeSI, and
            // otherwise it is the symbol for AngleSI.
            return UnitsConverter.GetUnitSymbol(IsLinear ? linear : rotational);
        }

        public Instruction SelectedInstruction
        {
            get { return _selectedInstruction; }
            set
            {
                _selectedInstruction = value;
                RaisePropertyChanged(() => SelectedInstruction);
            }
        }

        public RelayCommand AddInstructionCommand
        {
            get
            {
                // The command is created on the first read and then reused, so bindings always get
                // the same instance; each new instruction is Trapezoidal.
                return _addInstructionCommand ?? (_addInstructionCommand = new RelayCommand(
                    p => Instructions.Add(new Instruction(CurveTypeDef.Trapezoidal)),
                    p => !_profile.IsLiteFlag));
            }
        }

        public RelayCommand RemoveInstructionCommand
        {
            get
            {
                // Removal needs a selection that allows deletion, at least two instructions, so
                // the last one always stays, and a profile that is not Lite.
                return _removeInstructionCommand ?? (_removeInstructionCommand = new RelayCommand(
                    p => Instructions.Remove(SelectedInstruction),
                    p => SelectedInstruction != null && SelectedInstruction.CanDelete && Instructions.Count > 1 && !_profile.IsLiteFlag));
            }
        }

        public RelayCommand OkCommand
        {
            // Setting DialogResult to true closes a window that was opened with ShowDialog.
            get { return _okCommand ?? (_okCommand = new RelayCommand(p => _window.DialogResult = true)); }
        }
    }
}
