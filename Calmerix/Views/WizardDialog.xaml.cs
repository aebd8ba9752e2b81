/*
 * Wraps a WizardViewModel that is built from the main window's view model and bound as
 * DataContext, and its RequestClose event ends the dialog. If the last opened project was Lite and
 * the Lite command can execute, the constructor runs it at once, hides the button group and
 * stretches the wizard grid over two columns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Calmerix.ViewModels;

namespace Calmerix.Views
{
    public partial class WizardDialog : Window
    {
        WizardViewModel _WizardViewModel;
        MainWindowViewModel VM;

        public WizardDialog(MainWindowViewModel vm)
        {
            this.VM = vm;
            this.InitializeComponent();
            this._WizardViewModel = new WizardViewModel(VM);
            this._WizardViewModel.RequestClose += new EventHandler(OnViewModelRequestClose);
            this.DataContext = this._WizardViewModel;

            if (vm.lastTypeProjectOpened == Models.TypeOfProject.Lite && _WizardViewModel.NewLiteProjectCommand.CanExecute(null))
            {
                _WizardViewModel.NewLiteProjectCommand.Execute(null);
                this.ButtonsGroup.Visibility = Visibility.Collapsed;
                WizardGrid.SetValue(Grid.ColumnProperty, 0);
                Grid.SetColumnSpan(WizardGrid, 2);
            }
        }

        public Models.Project Result { get { return _WizardViewModel.Project; } }

        void OnViewModelRequestClose(object sender, EventArgs e)
        {
            // Assigning DialogResult closes the dialog; the result is true only if a project
            // exists.
            this.DialogResult = Result != null;
        }
    }
}
