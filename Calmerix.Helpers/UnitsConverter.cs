using System;
using System.Globalization;

namespace Calmerix.Helpers
{
    /// <summary>
    /// Values are kept in SI. ConvertUnits gives a value in the unit that the settings below
    /// choose for its quantity, ConvertBackUnits brings it back to SI.
    /// </summary>
    public static class UnitsConverter
    {
        #region settings (loaded and saved by the program)

        public static LongitudeTypes _longitudeType = LongitudeTypes.Mm;
        public static AngleTypes _angleType = AngleTypes.deg;
        public static MassTypes _massType = MassTypes.kg;
        public static InertiaTypes _inertiaType = InertiaTypes.kgm2;
        public static DensityTypes _densityType = DensityTypes.kgm3;
        public static LinearSpeedTypes _linearSpeedType = LinearSpeedTypes.mms;
        public static RotationalSpeedTypes _rotationalSpeedType = RotationalSpeedTypes.rpm;
        public static LinearAccelTypes _linearAccelType = LinearAccelTypes.mms2;
        public static AngularAccelTypes _angularAccelType = AngularAccelTypes.rads2;
        public static ForceTypes _forceType = ForceTypes.N;
        public static TorqueTypes _torqueType = TorqueTypes.Nm;
        public static RegionTypes _regionType = RegionTypes.Global;
        public static InertiaMethodTypes _selectedInertiaCalculationCriteria = InertiaMethodTypes.byMaxInertiaRatio;
        public static double _dbStepTime = 0.001;
        public static int _dbIterations = 10000;
        public static double _ambientTemperature = 25.0;
        public static double _voltage100VAC = 100.0;
        public static double _voltage200VAC = 200.0;
        public static double _voltage400VAC = 400.0;
        public static bool _canExport;
        public static bool _canEmbedImages;

        #endregion

        private static readonly double[] LongitudeFactors = { 0.001, 1.0, 0.01, 0.0254 };
        private static readonly string[] LongitudeSymbols = { "mm", "m", "cm", "in" };
        private static readonly double[] AngleFactors = { 1.0, Math.PI / 180.0, 2.0 * Math.PI };
        private static readonly string[] AngleSymbols = { "rad", "deg", "rev" };

        /// <summary>
        /// The value, in SI, of one display unit of the quantity, and that unit's symbol.
        /// </summary>
        private static double Factor(UnitsTypes type, out string symbol)
        {
            double length = LongitudeFactors[(int)_longitudeType];
            string lengthSymbol = LongitudeSymbols[(int)_longitudeType];
            switch (type)
            {
                case UnitsTypes.Length:
                    symbol = lengthSymbol;
                    return length;
                case UnitsTypes.Area:
                    symbol = lengthSymbol + "²";
                    return length * length;
                case UnitsTypes.Volume:
                    symbol = lengthSymbol + "³";
                    return length * length * length;
                case UnitsTypes.Angle:
                    symbol = AngleSymbols[(int)_angleType];
                    return AngleFactors[(int)_angleType];
                case UnitsTypes.Mass:
                    return Pick((int)_massType, out symbol, new[] { 1.0, 0.001, 0.45359237 }, "kg", "g", "lb");
                case UnitsTypes.Inertia:
                    return Pick((int)_inertiaType, out symbol, new[] { 1.0, 1e-4, 1e-7, 2.9263965e-4 }, "kg·m²", "kg·cm²", "g·cm²", "lb·in²");
                case UnitsTypes.Density:
                    return Pick((int)_densityType, out symbol, new[] { 1.0, 1000.0, 27679.9047 }, "kg/m³", "g/cm³", "lb/in³");
                case UnitsTypes.LongitudeSpeedSI:
                    return Pick((int)_linearSpeedType, out symbol, new[] { 0.001, 1.0, 1.0 / 60.0 }, "mm/s", "m/s", "m/min");
                case UnitsTypes.AngleSpeedSI:
                    return Pick((int)_rotationalSpeedType, out symbol, new[] { 2.0 * Math.PI / 60.0, 1.0, Math.PI / 180.0 }, "rpm", "rad/s", "deg/s");
                case UnitsTypes.LongitudeAccelerationSI:
                    return Pick((int)_linearAccelType, out symbol, new[] { 0.001, 1.0, 9.80665 }, "mm/s²", "m/s²", "G");
                case UnitsTypes.AngleAccelerationSI:
                    return Pick((int)_angularAccelType, out symbol, new[] { 1.0, 2.0 * Math.PI / 60.0, Math.PI / 180.0 }, "rad/s²", "rpm/s", "deg/s²");
                case UnitsTypes.force:
                    return Pick((int)_forceType, out symbol, new[] { 1.0, 9.80665, 4.4482216 }, "N", "kgf", "lbf");
                case UnitsTypes.Torque:
                    return Pick((int)_torqueType, out symbol, new[] { 1.0, 0.01, 0.112984829 }, "N·m", "N·cm", "lb·in");
                case UnitsTypes.Seconds:
                    symbol = "s";
                    return 1.0;
                default:
                    symbol = "";
                    return 1.0;
            }
        }

        private static double Pick(int index, out string symbol, double[] factors, params string[] symbols)
        {
            symbol = symbols[index];
            return factors[index];
        }

        /// <summary>
        /// Gives a value held in SI in the unit chosen for its quantity.
        /// </summary>
        public static double ConvertUnits(object value, UnitsTypes type)
        {
            return Convert.ToDouble(value, CultureInfo.CurrentCulture) / Factor(type, out _);
        }

        /// <summary>
        /// Brings a value given in the unit chosen for its quantity back to SI.
        /// </summary>
        public static double ConvertBackUnits(double value, UnitsTypes type)
        {
            return value * Factor(type, out _);
        }

        /// <summary>
        /// A length given in the unit named, in SI.
        /// </summary>
        public static double ToSI(double value, LongitudeTypes unit)
        {
            return value * LongitudeFactors[(int)unit];
        }

        /// <summary>
        /// An angle given in the unit named, in SI.
        /// </summary>
        public static double ToSI(double value, AngleTypes unit)
        {
            return value * AngleFactors[(int)unit];
        }

        public static string GetUnitSymbol(UnitsTypes type)
        {
            Factor(type, out string symbol);
            return symbol;
        }

        public static string GetAngleSymbols(AngleTypes type)
        {
            return AngleSymbols[(int)type];
        }

        public static string GetLongitudSymbols(LongitudeTypes type)
        {
            return LongitudeSymbols[(int)type];
        }
    }
}
