/*
 * Defines the catalogue records for motors, accessories, brakes, drive models, link rows, motor
 * connectors and motor encoders, and how each maps to XML. The abstract motor base is shaped for
 * DataContractSerializer through DataContract/DataMember names and orders. The other records are
 * read by XmlSerializer, each through a root wrapper holding an array of items and a generated
 * timestamp. Most item types derive from NotificationObject and raise change notifications for UI
 * bindings, and several carry XmlIgnore view state such as check marks, options and Visibility.
 * Two members read shared static settings on UnitsConverter: the motor's inertia proxy and the
 * drive's AC voltage lookup.
 */
using Calmerix.Helpers;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml;
using System.Xml.Serialization;

namespace Calmerix.DataBase
{
    #region Databate motors structure
    /// <summary>
    /// Abstract base for a motor record, serialized under the data-contract name "Motor".
    /// DataContractSerializer writes only the members marked DataMember, in their Order values 0 to
    /// 20, and it builds instances without running constructors or field initializers.
    /// XmlSerializer ignores the DataContract attributes and uses every public read/write property
    /// not marked XmlIgnore. Several getters are virtual and return the base's own choice (an empty
    /// string, null, or the rated torque) rather than their backing field, so derived motor types
    /// decide what those members expose.
    /// </summary>
    [Serializable()]
    [DataContract(Name = "Motor", Namespace = "MotorSizingTool")] // to remove the namespace that is automatically set on serialization
    public abstract class databaseMotorCommon : NotificationObject
    {
        #region fields

        /// <summary>
        /// Starts as Unknown, but the constructor overwrites it. Under DataContractSerializer
        /// neither this initializer nor the constructor runs, and MotorType is not a DataMember, so
        /// a deserialized motor keeps the runtime default of the enum.
        /// </summary>
        private MotorOrigenType _motorType = MotorOrigenType.Unknown;

        /// <summary>
        /// Backs MotorModelID, which is written to the data contract as "MotorID".
        /// </summary>
        private ushort idField;
        /// <summary>
        /// These IDs are ushort, so valid keys run from 0 to 65535. None of them is a DataMember,
        /// so DataContractSerializer does not write them.
        /// </summary>
        private ushort motorEncoderIdField;
        private ushort motorOilSealIdField;
        private ushort motorShaftIdField;
        private ushort motorConnectorIdField;
        private ushort motorFamilyIdField;
        private ushort ratedVoltageIdField;
        private ushort ratedRotationIdField;
        private ushort brakeIdField;
        /// <summary>
        /// Single backing store for ModelBase. The base getters of ModelLong and ModelShort also
        /// return it.
        /// </summary>
        private string _model;
        /// <summary>
        /// Filled by the ModelLong and ModelShort setters. The base getters return _model instead,
        /// so these values are only visible through an override.
        /// </summary>
        private string modelLong;
        private string modelShort;
        private string description;
        /// <summary>
        /// Receives MovementType assignments. The base getter does not return it.
        /// </summary>
        private string movementType;
        private double brakeInertia;
        private double mn1Speed;
        private double mn2Torque;
        private double mn3Torque;

        /// <summary>
        /// stallTorque and stallCurrent are written by their setters, but the base getters derive
        /// their results from _ratedTorque and Kt.
        /// </summary>
        private double resistanceThermal;
        private double stallCurrent;
        private double stallTorque;
        private double maxDCBusVoltage;

        private double power;
        /// <summary>
        /// Shared by RatedTorque, StallTorque and StallCurrent, so one assignment changes all three
        /// readings.
        /// </summary>
        private double _ratedTorque;
        private double _maxTorque;
        private double _ratedSpeed;
        private double _maxSpeed;
        private double _rotorInertia;
        /// <summary>
        /// Read directly by RatioInertia, and used as the ratio factor in RatioInertiaProxy when
        /// the criteria setting is non-zero.
        /// </summary>
        private double _ratioInertia;

        private double mass;
        private double _thermalTimeConstant;
        private double _ke;
        private double _kt;
        private double _req;
        private double _leq;
        private double polePitch;
        private int _npoles;
        /// <summary>
        /// Written by the MotorXxxSelected setters. The base getters return null, so only an
        /// override can expose a selection.
        /// </summary>
        private databaseMotorEncoder motorEncoderSelected;
        private databaseMotorOilSeal motorOilSealSelected;
        private databaseMotorShaft motorShaftSelected;
        private databaseMotorConnector motorConnectorSelected;
        /// <summary>
        /// View-side sizing results (judgement code and two display labels). They are never
        /// serialized, because the matching properties are XmlIgnore and not DataMember.
        /// </summary>
        private int _judgement;
        private string _overloadRatio;
        private string _inertiaRatio;

        private bool hiddenField;
        private double lengthField;
        private double heightField;
        private double widthField;
        private double alphaThermalField;
        #endregion

        #region Contructors

        /// <summary>
        /// The only constructor takes the origin type, so derived classes must pass one. Because
        /// there is no parameterless constructor, XmlSerializer cannot create this type directly.
        /// </summary>
        public databaseMotorCommon(MotorOrigenType type)
        {
            MotorType = type;
        }
        #endregion

        #region Xml serializable fields
        /// <summary>
        /// No change notification is raised here. The equality check only avoids a redundant write.
        /// </summary>
        [DataMember(Name = "MotorID", Order = 0)]
        public ushort MotorModelID
        {
            get { return this.idField; }
            set
            {

                if (this.idField != value)
                {
                    this.idField = value;
                }
            }
        }

        /// <summary>
        /// The base getter always returns an empty string whatever was assigned, so serializing a
        /// type that does not override it writes an empty MovementType element.
        /// </summary>
        [DataMember(Name = "MovementType", Order = 1)]
        public virtual string MovementType
        {
            get { return ""; }
            set
            {

                this.movementType = value;
            }
        }

        /// <summary>
        /// Raises a notification only when the text really changes. ModelLong and ModelShort read
        /// the same field in the base but receive no notification of their own.
        /// </summary>
        [DataMember(Name = "ModelBase", Order = 2)]
        public string ModelBase
        {
            get { return this._model; }
            set
            {

                if (this._model != value)
                {
                    this._model = value;
                    RaisePropertyChanged(() => this.ModelBase);
                }
            }
        }

        /// <summary>
        /// Excluded from XML and not a DataMember. In the base both getters mirror ModelBase, and
        /// their setters write fields that those getters do not read.
        /// </summary>
        [XmlIgnore]
        public virtual string ModelLong
        {
            get { return this._model; }
            set { this.modelLong = value; }
        }
        [XmlIgnore]
        public virtual string ModelShort
        {
            get { return this._model; }
            set { this.modelShort = value; }
        }

        /// <summary>
        /// Plain pass-through with no notification and no DataMember, so DataContractSerializer
        /// skips it. XmlSerializer would still include it, as it would every following ID property.
        /// </summary>
        public ushort MotorEncoderID
        {
            get
            {
                return this.motorEncoderIdField;
            }
            set
            {
                this.motorEncoderIdField = value;
            }
        }

        public ushort MotorOilSealID
        {
            get
            {
                return this.motorOilSealIdField;
            }
            set
            {
                this.motorOilSealIdField = value;
            }
        }

        public ushort MotorShaftID
        {
            get
            {
                return this.motorShaftIdField;
            }
            set
            {
                this.motorShaftIdField = value;
            }
        }

        public ushort MotorConnectorID
        {
            get
            {
                return this.motorConnectorIdField;
            }
            set
            {
                this.motorConnectorIdField = value;
            }
        }

        public ushort MotorFamilyID
        {
            get
            {
                return this.motorFamilyIdField;
            }
            set
            {
                this.motorFamilyIdField = value;
            }
        }

        public ushort RatedVoltageID
        {
            get
            {
                return this.ratedVoltageIdField;
            }
            set
            {
                this.ratedVoltageIdField = value;
            }
        }

        public ushort RatedRotationID
        {
            get
            {
                return this.ratedRotationIdField;
            }
            set
            {
                this.ratedRotationIdField = value;
            }
        }

        public ushort BrakeID
        {
            get
            {
                return this.brakeIdField;
            }
            set
            {
                this.brakeIdField = value;
            }
        }


        [DataMember(Name = "Description", Order = 3)]
        public string Description
        {
            get { return this.description; }
            set
            {

                if (this.description != value)
                {
                    this.description = value;
                    RaisePropertyChanged(() => this.Description);
                }
            }
        }

        /// <summary>
        /// The base returns the rated torque as the stall torque and ignores assignments. An
        /// override can report a distinct value.
        /// </summary>
        [DataMember(Name = "StallTorque", Order = 4)]
        public virtual double StallTorque
        {
            get { return this._ratedTorque; }
            set { this.stallTorque = value; }
        }
        /// <summary>
        /// Computed as rated torque divided by Kt, for example 1.27 / 0.5 = 2.54. The setter's
        /// value is not used by this getter. With Kt at zero the double division yields infinity,
        /// or NaN when the torque is also zero, rather than throwing.
        /// </summary>
        [DataMember(Name = "StallCurrent", Order = 5)]
        public virtual double StallCurrent
        {
            get { return this._ratedTorque / this.Kt; }
            set { this.stallCurrent = value; }
        }
        /// <summary>
        /// Notifies only RatedTorque. Bindings on StallTorque and StallCurrent, which read the same
        /// field, receive no notification from here.
        /// </summary>
        [DataMember(Name = "RatedTorque", Order = 6)]
        public double RatedTorque
        {

            get { return this._ratedTorque; }
            set
            {

                if (this._ratedTorque != value)
                {
                    this._ratedTorque = value;
                    RaisePropertyChanged(() => this.RatedTorque);
                }
            }
        }


        [DataMember(Name = "RatedSpeed", Order = 7)]
        public double RatedSpeed
        {
            get { return this._ratedSpeed; }
            set
            {
                if (this._ratedSpeed != value)
                {
                    this._ratedSpeed = value;
                    RaisePropertyChanged(() => RatedSpeed);
                }
            }
        }

        /// <summary>
        /// Mn1Speed and Mn2Torque are plain fields without DataMember, so they are not part of the
        /// data-contract output.
        /// </summary>
        public virtual double Mn1Speed
        {
            get { return this.mn1Speed; }
            set { this.mn1Speed = value; }
        }

        public double Mn2Torque
        {
            get { return this.mn2Torque; }
            set { this.mn2Torque = value; }
        }
        /// <summary>
        /// Stored as Mn3Torque but written to the data contract as "TorqueAtMaxSpeed".
        /// </summary>
        [DataMember(Name = "TorqueAtMaxSpeed", Order = 8)]
        public double Mn3Torque
        {

            get { return this.mn3Torque; }
            set
            {

                if (this.mn3Torque != value)
                {
                    this.mn3Torque = value;
                    RaisePropertyChanged(() => this.Mn3Torque);
                }
            }
        }


        [DataMember(Name = "MaxSpeed", Order = 9)]
        public double MaxSpeed
        {
            get { return this._maxSpeed; }
            set
            {
                if (this._maxSpeed != value)
                {
                    this._maxSpeed = value;
                    RaisePropertyChanged(() => this.MaxSpeed);
                }
            }
        }

        [DataMember(Name = "MaxTorque", Order = 10)]
        public double MaxTorque
        {
            get { return this._maxTorque; }
            set
            {
                if (this._maxTorque != value)
                {
                    this._maxTorque = value;
                    RaisePropertyChanged(() => this.MaxTorque);
                }
            }
        }

        /// <summary>
        /// Unlike the neighbouring setters this one has no equality check, so it raises a
        /// notification even when the value is unchanged.
        /// </summary>
        [DataMember(Name = "Power", Order = 11)]
        public double Power
        {
            get { return this.power; }
            set
            {
                this.power = value;
                RaisePropertyChanged(() => this.Power);
            }
        }

        [DataMember(Name = "RotorInertia", Order = 12)]
        public double RotorInertia
        {
            get { return this._rotorInertia; }
            set
            {
                if (this._rotorInertia != value)
                {
                    this._rotorInertia = value;
                    RaisePropertyChanged(() => this.RotorInertia);
                }
            }
        }

        /// <summary>
        /// Serialized as a read-only derived value. Its meaning depends on the static
        /// UnitsConverter._selectedInertiaCalculationCriteria at the moment of reading, so the same
        /// motor can serialize differently under different settings.
        /// </summary>
        [DataMember(Name = "RatioInertiaProxy", Order = 13)]

        public double RatioInertiaProxy
        {
            get
            {
                // Criteria 0 returns the stored ratio unchanged. Any other value returns 0.5 × (1
                // + ratio) × (RotorInertia / 10000) × ω², where ω = MaxSpeed × 2π / 60 turns rpm
                // into rad/s, rounded to one decimal with Math.Round's default to-even midpoint
                // rule. Example: ratio 1, RotorInertia 1, MaxSpeed 3000 gives ω ≈ 314.16 and ω² ≈
                // 98696. Then 0.5 × 2 × 0.0001 × 98696 ≈ 9.87, which rounds to 9.9.
                if (UnitsConverter._selectedInertiaCalculationCriteria == 0)
                    return this._ratioInertia;
                else
                    return (Math.Round((((1 + this._ratioInertia) * (this._rotorInertia / 10000)) * 0.5 * ((this._maxSpeed * 2 * Math.PI / 60) * (this._maxSpeed * 2 * Math.PI / 60))), 1));
            }
            // Intentionally empty: a deserialized RatioInertiaProxy value is discarded and the
            // property is always recomputed from its source fields.
            set
            {
            }

        }

        /// <summary>
        /// The real ratio store. It is not a DataMember, and it reaches the data contract only
        /// through RatioInertiaProxy.
        /// </summary>
        public double RatioInertia
        {
            get { return this._ratioInertia; }
            set
            {
                if (this._ratioInertia != value)
                {
                    this._ratioInertia = value;
                    RaisePropertyChanged(() => this.RatioInertia);
                    // The proxy reads this field, so its bindings are refreshed here as well.
                    // Changes to RotorInertia or MaxSpeed do not raise this second notification.
                    RaisePropertyChanged(() => this.RatioInertiaProxy);
                }
            }
        }

        public double BrakeInertia
        {
            get { return this.brakeInertia; }
            set
            {
                if (this.brakeInertia != value)
                {
                    this.brakeInertia = value;
                    RaisePropertyChanged(() => this.BrakeInertia);
                }
            }
        }

        /// <summary>
        /// Ke and Kt change silently, with no notification. Kt is the divisor in StallCurrent.
        /// </summary>
        public double Ke
        {
            get { return this._ke; }
            set
            {
                if (this._ke != value)
                {
                    this._ke = value;
                }

            }
        }

        public double Kt
        {
            get { return this._kt; }
            set
            {
                if (this._kt != value)
                {
                    this._kt = value;
                }

            }
        }

        /// <summary>
        /// Req and Leq are serialized at orders 14 and 15 and notify only when the value changes.
        /// </summary>
        [DataMember(Name = "Req", Order = 14)]
        public double Req
        {
            get { return this._req; }
            set
            {
                if (this._req != value)
                {
                    this._req = value;
                    RaisePropertyChanged(() => this.Req);
                }
            }
        }

        [DataMember(Name = "Leq", Order = 15)]
        public double Leq
        {
            get { return this._leq; }
            set
            {
                if (this._leq != value)
                {
                    this._leq = value;
                    RaisePropertyChanged(() => this.Leq);
                }
            }
        }

        [DataMember(Name = "ThermalTimeConstant", Order = 16)]
        public double ThermalTimeConstant
        {
            get { return this._thermalTimeConstant; }
            set
            {

                if (this._thermalTimeConstant != value)
                {
                    this._thermalTimeConstant = value;
                    RaisePropertyChanged(() => this.ThermalTimeConstant);
                }
            }
        }

        /// <summary>
        /// Npoles is the one integer DataMember. The others are doubles, strings or ushort.
        /// </summary>
        [DataMember(Name = "Npoles", Order = 17)]
        public int Npoles
        {
            get { return this._npoles; }
            set
            {
                if (this._npoles != value)
                {
                    this._npoles = value;
                    RaisePropertyChanged(() => this.Npoles);
                }
            }
        }

        [DataMember(Name = "PolePitch", Order = 18)]
        public double PolePitch
        {
            get { return this.polePitch; }
            set
            {

                if (this.polePitch != value)
                {
                    this.polePitch = value;
                    RaisePropertyChanged(() => this.PolePitch);
                }
            }
        }

        /// <summary>
        /// Virtual, with no notification, so a derived motor can supply its own bus voltage limit.
        /// </summary>
        [DataMember(Name = "MaxDCBusVoltage", Order = 19)]
        public virtual double MaxDCBusVoltage
        {
            get { return this.maxDCBusVoltage; }
            set { this.maxDCBusVoltage = value; }
        }

        [DataMember(Name = "Mass", Order = 20)]
        public double Mass
        {

            get { return this.mass; }
            set
            {
                if (this.mass != value)
                {
                    this.mass = value;
                    RaisePropertyChanged(() => this.Mass);
                }
            }
        }

        /// <summary>
        /// This and the following Hidden, Length, Height, Width and alphaThermal properties are
        /// plain pass-throughs. They have no DataMember and no notification.
        /// </summary>
        public double ResistanceThermal
        {
            get { return this.resistanceThermal; }
            set { this.resistanceThermal = value; }
        }


        public bool Hidden
        {
            get
            {
                return this.hiddenField;
            }
            set
            {
                this.hiddenField = value;
            }
        }

        public double Length
        {
            get
            {
                return this.lengthField;
            }
            set
            {
                this.lengthField = value;
            }
        }

        public double Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }

        public double Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        public double alphaThermal
        {
            get
            {
                return this.alphaThermalField;
            }
            set
            {
                this.alphaThermalField = value;
            }
        }
        #endregion

        /// <summary>
        /// All four selected-part getters return null in the base, regardless of what their setters
        /// stored.
        /// </summary>
        [XmlIgnore]
        public virtual databaseMotorEncoder MotorEncoderSelected { get { return null; } set { this.motorEncoderSelected = value; } }
        [XmlIgnore]
        public virtual databaseMotorOilSeal MotorOilSealSelected { get { return null; } set { this.motorOilSealSelected = value; } }
        [XmlIgnore]
        public virtual databaseMotorShaft MotorShaftSelected { get { return null; } set { this.motorShaftSelected = value; } }
        [XmlIgnore]
        public virtual databaseMotorConnector MotorConnectorSelected { get { return null; } set { this.motorConnectorSelected = value; } }


        /// <summary>
        /// UI result state: excluded from XML, not a DataMember, and notified on every assignment
        /// even when the value is the same.
        /// </summary>
        [XmlIgnore]
        public int Judgement
        {
            get { return this._judgement; }
            set
            {
                this._judgement = value;
                RaisePropertyChanged(() => this.Judgement);
            }
        }

        [XmlIgnore]
        public string OverloadRatioLabel
        {
            get { return this._overloadRatio; }
            set
            {
                this._overloadRatio = value;
                RaisePropertyChanged(() => this.OverloadRatioLabel);
            }
        }

        [XmlIgnore]
        public string InertiaRatioLabel
        {
            get { return this._inertiaRatio; }
            set
            {
                this._inertiaRatio = value;
                RaisePropertyChanged(() => this.InertiaRatioLabel);
            }
        }
        /// <summary>
        /// Set once by the constructor, with no notification and no serialization.
        /// </summary>
        [XmlIgnore]
        public MotorOrigenType MotorType
        {
            get { return _motorType; }
            set { _motorType = value; }
        }
        /// <summary>
        /// Empty hook for derived motors to compute dependent parameters. The base does nothing, so
        /// calling it on a type without an override is harmless.
        /// </summary>
        public virtual void ParameterCalc() { }

    }

    /// <summary>
    /// XML root wrapper: each repeated "Accessory" element directly under the root becomes one
    /// array entry, and the root's "generated" attribute is parsed as a DateTime. If the document
    /// has no Accessory elements, the array is left null rather than empty.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class databaseAccessories
    {


        private databaseAccessory[] accessoryField;

        private System.DateTime generatedField;

        [System.Xml.Serialization.XmlElementAttribute("Accessory")]
        public databaseAccessory[] Accessory
        {
            get
            {
                return this.accessoryField;
            }
            set
            {
                this.accessoryField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime generated
        {
            get
            {
                return this.generatedField;
            }
            set
            {
                this.generatedField = value;
            }
        }
    }

    /// <summary>
    /// One accessory row. Model codes exist per region (Europe, America, Global) and are read from
    /// XML. Everything marked XmlIgnore is selection and visibility state owned by the view.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class databaseAccessory : NotificationObject
    {
        #region Fields

        private ushort idField;

        private string modelAmericaField;

        private string modelEuropeField;

        private string _modelGlobalField;

        private ushort _nameIDField;

        private string nameField;

        /// <summary>
        /// XmlSerializer runs field initializers, so a freshly loaded accessory starts checked,
        /// with quantity 1, selectable, and with an empty options list.
        /// </summary>
        private bool _isChecked = true;

        /// <summary>
        /// Starts as an empty list rather than null, so callers can add options straight after
        /// loading.
        /// </summary>
        private List<string> _option = new List<string>();

        private string _selectedOptionField;

        private string _modelSelectedField;

        private bool _selectableAccessoriesEnable = true;

        /// <summary>
        /// Both Visibility fields start at the enum default because they have no initializer. In
        /// WPF that default is Visible.
        /// </summary>
        private Visibility _lengthVisibilityField;

        private Visibility _quantityVisibilityField;

        private ushort _quantityField = 1;
        private string _type;

        #endregion

        public ushort AccessoryID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string ModelEurope
        {
            get
            {
                return this.modelEuropeField;
            }
            set
            {
                this.modelEuropeField = value;
            }
        }

        public string ModelAmerica
        {
            get
            {
                return this.modelAmericaField;
            }
            set
            {
                this.modelAmericaField = value;
            }
        }
        public string ModelGlobal
        {
            get
            {
                return this._modelGlobalField;
            }
            set
            {
                this._modelGlobalField = value;
            }
        }

        public ushort NameID
        {
            get
            {
                return this._nameIDField;
            }
            set
            {
                this._nameIDField = value;
            }
        }

        public string Type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        /// <summary>
        /// Not read from XML, so after loading it stays null until code assigns it. NameID is the
        /// serialized key.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsChecked
        {
            get { return this._isChecked; }
            set
            {
                this._isChecked = value;
                RaisePropertyChanged(() => this.IsChecked);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public List<string> Options
        {
            get { return this._option; }
            set
            {
                this._option = value;
                RaisePropertyChanged(() => this.Options);
            }
        }

        /// <summary>
        /// Excluded from XML and raises no notification, so a binding does not refresh when code
        /// changes it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ushort Quantity
        {
            get { return this._quantityField; }
            set { this._quantityField = value; }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string OptionSelected
        {
            get { return this._selectedOptionField; }
            set
            {
                this._selectedOptionField = value;
                RaisePropertyChanged(() => this.OptionSelected);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string ModelSelected
        {
            get { return this._modelSelectedField; }
            set
            {
                this._modelSelectedField = value;
                RaisePropertyChanged(() => this.ModelSelected);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public Visibility LengthVisibility
        {
            get { return this._lengthVisibilityField; }
            set
            {
                this._lengthVisibilityField = value;
                RaisePropertyChanged(() => this.LengthVisibility);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public Visibility QuantityVisibility
        {
            get { return this._quantityVisibilityField; }
            set
            {
                this._quantityVisibilityField = value;
                RaisePropertyChanged(() => this.QuantityVisibility);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool SelectableAccessoriesEnable
        {
            get { return this._selectableAccessoriesEnable; }
            set
            {
                this._selectableAccessoriesEnable = value;
                RaisePropertyChanged(() => this.SelectableAccessoriesEnable);
            }
        }
    }

    /// <summary>
    /// Root wrapper for the brake list. It has the same layout as databaseAccessories, with "Brake"
    /// elements and a null array when none are present.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class databaseBrakes
    {

        private databaseBrake[] brakeField;

        private System.DateTime generatedField;

        [System.Xml.Serialization.XmlElementAttribute("Brake")]
        public databaseBrake[] Brake
        {
            get
            {
                return this.brakeField;
            }
            set
            {
                this.brakeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime generated
        {
            get
            {
                return this.generatedField;
            }
            set
            {
                this.generatedField = value;
            }
        }
    }

    /// <summary>
    /// Brake row: the ID, code and NameID are read from XML, while Name and IsChecked are view
    /// state.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class databaseBrake : NotificationObject
    {

        private ushort idField;

        private string brakeCodeField;

        private ushort _nameIDField;

        private string nameField;

        /// <summary>
        /// Starts checked after construction.
        /// </summary>
        private bool _isChecked = true;

        public ushort BrakeID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string BrakeCode
        {
            get
            {
                return this.brakeCodeField;
            }
            set
            {
                this.brakeCodeField = value;
            }
        }

        public ushort NameID
        {
            get
            {
                return this._nameIDField;
            }
            set
            {
                this._nameIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsChecked
        {
            get { return this._isChecked; }
            set
            {
                this._isChecked = value;
                RaisePropertyChanged(() => this.IsChecked);
            }
        }
    }

    /// <summary>
    /// Root wrapper for drive models, holding repeated "DriveModel" elements plus the generated
    /// timestamp.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class databaseDriveModels
    {

        private databaseDriveModel[] driveModelField;

        private System.DateTime generatedField;

        [System.Xml.Serialization.XmlElementAttribute("DriveModel")]
        public databaseDriveModel[] DriveModel
        {
            get
            {
                return this.driveModelField;
            }
            set
            {
                this.driveModelField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime generated
        {
            get
            {
                return this.generatedField;
            }
            set
            {
                this.generatedField = value;
            }
        }
    }

    /// <summary>
    /// Drive model row carrying regional filter codes, braking-resistor and bus data, and output
    /// limits. The XmlIgnore members hold the selected filter, vendor ID, display name, chosen
    /// regeneration resistor and UI state.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class databaseDriveModel : NotificationObject
    {

        private ushort idField;

        private string modelField;

        private ushort _nameIDField;

        private string nameField;

        private string filterAmericaField;

        private string filterEuropeField;

        private string filterGlobalField;

        private string filterField;

        private string _productcode;

        /// <summary>
        /// Default vendor string. The property is XmlIgnore, so it keeps this value unless code
        /// assigns another.
        /// </summary>
        private string _vendorId = "#x83";

        private double _brakeResistorOhms;

        private double _brakeResistorWatts;

        private double _DBSwitchDelay;

        private double _DBEffectiveR;

        private double _busCapacitor;
        private double _driveLosses;
        private double _ratedCurrentOut;
        private double _peakCurrentOut;
        private double _brakingVoltage;
        /// <summary>
        /// Default output frequency limit. XmlSerializer keeps it when the MaxFrequencyOut element
        /// is absent and overwrites it when the element is present.
        /// </summary>
        private double _maxFrequencyOut = 500;
        private double _maxVoltageOut;
        private ushort regenerationResistorSelection;
        /// <summary>
        /// No initializer, so drive models start unchecked, unlike accessories and brakes.
        /// </summary>
        private bool _isChecked;
        private int _judgement;


        public ushort DriveModelID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string Model
        {
            get
            {
                return this.modelField;
            }
            set
            {
                this.modelField = value;
            }
        }

        public ushort NameID
        {
            get
            {
                return this._nameIDField;
            }
            set
            {
                this._nameIDField = value;
            }
        }


        public string FilterAmerica
        {
            get
            {
                return this.filterAmericaField;
            }
            set
            {
                this.filterAmericaField = value;
            }
        }

        public string FilterEurope
        {
            get
            {
                return this.filterEuropeField;
            }
            set
            {
                this.filterEuropeField = value;
            }
        }
        public string FilterGlobal
        {
            get
            {
                return this.filterGlobalField;
            }
            set
            {
                this.filterGlobalField = value;
            }
        }
        /// <summary>
        /// The getter prefixes "#x" to the stored text, and the setter stores what it is given.
        /// Setting "1A" therefore reads back "#x1A", and a null code reads back "#x". Assigning a
        /// read value back adds the prefix a second time.
        /// </summary>
        public string ProductCode
        {
            get
            {
                return "#x" + this._productcode;
            }
            set
            {
                this._productcode = value;
            }
        }
        //SX dialog parameters
        public double BrakeResistorOhms
        {
            get
            {
                return this._brakeResistorOhms;
            }
            set
            {
                this._brakeResistorOhms = value;
            }
        }
        public double BrakeResistorWatts
        {
            get
            {
                return this._brakeResistorWatts;
            }
            set
            {
                this._brakeResistorWatts = value;
            }
        }
        public double DBSwitchDelay
        {
            get
            {
                return this._DBSwitchDelay;
            }
            set
            {
                this._DBSwitchDelay = value;
            }
        }
        public double DBEffectiveR
        {
            get
            {
                return this._DBEffectiveR;
            }
            set
            {
                this._DBEffectiveR = value;
            }
        }
        public double BusCapacitor
        {
            get
            {
                return this._busCapacitor;
            }
            set
            {
                this._busCapacitor = value;
            }
        }
        public double DriveLosses
        {
            get
            {
                return this._driveLosses;
            }
            set
            {
                this._driveLosses = value;
            }
        }
        public double BrakingVoltage
        {
            get
            {
                return this._brakingVoltage;
            }
            set
            {
                this._brakingVoltage = value;
            }
        }

        public double RatedOutCurrent
        {
            get
            {
                return this._ratedCurrentOut;
            }
            set
            {
                this._ratedCurrentOut = value;
            }
        }

        public double PeakOutCurrent
        {
            get
            {
                return this._peakCurrentOut;
            }
            set
            {
                this._peakCurrentOut = value;
            }
        }

        /// <summary>
        /// Not read from XML, so it stays 0 after loading until code assigns it. It is the only
        /// drive numeric property that raises a notification.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public double MaxVoltageOut
        {
            get
            {
                return this._maxVoltageOut;
            }
            set
            {
                this._maxVoltageOut = value;
                RaisePropertyChanged(() => this.MaxVoltageOut);
            }
        }

        public double MaxFrequencyOut
        {
            get
            {
                return this._maxFrequencyOut;
            }
            set
            {
                this._maxFrequencyOut = value;
            }
        }


        /// <summary>
        /// Holds the filter chosen in the UI, separate from the three regional filter codes read
        /// from XML.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public string FilterSelected
        {
            get { return this.filterField; }
            set
            {
                this.filterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string VendorId
        {
            get { return this._vendorId; }
            set
            {
                this._vendorId = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// Selection index or ID for the regeneration resistor. It is never serialized and raises
        /// no notification.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ushort RegenerationResistorSelection
        {
            get
            {
                return this.regenerationResistorSelection;
            }
            set
            {
                this.regenerationResistorSelection = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsChecked
        {
            get { return this._isChecked; }
            set
            {
                this._isChecked = value;
                RaisePropertyChanged(() => this.IsChecked);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public int Judgement
        {
            get { return this._judgement; }
            set
            {
                this._judgement = value;
                RaisePropertyChanged(() => this.Judgement);
            }
        }

        /// <summary>
        /// Maps a rated-voltage ID to an AC supply voltage by reading the current static
        /// UnitsConverter values. It does not change this drive, not even MaxVoltageOut, so the
        /// caller must store the result. Example: ID 2 returns UnitsConverter._voltage200VAC at the
        /// moment of the call.
        /// </summary>
        public double UpdateVoltageAC(int ratedVoltageID)
        {
            switch (ratedVoltageID)
            {
                case 1: return UnitsConverter._voltage100VAC;
                case 2: return UnitsConverter._voltage200VAC;
                case 3: return UnitsConverter._voltage400VAC;
                // Any ID other than 1, 2 or 3, including 0, falls back to a fixed 230.
                default: return 230;
            }
        }
    }

    /// <summary>
    /// Root wrapper for the link rows, holding repeated "LinkTable" elements and the generated
    /// timestamp.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class databaseLinkTables
    {
        private databaseLinkTable[] linkTableField;

        private System.DateTime generatedField;

        [System.Xml.Serialization.XmlElementAttribute("LinkTable")]
        public databaseLinkTable[] LinkTable
        {
            get
            {
                return this.linkTableField;
            }
            set
            {
                this.linkTableField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime generated
        {
            get
            {
                return this.generatedField;
            }
            set
            {
                this.generatedField = value;
            }
        }
    }

    /// <summary>
    /// One link row holding a motor model ID, a drive model ID and an accessory ID, all ushort,
    /// keyed by its own LinkTableID.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class databaseLinkTable : NotificationObject
    {

        /// <summary>
        /// The row ID is uint, a wider range than the ushort IDs it holds.
        /// </summary>
        private uint idField;

        private ushort _motorModelIDField;

        private ushort _driveModelIDField;

        private ushort _accessoryIDField;

        public uint LinkTableID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public ushort MotorModelID
        {
            get
            {
                return this._motorModelIDField;
            }
            set
            {
                this._motorModelIDField = value;
            }
        }

        public ushort DriveModelID
        {
            get
            {
                return this._driveModelIDField;
            }
            set
            {
                this._driveModelIDField = value;
            }
        }

        public ushort AccessoryID
        {
            get
            {
                return this._accessoryIDField;
            }
            set
            {
                this._accessoryIDField = value;
            }
        }
    }

    /// <summary>
    /// Root wrapper for motor connectors, holding repeated "MotorConnector" elements and the
    /// generated timestamp.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class databaseMotorConnectors
    {

        private databaseMotorConnector[] motorConnectorField;

        private System.DateTime generatedField;

        [System.Xml.Serialization.XmlElementAttribute("MotorConnector")]
        public databaseMotorConnector[] MotorConnector
        {
            get
            {
                return this.motorConnectorField;
            }
            set
            {
                this.motorConnectorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime generated
        {
            get
            {
                return this.generatedField;
            }
            set
            {
                this.generatedField = value;
            }
        }
    }

    /// <summary>
    /// Connector row: ID, code and NameID come from XML, and Name is filled only by code.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class databaseMotorConnector : NotificationObject
    {

        private ushort idField;

        private string connectorCodeField;

        private ushort _nameIDField;

        private string nameField;

        public ushort MotorConnectorID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string ConnectorCode
        {
            get
            {
                return this.connectorCodeField;
            }
            set
            {
                this.connectorCodeField = value;
            }
        }

        public ushort NameID
        {
            get
            {
                return this._nameIDField;
            }
            set
            {
                this._nameIDField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    /// <summary>
    /// Root wrapper for motor encoders, holding repeated "MotorEncoder" elements and the generated
    /// timestamp.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class databaseMotorEncoders
    {

        private databaseMotorEncoder[] motorEncoderField;

        private System.DateTime generatedField;

        [System.Xml.Serialization.XmlElementAttribute("MotorEncoder")]
        public databaseMotorEncoder[] MotorEncoder
        {
            get
            {
                return this.motorEncoderField;
            }
            set
            {
                this.motorEncoderField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public System.DateTime generated
        {
            get
            {
                return this.generatedField;
            }
            set
            {
                this.generatedField = value;
            }
        }
    }

    /// <summary>
    /// Encoder row with the same shape as the connector row. Name is XmlIgnore and stays null after
    /// loading.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class databaseMotorEncoder : NotificationObject
    {

        private ushort idField;

        private string encoderCodeField;

        private ushort _nameIDField;

        private string nameField;

        public ushort MotorEncoderID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }



        public string EncoderCode
        {
            get
            {
                return this.encoderCodeField;
            }
            set
            {
                this.encoderCodeField = value;
            }
        }

        public ushort NameID
        {
            get
            {
                return this._nameIDField;
            }
            set
            {
                this._nameIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
    }

    #endregion
}
