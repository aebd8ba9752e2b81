using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// The motor at the head of the chain. It sees the load that the chain reflects to its shaft:
    /// the inertia, and the torque and power series, to which it adds its own rotor inertia (or
    /// moving mass) from the motor selected in the catalogue. While a Brake instruction holds the
    /// axis, a motor with a holding brake gives no torque.
    /// </summary>
    [Serializable]
    public class Motor : ElementsBase
    {
        private double _rotorInertia;
        private bool _hasBrake;
        private List<int> _brake = new List<int>();
        private List<double> _listOfSquareOfTorque = new List<double>();
        private string _serialNumber = "";
        private TableHeatSink _tableHeatSink = new TableHeatSink();

        public Motor()
            : this("Motor", "Motors", MovementType.Rotational)
        {
        }

        protected Motor(string title, string category, MovementType output)
        {
            Title = title;
            _name = title + NextNumber();
            Category = category;
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.RelativeOrAbsolute);
            InputMovementType = MovementType.Only_MotorProfile;
            OutputMovementType = output;
            _tableHeatSink.PropertyChanged += TableHeatSinkChanged;
        }

        private static long Number;

        private static long NextNumber()
        {
            return Number++;
        }

        public override string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        /// <summary>
        /// The mass of the motor from the catalogue [kg].
        /// </summary>
        [ReadOnly(true)]
        public double Mass
        {
            get { return _mass; }
            set
            {
                if (_mass != value)
                {
                    _mass = value;
                    RaisePropertyChanged(() => Mass);
                }
            }
        }

        /// <summary>
        /// The inertia of the rotor [kg·m²], or the moving mass of a linear motor [kg].
        /// </summary>
        [ReadOnly(true)]
        public double RotorInertia
        {
            get { return _rotorInertia; }
            set
            {
                if (_rotorInertia != value)
                {
                    _rotorInertia = value;
                    RaisePropertyChanged(() => RotorInertia);
                    UpdateElement();
                }
            }
        }

        /// <summary>
        /// The inertia of the load reflected to the motor shaft, without the rotor.
        /// </summary>
        [ReadOnly(true)]
        public double AxisReducedInertia
        {
            get { return accumulatedDownInertia - calculatedInertia; }
        }

        [Browsable(false)]
        public bool HasBrake
        {
            get { return _hasBrake; }
            set
            {
                if (_hasBrake != value)
                {
                    _hasBrake = value;
                    RaisePropertyChanged(() => HasBrake);
                    UpdateElement();
                }
            }
        }

        /// <summary>
        /// For each sample, 1 while the profile holds the axis on its brake.
        /// </summary>
        [Browsable(false)]
        public List<int> Brake
        {
            get { return _brake; }
            set
            {
                _brake = value ?? new List<int>();
                UpdateElement();
            }
        }

        /// <summary>
        /// The sample from which the thermal check starts its first cycle.
        /// </summary>
        [Browsable(false)]
        public int InitialTimeIndex
        {
            get
            {
                Profile profile = LinkedProfile();
                return profile == null ? 0 : Math.Min(profile.InitialTimeIndex, Math.Max(OutProfile.Time.Count - 1, 0));
            }
        }

        /// <summary>
        /// The profile of the motor's chain, at the load end or in front of the motor.
        /// </summary>
        private Profile LinkedProfile()
        {
            return FindElementType(typeof(Profile), DirectionType.Right_to_Left) as Profile
                ?? FindElementType(typeof(Profile), DirectionType.Left_to_Right) as Profile;
        }

        /// <summary>
        /// The square of the motor torque at each sample.
        /// </summary>
        [Browsable(false)]
        public List<double> ListOfSquareOfTorque
        {
            get { return _listOfSquareOfTorque; }
        }

        [ReadOnly(true)]
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    RaisePropertyChanged(() => SerialNumber);
                }
            }
        }

        /// <summary>
        /// The table that a linear motor is mounted on and that carries its heat away.
        /// </summary>
        [Browsable(false)]
        public virtual TableHeatSink TableHeatSink
        {
            get { return _tableHeatSink; }
        }

        public void TableHeatSinkChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => TableHeatSink);
        }

        protected override double CalculateMyInertia()
        {
            return _rotorInertia;
        }

        protected override void TransformTorque()
        {
            _listOfSquareOfTorque.Clear();
            Profile profile = LinkedProfile();
            List<int> brake = profile != null ? profile.Brake : _brake;
            for (int i = 0; i < InProfile.Time.Count; i++)
            {
                bool held = _hasBrake && i < brake.Count && brake[i] == 1;
                double torque = held ? 0.0 : InProfile.Torque[i] + _rotorInertia * OutProfile.Acceleration[i];
                OutProfile.Torque.Add(torque);
                OutProfile.Power.Add(torque * OutProfile.Speed[i]);
                _listOfSquareOfTorque.Add(torque * torque);
            }
        }

        /// <summary>
        /// An update of unknown direction is handed to the chain, which updates the motor again
        /// in its direction; the new load is announced once, from that directed update.
        /// </summary>
        public override void UpdateElement(DirectionType directionOfTheUpdate = DirectionType.Unknown)
        {
            base.UpdateElement(directionOfTheUpdate);
            if (directionOfTheUpdate != DirectionType.Unknown)
                RaisePropertyChanged(() => AxisReducedInertia);
        }
    }

    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class RotaryMotor : Motor
    {
        public RotaryMotor()
            : base("Motor", "Motors", MovementType.Rotational)
        {
        }
    }

    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class LinearMotor : Motor
    {
        public LinearMotor()
            : base("Linear_Motor", "Motors", MovementType.Linear)
        {
        }

        [Browsable(true)]
        public override TableHeatSink TableHeatSink
        {
            get { return base.TableHeatSink; }
        }
    }

    /// <summary>
    /// A rotary motor of another maker, from the third-party table of the catalogue.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class RotaryThirdParty : Motor
    {
        public RotaryThirdParty()
            : base("Third_Party_Rotary_Motor", "ThirdParty", MovementType.Rotational)
        {
        }
    }

    /// <summary>
    /// A linear motor of another maker, from the third-party table of the catalogue.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class LinearThirdParty : Motor
    {
        public LinearThirdParty()
            : base("Third_Party_Linear_Motor", "ThirdParty", MovementType.Linear)
        {
        }

        [Browsable(true)]
        public override TableHeatSink TableHeatSink
        {
            get { return base.TableHeatSink; }
        }
    }
}
