/*
 * Runs the new-project wizard as three pages that all edit one draft project with a single
 * machine. The welcome page offers a Full or a Lite start, which sets the draft's type and jumps
 * to the project page. From there MoveNext steps forward while the current page is valid, and on
 * the last page it ends with the draft. Every ending goes through Close, which stores the result
 * in Project before RequestClose is raised, so a handler reads null after a cancel or an open of
 * an existing project.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Calmerix.Models;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// The new-project wizard: a welcome page, then the project and its first machine. It ends
    /// with a Full or a Lite project, or none when it is cancelled or an existing project is
    /// opened instead.
    /// </summary>
    public class WizardViewModel : BaseViewModel
    {
        private readonly MainWindowViewModel _vm;
        private readonly Project _draft;
        private WizardViewModelBase _currentPage;
        private RelayCommand _newProjectCommand, _newLiteProjectCommand, _openProjectCommand;
        private RelayCommand _moveNextCommand, _movePreviousCommand, _cancelCommand;

        public WizardViewModel(MainWindowViewModel vm)
        {
            _vm = vm;
            // All pages share this draft, so what the project and machine pages edit is what the
            // last MoveNext returns.
            _draft = new Project { Name = "Project" };
            // The machine page reads Machines[0], so the draft needs this machine before the pages
            // are built.
            _draft.Machines.Add(new Machine(Strings.Machine + "1") { Id = 1 });
            Pages = new ReadOnlyCollection<WizardViewModelBase>(new WizardViewModelBase[]
            {
                new WizardWelcomePageViewModel(),
                new WizardProjectPageViewModel(_draft),
                new WizardMachinePageViewModel(_draft)
            });
            CurrentPage = Pages[0];
        }

        /// <summary>
        /// Raised when the wizard is done; Project then holds its result.
        /// </summary>
        public event EventHandler RequestClose;

        /// <summary>
        /// The project built, once the wizard has finished.
        /// </summary>
        public Project Project { get; private set; }

        public ReadOnlyCollection<WizardViewModelBase> Pages { get; private set; }

        public WizardViewModelBase CurrentPage
        {
            get { return _currentPage; }
            private set
            {
                // Null only on the first assignment, from the constructor.
                if (_currentPage != null)
                    _currentPage.IsCurrentPage = false;
                _currentPage = value;
                _currentPage.IsCurrentPage = true;
                RaisePropertyChanged(() => CurrentPage);
                // IsOnLastPage is derived from CurrentPage, so its bindings are refreshed here as
                // well.
                RaisePropertyChanged(() => IsOnLastPage);
            }
        }

        public bool IsOnLastPage
        {
            get { return CurrentPage == Pages.Last(); }
        }

        public RelayCommand NewProjectCommand
        {
            get { return _newProjectCommand ?? (_newProjectCommand = new RelayCommand(p => Start(TypeOfProject.Full))); }
        }

        public RelayCommand NewLiteProjectCommand
        {
            // Offered only on the welcome page; the Full start has no such condition.
            get { return _newLiteProjectCommand ?? (_newLiteProjectCommand = new RelayCommand(p => Start(TypeOfProject.Lite), p => CurrentPage == Pages[0])); }
        }

        /// <summary>
        /// Leaves the wizard for a project saved before.
        /// </summary>
        public RelayCommand OpenProjectCommand
        {
            get
            {
                return _openProjectCommand ?? (_openProjectCommand = new RelayCommand(p =>
                {
                    // The wizard closes with no project before the open-project window is shown.
                    Close(null);
                    _vm.OpenWindow_Project();
                }));
            }
        }

        public RelayCommand MoveNextCommand
        {
            get
            {
                // Disabled on the welcome page, so leaving it needs one of the start commands.
                // Example: on the project page (index 1) a non-blank name moves to index 2, and
                // there the same command closes with the draft.
                return _moveNextCommand ?? (_moveNextCommand = new RelayCommand(p =>
                {
                    if (IsOnLastPage)
                        Close(_draft);
                    else
                        CurrentPage = Pages[Pages.IndexOf(CurrentPage) + 1];
                }, p => CurrentPage != Pages[0] && CurrentPage.IsValid()));
            }
        }

        public RelayCommand MovePreviousCommand
        {
            // Enabled only from index 2 on, so the project page cannot go back to the welcome page
            // and the chosen type cannot be changed.
            get { return _movePreviousCommand ?? (_movePreviousCommand = new RelayCommand(p => CurrentPage = Pages[Pages.IndexOf(CurrentPage) - 1], p => Pages.IndexOf(CurrentPage) > 1)); }
        }

        public RelayCommand CancelCommand
        {
            get { return _cancelCommand ?? (_cancelCommand = new RelayCommand(p => Close(null))); }
        }

        private void Start(TypeOfProject type)
        {
            _draft.MyTypeOfProject = type;
            CurrentPage = Pages[1];
        }

        private void Close(Project result)
        {
            Project = result;
            RequestClose?.Invoke(this, EventArgs.Empty);
        }
    }
}
