/*
 * Two WPF binding converters. A multi-binding converter turns a machine and an axis type key into
 * a tuple of that machine and a predefined axis file name. A single-value converter reports
 * whether a bound bool equals the bool given as the converter parameter, and it works in both
 * directions.
 */
using Calmerix.Models;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Calmerix.Helpers.AvalonDock
{
    /// <summary>  
    /// This is a MultiBinding Converter. It pairs the machine (first binding) with the predefined  
    /// axis definition file name that matches the axis type key (second binding).  
    /// </summary>  
    public class LoadPredefinedAxisConverter : System.Windows.Data.IMultiValueConverter
    {
        /// <summary>
        /// values must hold at least two entries, because both indexes are read without a length
        /// check.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {

            // If either binding value is not the expected type, null is returned instead of a
            // tuple.
            if (values[0] is Machine && values[1] is string)
            {
                // A key that matches no case keeps this empty string, so the tuple is still
                // produced, with "" as the file name.
                string xmlFileName = "";

                switch (values[1] as string)
                {
                    case "TreeRotary": xmlFileName = "Generic_Rotary.axis.xml"; break;
                    case "TreeLinear": xmlFileName = "Generic_Linear.axis.xml"; break;
                    case "TreeBelt": xmlFileName = "Generic_Belt.axis.xml"; break;
                    case "TreeBallscrew": xmlFileName = "Generic_Ballscrew.axis.xml"; break;
                    case "Slider0303": xmlFileName = "Generic_R88LEA_AF0303.axis.xml"; break;
                    case "Slider0306": xmlFileName = "Generic_R88LEA_AF0306.axis.xml"; break;
                    case "Slider0606": xmlFileName = "Generic_R88LEA_AF0606.axis.xml"; break;
                    case "Slider0609": xmlFileName = "Generic_R88LEA_AF0609.axis.xml"; break;
                    case "Slider0612": xmlFileName = "Generic_R88LEA_AF0612.axis.xml"; break;
                    case "Slider1112": xmlFileName = "Generic_R88LEA_AF1112.axis.xml"; break;
                    case "Slider1115": xmlFileName = "Generic_R88LEA_AF1115.axis.xml"; break;
                    case "TreeWinder": xmlFileName = "GenericWinder.axis.xml"; break;
                    case "TreeUnwinder": xmlFileName = "GenericUnwinder.axis.xml"; break;
                    case "TreeMovingRack": xmlFileName = "GenericMovingRack.axis.xml"; break;
                    case "TreeMovingPinion": xmlFileName = "GenericMovingPinion.axis.xml"; break;
                    case "TreeEccentric": xmlFileName = "GenericEccentric.axis.xml"; break;
                    case "TreeVerticalLoad": xmlFileName = "GenericVerticalLoad.axis.xml"; break;
                }

                return new Tuple<Machine, string>(values[0] as Machine, xmlFileName);

            }


            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way binding is supported.
            throw new NotSupportedException("Cannot perform reverse-conversion");
        }



    }


    [System.Windows.Data.ValueConversion(typeof(bool), typeof(bool))]
    public class SuccessConverter : IValueConverter
    {
        // MVVM -> UI
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must parse as a bool, such as "True" or "false", or Parse throws; a
            // null parameter also throws.
            bool desiredResult = Boolean.Parse(parameter.ToString());
            if (value == null) return false;
            // Negated XOR is an equality test: a value of true with parameter "False" gives true ^
            // false = true, which is negated to false.
            return !((bool)value ^ desiredResult);
        }

        // UI -> MVVM
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool desiredResult = Boolean.Parse(parameter.ToString());
            // The same equality test maps the value back; unlike Convert there is no null check
            // here, so a null value fails the unboxing cast.
            return !((bool)value ^ desiredResult);

        }

    }

}
