/*
 * Checks the static helpers for time-weighted RMS and average, interpolation, quadratic roots,
 * material tables, unit conversion and number formats. It also checks DynamicViewModel, which
 * exposes a model's properties through its own descriptors. The assembly-wide attribute turns off
 * parallel tests, because the unit test changes a static setting shared by the whole process.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Calmerix.Helpers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Calmerix.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void RmsAndAverageWeighEachStepByItsDuration()
        {
            // Each value holds until the next time: 2 for 1 s and 4 for 2 s, and the last value
            // has no duration. Squares give (4·1 + 16·2)/3 = 12, so the RMS is √12, and the
            // average is (2·1 + 4·2)/3 = 10/3. Empty lists give 0.
            var values = new List<double> { 2, 4, 0 };
            var times = new List<double> { 0, 1, 3 };
            Assert.Equal(Math.Sqrt(12), GlobalCalc.RMS_Calcul(values, times), 9);
            Assert.Equal(10.0 / 3, GlobalCalc.Average_Calcul(values, times), 9);
            Assert.Equal(0, GlobalCalc.RMS_Calcul(new List<double>(), new List<double>()));
        }

        [Fact]
        public void InterpolateFallsBackToTheMidpointOnCoincidentPoints()
        {
            Assert.Equal(15, GlobalCalc.Interpolate(1.5, 1, 2, 10, 20), 9);
            // With both x values equal the slope is undefined, so the midpoint of the two y
            // values, 15, is expected for any x.
            Assert.Equal(15, GlobalCalc.Interpolate(7, 1, 1, 10, 20), 9);
        }

        [Fact]
        public void QuadFormGivesBothRootsOrNaN()
        {
            // x² - 3x + 2 = 0 has the roots 1 and 2.
            Assert.Equal(2, GlobalCalc.quadForm(1, -3, 2, true), 9);
            // true gives the root with the plus sign, 2, and false the other root, 1. x² + 1 has a
            // negative discriminant and gives NaN.
            Assert.Equal(1, GlobalCalc.quadForm(1, -3, 2, false), 9);
            Assert.True(double.IsNaN(GlobalCalc.quadForm(1, 0, 1, true)));
        }

        [Fact]
        public void UnlistedMaterialsTakeTheDefaults()
        {
            // Iron is expected to share the density 7850. Custom is expected to give an emissivity
            // of 0.7 and a conductivity of 237.
            Assert.Equal(2720.0, GetMaterials.GetMaterialDensity(Materials.Aluminum));
            Assert.Equal(7850.0, GetMaterials.GetMaterialDensity(Materials.Iron));
            Assert.Equal(0.7, GetMaterials.GetMaterialTableEmissivity(Materials.Custom));
            Assert.Equal(237.0, GetMaterials.GetMaterialConductivity(Materials.Custom));
        }

        [Fact]
        public void UnitsConvertToTheChosenUnitAndBack()
        {
            // _longitudeType is static, so it is saved here and put back in finally for the other
            // tests.
            var saved = UnitsConverter._longitudeType;
            try
            {
                UnitsConverter._longitudeType = LongitudeTypes.Inch;
                // With inches chosen, 0.0254 m shows as 1 and an area converts by the square.
                // ConvertBackUnits goes from the shown unit back to SI.
                Assert.Equal(1.0, UnitsConverter.ConvertUnits(0.0254, UnitsTypes.Length), 9);
                Assert.Equal(0.0254, UnitsConverter.ConvertBackUnits(1.0, UnitsTypes.LongitudeSI), 12);
                Assert.Equal(1.0, UnitsConverter.ConvertUnits(0.0254 * 0.0254, UnitsTypes.Area), 9);
                Assert.Equal("in", UnitsConverter.GetUnitSymbol(UnitsTypes.Distance));
                // A motor speed of 2π rad/s, one turn a second, shows as 60, so it is given in
                // turns per minute.
                Assert.Equal(60.0, UnitsConverter.ConvertUnits(2 * Math.PI, UnitsTypes.MotorSpeed), 9);
            }
            finally
            {
                UnitsConverter._longitudeType = saved;
            }
        }

        [Fact]
        public void FormatFollowsTheMagnitude()
        {
            // The format depends on the value's size: 1234.56 gets no decimals, 1.23456 gets
            // three, and 0.000012 gets scientific notation. The invariant culture fixes the dot as
            // the separator.
            Assert.Equal("1235", string.Format(GlobalParams.ParameterFormatSelection(1234.56), 1234.56));
            Assert.Equal("1.235", 1.23456.ToString(GlobalParams.ParameterFormatSelectionReport(1.23456), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("1.2E-5", 0.000012.ToString(GlobalParams.ParameterFormatSelectionReport(0.000012), System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// A model with no change notices, whose DisplayName the view model is expected to pass on.
        /// </summary>
        private class Plain
        {
            [DisplayName("Length of it")]
            public double Length { get; set; } = 2.5;
        }

        [Fact]
        public void DynamicViewModelShowsAndWritesThePropertiesOfItsModel()
        {
            var model = new Plain();
            var viewModel = new DynamicViewModel(model);
            // The descriptor comes from the view model, yet a value set through it lands in the
            // model. The same descriptor also reads the model directly.
            PropertyDescriptor length = viewModel.GetProperties().Find("Length", false);
            Assert.Equal("Length of it", length.DisplayName);
            Assert.Equal(2.5, length.GetValue(viewModel));
            length.SetValue(viewModel, 4.0);
            Assert.Equal(4.0, model.Length);
            Assert.Equal(4.0, length.GetValue(model));
        }
    }
}
