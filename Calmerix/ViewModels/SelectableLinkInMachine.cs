/*
 * Holds one machine axis for selection: its name, numeric id and the index of the chosen power
 * supply, all seeded by the constructor. Each setter changes its field and raises a change
 * notification only when the new value differs, so bound views are not told about repeated
 * assignments.
 */
using System;
using System.Collections.Generic;
using Calmerix.Helpers;
using System.Windows;

namespace Calmerix.ViewModels
{
    [Serializable]
    public class SelectableLinkInMachine : NotificationObject
    {
        public SelectableLinkInMachine(string axisName, int axisId, int supplySelected)
        {
            _axisName = axisName;
            _axisId = axisId;
            _supplySelected = supplySelected;
        }

        string _axisName;
        public string AxisName
        {
            get
            {
                return _axisName ;
            }
            set
            {
                // The inequality check means that assigning the same name again leaves the field
                // alone and sends no notification.
                if (_axisName != value)
                {
                    _axisName = value;
                    RaisePropertyChanged(() => AxisName);
                }
            }
        }
        
        int _axisId;
        public int AxisId
        {
            get
            {
                return _axisId;
            }
            set
            {
                if (_axisId != value)
                {
                    _axisId = value;
                    RaisePropertyChanged(() => AxisId);
                }
            }
        }

        List<string> _selectablePowerSupplies = new List<string>();


        int _supplySelected;
        /// <summary>
        /// This is a position in a list of supplies, not an id; the constructor's supplySelected
        /// argument becomes the starting index directly.
        /// </summary>
        public int PowerSupplySelectedIndex
        {
            get
            {
                return _supplySelected;
            }
            set
            {
                if(_supplySelected != value)
                {
                    _supplySelected = value;
                    RaisePropertyChanged(() => PowerSupplySelectedIndex);
                }
            }
        }


    }
}
