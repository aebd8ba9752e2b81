/*
 * Base view model for documents shown as AvalonDock tabs. It keeps the tab title and the selected
 * and active flags with change notification, plus a dirty flag and a close command. Derived
 * classes supply the close behaviour by overriding the virtual hooks.
 */
using Calmerix.Helpers;
using System.Windows;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// Base class for all ViewModel classes displayed by TabControls. 
    /// This acts as an adapter between a opened file and AvalonDock.
    /// </summary>
    public class AvalonDockVMBase : BaseViewModel
    {
        public MainWindowViewModel vm;

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                // Notifies only on a real change, so setting the same title again raises nothing.
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }

        private bool _isActive;
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChanged(() => IsActive);
                }
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification; the constructor sets it to false.
        /// </summary>
        public bool IsDirty { set; get; }
        public AvalonDockVMBase(MainWindowViewModel vm)
        {
            this.vm = vm;
            IsDirty = false;
        }

        private RelayCommand _closeCommand;
        public RelayCommand CloseCommand
        {
            get
            {
                // Built on first read. CanClose decides whether the command can run and OnClose
                // does the work; by default they allow closing and do nothing.
                return _closeCommand ?? (_closeCommand = new RelayCommand(p => OnClose(), p => CanClose()));
            }
        }

        protected virtual bool CanClose() { return true; }
        protected virtual void OnClose() { }
        public virtual void UpDateDock() { }
        public virtual void UpMenuCommandsRobot() { }
    }
}
