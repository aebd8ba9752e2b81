/*
 * Wraps an Administrator model for a modal dialog: the view binds to ModelInstance, and the OK
 * command closes the dialog with a true result.
 */
using System;

using System.Windows;
using System.Windows.Input;

using Calmerix.Helpers;
using Calmerix.Models;

namespace Calmerix.ViewModels
{
    [Serializable()]
    class AdministratorVM
    {
        private Administrator _modelInstance;    

        public AdministratorVM(Administrator modelInstance)
        {
            _modelInstance = modelInstance;
        }

        #region Data Accessors
        public Administrator ModelInstance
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
                return _okButtonCommand ?? (_okButtonCommand = new RelayCommand(param => this.OkButton(param)));
            }
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// The command parameter must be the dialog Window. Setting DialogResult to true closes a
        /// window opened with ShowDialog.
        /// </summary>
        private void OkButton(object param)
        {
            (param as Window).DialogResult = true;
        }
        #endregion
    }
}
