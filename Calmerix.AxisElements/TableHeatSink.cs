using System;
using System.ComponentModel;
using Calmerix.Helpers;
using Xceed.Wpf.Toolkit.PropertyGrid.Attributes;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// The table that a linear motor is mounted on: when used as a heat sink, its size and
    /// material set how much heat it takes away; its mass moves with the motor.
    /// </summary>
    [Serializable]
    [ExpandableObject]
    public class TableHeatSink : NotificationObject
    {
        private bool _isHeatSinkUsed;
        private double _wideTable = 0.2;
        private double _lengthTable = 0.3;
        private double _heightTable = 0.02;
        private Materials _material = Materials.Aluminum;
        private double _finalTemp;

        public bool IsHeatSinkUsed
        {
            get { return _isHeatSinkUsed; }
            set
            {
                if (_isHeatSinkUsed != value)
                {
                    _isHeatSinkUsed = value;
                    RaisePropertyChanged(() => IsHeatSinkUsed);
                }
            }
        }

        /// <summary>
        /// Width, length and height of the table [m].
        /// </summary>
        public double WideTable
        {
            get { return _wideTable; }
            set { SetSize(ref _wideTable, value); RaisePropertyChanged(() => WideTable); }
        }

        public double LengthTable
        {
            get { return _lengthTable; }
            set { SetSize(ref _lengthTable, value); RaisePropertyChanged(() => LengthTable); }
        }

        public double HeightTable
        {
            get { return _heightTable; }
            set { SetSize(ref _heightTable, value); RaisePropertyChanged(() => HeightTable); }
        }

        private void SetSize(ref double field, double value)
        {
            field = value < 0 ? 0 : value;
            RaisePropertyChanged(() => MassTable);
        }

        public Materials Material
        {
            get { return _material; }
            set
            {
                if (_material != value)
                {
                    _material = value;
                    RaisePropertyChanged(() => Material);
                    RaisePropertyChanged(() => EmissivityCoefficient);
                    RaisePropertyChanged(() => MassTable);
                }
            }
        }

        /// <summary>
        /// The table's mass [kg], from its size and the density of its material.
        /// </summary>
        [LocalizedDisplayName("MassTable", UnitsTypes.Mass, typeof(Properties.AxisElements))]
        public double MassTable
        {
            get { return _wideTable * _lengthTable * _heightTable * GetMaterials.GetMaterialDensity(_material); }
        }

        [ReadOnly(true)]
        public double EmissivityCoefficient
        {
            get { return GetMaterials.GetMaterialTableEmissivity(_material); }
        }

        /// <summary>
        /// The temperature that the table settles at [°C], as the motor check finds it.
        /// </summary>
        [ReadOnly(true)]
        public double FinalTemp
        {
            get { return _finalTemp; }
            set
            {
                if (_finalTemp != value)
                {
                    _finalTemp = value;
                    RaisePropertyChanged(() => FinalTemp);
                }
            }
        }
    }
}
