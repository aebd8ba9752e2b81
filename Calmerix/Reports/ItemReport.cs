/*
 * Turns one mechanical element into a list of label/value rows for the report, plus an image key
 * and its inertia and Kp formula strings. The constructor walks the property descriptors that
 * DynamicViewModel exposes for the element. Nested ReductRatio, inertia and heat-sink table
 * objects are opened through a second DynamicViewModel, and only chosen members of them become
 * rows. Other browsable properties are copied as their display name and ToString value. Afterwards
 * the element's type selects the image key, and the formula strings are stored on the first row;
 * PropertyReport is the row type.
 */
using System.Collections.Generic;
using System.Linq;
using Calmerix;
using Calmerix.AxisElements;
using Calmerix.Helpers;
using System.ComponentModel;
using Calmerix.AxisElements.Properties;
using Properties = Calmerix.AxisElements.Properties;

namespace Calmerix.Reports
{
    /// <summary>
    /// AxisReport creates one of these per reported element and passes in its position number.
    /// </summary>
    public class ItemReport : NotificationObject
    {
        #region Component

        private ElementsBase _item;

        #endregion

        #region Constructors
        /// <summary>
        /// itemNumber is stored as given, and rows follow the order in which GetProperties returns
        /// the descriptors.
        /// </summary>
        public ItemReport(ElementsBase item, int itemNumber)
        {
            _item = item;
            ItemNumber = itemNumber;
            double value;
            string valueString;
            string valueStringFormat;
            // heatSink makes sure only the first TableHeatSink property of a linear motor gets the
            // detailed rows; any later one falls through to the plain row.
            bool heatSink = false;
            bool heatSinkIsUsed;
            DynamicViewModel viewModel = new DynamicViewModel(_item);
            PropertyDescriptorCollection properties = viewModel.GetProperties();
            PropertiesReport = new List<PropertyReport>();
            foreach (PropertyDescriptor property in properties)
            {
                // A reduction ratio becomes a single row: the outer property's display name with
                // the nested Ratio value, formatted by ParameterFormatSelectionReport.
                if (property.PropertyType == typeof(ReductRatio))
                {
                    object propertyObject = property.GetValue(viewModel);
                    DynamicViewModel viewModel2 = new DynamicViewModel(propertyObject);
                    PropertyDescriptorCollection properties2 = viewModel2.GetProperties();
                    foreach (PropertyDescriptor property2 in properties2)
                    {
                        if (property2.Name == "Ratio")
                        {
                            // Values round-trip through ToString and TryParse with the current
                            // culture, and a value that does not parse adds no row.
                            bool success = double.TryParse(property2.GetValue(propertyObject).ToString(), out value);
                            if (success)
                            {
                                string label = property.DisplayName;
                                valueStringFormat = GlobalParams.ParameterFormatSelectionReport(value);
                                string text = value.ToString(valueStringFormat);
                                PropertiesReport.Add(new PropertyReport(label, text));
                            }
                        }
                    }
                }
                else if (property.PropertyType == typeof(Inertia) || property.PropertyType == typeof(ProxyInertia))
                {
                    // Inertia and ProxyInertia objects give up to three rows. First comes the
                    // total inertia in display inertia units under the outer label, then indented
                    // exterior diameter and mass sub-rows labelled with their unit symbols.
                    object propertyObject = property.GetValue(viewModel);
                    DynamicViewModel viewModel2 = new DynamicViewModel(propertyObject);
                    PropertyDescriptorCollection properties2 = viewModel2.GetProperties();
                    foreach (PropertyDescriptor property2 in properties2)
                    {
                        if (property2.Name == "TotalInertia")
                        {
                            bool success = double.TryParse(property2.GetValue(propertyObject).ToString(), out value);
                            // The unit conversion runs before the success check; when parsing
                            // fails, value is 0 and the result is discarded because no row is
                            // added.
                            value = UnitsConverter.ConvertUnits(value, UnitsTypes.Inertia);
                            if (success)
                            {
                                string label = property.DisplayName;
                                valueStringFormat = GlobalParams.ParameterFormatSelectionReport(value);
                                string text = value.ToString(valueStringFormat);
                                PropertiesReport.Add(new PropertyReport(label, text));
                            }
                        }
                        else if (property2.Name == "ExternalDiameter")
                        {
                            bool success = double.TryParse(property2.GetValue(propertyObject).ToString(), out value);
                            value = UnitsConverter.ConvertUnits(value, UnitsTypes.Length);
                            if (success)
                            {
                                // The label takes the form " -<Exterior_Diameter text> <length
                                // symbol>:", and the leading dash marks it as a sub-row of the
                                // inertia entry.
                                string label = " -" + Properties.AxisElements.Exterior_Diameter + " " + UnitsConverter.GetUnitSymbol(UnitsTypes.Length) + ":";
                                valueStringFormat = GlobalParams.ParameterFormatSelectionReport(value);
                                string text = value.ToString(valueStringFormat);
                                PropertiesReport.Add(new PropertyReport(label, text));
                            }
                        }
                        else if (property2.Name == "Mass")
                        {
                            bool success = double.TryParse(property2.GetValue(propertyObject).ToString(), out value);
                            value = UnitsConverter.ConvertUnits(value, UnitsTypes.Mass);
                            if (success)
                            {
                                // Built like the diameter label, using the PinionMass text and the
                                // mass unit symbol.
                                string label = " -" + Properties.AxisElements.PinionMass + " " + UnitsConverter.GetUnitSymbol(UnitsTypes.Mass) + ":";
                                valueStringFormat = GlobalParams.ParameterFormatSelectionReport(value);
                                string text = value.ToString(valueStringFormat);
                                PropertiesReport.Add(new PropertyReport(label, text));
                            }
                        }
                    }
                }
                else if (property.PropertyType == typeof(TableHeatSink))
                {
                    // The detailed rows are built only for the exact types LinearMotor and
                    // LinearThirdParty; other elements, and any later TableHeatSink property, fall
                    // through to the plain row below.
                    if (!heatSink)
                    {
                        if (_item.GetType() == typeof(LinearMotor) || _item.GetType() == typeof(LinearThirdParty))
                        {
                            heatSink = true;
                            object tableObject = property.GetValue(viewModel);
                            DynamicViewModel viewModel2 = new DynamicViewModel(tableObject);
                            PropertyDescriptorCollection properties2 = viewModel2.GetProperties();
                            // The table type must expose a member named exactly IsHeatSinkUsed,
                            // because the lookup passes ignoreCase false.
                            PropertyDescriptor propIsHeatSinkUsed = properties2.Find("IsHeatSinkUsed", false);
                            bool success = bool.TryParse(propIsHeatSinkUsed.GetValue(tableObject).ToString(), out heatSinkIsUsed);
                            valueString = propIsHeatSinkUsed.DisplayName;
                            valueStringFormat = heatSinkIsUsed.ToString();
                            // The used/unused row is added before the parse result is checked. On
                            // failure heatSinkIsUsed is false, so the row reads False and the
                            // continue below skips the table's other members.
                            PropertiesReport.Add(new PropertyReport(valueString, valueStringFormat));
                            if (!success)
                            {
                                continue;
                            }
                            foreach (PropertyDescriptor property2 in properties2)
                            {
                                // Width, length, height and mass rows appear only when the heat
                                // sink is used, and their values are not unit-converted, unlike
                                // the inertia rows.
                                if (property2.Name == "WideTable" || property2.Name == "LengthTable" || property2.Name == "HeightTable" || property2.Name == "MassTable")
                                {
                                    if (heatSinkIsUsed)
                                    {
                                        bool success2 = double.TryParse(property2.GetValue(tableObject).ToString(), out value);
                                        if (success2)
                                        {
                                            valueString = " -" + property2.DisplayName;
                                            valueStringFormat = GlobalParams.ParameterFormatSelectionReport(value);
                                            valueStringFormat = value.ToString(valueStringFormat);
                                            PropertiesReport.Add(new PropertyReport(valueString, valueStringFormat));
                                        }
                                    }
                                }
                                // The final temperature row is shown for LinearMotor whether or
                                // not the heat sink is used, and never for LinearThirdParty.
                                if (property2.Name == "FinalTemp" && _item.GetType() == typeof(LinearMotor))
                                {
                                    bool success2 = double.TryParse(property2.GetValue(tableObject).ToString(), out value);
                                    if (success2)
                                    {
                                        valueString = " -" + property2.DisplayName;
                                        valueStringFormat = GlobalParams.ParameterFormatSelectionReport(value);
                                        valueStringFormat = value.ToString(valueStringFormat);
                                        PropertiesReport.Add(new PropertyReport(valueString, valueStringFormat));
                                    }
                                }
                            }
                            // Skips the plain row at the end of this branch, so the handled table
                            // object is not listed again by its ToString.
                            continue;
                        }
                    }
                    // Plain rows read the value from _item itself rather than from viewModel, and
                    // properties marked non-browsable are left out.
                    if (property.IsBrowsable)
                    {
                        PropertiesReport.Add(new PropertyReport(property.DisplayName, property.GetValue(_item).ToString()));
                    }
                }
                else
                {
                    if (property.IsBrowsable)
                    {
                        PropertiesReport.Add(new PropertyReport(property.DisplayName, property.GetValue(_item).ToString()));
                    }
                }
            }

            // Mechanical elements match their own type or any subclass, and the first matching
            // branch wins; the motor types match only exactly. Any other type gets "unknown".
            if (_item.GetType() == typeof(RackPinion) || _item.GetType().IsSubclassOf(typeof(RackPinion)))
            {
                ElementImage = "RackPinion";
            }
            else if (_item.GetType() == typeof(ReductionGear) || _item.GetType().IsSubclassOf(typeof(ReductionGear)))
            {
                ElementImage = "Reduction_Gear";
            }
            else if (_item.GetType() == typeof(Gear) || _item.GetType().IsSubclassOf(typeof(Gear)))
            {
                ElementImage = "Tooth_Gear";
            }
            else if (_item.GetType() == typeof(BeltTransmission) || _item.GetType().IsSubclassOf(typeof(BeltTransmission)))
            {
                ElementImage = "Belt";
            }
            else if (_item.GetType() == typeof(CylinderLoad) || _item.GetType().IsSubclassOf(typeof(CylinderLoad)))
            {
                ElementImage = "Cylinder_Load";
            }
            else if (_item.GetType() == typeof(Excentric) || _item.GetType().IsSubclassOf(typeof(Excentric)))
            {
                ElementImage = "Excentric";
            }
            else if (_item.GetType() == typeof(RotationalBlock) || _item.GetType().IsSubclassOf(typeof(RotationalBlock)))
            {
                ElementImage = "Rotational_Block";
            }
            else if (_item.GetType() == typeof(Ballscrew) || _item.GetType().IsSubclassOf(typeof(Ballscrew)))
            {
                ElementImage = "Ballscrew";
            }
            else if (_item.GetType() == typeof(NutRotating) || _item.GetType().IsSubclassOf(typeof(NutRotating)))
            {
                ElementImage = "NutRotating";
            }
            else if (_item.GetType() == typeof(BeltConveyor) || _item.GetType().IsSubclassOf(typeof(BeltConveyor)))
            {
                ElementImage = "BeltConveyor";
            }
            else if (_item.GetType() == typeof(RollFeed) || _item.GetType().IsSubclassOf(typeof(RollFeed)))
            {
                ElementImage = "RollFeed";
            }
            else if (_item.GetType() == typeof(Suspension) || _item.GetType().IsSubclassOf(typeof(Suspension)))
            {
                ElementImage = "Suspension";
            }
            else if (_item.GetType() == typeof(PinionRack) || _item.GetType().IsSubclassOf(typeof(PinionRack)))
            {
                ElementImage = "PinionRack";
            }
            else if (_item.GetType() == typeof(PinionRackMovingPinion) || _item.GetType().IsSubclassOf(typeof(PinionRackMovingPinion)))
            {
                ElementImage = "PinionRackMovinPinion";
            }
            else if (_item.GetType() == typeof(WinderUnwinder) || _item.GetType().IsSubclassOf(typeof(WinderUnwinder)))
            {
                ElementImage = "WinderUnwinder";
            }
            else if (_item.GetType() == typeof(Crank) || _item.GetType().IsSubclassOf(typeof(Crank)))
            {
                ElementImage = "Crank";
            }
            else if (_item.GetType() == typeof(LinearMass) || _item.GetType().IsSubclassOf(typeof(LinearMass)))
            {
                ElementImage = "LinearMass";
            }
            else if (_item.GetType() == typeof(Balancer) || _item.GetType().IsSubclassOf(typeof(Balancer)))
            {
                ElementImage = "Balancer";
            }
            else if (_item.GetType() == typeof(Carriatge) || _item.GetType().IsSubclassOf(typeof(Carriatge)))
            {
                ElementImage = "Carriatge";
            }
            else if (_item.GetType() == typeof(Lever) || _item.GetType().IsSubclassOf(typeof(Lever)))
            {
                ElementImage = "Lever";
            }
            else if (_item.GetType() == typeof(Splitter) || _item.GetType().IsSubclassOf(typeof(Splitter)))
            {
                ElementImage = "Splitter";
            }
            else if (_item.GetType() == typeof(LinearMotor))
            {
                ElementImage = "LinearMotor";
            }
            else if (_item.GetType() == typeof(RotaryMotor))
            {
                ElementImage = "Motor";
            }

            else if (_item.GetType() == typeof(RotaryThirdParty))
            {
                ElementImage = "ThirdPartyRotaryMotor";
            }
            else if (_item.GetType() == typeof(LinearThirdParty))
            {
                ElementImage = "ThirdPartyLinearMotor";
            }
            else
            {
                ElementImage = "unknown";
            }

            // The formula strings live only on the first row, so the element must have produced at
            // least one row, since First() throws on an empty list.
            PropertiesReport.First().ElementFormulaeOfKp = _item.getFormulaeOfKp();
            PropertiesReport.First().ElementFormulaeOfJ1 = _item.getFormulaeOfJ();
            PropertiesReport.First().ElementFormulaeOfJ2 = _item.getFormulaeOfJSecundary();
            // Example: a J formula "m*r^2" with no secondary gives "J = m*r^2". With a secondary
            // "x", the fields become "J1 = m*r^2" and "J2 = x". An empty formula leaves its field
            // empty.
            if(PropertiesReport.First().ElementFormulaeOfJ1 != "")
            {
                PropertiesReport.First().ElementFormulaeOfJ1 = "J = " + _item.getFormulaeOfJ();
            }
            if (PropertiesReport.First().ElementFormulaeOfJ2 != "")
            {
                PropertiesReport.First().ElementFormulaeOfJ1 = "J1 = " + _item.getFormulaeOfJ();
                PropertiesReport.First().ElementFormulaeOfJ2 = "J2 = " + _item.getFormulaeOfJSecundary();
            }
        }

        /* PROPERTIES */
        public string Name
        {
            get
            {
                return _item.Name;
            }
        }

        /// <summary>
        /// The element's 1-based position among the axis's reported elements, as passed in by the
        /// caller.
        /// </summary>
        public int ItemNumber
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor replaces this with a fresh list and fills it; the public setter lets
        /// callers swap the whole list.
        /// </summary>
        public List<PropertyReport> PropertiesReport { get; set; }

        public string MecElementLabel
        {
            get
            {
                return Strings.Rep_MecElements;
            }
        }

        /// <summary>
        /// The constructor chooses this key by element type, and setting it notifies bindings.
        /// </summary>
        private string _elementImage;
        public string ElementImage
        {
            get
            {
                return _elementImage;
            }
            set
            {
                _elementImage = value;
                RaisePropertyChanged(() => ElementImage);
            }
        }
        #endregion
    }

    /// <summary>
    /// One label/value row. The three formula properties are filled only on an element's first row
    /// and stay null on all others.
    /// </summary>
    public class PropertyReport
    {
        public PropertyReport(string propertyName, string value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        public string ElementFormulaeOfKp { get; set; }
        public string ElementFormulaeOfJ1 { get; set; }
        public string ElementFormulaeOfJ2 { get; set; }
        public string PropertyName { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Localized column headings, the same for every row.
        /// </summary>
        public string PropertyLabel
        {
            get
            {
                return Strings.Rep_Property;
            }
        }
        public string ValueLabel
        {
            get
            {
                return Strings.Rep_Value;
            }
        }
    }

}
