/*
 * Holds the editable parameters of one motion instruction in an axis profile and reports changes
 * through RaisePropertyChanged so that bound views refresh. Position, speed, acceleration, torque,
 * increase and first-speed values are stored in SI units and converted through UnitsConverter on
 * every read and write. ProfileMovementType chooses between length and angle units, so it must be
 * set before those values are written. Dwell time and time to position are summed into Duration,
 * and choosing a triangular or trapezoidal curve resets the dwell time and ties the time to
 * position to Duration. Integer selector properties wrap the enum properties for list bindings,
 * and several setters clamp their input to fixed ranges.
 */
using Calmerix.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// Serializable row object; change notifications come from the NotificationObject base through
    /// RaisePropertyChanged with a property expression.
    /// </summary>
    [Serializable]
    public class Instruction : NotificationObject
    {
        #region unit
        /// <summary>
        /// Initial Duration, and the value a normal row falls back to when Duration is given zero
        /// or a negative number.
        /// </summary>
        private const double _durationDefault = 0.5;

        private const double _dwellTimeDefault = 0;

        /// <summary>
        /// Initial acceleration and deceleration times in seconds, also used as the starting values
        /// of the copy time fields.
        /// </summary>
        private const double _AccTimeDefault = 0.1;
        private const double _DecTimeDefault = 0.1;

        /// <summary>
        /// Initial PreDef_TimetoPosition, and its fallback when zero or a negative value is
        /// written.
        /// </summary>
        private const double _preDef_TimetoPositionDefault = 0.5;

        /// <summary>
        /// Initial SCurveTime; zero is also what a normal row stores when a non-positive S-curve
        /// time is written.
        /// </summary>
        private const double _durationScurveDefault = 0;

        private CurveTypeDef _curveType;

        private ControlTypeRamp _controlTypeRamp;

        private ControlTypeTrapAdv _controlTypeTrapAdv;

        /// <summary>
        /// Not assigned in the constructor, so it starts at the enum's default value and changes
        /// only through ControlTypeTrapAdvMirror.
        /// </summary>
        private ControlTypeTrapAdv _controlTypeTrapAdvMirror;

        private ControlTypeImport _controlTypeImport;

        private double _duration;

        private double _dwellTime;

        /// <summary>
        /// The getter of Pos_Fin converts this value from SI to display units according to
        /// ProfileMovementType.
        /// </summary>
        private double _pos_Fin;

        private double _speed_Fin;

        private double _acceleration_Fin;

        private double _externalTorque;

        private string _fileName;

        /// <summary>
        /// Ramp values are kept in SI; their properties convert to and from display units on every
        /// access.
        /// </summary>
        private double _rampFinalPosition;

        private double _rampFinalSpeed;

        private double _rampAcceleration;

        /// <summary>
        /// Stored in SI length or angle units; the property exposes it in display units.
        /// </summary>
        private double _preDef_IncreasePosition;

        private double _preDef_TimetoPosition;

        private double _vertex1Time;

        private double _vertex2Time;

        private double _sCurveTime;

        private double _accTime;
        private double _decTime;
        /// <summary>
        /// Copy values are plain storage; of these, only CopyAcc and CopyDec raise change
        /// notifications, together with InitialSpeed.
        /// </summary>
        private double _CopyLastAcc;
        private double _CopyLastDec;
        private double _CopyAccTime;
        private double _CopyDecTime;
        private double _CopyAcc;
        private double _CopyDec;
        private double _CopyLastVertex1Time;
        private double _CopyLastVertex3Time;
        private double _InitialSpeed;


        /// <summary>
        /// One list instance reused by every read of UnitsFileProfile, which clears and refills it.
        /// </summary>
        List<string> _unitsFileProfile = new List<string>();

        /// <summary>
        /// Kept between 250 and 2500 by the Resolucio setter; the constructor starts it at the
        /// lower bound.
        /// </summary>
        private int resolucio ;


        private double _firstInstructionSpeed;


        private bool _isFilterON;

        private int _filterValue;

        /// <summary>
        /// Starts collapsed, so the detail area is hidden until IsDetailExpanded is set.
        /// </summary>
        private Visibility _isDetailExpanded = Visibility.Collapsed;

        private bool _isVertexEditable = false;   

        /// <summary>
        /// Cleared each time PreDef_IncreasePosition is written.
        /// </summary>
        private bool _flagExceptionNonSolution;
        #endregion unit

     

        /// <summary>
        /// Builds an instruction with default timings and units for the given curve type. Most
        /// fields are written directly instead of through their properties, so no change
        /// notifications are raised and no setter rules run for them during construction.
        /// </summary>
        public Instruction(CurveTypeDef type)
        {
            resolucio = 250;
            _controlTypeRamp = ControlTypeRamp.Acceleration;

            _controlTypeImport = ControlTypeImport.SlavePos_vs_MasterPos;

            _duration = _durationDefault;         

            _rampFinalPosition = 0;

            _rampFinalSpeed = 0;

            _rampAcceleration = 0;

            _vertex1Time = 0;

            _vertex2Time = 0;

            _externalTorque = 0;

            _firstInstructionSpeed = 0;
            
            _sCurveTime = _durationScurveDefault;

            _accTime = _AccTimeDefault;

            _decTime = _DecTimeDefault;

            _dwellTime = _dwellTimeDefault;

            _preDef_IncreasePosition = 1;

            _preDef_TimetoPosition = _preDef_TimetoPositionDefault;

            _accTime = _AccTimeDefault;
            _decTime = _DecTimeDefault;
            _CopyLastAcc = 25;
            _CopyLastDec = -25;
            _CopyAccTime = _AccTimeDefault;
            _CopyDecTime = _DecTimeDefault;
            _CopyAcc = 25;
            _CopyDec = -25;
            _CopyLastVertex1Time = 0.1;
            _CopyLastVertex3Time = 0.1;
            _InitialSpeed = 1;

            // Default file-profile units; these two backing properties raise no notifications of
            // their own.
            LongitudeProfileType = LongitudeTypes.Mm;

            AngleProfileType = AngleTypes.rad;

            // Set before any later write to Duration or SCurveTime, so the non-positive checks in
            // those setters apply to this row from the start.
            IsNormalRow = true;

            CanDelete = true;

            _isFilterON = false;
            // Default filter value; the FilterValue setter enforces a minimum of 1 only on later
            // writes.
            _filterValue = 10;

            _flagExceptionNonSolution = false;

            // Assigned last, through the property, so the triangular and trapezoidal adjustment
            // sees the defaults already in place. If type equals the field's default enum value,
            // the change check skips both the adjustment and the notification.
            CurveType = type;
        }
        /// <summary> 
        /// Shows if sub parameters are editable.
        /// </summary>
        public Visibility IsDetailExpanded
        {
            get { return _isDetailExpanded; }
            set
            {
                // Notifies only on an actual change, so redundant assignments from bindings cause
                // no refresh.
                if (_isDetailExpanded != value)
                {
                    _isDetailExpanded = value;
                    RaisePropertyChanged(() => IsDetailExpanded);
                }
            }
        }

        /// <summary>
        /// Defines which type of shape will be generated triangular or trapezoidal.
        /// </summary>
        public CurveTypeDef CurveType
        {
            get { return _curveType; }
            set
            {
                if (_curveType != value)
                {
                    _curveType = value;
                    // Order matters: resetting the dwell first recomputes Duration from the
                    // current time to position. Example: time to position 0.5, dwell 0.3, Duration
                    // 2; PreDef_DwellTime = 0 sets Duration to 0.5 + 0 = 0.5, and
                    // PreDef_TimetoPosition = 0.5 then leaves it unchanged.
                    if(_curveType == CurveTypeDef.Triangular || _curveType == CurveTypeDef.Trapezoidal)
                    {
                        PreDef_DwellTime = 0;
                        PreDef_TimetoPosition = Duration;
                    }
                    RaisePropertyChanged(() => CurveType);
                }
            }
        }


        /// <summary>
        /// this method manages the display of acceleration,
        /// speed, Time or Resolution in the bottom area 
        /// </summary>     
        public int CurveSelected
        {
            // Exposes the curve type as its enum integer for list bindings.
            get { return (int)(CurveType); }
            set
            {
                // Writes through CurveType, so the change notification raised carries the name
                // CurveType and the curve-type adjustment runs.
                if ((int)CurveType != value)
                {
                    CurveType = (CurveTypeDef)value;                    
                }
            }
        }

        public int Resolucio
        {
            get { return resolucio; }
            set
            {
                if (resolucio != value)
                {
                    // Clamps to 250..2500; for example, 100 stores 250 and 3000 stores 2500. The
                    // change check compares the raw input, so writing 3000 while 2500 is stored
                    // still notifies.
                    if (value < 250)
                        resolucio = 250;
                    else if (value > 2500)
                        resolucio = 2500;
                    else
                        resolucio = value;                   

                    RaisePropertyChanged(() => Resolucio);
                }
            }
        }

        /// <summary>
        /// Defines the duration of the generated instruction in seconds.
        /// </summary>
        public double Duration
        {
            get { return _duration; }
            // Only normal rows reject zero or negative values, which are replaced by
            // _durationDefault. Other rows keep whatever value is given.
            set
            {
                // The change check uses the raw input, so writing a non-positive value on a normal
                // row that already holds the default still stores the default and notifies.
                if (_duration != value)
                {
                    
                    if (IsNormalRow && value <= 0)
                    {
                        _duration = _durationDefault;
                    }
                    else
                    {
                        _duration = value;
                    }                 
                   
                    RaisePropertyChanged(() => Duration);
                }
            }
        }

        /// <summary>
        /// Defines the vertices separation time in seconds.(Just applicable to S curves)
        /// </summary>
        public double SCurveTime
        {
            get { return _sCurveTime; }
            set
            {
                if (_sCurveTime != value)
                {
                    // On normal rows a zero or negative S-curve time is stored as 0; other rows
                    // keep negative values.
                    if (IsNormalRow && value <= 0)
                    {
                        _sCurveTime = 0;
                    }
                    else
                    {
                        _sCurveTime = value;
                    }
                    RaisePropertyChanged(() => SCurveTime);
                }
            }
        }

        private MovementType _profileMovementType;
        public MovementType ProfileMovementType
        {
            get { return _profileMovementType; }
            // Raises no notification; the unit-converting properties read this on every access, so
            // changing it makes their stored SI values appear in the other unit family.
            set { _profileMovementType=value; }
        }

        /// <summary>
        /// Get and Set of the Ramp Final Position depending of the Movement type and the units 
        /// </summary>
        public double RampFinalPosition
        {
            get
            {
                // Converts the stored SI value to the current display unit, using length units for
                // Linear movement and angle units for any other movement type.
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_rampFinalPosition, UnitsTypes.LongitudeSI) : UnitsConverter.ConvertUnits(_rampFinalPosition, UnitsTypes.AngleSI);
            }
            set
            {
                // Converts the displayed value back to SI before storing, with the same unit
                // choice as the getter; this setter notifies on every write, even when the value
                // is unchanged.
                _rampFinalPosition = ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertBackUnits(value, UnitsTypes.LongitudeSI) : UnitsConverter.ConvertBackUnits(value, UnitsTypes.AngleSI);
                RaisePropertyChanged(() => RampFinalPosition);
            }

        }

        /// <summary>
        /// Get and Set of the Ramp Final Speed depending of the Movement type and the units 
        /// </summary>
        public double RampFinalSpeed
        {
            get
            {

                // Speed uses the length or angle speed unit family, chosen as for position.
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_rampFinalSpeed, UnitsTypes.LongitudeSpeedSI) : UnitsConverter.ConvertUnits(_rampFinalSpeed, UnitsTypes.AngleSpeedSI);
            }
            set
            {
                _rampFinalSpeed = ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertBackUnits(value, UnitsTypes.LongitudeSpeedSI) : UnitsConverter.ConvertBackUnits(value, UnitsTypes.AngleSpeedSI);                
                RaisePropertyChanged(() => RampFinalSpeed);
            }
        }

        /// <summary>
        /// Get and Set of the Ramp Acceleration(mm/ss) depending of the Movement type and the units 
        /// </summary>
        public double RampAcceleration
        {
            get
            {
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_rampAcceleration, UnitsTypes.LongitudeAccelerationSI) : UnitsConverter.ConvertUnits(_rampAcceleration, UnitsTypes.AngleAccelerationSI);
            }
            set
            {
                // Acceleration uses the length or angle acceleration unit family.
                _rampAcceleration = ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertBackUnits(value, UnitsTypes.LongitudeAccelerationSI) : UnitsConverter.ConvertBackUnits(value, UnitsTypes.AngleAccelerationSI); ;
                RaisePropertyChanged(() => RampAcceleration);
            }
        }

        /// <summary>
        /// Defines the [view] axis position in millimeters at the end of instruction.
        /// </summary>
        public double Pos_Fin
        {
            get
            {
                // Converts the stored value to the current display unit, length for Linear
                // movement and angle otherwise.
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_pos_Fin, UnitsTypes.LongitudeSI) : UnitsConverter.ConvertUnits(_pos_Fin, UnitsTypes.AngleSI);
            }
            set
            {
                if (_pos_Fin != value)
                {
                    _pos_Fin = value;
                    RaisePropertyChanged(() => Pos_Fin);
                }
            }
        }

        /// <summary>
        /// Defines the axis speed in Mm/s at the end of instruction.
        /// </summary>
        public double Speed_Fin
        {
            get
            {
                // Converts the stored speed to display units by movement type.
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_speed_Fin, UnitsTypes.LongitudeSpeedSI) : UnitsConverter.ConvertUnits(_speed_Fin, UnitsTypes.AngleSpeedSI);
            }
            set
            {
                if (_speed_Fin != value)
                {
                    _speed_Fin = value;
                    RaisePropertyChanged(() => Speed_Fin);
                }
            }
        }


        /// <summary>
        /// Defines the axis acceleration in Mm/ss at the end of instruction.     
        /// </summary>
        public double Acceleration_Fin
        {
            get
            {
                // Converts the stored acceleration to display units by movement type.
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_acceleration_Fin, UnitsTypes.LongitudeAccelerationSI) : UnitsConverter.ConvertUnits(_acceleration_Fin, UnitsTypes.AngleAccelerationSI);
            }
            set
            {
                if (_acceleration_Fin != value)
                {
                    _acceleration_Fin = value;
                    RaisePropertyChanged(() => Acceleration_Fin);
                }
            }
        }


         /// <summary>
        /// Defines the Application External torque N/mm 
        /// </summary>
        public double ExternalTorque
        {
            get
            {
                // Linear movement uses force units and other movement uses torque units, so the
                // same stored number means force or torque depending on ProfileMovementType.
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_externalTorque, UnitsTypes.LongitudeForceSI) : UnitsConverter.ConvertUnits(_externalTorque, UnitsTypes.AngleTorqueSI);
            }
            set
            {
                _externalTorque = ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertBackUnits(value, UnitsTypes.LongitudeForceSI) : UnitsConverter.ConvertBackUnits(value, UnitsTypes.AngleTorqueSI);
                RaisePropertyChanged(() => ExternalTorque);
            }
        }

        /// <summary>
        /// Defines the profile filename.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;
                    RaisePropertyChanged(() => FileName);
                }
            }
        }

        /// <summary>
        /// Gets Profile File units
        /// </summary>
        public List<string> UnitsFileProfile
        {
            get
            {
                // The shared list is cleared and rebuilt on each read, so any reference obtained
                // earlier changes with it.
                _unitsFileProfile.Clear();
                if (ProfileMovementType == MovementType.Rotational)
                {
                    // Rotational movement lists every AngleTypes member; any other movement lists
                    // every LongitudeTypes member.
                    foreach (AngleTypes unit in Enum.GetValues(typeof(AngleTypes)))
                    {
                        // Each entry is the enum's integer value, a period, three spaces and the
                        // unit symbol, so a list position matches the integer used by
                        // UnitFileProfileSelected when the enum values run from 0 in steps of 1.
                        _unitsFileProfile.Add((int)unit + ".   " + UnitsConverter.GetAngleSymbols(unit));
                    }
                }
                else
                {
                    foreach (LongitudeTypes unit in Enum.GetValues(typeof(LongitudeTypes)))
                    {
                        _unitsFileProfile.Add((int)unit + ".   " + UnitsConverter.GetLongitudSymbols(unit));
                    }
                }

                return _unitsFileProfile;
            }
        }

        /// <summary>
        /// Gets and Sets units file profile index
        /// </summary>
        public int UnitFileProfileSelected
        {
            // The index is read as AngleTypes for Rotational movement and as LongitudeTypes
            // otherwise. The cast is not range-checked.
            get { return ProfileMovementType == MovementType.Rotational ? (int)AngleProfileType : (int)LongitudeProfileType; }
            set
            {
                // Only the unit type matching the current movement type is written; the other
                // keeps its value and is used again if the movement type changes.
                if (ProfileMovementType == MovementType.Rotational)
                {
                    if ((int)AngleProfileType != value)
                    {
                        AngleProfileType = (AngleTypes)value;
                        // Notification is raised here because AngleProfileType and
                        // LongitudeProfileType do not raise their own.
                        RaisePropertyChanged(() => UnitFileProfileSelected);
                    }
                }
                else
                {
                    if ((int)LongitudeProfileType != value)
                    {
                        LongitudeProfileType = (LongitudeTypes)value;
                        RaisePropertyChanged(() => UnitFileProfileSelected);
                    }
                }
            }
        }



        /// <summary>
        /// Gets and Sets control type
        /// </summary>
        public ControlTypeRamp ControlTypeRamp
        {
            get { return _controlTypeRamp; }
            set
            {
                if (_controlTypeRamp != value)
                {
                    _controlTypeRamp = value;
                    // Notifies under ControlTypeRamp only; RampSelected relies on this change
                    // passing through the typed property.
                    RaisePropertyChanged(() => this.ControlTypeRamp);
                }
            }
        }

        /// <summary>
        /// Used to handle combobox binding with ControlTypeRamp property
        /// </summary>
        public int RampSelected
        {
            get { return (int)(this.ControlTypeRamp); }
            set
            {
                if ((int)this.ControlTypeRamp != value)
                {
                    // Converts the integer from the list binding into the enum without a range
                    // check.
                    this.ControlTypeRamp = (ControlTypeRamp)value;
                }
            }
        }

        public ControlTypeTrapAdv ControlTypeTrapAdvMirror
        {
            get { return _controlTypeTrapAdvMirror; }
            set
            {
                if (_controlTypeTrapAdvMirror != value)
                {
                    _controlTypeTrapAdvMirror = value;
                    // Mirror value kept independently of ControlTypeTrapAdv; nothing here copies
                    // one into the other.
                    RaisePropertyChanged(() => ControlTypeTrapAdvMirror);
                }
            }
        }

        /// <summary>
        /// Gets and Sets control type
        /// </summary>
        public ControlTypeTrapAdv ControlTypeTrapAdv
        {
            get { return _controlTypeTrapAdv; }
            set
            {
                if (_controlTypeTrapAdv != value)
                {
                    _controlTypeTrapAdv = value;
                    RaisePropertyChanged(() => this.ControlTypeTrapAdv);
                }
            }
        }

        /// <summary>
        /// Used to handle combobox binding with TrapAdvSelected property
        /// </summary>
        public int TrapAdvSelected
        {
            get { return (int)(this.ControlTypeTrapAdv); }
            set
            {
                if ((int)this.ControlTypeTrapAdv != value)
                {
                    // Writes through ControlTypeTrapAdv so the notification comes from that
                    // property.
                    this.ControlTypeTrapAdv = (ControlTypeTrapAdv)value;
                }
            }
        }

        /// <summary>
        /// Gets and Sets control type
        /// </summary>
        public ControlTypeImport ControlTypeImport
        {
            get { return _controlTypeImport; }
            set
            {
                if (_controlTypeImport != value)
                {
                    _controlTypeImport = value;
                    RaisePropertyChanged(() => this.ControlTypeImport);
                };
            }
        }

        /// <summary>
        /// Used to handle combobox binding with TrapAdvSelected property
        /// </summary>
        public int ImportSelected
        {
            get { return (int)(this.ControlTypeImport); }
            set
            {
                if ((int)this.ControlTypeImport != value)
                {

                    // Converts the list index into ControlTypeImport and writes through the typed
                    // property.
                    this.ControlTypeImport = (ControlTypeImport)value;
                }
            }
        }

        private LongitudeTypes _longitudeProfileType;
        public LongitudeTypes LongitudeProfileType
        {
            get { return _longitudeProfileType; }
            // Plain storage without notification; UnitFileProfileSelected raises the notification
            // when changing it.
            set { _longitudeProfileType = value; }
        }

        private AngleTypes _angleProfileType;
        public AngleTypes AngleProfileType
        {
            get { return _angleProfileType; }
            set { _angleProfileType = value; }
        }




        /// <summary>
        /// Defines Dwell time
        /// </summary>
        public double PreDef_DwellTime
        {
            get { return _dwellTime; }
            set
            {
                if (_dwellTime != value)
                {
                    // Negative dwell times are stored as 0.
                    if (value <= 0)
                    {
                        _dwellTime = 0;
                    }
                    else
                    {
                        _dwellTime = value;
                    }
                    // Keeps Duration equal to time to position plus dwell. Example: time to
                    // position 0.5 and a new dwell of 0.2 give Duration 0.7; a dwell of -1 is
                    // stored as 0 and gives 0.5.
                    Duration = PreDef_TimetoPosition + _dwellTime;
                    RaisePropertyChanged(() => PreDef_DwellTime);
                }
            }
        }

        /// <summary>
        /// Defines Acceleration Time
        /// </summary>
        
        public double PreDef_AccTime
        {
            get { return _accTime; }
            set
            {
                if (_accTime != value)
                {
                    // Stored as given, without a range check or recalculation of Duration.
                    _accTime = value;
                    RaisePropertyChanged(() => PreDef_AccTime);
                }
            }
        }


        /// <summary>
        /// Defines Decelaration Time
        /// </summary>
        
          public double PreDef_DecTime
        {
            get { return _decTime; }
            set
            {
                if (_decTime != value)
                {
                    _decTime = value;
                    RaisePropertyChanged(() => PreDef_DecTime);
                }
            }
        }

           public double CopyLastAcc
        {
            get { return _CopyLastAcc; }
            set
            {
              
                    // Plain storage; no change notification is raised.
                    _CopyLastAcc = value;

            }
        }

           public double CopyLastDec
           {
               get { return _CopyLastDec; }
               set
               {

                   _CopyLastDec = value;

               }
           }

           public double CopyAccTime
           {
               get { return _CopyAccTime; }
               set
               {

                   _CopyAccTime = value;

               }
           }
         
           public double CopyDecTime
           {
               get { return _CopyDecTime; }
               set
               {

                   _CopyDecTime = value;

               }
           }

           public double CopyAcc
           {
               get { return _CopyAcc; }
               set
               {

                   _CopyAcc = value;
                   // Notifies on every write, even when the value is the same.
                   RaisePropertyChanged(() => CopyAcc);
               }
           }

           public double CopyDec
           {
               get { return _CopyDec; }
               set
               {

                   _CopyDec = value;
                   RaisePropertyChanged(() => CopyDec);
               }
           }

           public double CopyLastVertex1Time
           {
               get { return _CopyLastVertex1Time; }
               set
               {

                   _CopyLastVertex1Time = value;

               }
           }

           public double CopyLastVertex3Time
           {
               get { return _CopyLastVertex3Time; }
               set
               {

                   _CopyLastVertex3Time = value;

               }
           }



         
           public double InitialSpeed
        {
            get { return _InitialSpeed; }
            set
            {
              
                    _InitialSpeed = value;
                    // Notifies on every write, with no range check.
                    RaisePropertyChanged(() => InitialSpeed);
             
            }
        }


        /// <summary>
        /// Defines the time to go to the desire position (just valid for preDefTriangular and preDefTrapezoidal)
        /// </summary>
        public double last_time_to_position = 0.0;
        /// <summary>
        /// Previous value of PreDef_IncreasePosition in display units, recorded by its setter.
        /// </summary>
        public double last_increase_position = 0.0;
        public double PreDef_TimetoPosition
        {
            get { return _preDef_TimetoPosition; }
            set
            {
                // Recorded before the change check, so it is updated on every write, even when the
                // value does not change.
                last_time_to_position = PreDef_TimetoPosition;
                if (_preDef_TimetoPosition != value)
                {
                    // A zero or negative time is replaced by the 0.5 s default.
                    if (value <= 0)
                    {
                        _preDef_TimetoPosition = _preDef_TimetoPositionDefault;
                    }
                    else
                    {
                        _preDef_TimetoPosition = value;
                    }
                    // Recomputes Duration from the new time and the current dwell; for a normal
                    // row the Duration setter then replaces a non-positive sum with its default.
                    Duration = _preDef_TimetoPosition + PreDef_DwellTime;
                    RaisePropertyChanged(() => PreDef_TimetoPosition);
                }
            }
        }


        /// <summary>
        /// Defines the position increase just used when (just valid for preDefTriangular and preDefTrapezoidal)
        /// </summary>
        public double PreDef_IncreasePosition
        {
            get
            {
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_preDef_IncreasePosition, UnitsTypes.LongitudeSI) : UnitsConverter.ConvertUnits(_preDef_IncreasePosition, UnitsTypes.AngleSI);
            }
            set
            {
                // Read through the getter, so the stored previous value is in the display units
                // active at the time of the write.
                last_increase_position = PreDef_IncreasePosition;
                // Converted back to SI length or angle units by movement type before storing.
                _preDef_IncreasePosition = ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertBackUnits(value, UnitsTypes.LongitudeSI) : UnitsConverter.ConvertBackUnits(value, UnitsTypes.AngleSI);
                // Each new increase clears the non-solution flag.
                FlagExceptionNonSolution = false;

                RaisePropertyChanged(() => PreDef_IncreasePosition);
            }
        }


        /// <summary>
        /// Just valid for all profiles except ramps.
        /// Defines the axis speed in Mm/s (or Rad/s) of the first instruction.     
        /// </summary>
        public double FirstInstructionSpeed
        {
            get
            {
                return ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertUnits(_firstInstructionSpeed, UnitsTypes.LongitudeSpeedSI) : UnitsConverter.ConvertUnits(_firstInstructionSpeed, UnitsTypes.AngleSpeedSI);
            }
            set
            {

                // Converts the displayed speed back to SI by movement type and notifies on every
                // write.
                _firstInstructionSpeed = ProfileMovementType == MovementType.Linear ? UnitsConverter.ConvertBackUnits(value, UnitsTypes.LongitudeSpeedSI) : UnitsConverter.ConvertBackUnits(value, UnitsTypes.AngleSpeedSI);
                RaisePropertyChanged(() => FirstInstructionSpeed);

            }
        }



        private bool _isNormalRow;
        public bool IsNormalRow
        {
            // Decides whether Duration and SCurveTime reject non-positive values; it raises no
            // notification.
            set { _isNormalRow = value; }
            get { return _isNormalRow; }
        }

        private bool _canDelete;
        public bool CanDelete
        {
            set { _canDelete=value; }
            get { return _canDelete; }
        }

        /// <summary>
        /// Defines if vertex time and speed are editable
        /// </summary>
        public bool IsVertexEditable
        {
            get { return _isVertexEditable; }
            set
            {
                if (_isVertexEditable != value)
                {
                    _isVertexEditable = value;
                    RaisePropertyChanged(() => IsVertexEditable);
                }
            }
        }

        /// <summary>
        /// Get and Set of the Vertex1Time, a time in seconds whatever the movement type and units
        /// </summary>
        public double Vertex1Time
        {
            get
            {
                // Converted with the Seconds unit type regardless of movement type, so only the
                // time display unit affects it.
                return UnitsConverter.ConvertUnits(_vertex1Time, UnitsTypes.Seconds);
            }
            set
            {
                _vertex1Time = UnitsConverter.ConvertBackUnits(value, UnitsTypes.Seconds);
                RaisePropertyChanged(() => Vertex1Time);
            }

        }

        /// <summary>
        /// Get and Set of the Vertex2Time, a time in seconds whatever the movement type and units
        /// </summary>
        public double Vertex2Time
        {
            get
            {
                return UnitsConverter.ConvertUnits(_vertex2Time, UnitsTypes.Seconds);
            }
            set
            {
                // Converted back to stored seconds before assignment; notifies on every write.
                _vertex2Time = UnitsConverter.ConvertBackUnits(value, UnitsTypes.Seconds);
                RaisePropertyChanged(() => Vertex2Time);
            }
        }

        public bool IsFilterON
        {
            get { return _isFilterON; }
            set
            {
                if (_isFilterON != value)
                {
                    _isFilterON = value;
                    RaisePropertyChanged(() => IsFilterON);
                }
            }
        }     

        public int FilterValue
        {
            get { return _filterValue; }
            set
            {
                if (_filterValue != value)
                {
                    // Values below 1 are stored as 1; for example, 0 or -5 gives 1.
                    if (value < 1)
                        _filterValue = 1;
                    else
                        _filterValue = value;

                    RaisePropertyChanged(() => FilterValue);
                }
            }
        }

       
        /// <summary>
        /// Browsable(false) hides this property from designer and property-grid views.
        /// </summary>
        [Browsable(false)]
        public bool FlagExceptionNonSolution
        {
            get { return !_flagExceptionNonSolution; }
            set
            {
                // Compares against the stored field and notifies only when it changes.
                if (_flagExceptionNonSolution != value)
                {
                    _flagExceptionNonSolution = value;
                    RaisePropertyChanged(() => FlagExceptionNonSolution);
                }
            }
        
        }

        public void migrateInstruction(CurveTypeDef exportedType)
        {
            // Writes the field directly, bypassing the CurveType setter, so no dwell or
            // time-to-position adjustment and no change notification happen.
            _curveType =exportedType  ;
        }
    }



}
