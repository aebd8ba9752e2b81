/*
 * Holds a project's name, date, comment, administrator, customer, type and machines; a new project
 * starts with today's date, an administrator filled from Author, a customer of six empty fields
 * and no machines.
 */
namespace Calmerix.Models
{
    using Calmerix.Helpers;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// A sizing project: who drew it up and for whom, and its machines. A Lite project holds one
    /// machine of simplified elements.
    /// </summary>
    [Serializable]
    public class Project : NotificationObject
    {
        private string _name;

        public Project()
        {
            _name = "Project";
            // The date is stored as text in the current culture's short date form, so its layout
            // follows the culture of the computer that created the project.
            Date = DateTime.Today.ToShortDateString();
            Administrator = new Administrator { Name = Author._name, Department = Author._department, Mail = Author._mail };
            Customer = new Customer("", "", "", "", "", "");
            Machines = new ObservableCollection<Machine>();
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public string Date { get; set; }

        public string Comment { get; set; }

        public Administrator Administrator { get; set; }

        public Customer Customer { get; set; }

        [ReadOnly(true)]
        public TypeOfProject MyTypeOfProject { get; set; }

        /// <summary>
        /// Hidden from the property grid; the collection is set only in the constructor and never
        /// replaced, so handlers attached to it stay attached.
        /// </summary>
        [Browsable(false)]
        public ObservableCollection<Machine> Machines { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
