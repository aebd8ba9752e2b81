using System;

namespace Calmerix.Helpers
{
    public static class GlobalParams
    {
        /// <summary>
        /// The folder last used to save or load a file.
        /// </summary>
        public static string SaveLoadPath { get; set; }

        /// <summary>
        /// A composite format ("{0:...}") with the decimals that the value's magnitude needs.
        /// </summary>
        public static string ParameterFormatSelection(double value)
        {
            return "{0:" + ParameterFormatSelectionReport(value) + "}";
        }

        /// <summary>
        /// A numeric format for double.ToString: no decimals from 1000 up, three from 1, six from
        /// 0.001, and scientific notation below that.
        /// </summary>
        public static string ParameterFormatSelectionReport(double value)
        {
            double magnitude = Math.Abs(value);
            if (magnitude >= 1000 || magnitude == 0 || double.IsNaN(magnitude) || double.IsInfinity(magnitude))
                return "0";
            if (magnitude >= 1)
                return "0.###";
            if (magnitude >= 0.001)
                return "0.######";
            return "0.###E+0";
        }
    }
}
