/*
 * Fills an InertiaViewModel with fixed sample data so the view has content at design time: a
 * two-entry toolbox of shapes and the label texts of the input and result fields. Each measured
 * label ends with the unit symbol that Helpers.UnitsConverter returns for that quantity type, so
 * the labels follow whatever units the converter reports.
 */
using System.Collections.Generic;

namespace Calmerix.AxisElements.ViewModels
{
    /// <summary>
    /// View model to work in design time.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "It is instantiated using a XAML which the compiler does not detect")]
    public class DesignTimeInertiaViewModel : InertiaViewModel
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        public DesignTimeInertiaViewModel()
        {
            // The list must exist before the Add calls below, which fill it in display order:
            // cylinder first, then cuboid.
            this.ToolBoxElements = new List<InertiaFormsData>();

            InertiaFormsData data_item;
            data_item = new InertiaFormsData(new System.Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Cylinder2.bmp", System.UriKind.Absolute), "Cylinder", InertiaForms.Cylinder);
            // Only the cylinder entry is marked selected, so the designer shows the cylinder form
            // as the active one.
            data_item.IsSelected = true;
            this.ToolBoxElements.Add(data_item);
            // The "Cuboid" entry maps to InertiaForms.Block, and its IsSelected flag is left
            // unset.
            this.ToolBoxElements.Add(new InertiaFormsData(new System.Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Cuboid2.bmp", System.UriKind.Absolute), "Cuboid", InertiaForms.Block));

            this.Label1_Text = "Diametre Exterior " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Length) + ":";
            this.Label2_Text = "Diametre Interior " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Length) + ":";
            this.Label3_Text = "Gruix " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Length) + ":";
            this.Label4_Text = "Inertia: " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Density_Volumetric_weight) + ":";
            // The volume label reuses the length symbol and appends "^3"; for example, a length
            // symbol of m gives "Volume m^3:".
            this.Label5_Text = "Volume " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Length) + "^3:";
            this.Label6_Text = "Eccentricity " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Length) + ":";
            this.Label7_Text = "Perimetre Exterior " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Length) + ":";
            this.Label8_Text = "Perimetre Interior " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Length) + ":";
            // The material label has no unit, so no symbol is appended.
            this.Label_Material = "Material :";
            this.Label_Density = "Density " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Density) + ":";
            this.Label_Mass = "Mass " + Helpers.UnitsConverter.GetUnitSymbol(Helpers.UnitsTypes.Mass) + ":";

        }

    }
}
