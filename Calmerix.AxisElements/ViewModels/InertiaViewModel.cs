/*
 * Drives the dialog that works out a part's inertia. InertiaFormsData describes one form the
 * toolbox offers. InertiaViewModel holds the toolbox entries, the label texts and the visibility
 * switches that the view binds to. To edit an inertia, use the constructor that takes one: it
 * marks the inertia as inside the calculator and selects the entry for its current form. Choosing
 * another entry through SelectedForm writes that form back into the same Inertia object, and
 * hiding the block form filters it out of the list the view reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Calmerix.Helpers;

namespace Calmerix.AxisElements.ViewModels
{
    /// <summary>
    /// A form that the inertia calculator offers, with its picture.
    /// </summary>
    public class InertiaFormsData : NotificationObject
    {
        private bool _isSelected;

        /// <summary>
        /// The image, name and form are fixed after construction because their setters are private;
        /// only IsSelected changes later.
        /// </summary>
        public InertiaFormsData(Uri imageUri, string name, InertiaForms form)
        {
            ImageUri = imageUri;
            Name = name;
            Form = form;
        }

        public Uri ImageUri { get; private set; }

        public string Name { get; private set; }

        public InertiaForms Form { get; private set; }

        /// <summary>
        /// Raises the notification only when the value really changes, so assigning the same value
        /// again sends nothing.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(() => IsSelected);
                }
            }
        }
    }

    /// <summary>
    /// The inertia calculator: the form of the part, its sizes and material or its mass give its
    /// inertia. The labels carry the units of the settings; the editor that opens it hides the
    /// fields that do not apply to the part.
    /// </summary>
    public class InertiaViewModel : NotificationObject
    {
        /// <summary>
        /// All four start Visible; their setters raise the change event on every assignment, even
        /// when the value is the same.
        /// </summary>
        private Visibility _isExccentricVisible = Visibility.Visible;
        private Visibility _isExternalPerimeterVisible = Visibility.Visible;
        private Visibility _isInternalPerimeterVisible = Visibility.Visible;
        private Visibility _isInternalDiameterVisible = Visibility.Visible;
        private bool _isBlockVisible = true;
        /// <summary>
        /// The full entry list; ToolBoxElements may hand out a filtered copy, but the entries in it
        /// are the same objects.
        /// </summary>
        private List<InertiaFormsData> _toolBoxElements;

        /// <summary>
        /// One static pack URI into this assembly's Icons folder, used as the picture of both
        /// entries.
        /// </summary>
        private static readonly Uri Placeholder = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.Absolute);

        public InertiaViewModel()
        {
            // Unit symbols are read once here, and the label properties have no change
            // notification, so a unit switch after construction does not update the texts.
            string length = UnitsConverter.GetUnitSymbol(UnitsTypes.Length);
            Label1_Text = "Exterior diameter [" + length + "]:";
            Label2_Text = "Interior diameter [" + length + "]:";
            Label3_Text = "Thickness [" + length + "]:";
            Label4_Text = "Inertia [" + UnitsConverter.GetUnitSymbol(UnitsTypes.Inertia) + "]:";
            Label5_Text = "Volume [" + UnitsConverter.GetUnitSymbol(UnitsTypes.Volume) + "]:";
            Label6_Text = "Eccentricity [" + length + "]:";
            Label7_Text = "Exterior perimeter [" + length + "]:";
            Label8_Text = "Interior perimeter [" + length + "]:";
            Label_Material = "Material:";
            Label_Density = "Density [" + UnitsConverter.GetUnitSymbol(UnitsTypes.Density) + "]:";
            Label_Mass = "Mass [" + UnitsConverter.GetUnitSymbol(UnitsTypes.Mass) + "]:";
            // Only Cylinder and Block get an entry; Block is listed under the name "Cuboid".
            ToolBoxElements = new List<InertiaFormsData>
            {
                new InertiaFormsData(Placeholder, "Cylinder", InertiaForms.Cylinder),
                new InertiaFormsData(Placeholder, "Cuboid", InertiaForms.Block)
            };
        }

        /// <summary>
        /// Chaining to this() first builds ToolBoxElements before SelectedForm searches it. Inertia
        /// is assigned first, so the SelectedForm setter writes the form back to this object. If no
        /// entry matches inertia.Form, SelectedForm receives null, every entry is deselected and
        /// Inertia.Form stays as it was. A null argument throws at the IsInsideCalculator line.
        /// </summary>
        public InertiaViewModel(Inertia inertia)
            : this()
        {
            Inertia = inertia;
            inertia.IsInsideCalculator = true;
            SelectedForm = ToolBoxElements.FirstOrDefault(x => x.Form == inertia.Form);
        }

        /// <summary>
        /// The inertia being edited.
        /// </summary>
        public Inertia Inertia { get; private set; }

        /// <summary>
        /// Every value of the Materials enum, returned as a new Array on each read, for a list
        /// control to offer.
        /// </summary>
        public Array Materials
        {
            get { return Enum.GetValues(typeof(Materials)); }
        }

        /// <summary>
        /// The form chosen in the toolbox; it becomes the form of the inertia.
        /// </summary>
        public InertiaFormsData SelectedForm
        {
            // Searches the list that ToolBoxElements returns, so while the block is hidden a
            // selected Block entry is not found and this yields null.
            get { return ToolBoxElements.FirstOrDefault(x => x.IsSelected); }
            set
            {
                // Makes the selection exclusive: each listed entry is selected only if it is the
                // value, so null clears them all.
                foreach (InertiaFormsData form in ToolBoxElements)
                    form.IsSelected = form == value;
                // With the parameterless constructor Inertia is null, and only the selection
                // changes.
                if (value != null && Inertia != null)
                    Inertia.Form = value.Form;
                RaisePropertyChanged(() => SelectedForm);
            }
        }

        public string Label1_Text { get; set; }
        public string Label2_Text { get; set; }
        public string Label3_Text { get; set; }
        public string Label4_Text { get; set; }
        public string Label5_Text { get; set; }
        public string Label6_Text { get; set; }
        public string Label7_Text { get; set; }
        public string Label8_Text { get; set; }
        public string Label_Material { get; set; }
        public string Label_Density { get; set; }
        public string Label_Mass { get; set; }

        public List<InertiaFormsData> ToolBoxElements
        {
            // While the block is hidden, each read builds a new list without the Block entry; with
            // the two default entries this returns just Cylinder.
            get { return _isBlockVisible ? _toolBoxElements : _toolBoxElements.Where(x => x.Form != InertiaForms.Block).ToList(); }
            set
            {
                _toolBoxElements = value;
                RaisePropertyChanged(() => ToolBoxElements);
            }
        }

        public Visibility IsExccentricVisible
        {
            get { return _isExccentricVisible; }
            set { _isExccentricVisible = value; RaisePropertyChanged(() => IsExccentricVisible); }
        }

        public Visibility IsExternalPerimeterVisible
        {
            get { return _isExternalPerimeterVisible; }
            set { _isExternalPerimeterVisible = value; RaisePropertyChanged(() => IsExternalPerimeterVisible); }
        }

        public Visibility IsInternalPerimeterVisible
        {
            get { return _isInternalPerimeterVisible; }
            set { _isInternalPerimeterVisible = value; RaisePropertyChanged(() => IsInternalPerimeterVisible); }
        }

        public Visibility IsInternalDiameterVisible
        {
            get { return _isInternalDiameterVisible; }
            set { _isInternalDiameterVisible = value; RaisePropertyChanged(() => IsInternalDiameterVisible); }
        }

        /// <summary>
        /// Whether the block form is offered.
        /// </summary>
        public bool IsBlockVisible
        {
            get { return _isBlockVisible; }
            set
            {
                // ToolBoxElements is announced too because its getter depends on this flag; both
                // events fire even when the value did not change.
                _isBlockVisible = value;
                RaisePropertyChanged(() => IsBlockVisible);
                RaisePropertyChanged(() => ToolBoxElements);
            }
        }
    }
}
