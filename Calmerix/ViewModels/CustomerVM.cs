/*
 * Wraps a Customer model for a modal dialog: the view edits ModelInstance, and the OK command
 * closes the dialog with a true result.
 */
using System;

using System.Windows;
using System.Windows.Input;

using Calmerix.Helpers;
using Calmerix.Models;

namespace Calmerix.ViewModels
{
    [Serializable()]
    class CustomerVM
    {
        private Customer _modelInstance;    

        public CustomerVM(Customer modelInstance)
        {
            _modelInstance = modelInstance;
        }

        #region Data Accessors
        public Customer ModelInstance
        {
            get
            {
                return _modelInstance;
            }
        }
        #endregion

        #region Commands
        RelayCommand _okButtonCommand;
        public ICommand OkButtonCommand
        {
            get
            {
                // Created on first read and then reused. The command parameter must be the dialog
                // Window whose DialogResult gets set.
                return _okButtonCommand ?? (_okButtonCommand = new RelayCommand(param => this.OkButton(param)));
            }
        }
        #endregion

        #region Command Methods
        private void OkButton(object param)
        {
            (param as Window).DialogResult = true;
        }
        #endregion
    }
}
