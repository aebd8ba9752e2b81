using System;
using System.Collections.ObjectModel;
using System.Windows;
using Calmerix.AxisElements;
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
            get { return _profile.Instructions; }
        }

        public Array CurveTypes
        {
            get { return Enum.GetValues(typeof(CurveTypeDef)); }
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
                return _addInstructionCommand ?? (_addInstructionCommand = new RelayCommand(
                    p => Instructions.Add(new Instruction(CurveTypeDef.Trapezoidal)),
                    p => !_profile.IsLiteFlag));
            }
        }

        public RelayCommand RemoveInstructionCommand
        {
            get
            {
                return _removeInstructionCommand ?? (_removeInstructionCommand = new RelayCommand(
                    p => Instructions.Remove(SelectedInstruction),
                    p => SelectedInstruction != null && SelectedInstruction.CanDelete && Instructions.Count > 1 && !_profile.IsLiteFlag));
            }
        }

        public RelayCommand OkCommand
        {
            get { return _okCommand ?? (_okCommand = new RelayCommand(p => _window.DialogResult = true)); }
        }
    }
}
