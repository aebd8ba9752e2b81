using Calmerix.Models;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// A page of the new-project wizard; it fills in the project that the wizard builds.
    /// </summary>
    public abstract class WizardViewModelBase : BaseViewModel
    {
        private bool _isCurrentPage;

        protected WizardViewModelBase(Project project)
        {
            Project = project;
        }

        public Project Project { get; private set; }

        public abstract string DisplayName { get; }

        public bool IsCurrentPage
        {
            get { return _isCurrentPage; }
            set
            {
                if (_isCurrentPage != value)
                {
                    _isCurrentPage = value;
                    RaisePropertyChanged(() => IsCurrentPage);
                }
            }
        }

        /// <summary>
        /// Whether the page holds what the wizard needs to go on.
        /// </summary>
        internal abstract bool IsValid();
    }

    /// <summary>
    /// The page of the project: its name, date and comment, who draws it up and for whom.
    /// </summary>
    public class WizardProjectPageViewModel : WizardViewModelBase
    {
        public WizardProjectPageViewModel(Project project)
            : base(project)
        {
        }

        public override string DisplayName
        {
            get { return Strings.Rep_PartList; }
        }

        internal override bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(Project.Name);
        }
    }

    /// <summary>
    /// The page of the first machine: its name and its controller.
    /// </summary>
    public class WizardMachinePageViewModel : WizardViewModelBase
    {
        public WizardMachinePageViewModel(Project project)
            : base(project)
        {
        }

        public override string DisplayName
        {
            get { return Strings.Machine; }
        }

        public Machine Machine
        {
            get { return Project.Machines[0]; }
        }

        public System.Array Supplies
        {
            get { return System.Enum.GetValues(typeof(SupplyType)); }
        }

        internal override bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(Machine.Name) && !string.IsNullOrWhiteSpace(Machine.Controller.Name);
        }
    }
}
