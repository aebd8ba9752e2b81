/*
 * Wraps a ModelController for a dialog and exposes an OK command that closes the window passed as
 * the command parameter, giving it a true dialog result.
 */
using Calmerix.Helpers;
using System;
using System.Windows.Input;

namespace Calmerix.ViewModels
{
    [Serializable]
    class ModelControllerVM
    {
        public ModelControllerVM(ModelController modelInstance)
        {
            _modelInstance = modelInstance;
        }

        ModelController _modelInstance;
        public ModelController ModelInstance
        {
            get
            {
                return _modelInstance;
            }
        }

        RelayCommand _okButtonCommand { get; set; }
        public ICommand OkButtonCommand
        {
            get
            {
                // The command is built on first access and then cached, so every later read
                // returns the same instance.
                if (_okButtonCommand == null)
                {
                    _okButtonCommand = new RelayCommand((param) =>
                    {
                        OkButton(param);

                    });

                }

                return _okButtonCommand;
            }

        }

        /// <summary>
        /// In WPF, setting DialogResult closes a window opened with ShowDialog and makes that call
        /// return true.
        /// </summary>
        void OkButton(object param)
        {
            (param as System.Windows.Window).DialogResult = true;

        }


    }


}
