/*
 * Edits a working list of a catalogue table's third-party motors. The constructor copies the
 * table's array into an observable collection, and the add and remove commands change only that
 * collection. The OK command writes the collection back as a new array and closes the dialog, so
 * added or removed motors reach the table only through OK.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Calmerix.DataBase;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The editor of the third-party motors of the catalogue.
    /// </summary>
    public class ThirdPartyViewModel : BaseViewModel
    {
        private readonly databaseThirdParties _table;
        private RelayCommand _addCommand, _removeCommand, _okCommand;

        public ThirdPartyViewModel(databaseThirdParties table)
        {
            _table = table;
            // A table whose motor array is null starts as an empty list.
            Motors = new ObservableCollection<databaseThirdParty>(table.ThirdParty ?? new databaseThirdParty[0]);
        }

        public ObservableCollection<databaseThirdParty> Motors { get; private set; }

        public databaseThirdParty SelectedMotor { get; set; }

        public string[] MovementTypes
        {
            get { return new[] { "Rotary", "Linear" }; }
        }

        /// <summary>
        /// A new motor takes the id after the highest one.
        /// </summary>
        public RelayCommand AddCommand
        {
            get
            {
                // The new motor takes the highest id plus one: ids 1003 and 1010 give 1011, and an
                // empty list falls back to 1000 and gives 1001.
                return _addCommand ?? (_addCommand = new RelayCommand(p => Motors.Add(new databaseThirdParty
                {
                    MotorModelID = (ushort)(Motors.Select(m => (int)m.MotorModelID).DefaultIfEmpty(1000).Max() + 1),
                    ModelBase = "New motor",
                    MovementType = "Rotary"
                })));
            }
        }

        public RelayCommand RemoveCommand
        {
            get { return _removeCommand ?? (_removeCommand = new RelayCommand(p => Motors.Remove(SelectedMotor), p => SelectedMotor != null)); }
        }

        /// <summary>
        /// Keeps the motors as edited; the parameter is the dialog.
        /// </summary>
        public RelayCommand OkCommand
        {
            get
            {
                return _okCommand ?? (_okCommand = new RelayCommand(p =>
                {
                    // Setting DialogResult closes a window shown as a dialog, so the command
                    // parameter must be that Window.
                    _table.ThirdParty = Motors.ToArray();
                    ((Window)p).DialogResult = true;
                }));
            }
        }
    }
}
