/*
 * Defines the shape of the catalogue's XML tables, which XmlSerializer reads and writes. Each root
 * class holds the rows of one table as repeated child elements, plus the time the table was
 * generated, and each row class maps its public properties to child elements. Properties marked
 * XmlIgnore live only in memory: the check and visibility flags, the display Name beside each
 * NameID, and the options chosen for a motor. A motor's long code is rebuilt on every read from
 * its base, its brake looked up in Catalogue.Brakes and those chosen options, so each option
 * setter announces a change of ModelLong.
 */
using Calmerix.Helpers;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using System.Xml.Serialization;

namespace Calmerix.DataBase
{
    #region Motors of the catalogue

    /// <summary>
    /// Root of the motor table is an element with no namespace, and its MotorModel children fill
    /// the array one per motor, in document order.
    /// </summary>
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseMotorModels
    {
        /// <summary>
        /// Each row is a MotorModel element directly under the root, with no wrapping element
        /// around the array.
        /// </summary>
        [XmlElement("MotorModel")]
        public databaseMotorModel[] MotorModel { get; set; }

        /// <summary>
        /// Read from the root's generated attribute, which XmlSerializer expects in the xs:dateTime
        /// form; every table root below has the same attribute.
        /// </summary>
        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    /// <summary>
    /// A motor of the catalogue. Its full code (ModelLong) is the base model with the codes of
    /// the encoder, its brake, and the shaft, oil seal and connector selected for it; ModelShort
    /// identifies the motor, brake included, without the options.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseMotorModel : databaseMotorCommon
    {
        /// <summary>
        /// Backing field of the MovementType override, which carries no XmlIgnore, so its value
        /// comes from each motor's element.
        /// </summary>
        private string _movementType;
        /// <summary>
        /// The options chosen for this motor are never stored in the table, since their properties
        /// are XmlIgnore, and a null option adds nothing to ModelLong.
        /// </summary>
        private databaseMotorEncoder _encoder;
        private databaseMotorOilSeal _oilSeal;
        private databaseMotorShaft _shaft;
        private databaseMotorConnector _connector;

        public databaseMotorModel()
            : base(MotorOrigenType.OmronDatabase)
        {
        }

        public override string MovementType
        {
            get { return _movementType; }
            set { _movementType = value; }
        }

        [XmlIgnore]
        public override string ModelShort
        {
            // Brake included but options left out, so the same motor with different options chosen
            // keeps the same ModelShort.
            get { return ModelBase + BrakeCode; }
        }

        [XmlIgnore]
        public override string ModelLong
        {
            get
            {
                // Parts go in the order base, encoder, brake, shaft, oil seal, connector. For
                // example, base "M1", encoder "E2", brake "B", no shaft, seal "S" and connector
                // "C" give "M1E2BSC"; with nothing chosen and no brake found the result is just
                // "M1".
                return ModelBase + Code(_encoder?.EncoderCode) + BrakeCode
                    + Code(_shaft?.ShaftCode) + Code(_oilSeal?.OilSealCode) + Code(_connector?.ConnectorCode);
            }
        }

        /// <summary>
        /// Turns a missing code (a null option, a null code or an empty string) into "", so an
        /// absent part simply drops out of the concatenation.
        /// </summary>
        private static string Code(string code)
        {
            return string.IsNullOrEmpty(code) ? "" : code;
        }

        /// <summary>
        /// The code of the motor's brake in the catalogue's brakes.
        /// </summary>
        private string BrakeCode
        {
            // Searches Catalogue.Brakes on every read for the first brake whose BrakeID equals
            // this motor's. When the list is null or nothing matches the result is "", so both
            // model codes then have no brake part.
            get { return Code(Catalogue.Brakes?.FirstOrDefault(b => b.BrakeID == BrakeID)?.BrakeCode); }
        }

        [XmlIgnore]
        public override databaseMotorEncoder MotorEncoderSelected
        {
            get { return _encoder; }
            // ModelLong has no setter and is computed from this field, so a new choice is
            // announced as a change of ModelLong for bindings to refresh; the other option setters
            // below do the same.
            set { _encoder = value; RaisePropertyChanged(() => ModelLong); }
        }

        [XmlIgnore]
        public override databaseMotorOilSeal MotorOilSealSelected
        {
            get { return _oilSeal; }
            set { _oilSeal = value; RaisePropertyChanged(() => ModelLong); }
        }

        [XmlIgnore]
        public override databaseMotorShaft MotorShaftSelected
        {
            get { return _shaft; }
            set { _shaft = value; RaisePropertyChanged(() => ModelLong); }
        }

        [XmlIgnore]
        public override databaseMotorConnector MotorConnectorSelected
        {
            get { return _connector; }
            set { _connector = value; RaisePropertyChanged(() => ModelLong); }
        }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseThirdParties
    {
        /// <summary>
        /// Root of the third-party table, laid out like the motor table with ThirdParty elements as
        /// rows.
        /// </summary>
        [XmlElement("ThirdParty")]
        public databaseThirdParty[] ThirdParty { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    /// <summary>
    /// A motor of another maker that the user keeps in the catalogue.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseThirdParty : databaseMotorCommon
    {
        private string _movementType;

        /// <summary>
        /// Gives the base the ThirdParty origin; apart from that, the class only stores
        /// MovementType, read from the table.
        /// </summary>
        public databaseThirdParty()
            : base(MotorOrigenType.ThirdParty)
        {
        }

        public override string MovementType
        {
            get { return _movementType; }
            set { _movementType = value; }
        }
    }

    #endregion

    #region Motor options and filters

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseMotorFamilies
    {
        [XmlElement("MotorFamily")]
        public databaseMotorFamily[] MotorFamily { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseMotorFamily : NotificationObject
    {
        /// <summary>
        /// Filter flags exist in memory only, so every family starts checked and visible whatever
        /// the table holds.
        /// </summary>
        private bool _isChecked = true;
        private Visibility _isVisible = Visibility.Visible;

        public ushort MotorFamilyID { get; set; }

        public string Family { get; set; }

        /// <summary>
        /// Rotary or Linear.
        /// </summary>
        public string Movement { get; set; }

        /// <summary>
        /// Only NameID is read from the table; Name is XmlIgnore, so it stays null after reading
        /// until code sets it.
        /// </summary>
        public ushort NameID { get; set; }

        [XmlIgnore]
        public string Name { get; set; }

        [XmlIgnore]
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        /// <summary>
        /// A WPF Visibility value rather than a bool, so it can be set to Hidden or Collapsed to
        /// take a family out of view.
        /// </summary>
        [XmlIgnore]
        public Visibility IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseRatedVoltages
    {
        [XmlElement("RatedVoltage")]
        public databaseRatedVoltage[] RatedVoltage { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseRatedVoltage : NotificationObject
    {
        /// <summary>
        /// Starts checked for every voltage read, since the flag is not part of the table.
        /// </summary>
        private bool _isChecked = true;

        public ushort RatedVoltageID { get; set; }

        public string Voltage { get; set; }

        [XmlIgnore]
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseRatedRotations
    {
        [XmlElement("RatedRotation")]
        public databaseRatedRotation[] RatedRotation { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseRatedRotation : NotificationObject
    {
        /// <summary>
        /// Starts checked for every rotation read, since the flag is not part of the table.
        /// </summary>
        private bool _isChecked = true;

        public ushort RatedRotationID { get; set; }

        public string Rotation { get; set; }

        [XmlIgnore]
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseMotorOilSeals
    {
        [XmlElement("MotorOilSeal")]
        public databaseMotorOilSeal[] MotorOilSeal { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseMotorOilSeal : NotificationObject
    {
        public ushort MotorOilSealID { get; set; }

        public string OilSealCode { get; set; }

        /// <summary>
        /// As with families, only NameID comes from the table and Name starts null.
        /// </summary>
        public ushort NameID { get; set; }

        [XmlIgnore]
        public string Name { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseMotorShafts
    {
        [XmlElement("MotorShaft")]
        public databaseMotorShaft[] MotorShaft { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseMotorShaft : NotificationObject
    {
        public ushort MotorShaftID { get; set; }

        public string ShaftCode { get; set; }

        /// <summary>
        /// As with families, only NameID comes from the table and Name starts null.
        /// </summary>
        public ushort NameID { get; set; }

        [XmlIgnore]
        public string Name { get; set; }
    }

    #endregion

    #region Names

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseNames
    {
        [XmlElement("Name")]
        public databaseName[] Name { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    /// <summary>
    /// The name of a catalogue item in each language of the program.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseName
    {
        /// <summary>
        /// Key of the row; each other property holds the text in one language, and a language whose
        /// element is absent from the XML stays null.
        /// </summary>
        public ushort NameID { get; set; }
        public string English { get; set; }
        public string Spanish { get; set; }
        public string German { get; set; }
        public string French { get; set; }
        public string Italian { get; set; }
        public string Korean { get; set; }
        public string Japanese { get; set; }
        public string ChineseSimple { get; set; }
        public string ChineseTraditional { get; set; }
    }

    #endregion

    #region Controllers, power supplies and robots

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseControllerModels
    {
        [XmlElement("ControllerModel")]
        public databaseControllerModel[] ControllerModel { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseControllerModel
    {
        public ushort ControllerModelID { get; set; }

        public string Model { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// An int, unlike the ushort ids; Controller copies it when its catalogue model is set, and
        /// uses the first model's value for a new controller.
        /// </summary>
        public int NumberOfAxes { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databasePowerSupplyModels
    {
        [XmlElement("PowerSupplyModel")]
        public databasePowerSupplyModel[] PowerSupplyModel { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databasePowerSupplyModel
    {
        public ushort PowerSupplyModelID { get; set; }

        public string Model { get; set; }

        /// <summary>
        /// The power that the supply gives [W], continuously and at its peak.
        /// </summary>
        public double RatedPower { get; set; }

        public double PeakPower { get; set; }
    }

    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class databaseRobotModels
    {
        [XmlElement("RobotModel")]
        public databaseRobotModel[] RobotModel { get; set; }

        [XmlAttribute()]
        public DateTime generated { get; set; }
    }

    /// <summary>
    /// A robot of the catalogue and its limits.
    /// </summary>
    [Serializable()]
    [XmlType(AnonymousType = true)]
    public class databaseRobotModel
    {
        public ushort RobotModelID { get; set; }

        /// <summary>
        /// The name of the Models.RobotModel value it stands for.
        /// </summary>
        public string Model { get; set; }

        /// <summary>
        /// These limits are read through XmlConvert, so the table writes them with a point as
        /// decimal separator whatever the machine's culture.
        /// </summary>
        public double VelAngMax { get; set; }

        public double AccAngMax { get; set; }

        public double AccMaxTCP { get; set; }

        public double ToolLoad { get; set; }
    }

    #endregion
}
