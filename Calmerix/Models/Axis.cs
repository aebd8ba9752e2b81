/*
 * Models one axis of a motion diagram. It holds the elements placed on it (Items), the chosen
 * motor and drive, the collections kept for motor filtering, and a Status that Validate_Axis
 * recomputes. AddElement, RemoveElement, ConnectElements and DisConnectElements apply placement
 * and connection rules, returning an AxisErrors code, and call Validate_Axis after each accepted
 * change. Adding a Carriatge with a role on top creates a child Axis in Others_Axis, and the
 * child's stored Status feeds the parent's validation. After deserialization, OnSerializedMethod
 * re-subscribes the PropertyChanged handlers of connectors and of each element's inertia
 * sub-objects.
 */
using DiagramDesigner.Models;
using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
namespace Calmerix.Models
{
    /// <summary>
    /// Marked for serialization; OnSerializedMethod below runs once deserialization of an instance
    /// completes.
    /// </summary>
    [Serializable]
    public class Axis : DiagramDesignerItemBase, IAxis
    {
        #region Fields

        private string _name;
        private string _title;
        private string _nameTree;
        /// <summary>
        /// An empty string means no power supply is linked. NameTree and Validate_Axis both test
        /// against "".
        /// </summary>
        private string _pSupplyLinkedName;
        /// <summary>
        /// Set only through the Status property, by Validate_Axis or by CopyTo; it starts as
        /// Axis_Empty to match an empty Items.
        /// </summary>
        private AxisStatus _status;
        private Calmerix.DataBase.databaseMotorCommon _selectedMotor;
        private Calmerix.DataBase.databaseDriveModel _selectedDrive;
        private double _mass;
        private Uri _imageUri;
        /// <summary>
        /// Created at declaration, not in the constructor, so CopyTo can Clear and Add on any
        /// instance.
        /// </summary>
        private ObservableCollection<Calmerix.DataBase.databaseAccessory> _axisAccessories = new ObservableCollection<Calmerix.DataBase.databaseAccessory>();
        private Bitmap _imageBitmap;
        /// <summary>
        /// Not set by the constructor; the Others_Axis getter creates it on first read. Each entry
        /// is the sub-axis created for one carriage by AddElement.
        /// </summary>
        private ObservableCollection<Axis> _others_Axis;
        private AxisRole _role;
        public string _maxSpeedLabel;
        public string _maxTorqueLabel, _rmsTorqueLabel, _inertiaLabel, _energyLabel, _powerLabel;

        public double _maxSpeedOut;
        public double _maxTorqueOut, _rmsTorqueOut, _inertiaOut, _energyOut, _powerOut;
        public double _maxTorqueIn, _rmsTorqueIn, _inertiaIn, _energyIn, _powerIn;

        public string _maxSpeedRatio;
        public string _maxTorqueRatio, _rmsTorqueRatio, _inertiaRatio, _energyRatio, _powerRatio;

        //calculation summary
        public string _serialNumber;
        public string _minimumResistorLabel;
        public string _averagePowerLabel;
        public string _minimumResistorResultLabel;
        public double _calcRRAveragePower;


        #endregion

        #region Constructors
        /// <summary>
        /// Assigns _name directly, so the default name skips the rule check and name registry that
        /// the Name setter applies. The Persist collections are created empty here because CopyTo
        /// clears and refills them instead of replacing them.
        /// </summary>
        public Axis(string name = "DefaultAxis")
        {
            _name = name;
            _nameTree = name;
            _pSupplyLinkedName = "";
            _status = AxisStatus.Axis_Empty;
            _mass = 0.0;
            Items = new ObservableCollection<DiagramDesignerElementsBase>();
            // Set through the property, so PropertyChanged is raised during construction. The pack
            // URI points to an icon resource in the AxisElements assembly.
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/ServoSystem.bmp", UriKind.RelativeOrAbsolute);

            itemHeight = 110;
            itemWidth = 110;
            _role = AxisRole.Single_Axis;
            PersistFilterMotorVoltages = new ObservableCollection<databaseRatedVoltage>();
            PersistFilterMotorFamilies = new ObservableCollection<databaseMotorFamily>();
            PersistFilterMotorRotations = new ObservableCollection<databaseRatedRotation>();
            PersistFilterMotorBrakes = new ObservableCollection<databaseBrake>();
            PersistSafetyMargin = 20;
            PersistDriveSupplyVoltage = 400;
        }


        #endregion

        /// <summary>
        /// Starts true and is only read and written through IsFisrtTimeLite; nothing else in this
        /// class uses it.
        /// </summary>
        private bool _isFirstTimeLite = true;
        [Browsable(false)]
        public bool IsFisrtTimeLite
        {
            set { _isFirstTimeLite = value; }
            get { return _isFirstTimeLite; }
        }

        #region Properties
        /// <summary>
        /// Besides identifying the axis, it seeds the Ids of sub-axes that AddElement creates.
        /// </summary>
        [ReadOnly(true)]
        public int Id { set; get; }
        /// <summary>
        /// A new name is stored only if XMLValuesRules.IsName accepts it and ListItemsNames.Record
        /// returns false. A true result from Record is treated as a duplicate, and the old name is
        /// kept. An accepted name is cut to 60 characters, so a 75-character name keeps its first
        /// 60.
        /// </summary>
        public string Name
        {
            set
            {
                if (_name != value)
                {
                    if (XMLValuesRules.IsName(value))
                    {
                        if (ListItemsNames.Record(value, _name))
                        {
                            // Register and Unregister bracket the Show call so the OK caption set
                            // here applies to this warning box.
                            System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                            System.Windows.Forms.MessageBoxManager.Register();

                            System.Windows.Forms.MessageBox.Show(Strings.RuleDuplicity, Strings.RuleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            System.Windows.Forms.MessageBoxManager.Unregister();
                        }
                        else
                            _name = value.Substring(0, Math.Min(60, value.Length));
                    }
                    else
                    {
                        System.Windows.Forms.MessageBoxManager.OK = Strings.PE_OK;
                        System.Windows.Forms.MessageBoxManager.Register();

                        System.Windows.Forms.MessageBox.Show(Strings.RuleName, Strings.RuleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        System.Windows.Forms.MessageBoxManager.Unregister();
                    }

                    // This runs even when the name was rejected. NameTree is rebuilt and
                    // PropertyChanged raised, so bound views refresh and show the unchanged name
                    // again. Example: Name "Axis1" linked to "PS1" gives NameTree "Axis1 (PS1)".
                    NameTree = _pSupplyLinkedName == "" ? _name : _name + " (" + _pSupplyLinkedName + ")";
                    RaisePropertyChanged(() => Name);
                }

            }
            get { return _name; }


        }

        [Browsable(false)]
        public string NameTree
        {
            set
            {
                if (_nameTree != value)
                {
                    _nameTree = value;
                    RaisePropertyChanged(() => NameTree);
                }

            }
            get { return _nameTree; }
        }
        [Browsable(false)]
        public string PSupplyLinkedName
        {
            // A change rebuilds NameTree the same way the Name setter does. It then revalidates,
            // because Validate_Axis checks whether this link is empty for some motors.
            set
            {
                if (_pSupplyLinkedName != value)
                {
                    _pSupplyLinkedName = value;
                    NameTree = _pSupplyLinkedName == "" ? _name : _name + " (" + _pSupplyLinkedName + ")";
                    RaisePropertyChanged(() => PSupplyLinkedName);
                    Validate_Axis();
                }

            }
            get { return _pSupplyLinkedName; }
        }


        [Browsable(false)]
        public string Title
        {
            set
            {
                if (_title != value)
                {
                    _title = value;
                    RaisePropertyChanged(() => Title);
                }

            }
            get { return _title; }
        }

        /// <summary>
        /// Hidden from editing in the property grid. Validate_Axis is meant to set it, though
        /// CopyTo also assigns it directly.
        /// </summary>
        [ReadOnly(true)]
        [Editor(typeof(StatusEditor), typeof(StatusEditor))]
        public AxisStatus Status
        {
            // Validate_Axis first sets Axis_Ok and then the final value, so one validation can
            // raise PropertyChanged twice.
            set
            {
                if (_status != value)
                {
                    _status = value;
                    RaisePropertyChanged(() => Status);
                }

            }
            get { return _status; }
        }

        [Browsable(false)]
        public databaseMotorCommon SelectedMotor
        {
            // Any change to the chosen motor revalidates the axis, since Validate_Axis reports
            // Axis_No_Motor_Selected while this is null.
            set
            {
                if (_selectedMotor != value)
                {
                    _selectedMotor = value;
                    RaisePropertyChanged(() => SelectedMotor);
                    Validate_Axis();

                }

            }
            get { return _selectedMotor; }
        }

        [Browsable(false)]
        public DataBase.databaseDriveModel SelectedDrive
        {
            // Any change to the chosen drive revalidates the axis, since Validate_Axis reports
            // Axis_No_Drive_Selected while this is null.
            set
            {
                if (_selectedDrive != value)
                {
                    _selectedDrive = value;
                    RaisePropertyChanged(() => SelectedDrive);
                    Validate_Axis();

                }

            }
            get { return _selectedDrive; }
        }

        /// <summary>
        /// The four Persist collections and the two Persist numbers are stored with the axis and
        /// copied item by item in CopyTo. The constructor sets the margin to 20 and the supply
        /// voltage to 400.
        /// </summary>
        [Browsable(false)]
        public ObservableCollection<Calmerix.DataBase.databaseMotorFamily> PersistFilterMotorFamilies { get; set; }
        [Browsable(false)]
        public ObservableCollection<Calmerix.DataBase.databaseRatedVoltage> PersistFilterMotorVoltages { get; set; }
        [Browsable(false)]
        public ObservableCollection<Calmerix.DataBase.databaseRatedRotation> PersistFilterMotorRotations { get; set; }
        [Browsable(false)]
        public ObservableCollection<Calmerix.DataBase.databaseBrake> PersistFilterMotorBrakes { get; set; }
        [Browsable(false)]
        public Double PersistSafetyMargin { get; set; }
        [Browsable(false)]
        public Double PersistDriveSupplyVoltage { get; set; }

        [Browsable(false)]
        public ObservableCollection<Calmerix.DataBase.databaseAccessory> AxisAccessories
        {
            set
            {
                // Compares references, so assigning a collection with the same contents but a
                // different instance still raises PropertyChanged.
                if (_axisAccessories != value)
                {
                    _axisAccessories = value;
                    RaisePropertyChanged(() => AxisAccessories);
                }

            }
            get { return _axisAccessories; }
        }

        [Units(UnitsTypes.MomentOfInertia, UnitsActions.Save)]
        [Browsable(false)]
        public Double Mass
        {
            // Zero or negative input is stored as 0. Example: setting -5 when _mass is 0 stores 0
            // but still raises PropertyChanged, because -5 differs from 0.
            set
            {
                if (_mass != value)
                {
                    if (value <= 0.0)
                        _mass = 0.0;
                    else
                        _mass = value;
                    RaisePropertyChanged(() => Mass);
                }
            }
            get { return _mass; }
        }

        /// <summary>
        /// Holds both mechanical elements and connectors; OnSerializedMethod picks out
        /// ConnectorModel entries with OfType. The setter is private, so callers change the
        /// contents rather than the instance.
        /// </summary>
        [Browsable(false)]
        public ObservableCollection<DiagramDesignerElementsBase> Items { get; private set; }

        [Browsable(false)]
        public ObservableCollection<Axis> Others_Axis
        {
            // Creates the collection on first read, so callers never receive null.
            get
            {
                if (_others_Axis == null)
                    _others_Axis = new ObservableCollection<Axis>();
                return _others_Axis;
            }
        }

        [Editor(typeof(UriChooserEditor), typeof(UriChooserEditor))]
        public Uri ImageUri
        {
            set
            {
                if (_imageUri != value)
                {
                    _imageUri = value;
                    RaisePropertyChanged(() => ImageUri);
                }

            }
            get { return _imageUri; }
        }
        [Browsable(false)]
        public Bitmap ImageBitmapAux
        {
            set
            {
                if (_imageBitmap != value)
                {
                    _imageBitmap = value;
                    RaisePropertyChanged(() => ImageBitmapAux);
                }

            }
            get { return _imageBitmap; }
        }

        [Browsable(false)]
        public AxisRole Role
        {
            set
            {
                if (_role != value)
                {
                    _role = value;
                    RaisePropertyChanged(() => Role);
                }

            }
            get { return _role; }
        }
        [Browsable(false)]
        public String PictureRenderedPath { set; get; }


        #endregion

        #region Public Methods

        /// <summary>
        /// Checks run in order, and the first rule that fails returns its code without adding the
        /// element. A motor is any item whose class derives directly from Motor, the same test
        /// Validate_Axis uses. Profile and Carriatge are matched by exact type, so subclasses of
        /// them are not limited to one.
        /// </summary>
        public AxisErrors AddElement(ElementsBase element)
        {
            // A MechanicalCam is refused while any Profile on the axis has more than two
            // instructions (see findProfileWithMuchInstructions).
            if(element is MechanicalCam && findProfileWithMuchInstructions())
            {
                return AxisErrors.ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_WITH_MUCH_INSTRUCTIONS;
            }
            // A rack and pinion cannot share an axis with a moving-pinion rack, whichever comes first.
            if (element is RackPinion)
                if (Items.Where(x => x is PinionRackMovingPinion).Count() > 0)
                    return AxisErrors.ELEMENT_CAN_NOT_BE_CONNECTED_WITH_MOVING_PINION_IN_AXIS;
            if (element is PinionRackMovingPinion)
                if (Items.Where(x => x is RackPinion).Count() > 0)
                    return AxisErrors.ELEMENT_CAN_NOT_BE_CONNECTED_WITH_MOVING_PINION_IN_AXIS;
            if (element.GetType().BaseType == typeof(Motor))
                if (Items.Where(c => c.GetType().BaseType == typeof(Motor)).Count() != 0)
                    return AxisErrors.MORE_THAN_ONE_MOTOR;
            if (element.GetType() == typeof(Profile))
                if (Items.Where(c => c.GetType() == typeof(Profile)).Count() != 0)
                    return AxisErrors.MORE_THAN_ONE_PROFILE;
            if (element.GetType() == typeof(Carriatge))
                if (Items.Where(c => c.GetType() == typeof(Carriatge)).Count() != 0)
                    return AxisErrors.MORE_THAN_ONE_CARRIATGE;
            // The carriage takes this axis's Role, and UpdateGroupAxesRole then fixes its Role and
            // RoleOnTop. Example: on a Single_Axis axis the carriage becomes X_Axis with RoleOnTop
            // Y_Axis, this axis becomes X_Axis, and a Y_Axis sub-axis is created.
            if (element.GetType() == typeof(Carriatge))
            {
                (element as Carriatge).Role = Role;
                UpdateGroupAxesRole(element as Carriatge);
                if ((element as Carriatge).RoleOnTop != AxisRole.Unavailable)
                {
                    Role = (element as Carriatge).Role;
                    // The first sub-axis gets Id + 50 and each later one gets the last sub-axis's
                    // Id + 1. Example: an axis with Id 4 gets sub-axes 54, then 55.
                    var axisId = Others_Axis.Count == 0 ? Id + 50 : Others_Axis.Last().Id + 1;
                    // The sub-axis takes its role from the carriage's RoleOnTop. It is named after
                    // that role plus its Id, for example "Z_Axis54".
                    Axis otheraxis = new Axis()
                    {
                        Name = (element as Carriatge).RoleOnTop.ToString() + axisId.ToString(),
                        Id = axisId,
                        _role = (element as Carriatge).RoleOnTop

                    };
                    (element as Carriatge).OtherAxis = otheraxis;
                    // After this the method falls through to Items.Add, so the carriage is placed
                    // on this axis and linked to its sub-axis.
                    Others_Axis.Add(otheraxis);
                }else
                {
                    // When no role is available on top, this branch returns before Items.Add, so
                    // the carriage is not placed on this axis.
                    Validate_Axis();
                    return AxisErrors.ERROR_AXIS_OK;
                }
            }

            Items.Add(element);

            Validate_Axis();
            return AxisErrors.ERROR_AXIS_OK;
        }

        /// <summary>
        /// An element can only be removed if it belongs to this axis and has no next and no
        /// previous links left. The caller has to disconnect it first.
        /// </summary>
        public AxisErrors RemoveElement(ElementsBase element)
        {
            if (!Items.Contains(element))
                return AxisErrors.INTERNAL_ERROR;
            if (element.NextElement != null || element.PreviousElement.Count > 0)
                return AxisErrors.ERROR_REMOVING_ELEMENT_STILL_HAS_CONNECTIONS;
            if (element.GetType() == typeof(Carriatge))
            {
                // Removing a carriage also drops the sub-axis that AddElement created for it.
                Others_Axis.Remove((element as Carriatge).OtherAxis as Axis);
            }

            Items.Remove(element);
            Validate_Axis();
            return AxisErrors.ERROR_AXIS_OK;
        }
        /// <summary>
        /// Follows NextElement links recursively. It returns true as soon as a Profile is reached
        /// and false at the end of the chain. The Profile test comes first, but null is never a
        /// Profile, so the order is harmless.
        /// </summary>
        private bool findConnectedProfile(ElementsBase next)
        {
            if (next is Profile)
                return true;
            if (next == null)
                return false;
            return findConnectedProfile(next.NextElement);
        }
        /// <summary>
        /// True if any Profile item has more than two instructions. AddElement uses it to refuse a
        /// MechanicalCam.
        /// </summary>
        private bool findProfileWithMuchInstructions()
        {
            foreach (DiagramDesignerElementsBase elem in Items)
                if ((elem is Profile) && (elem as Profile).Instructions.Count > 2)
                    return true;
            return false;

        }

        /// <summary>
        /// Links Origen to Dest, so that Dest becomes Origen's NextElement. Rule checks run before
        /// the membership check, so an element from another axis can get a rule error instead of
        /// INTERNAL_ERROR.
        /// </summary>
        public AxisErrors ConnectElements(ElementsBase Origen, ElementsBase Dest)
        {
            var nextGeneric = Origen;
            var previousGeneric = Dest;
            if (Dest == Origen)
                return AxisErrors.ELEMENTS_CAN_NOT_BE_CONNETED;

            // Walks forward from Dest and compares each element's Name with the Name of Origen's
            // first previous element. A match means that predecessor lies downstream of Dest, so
            // the link would close a loop. Only PreviousElement[0] is compared, and the walk stops
            // before the element whose NextElement is null.
            while (previousGeneric.NextElement != null && nextGeneric.PreviousElement.Count != 0)
            {
                if (previousGeneric.Name == nextGeneric.PreviousElement[0].Name)
                    return AxisErrors.ELEMENTS_CAN_NOT_BE_CONNETED;
                previousGeneric = previousGeneric.NextElement;


            }
            // A cam cannot feed a chain that already leads to a Profile.
            if (Origen is MechanicalCam && findConnectedProfile(Dest))
            {
                return AxisErrors.ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_ON_END;
            }
            // No element can be linked into a Profile while a MechanicalCam is on the axis.
            if(Dest is Profile)
            {
                foreach(DiagramDesignerElementsBase elem in Items)
                    if(elem is MechanicalCam)
                        return AxisErrors.ELEMENTS_CAN_NOT_BE_CONNETED;

            }

            if (!Items.Contains(Origen) || !Items.Contains(Dest))
                return AxisErrors.INTERNAL_ERROR;
            // SetNextElement decides whether the link is allowed; a false result leaves the axis
            // unvalidated and returns ELEMENTS_CAN_NOT_BE_CONNETED.
            if (Origen.SetNextElement(Dest))
            {
                Validate_Axis();
                return AxisErrors.ERROR_AXIS_OK;
            }

            return AxisErrors.ELEMENTS_CAN_NOT_BE_CONNETED;

        }
        public AxisErrors DisConnectElements(ElementsBase Origen, ElementsBase Dest)
        {
            if (!Items.Contains(Origen) || !Items.Contains(Dest))
                return AxisErrors.INTERNAL_ERROR;
            // && binds tighter than ||. Links are reset either when Origen points to Dest and Dest
            // lists Origen as previous, or whenever Origen has no NextElement at all, whatever
            // Dest holds.
            if (Origen.NextElement == Dest && Dest.PreviousElement.Contains(Origen) || Origen.NextElement == null)
            {
                Origen.ResetNextElement();
                Dest.ResetPreviousElement();
                Validate_Axis();
                return AxisErrors.ERROR_AXIS_OK;

            }

            return AxisErrors.INTERNAL_ERROR;



        }

        /// <summary>
        /// Maps the carriage's Role to the role of the axis stacked on it: Single_Axis is promoted
        /// to X_Axis with Y_Axis on top, X gives Y, Y gives Z, and Z gives U. Any other role gets
        /// Unavailable and a message box, and AddElement then creates no sub-axis.
        /// </summary>
        public void UpdateGroupAxesRole(Carriatge element)
        {

            switch (element.Role)
            {
                case AxisRole.Single_Axis:
                    element.Role = AxisRole.X_Axis;
                    element.RoleOnTop = AxisRole.Y_Axis;
                    break;
                case AxisRole.X_Axis:
                    element.RoleOnTop = AxisRole.Y_Axis;
                    break;
                case AxisRole.Y_Axis:
                    element.RoleOnTop = AxisRole.Z_Axis;
                    break;
                case AxisRole.Z_Axis:
                    element.RoleOnTop = AxisRole.U_Axis;
                    break;


                default:
                    element.RoleOnTop = AxisRole.Unavailable;
                    System.Windows.MessageBox.Show(Strings.ErrorOnTop);
                    break;
            }




        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Runs the checks in a fixed order, and the first one that fails sets Status and returns.
        /// The order is: empty, motor count, mechanical elements, profile count, motor–profile
        /// connection, open ends, motor and drive selection, carriage sub-axes, power-supply link.
        /// Status is set to Axis_Ok first so the loop over carriages below can tell whether it set
        /// Axis_Sons_not_Ok.
        /// </summary>
        public void Validate_Axis()
        {
            Status = AxisStatus.Axis_Ok;
            if (Items.Count == 0)
            {
                Status = AxisStatus.Axis_Empty;
                return;
            }

            ///Obligatory Motor
            int counter = Items.Where(c => c.GetType().BaseType == typeof(Motor)).Count();
            if (counter == 0)
            {
                Status = AxisStatus.Axis_No_Motor_Defined;
                return;
            }

            else if (counter > 1)
            {
                Status = AxisStatus.Axis_More_Than_One_Motor_Defined;
                return;
            }

            // The count check above guarantees a motor item exists. The throw happens only if that
            // item is not an ElementsBase.
            ElementsBase selectedMotor = Items.First(c => c.GetType().BaseType == typeof(Motor)) as ElementsBase;
            if (selectedMotor == null)
                throw new ArgumentException("Internal Error. No Motor find in the Axis.");

            //Obligatory Mechanic
            counter = 0;
            // Counts mechanical items: ElementsBase items that are not a motor, a Profile or a
            // Plotter. Zero of them gives Axis_No_Mechanical_Elements_Defined.
            foreach (DiagramDesignerElementsBase elem in Items)
            {
                if ((elem is ElementsBase) && (elem.GetType().BaseType != typeof(Motor)) && (elem.GetType() != typeof(Profile)) && (elem.GetType() != typeof(Plotter)))
                    counter++;
            }
            if (counter == 0)
            {
                Status = AxisStatus.Axis_No_Mechanical_Elements_Defined;
                return;
            }


            ///Obligatory Profile
            counter = Items.Where(c => c.GetType() == typeof(Profile)).Count();
            if (counter == 0)
            {
                Status = AxisStatus.Axis_No_Profile_Defined;
                return;
            }
            else if (counter > 1)
            {
                Status = AxisStatus.Axis_More_Than_One_Profile_Defined;
                return;
            }

            ElementsBase selectedProfile = Items.First(c => c.GetType() == typeof(Profile)) as ElementsBase;
            if (selectedProfile == null)
                throw new ArgumentException("Internal Error. No Profile find in the Axis.");



            ///Obligatory Connection
            if (!selectedMotor.FindElement(selectedProfile) && !selectedProfile.FindElement(selectedMotor))
            {
                Status = AxisStatus.Axis_No_Connection_Between_Motor_And_Profile;
                return;
            }
            // Counts mechanical items with no NextElement, that is, open chain ends. Zero passes.
            // Exactly one passes only if the profile's NextElement is the motor. Two or more, for
            // example two gears both left unlinked, give Axis_Connection_Mismatche.
            int i = 0;

            foreach (DiagramDesignerElementsBase elem in Items)
            {
                if ((elem is ElementsBase) && (elem.GetType().BaseType != typeof(Motor)) && (elem.GetType() != typeof(Profile)) && (elem.GetType() != typeof(Plotter)) && ((elem as ElementsBase).NextElement == null))
                {
                    i++;

                }
            }
            if (i > 0)
            {
                if (i == 1)
                {
                    if (selectedProfile.NextElement != selectedMotor)
                    {
                        Status = AxisStatus.Axis_Connection_Mismatche;
                        return;
                    }
                }
                else
                {
                    Status = AxisStatus.Axis_Connection_Mismatche;
                    return;
                }

            }

            //////////////////Validation of Motor and Drive Selection
            if (SelectedMotor == null)
            {
                Status = AxisStatus.Axis_No_Motor_Selected;
                return;
            }
            if (SelectedDrive == null)
            {
                Status = AxisStatus.Axis_No_Drive_Selected;
                return;
            }

            //Verification for every carriatge
            foreach (Carriatge elem in Items.OfType<Carriatge>())
            {
                if ((elem.OtherAxis as Axis).Status != AxisStatus.Axis_Ok)
                    Status = AxisStatus.Axis_Sons_not_Ok;
            }
            if (Status == AxisStatus.Axis_Sons_not_Ok)
                return;

            // A motor with MotorFamilyID 9 also requires PSupplyLinkedName to be set;
            // PSupplyLinkedName's setter reruns this check.
            if (SelectedMotor.MotorFamilyID == 9 && PSupplyLinkedName == "")
            {
                Status = AxisStatus.Axis_Link_Required_with_PowerSupply;
                return;
            }

            Status = AxisStatus.Axis_Ok;




        }

        /// <summary>
        /// Copies this axis onto oldaxis through its setters. Name therefore goes through the rule
        /// and registry check, and the PSupplyLinkedName, SelectedMotor and SelectedDrive setters
        /// each revalidate oldaxis against its old Items. Status is then copied explicitly, so
        /// oldaxis ends up with this axis's Status without a new validation. CalcMotorInertia,
        /// inertiaCriteriaLabel and the public label fields are not copied here.
        /// </summary>
        public void CopyTo(Axis oldaxis)
        {
            oldaxis.Name = Name;
            oldaxis.NameTree = NameTree;
            oldaxis.PSupplyLinkedName = PSupplyLinkedName;
            oldaxis.Title = Title;
            oldaxis.Id = Id;
            oldaxis.SelectedMotor = SelectedMotor;
            oldaxis.SelectedDrive = SelectedDrive;
            oldaxis.Status = Status;
            oldaxis.ImageUri = ImageUri;
            oldaxis.ImageBitmapAux = ImageBitmapAux;
            oldaxis.Mass = Mass;
            oldaxis.Role = Role;
            oldaxis.PictureRenderedPath = PictureRenderedPath;


            // Collections are cleared and refilled instead of replaced, so views bound to
            // oldaxis's collections see the new contents.
            oldaxis.Others_Axis.Clear();
            foreach (Axis axis in Others_Axis)
            {
                oldaxis.Others_Axis.Add(axis);
            }


            // The same element objects are added, not copies, so afterwards both axes share the
            // element instances and their links.
            oldaxis.Items.Clear();
            foreach (DiagramDesignerElementsBase iter in Items)
            {
                oldaxis.Items.Add(iter);
            }

            oldaxis.AxisAccessories.Clear();
            foreach (DataBase.databaseAccessory _accessory in AxisAccessories)
            {
                oldaxis.AxisAccessories.Add(_accessory);
            }

            oldaxis.PersistFilterMotorFamilies.Clear();
            foreach (DataBase.databaseMotorFamily _motorfamily in PersistFilterMotorFamilies)
            {
                oldaxis.PersistFilterMotorFamilies.Add(_motorfamily);
            }

            oldaxis.PersistFilterMotorVoltages.Clear();
            foreach (DataBase.databaseRatedVoltage newVoltage in PersistFilterMotorVoltages)
            {
                oldaxis.PersistFilterMotorVoltages.Add(newVoltage);
            }
            oldaxis.PersistFilterMotorRotations.Clear();
            foreach (DataBase.databaseRatedRotation newRotation in PersistFilterMotorRotations)
            {
                oldaxis.PersistFilterMotorRotations.Add(newRotation);
            }
            oldaxis.PersistFilterMotorBrakes.Clear();
            foreach (DataBase.databaseBrake _brake in PersistFilterMotorBrakes)
            {
                oldaxis.PersistFilterMotorBrakes.Add(_brake);
            }
            oldaxis.PersistSafetyMargin = PersistSafetyMargin;
            oldaxis.PersistDriveSupplyVoltage = PersistDriveSupplyVoltage;

        }
        #endregion


        #region On De/Serialized Method
        /// <summary>
        /// Called after deserialization. It re-subscribes each connector's handler to its source
        /// and sink data items and clears IsSelected on every item. It then hooks each element's
        /// inertia or heat-sink sub-objects to that element's change handler. The sink is cast to
        /// FullyCreatedConnectorInfo, so a connector whose sink is of another type makes this
        /// throw.
        /// </summary>
        [OnDeserialized]
        internal void OnSerializedMethod(StreamingContext context)
        {
            foreach (var con in Items.OfType<ConnectorModel>())
            {
                con.SourceConnectorInfo.DataItem.PropertyChanged += con.ConnectorViewModel_PropertyChanged;
                ((FullyCreatedConnectorInfo)con.SinkConnectorInfo).DataItem.PropertyChanged += con.ConnectorViewModel_PropertyChanged;
            }

            foreach (DiagramDesignerElementsBase elem in Items)
            {
                elem.IsSelected = false;
                // The type tests form an if/else chain, so each element gets the handlers of its
                // first matching branch only. A class that derives from one tested earlier would
                // never reach its own branch.
                if (elem is RackPinion)
                {
                    ((NotificationObject)(elem as RackPinion).PinionInertia).PropertyChanged += ((elem as RackPinion).InertiaChanged);
                }
                else if (elem is ReductionGear)
                {
                    ((NotificationObject)(elem as ReductionGear).ReductionRatio).PropertyChanged += (elem as ReductionGear).ReductionRatioChanged;
                    ((NotificationObject)(elem as ReductionGear).ElementInertia).PropertyChanged += (elem as ReductionGear).InertiaChanged;
                }
                else if (elem is Gear)
                {
                    ((NotificationObject)(elem as Gear).InputInertia).PropertyChanged += (elem as Gear).InertiaChanged;
                    ((NotificationObject)(elem as Gear).OutputInertia).PropertyChanged += (elem as Gear).InertiaChanged;
                }
                else if (elem is BeltTransmission)
                {
                    ((NotificationObject)(elem as BeltTransmission).DrivePulleyInertia).PropertyChanged += (elem as BeltTransmission).InertiaChanged;
                    ((NotificationObject)(elem as BeltTransmission).SlavePulleyInertia).PropertyChanged += (elem as BeltTransmission).InertiaChanged;
                }
                else if (elem is CylinderLoad)
                {
                    ((NotificationObject)(elem as CylinderLoad).ElementInertia).PropertyChanged += (elem as CylinderLoad).InertiaChanged;
                }
                else if (elem is Ballscrew)
                {
                    ((NotificationObject)(elem as Ballscrew).ScrewInertia).PropertyChanged += (elem as Ballscrew).InertiaChanged;
                }
                else if (elem is NutRotating)
                {
                    ((NotificationObject)(elem as NutRotating).ScrewInertia).PropertyChanged += (elem as NutRotating).InertiaChanged;
                    ((NotificationObject)(elem as NutRotating).NutOuterInertia).PropertyChanged += (elem as NutRotating).InertiaChanged;
                }
                else if (elem is BeltConveyor)
                {
                    ((NotificationObject)(elem as BeltConveyor).DrivePulleyInertia).PropertyChanged += (elem as BeltConveyor).InertiaChanged;
                    ((NotificationObject)(elem as BeltConveyor).SlavePulleyInertia).PropertyChanged += (elem as BeltConveyor).InertiaChanged;
                }
                else if (elem is RollFeed)
                {
                    ((NotificationObject)(elem as RollFeed).DriveRollerInertia).PropertyChanged += (elem as RollFeed).InertiaChanged;
                    ((NotificationObject)(elem as RollFeed).SlaveRollerInertia).PropertyChanged += (elem as RollFeed).InertiaChanged;
                }
                else if (elem is Suspension)
                {
                    ((NotificationObject)(elem as Suspension).DriveRollerInertia).PropertyChanged += (elem as Suspension).InertiaChanged;
                    ((NotificationObject)(elem as Suspension).SlaveRollerInertia).PropertyChanged += (elem as Suspension).InertiaChanged;
                }
                else if (elem is PinionRack)
                {
                    ((NotificationObject)(elem as PinionRack).PinionInertia).PropertyChanged += (elem as PinionRack).InertiaChanged;
                }
                else if (elem is PinionRackMovingPinion)
                {
                    ((NotificationObject)(elem as PinionRackMovingPinion).PinionInertia.associatedInertia).PropertyChanged += (elem as PinionRackMovingPinion).InertiaChanged;
                    ((NotificationObject)(elem as PinionRackMovingPinion).PinionInertia.associatedInertia).PropertyChanged += (elem as PinionRackMovingPinion).PinionInertia.OnInertiaChange;
                }
                else if (elem is WinderUnwinder)
                {
                    ((NotificationObject)(elem as WinderUnwinder).EmptyCore).PropertyChanged += (elem as WinderUnwinder).InertiaChanged;
                    ((NotificationObject)(elem as WinderUnwinder).WebRoll).PropertyChanged += (elem as WinderUnwinder).InertiaChanged;
                }
                else if (elem is Crank)
                {
                    ((NotificationObject)(elem as Crank).Wheel).PropertyChanged += (elem as Crank).InertiaChanged;
                }
                else if (elem is Balancer)
                {
                    ((NotificationObject)(elem as Balancer).Roller1Inertia).PropertyChanged += (elem as Balancer).InertiaChanged;
                    ((NotificationObject)(elem as Balancer).Roller2Inertia).PropertyChanged += (elem as Balancer).InertiaChanged;
                }
                else if (elem is LinearMotor)
                {
                    ((NotificationObject)(elem as LinearMotor).TableHeatSink).PropertyChanged += (elem as LinearMotor).TableHeatSinkChanged;
                }
                else if (elem is LinearThirdParty)
                {
                    ((NotificationObject)(elem as LinearThirdParty).TableHeatSink).PropertyChanged += (elem as LinearThirdParty).TableHeatSinkChanged;
                }
            }
        }
        #endregion

        #region inertiaCriteriaLabel
        /// <summary>
        /// Carried between instances by updateToNewVersion; CopyTo does not copy it.
        /// </summary>
        [Browsable(false)]
        public string inertiaCriteriaLabel { get; set; }
        #endregion

        #region CalcMotorInertia
        /// <summary>
        /// Carried between instances by updateToNewVersion; CopyTo does not copy it.
        /// </summary>
        [Browsable(false)]
        public double CalcMotorInertia { get; set; }
        #endregion

        #region updateToNewVersion
        /// <summary>
        /// Copies three values from loadedAxis. _mass is written to the field directly, so the Mass
        /// setter's clamp to zero and its PropertyChanged are skipped.
        /// </summary>
        public void updateToNewVersion(Axis loadedAxis)
        {
            CalcMotorInertia = loadedAxis.CalcMotorInertia;
            _mass = loadedAxis._mass;
            inertiaCriteriaLabel = loadedAxis.inertiaCriteriaLabel;
        }
        #endregion

    }
}
