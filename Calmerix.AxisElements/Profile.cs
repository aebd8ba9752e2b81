/*
 * Generates the sampled motion of an axis from a list of instructions and hands it along the
 * element chain. A directed update plays every instruction in order through Generate: Segment
 * turns each into a function of its own time, which is sampled Resolucio times and continued from
 * the position and speed where the previous one ended, with torque, power and a per-sample brake
 * flag written alongside. Whether InProfile or OutProfile is filled, and which neighbour is
 * updated next, depends on whether the profile sits in front of the motor or at the load end. Any
 * change to an instruction or to the list starts a new update, except the changes that generation
 * itself makes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Calmerix.Helpers;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// The motion of an axis, made of instructions played one after the other. Placed at the load
    /// end of the chain it gives the motion of the load and its external torque; placed in front
    /// of the motor it gives the motion of the motor.
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class Profile : ElementsBase
    {
        /// <summary>
        /// Gives each new profile a distinct default name.
        /// </summary>
        private static long Number;
        private ObservableCollection<Instruction> _instructions;
        private List<int> _brake = new List<int>();
        private bool _isFull = true;
        private bool _isLiteFlag;
        /// <summary>
        /// Set while Generate runs so that the instruction properties it writes do not start
        /// another update through InstructionChanged.
        /// </summary>
        [NonSerialized]
        private bool _generating;
        /// <summary>
        /// Set when an instruction is edited while the profile has no neighbours; Generate then
        /// keeps the typed values the first time it gives the instructions the axis's movement. Not
        /// serialized, so it is false again after loading.
        /// </summary>
        [NonSerialized]
        private bool _typedUnlinked;

        public Profile()
        {
            Title = "Profile";
            _name = Title + Number++;
            Category = "Others";
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Profile.png", UriKind.RelativeOrAbsolute);
            InputMovementType = MovementType.Indiferent;
            OutputMovementType = MovementType.Indiferent;
            // A new profile starts with one trapezoidal instruction, so Generate has a first
            // instruction to take the initial speed from.
            _instructions = new ObservableCollection<Instruction> { new Instruction(CurveTypeDef.Trapezoidal) };
            // Must follow the creation of the list: it attaches the handlers that make edits
            // regenerate the motion.
            Subscribe();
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

        [Browsable(false)]
        public ObservableCollection<Instruction> Instructions
        {
            get { return _instructions; }
        }

        /// <summary>
        /// For each sample of the motion, 1 while a Brake instruction holds the axis, else 0.
        /// </summary>
        [Browsable(false)]
        public List<int> Brake
        {
            get { return _brake; }
        }

        [Browsable(false)]
        public bool IsFull
        {
            get { return _isFull; }
            set
            {
                if (_isFull != value)
                {
                    _isFull = value;
                    RaisePropertyChanged(() => IsFull);
                }
            }
        }

        [Browsable(false)]
        public bool IsLiteFlag
        {
            get { return _isLiteFlag; }
            set
            {
                if (_isLiteFlag != value)
                {
                    _isLiteFlag = value;
                    RaisePropertyChanged(() => IsLiteFlag);
                }
            }
        }

        /// <summary>
        /// The sample where the first normal instruction starts; the rows before it only lead
        /// into the cycle.
        /// </summary>
        [Browsable(false)]
        public int InitialTimeIndex { get; private set; }

        #region Update

        /// <summary>
        /// Plays the instructions into the profile on the chain's side, then hands the update on:
        /// to the motor-side neighbours from the load end, to the motor from in front of it.
        /// </summary>
        public override void UpdateElement(DirectionType directionOfTheUpdate = DirectionType.Unknown)
        {
            // An update with no direction goes to the base class; only a directed update
            // generates.
            if (directionOfTheUpdate == DirectionType.Unknown)
            {
                base.UpdateElement(directionOfTheUpdate);
                return;
            }
            // With a next element the profile sits in front of the motor and fills InProfile with
            // zero external torque; at the load end it fills OutProfile with the instructions'
            // external torque.
            bool inFrontOfMotor = NextElement != null;
            Generate(inFrontOfMotor ? InProfile : OutProfile, !inFrontOfMotor);
            if (inFrontOfMotor)
            {
                NextElement.UpdateElement(DirectionType.Left_to_Right);
            }
            else
            {
                // Iterates a copy, so changes to PreviousElement made during those updates do not
                // disturb the loop.
                foreach (ElementsBase previous in PreviousElement.ToList())
                    previous.UpdateElement(DirectionType.Right_to_Left);
            }
        }

        /// <summary>
        /// The movement of what the profile drives: the load before it, or the motor after it.
        /// </summary>
        private MovementType MovementOfTheAxis()
        {
            // The next element is asked first, then the first previous one; an unlinked profile
            // counts as rotational.
            if (NextElement != null)
                return NextElement.OutputMovementType;
            if (PreviousElement.Count > 0)
                return PreviousElement[0].OutputMovementType;
            return MovementType.Rotational;
        }

        private void Generate(ProfileType target, bool withLoad)
        {
            _generating = true;
            try
            {
                // Only Linear is kept; every other movement, Indiferent included, is treated as
                // Rotational.
                MovementType movement = MovementOfTheAxis() == MovementType.Linear ? MovementType.Linear : MovementType.Rotational;
                // Each instruction takes the axis's movement; values typed while unlinked are
                // carried over through KeepTypedValues when the movement differs.
                foreach (Instruction instruction in _instructions)
                    if (instruction.ProfileMovementType != movement && _typedUnlinked)
                        KeepTypedValues(instruction, movement);
                    else
                        instruction.ProfileMovementType = movement;
                // Once linked, later changes of movement no longer keep the typed values.
                if (NextElement != null || PreviousElement.Count > 0)
                    _typedUnlinked = false;

                // All series and the brake list are rebuilt from scratch, which keeps them the
                // same length; InitialTimeIndex falls back to 0 when no instruction is normal.
                target.Time.Clear();
                target.Position.Clear();
                target.Speed.Clear();
                target.Acceleration.Clear();
                target.Torque.Clear();
                target.Power.Clear();
                _brake.Clear();
                InitialTimeIndex = 0;

                double t = 0.0, x = 0.0;
                // The motion starts at time 0 and position 0, at the first instruction's
                // FirstInstructionSpeed converted to SI.
                double v = _instructions.Count > 0 ? ToSI(_instructions[0].FirstInstructionSpeed, UnitsTypes.LongitudeSpeedSI, UnitsTypes.AngleSpeedSI) : 0.0;
                bool leading = true;
                foreach (Instruction instruction in _instructions)
                {
                    // The first normal instruction marks the cycle start at the last sample
                    // written, which is the sample it starts from. Example: after one leading
                    // instruction of 10 points there are 11 samples, so InitialTimeIndex is 10;
                    // with no leading instruction it is 0.
                    if (leading && instruction.IsNormalRow)
                    {
                        InitialTimeIndex = Math.Max(target.Time.Count - 1, 0);
                        leading = false;
                    }
                    Func<double, Sample> segment = Segment(instruction, x, v);
                    // A negative duration counts as zero, and a resolution under one as one
                    // sample.
                    double duration = Math.Max(instruction.Duration, 0.0);
                    double torque = ToSI(instruction.ExternalTorque, UnitsTypes.LongitudeForceSI, UnitsTypes.AngleTorqueSI);
                    int brake = instruction.CurveType == CurveTypeDef.Brake ? 1 : 0;
                    int points = Math.Max(instruction.Resolucio, 1);
                    // Only the first instruction writes its start sample; each later one starts on
                    // the last sample of the one before, so N instructions of P points give 1 +
                    // N·P samples, such as 21 for two instructions of 10 points.
                    if (target.Time.Count == 0)
                        Add(target, t, segment(0.0), withLoad ? torque : 0.0, brake);
                    Sample last = segment(0.0);
                    for (int k = 1; k <= points; k++)
                    {
                        last = segment(duration * k / points);
                        // External torque is written only at the load end; in front of the motor
                        // the torque and power series are zero.
                        Add(target, t + duration * k / points, last, withLoad ? torque : 0.0, brake);
                    }
                    // The end position and speed carry into the next instruction's segment and are
                    // written back to the instruction as its final values.
                    t += duration;
                    x = last.Position;
                    v = last.Speed;
                    instruction.Pos_Fin = last.Position;
                    instruction.Speed_Fin = last.Speed;
                    instruction.Acceleration_Fin = last.Acceleration;
                }
            }
            finally
            {
                _generating = false;
            }
        }

        /// <summary>
        /// Gives an instruction the movement of the axis, keeping the values typed into it before
        /// the profile was linked as they read, so that they mean what they would mean typed
        /// after.
        /// </summary>
        private static void KeepTypedValues(Instruction instruction, MovementType movement)
        {
            // The values are read before the movement type changes and written back after it, so
            // whatever the change does to them they end up as typed.
            double increase = instruction.PreDef_IncreasePosition, firstSpeed = instruction.FirstInstructionSpeed, torque = instruction.ExternalTorque,
                rampPosition = instruction.RampFinalPosition, rampSpeed = instruction.RampFinalSpeed, rampAcceleration = instruction.RampAcceleration,
                vertex1 = instruction.Vertex1Time, vertex2 = instruction.Vertex2Time;
            instruction.ProfileMovementType = movement;
            instruction.PreDef_IncreasePosition = increase;
            instruction.FirstInstructionSpeed = firstSpeed;
            instruction.ExternalTorque = torque;
            instruction.RampFinalPosition = rampPosition;
            instruction.RampFinalSpeed = rampSpeed;
            instruction.RampAcceleration = rampAcceleration;
            instruction.Vertex1Time = vertex1;
            instruction.Vertex2Time = vertex2;
        }

        private void Add(ProfileType target, double time, Sample sample, double torque, int brake)
        {
            // Every series gains one row together with the brake flag, which keeps them all
            // index-aligned; power is torque times speed.
            target.Time.Add(time);
            target.Position.Add(sample.Position);
            target.Speed.Add(sample.Speed);
            target.Acceleration.Add(sample.Acceleration);
            target.Torque.Add(torque);
            target.Power.Add(torque * sample.Speed);
            _brake.Add(brake);
        }

        private struct Sample
        {
            /// <summary>
            /// Position, speed and acceleration in SI units.
            /// </summary>
            public double Position, Speed, Acceleration;

            public Sample(double position, double speed, double acceleration)
            {
                Position = position;
                Speed = speed;
                Acceleration = acceleration;
            }
        }

        /// <summary>
        /// The motion of one instruction, as a function of the time since it starts, from the
        /// position and speed where the previous one ended.
        /// </summary>
        private Func<double, Sample> Segment(Instruction instruction, double x0, double v0)
        {
            // Constant, Brake and Ramp continue from x0 and v0; the point-to-point moves and the
            // import start at x0 with speeds of their own. Brake drops to zero speed at once and
            // holds x0.
            switch (instruction.CurveType)
            {
                case CurveTypeDef.Constant:
                    return tau => new Sample(x0 + v0 * tau, v0, 0.0);
                case CurveTypeDef.Brake:
                    return tau => new Sample(x0, 0.0, 0.0);
                case CurveTypeDef.Ramp:
                    double a = RampAcceleration(instruction, x0, v0);
                    return tau => new Sample(x0 + v0 * tau + a * tau * tau / 2, v0 + a * tau, a);
                case CurveTypeDef.Import_CAM:
                    return ImportedMotion(instruction, x0);
                default:
                    // Triangular, Trapezoidal, Trapezoidal_advanced and any other curve type.
                    return PointToPoint(instruction, x0);
            }
        }

        private double RampAcceleration(Instruction instruction, double x0, double v0)
        {
            double duration = instruction.Duration;
            // With no duration there is nothing to solve for, so the ramp has no acceleration.
            if (duration <= 0)
                return 0.0;
            switch (instruction.ControlTypeRamp)
            {
                // RampFinalPosition is an absolute end position, from xf = x0 + v0·T + a·T²/2.
                // Example: x0 = 0, v0 = 1 m/s, T = 2 s and xf = 4 m give a = 2·(4 − 0 − 2)/4 = 1
                // m/s².
                case ControlTypeRamp.Final_Position:
                    double xf = ToSI(instruction.RampFinalPosition, UnitsTypes.LongitudeSI, UnitsTypes.AngleSI);
                    return 2 * (xf - x0 - v0 * duration) / (duration * duration);
                // Example: v0 = 1, a final speed of 3 and T = 2 give a = 1.
                case ControlTypeRamp.Final_Speed:
                    return (ToSI(instruction.RampFinalSpeed, UnitsTypes.LongitudeSpeedSI, UnitsTypes.AngleSpeedSI) - v0) / duration;
                default:
                    return ToSI(instruction.RampAcceleration, UnitsTypes.LongitudeAccelerationSI, UnitsTypes.AngleAccelerationSI);
            }
        }

        /// <summary>
        /// A move of PreDef_IncreasePosition from standstill to standstill in PreDef_TimetoPosition,
        /// then the dwell. Triangular accelerates for half the time and decelerates for the other
        /// half; Trapezoidal takes the acceleration and deceleration times; Trapezoidal_advanced
        /// takes them as times, or finds them from the rates CopyAcc and CopyDec. The S-curve time
        /// rounds each corner of the acceleration.
        /// </summary>
        private Func<double, Sample> PointToPoint(Instruction instruction, double x0)
        {
            double distance = ToSI(instruction.PreDef_IncreasePosition, UnitsTypes.LongitudeSI, UnitsTypes.AngleSI);
            // The move never runs past the instruction; for the rest of Duration the axis dwells
            // at the target.
            double moveTime = Math.Min(instruction.PreDef_TimetoPosition, instruction.Duration);
            // With no move time the axis stays at x0 for the whole instruction.
            if (moveTime <= 0)
                return tau => new Sample(x0, 0.0, 0.0);
            double accTime, decTime;
            if (instruction.CurveType == CurveTypeDef.Triangular)
            {
                accTime = decTime = moveTime / 2;
            }
            else if (instruction.CurveType == CurveTypeDef.Trapezoidal_advanced && instruction.ControlTypeTrapAdv == ControlTypeTrapAdv.Rate)
            {
                // Solves for the cruise speed v from (1/(2·acc) + 1/(2·dec))·v² − T·v + |d| = 0,
                // the distance of a move that accelerates at acc, cruises and decelerates at dec
                // within T. Example: acc = dec = 1, T = 4 and |d| = 3 give v² − 4v + 3 = 0 with
                // roots 1 and 3; only v = 1 fits, giving 1 s of acceleration and 1 s of
                // deceleration.
                double acc = Math.Abs(instruction.CopyAcc), dec = Math.Abs(instruction.CopyDec);
                double speed = acc > 0 && dec > 0
                    ? GlobalCalc.quadForm(1 / (2 * acc) + 1 / (2 * dec), -moveTime, Math.Abs(distance), false)
                    : double.NaN;
                if (double.IsNaN(speed))
                {
                    // The rates cannot cover the distance in the time given.
                    instruction.FlagExceptionNonSolution = true;
                    // Falls back to half the move time for each phase, as in Triangular.
                    accTime = decTime = moveTime / 2;
                }
                else
                {
                    accTime = speed / acc;
                    decTime = speed / dec;
                }
            }
            else
            {
                // Negative times count as zero; if acceleration and deceleration together exceed
                // the move time, both are scaled down in proportion, so 2 s and 2 s in a 3 s move
                // become 1.5 s each.
                accTime = Math.Max(instruction.PreDef_AccTime, 0.0);
                decTime = Math.Max(instruction.PreDef_DecTime, 0.0);
                if (accTime + decTime > moveTime)
                {
                    double scale = moveTime / (accTime + decTime);
                    accTime *= scale;
                    decTime *= scale;
                }
            }
            // The distance is the area under a trapezoid of height vmax, so vmax = d/(T − (ta +
            // td)/2). Example: d = 3, T = 4, ta = td = 1 give vmax = 1; a negative distance gives
            // a negative vmax and the same shape run backwards.
            double vmax = distance / (moveTime - (accTime + decTime) / 2);
            double sCurve = Math.Max(instruction.SCurveTime, 0.0);
            return tau =>
            {
                if (tau >= moveTime)
                    return new Sample(x0 + distance, 0.0, 0.0);
                // The cruise formula below relies on this phase covering exactly vmax·ta/2, which
                // SPhase ends on.
                if (tau < accTime)
                    return SPhase(tau, accTime, sCurve, vmax, x0);
                if (tau <= moveTime - decTime)
                    return new Sample(x0 + vmax * accTime / 2 + vmax * (tau - accTime), vmax, 0.0);
                // Deceleration mirrors acceleration: SPhase is measured back from the end, its
                // distance subtracted from the target and its acceleration negated.
                Sample toEnd = SPhase(moveTime - tau, decTime, sCurve, vmax, 0.0);
                return new Sample(x0 + distance - toEnd.Position, toEnd.Speed, -toEnd.Acceleration);
            };
        }

        /// <summary>
        /// A change of speed from 0 to vmax in the time given, whose acceleration rises and falls
        /// over the S-curve time at each end; u is the time since the change began.
        /// </summary>
        private static Sample SPhase(double u, double duration, double sCurve, double vmax, double x0)
        {
            // Each rounded corner lasts the S-curve time, but no more than half the phase. Each
            // corner gains only half of amax·ts, so the speed gained is amax·(duration − ts),
            // which gives amax. Example: vmax = 1, duration = 1, ts = 0.25 give amax = 4/3 and
            // jerk = 16/3. PointToPoint calls this only with duration above zero.
            double ts = Math.Min(sCurve, duration / 2);
            double amax = vmax / (duration - ts);
            // With no rounding the acceleration is constant over the whole phase.
            if (ts <= 0)
                return new Sample(x0 + amax * u * u / 2, amax * u, amax);
            double jerk = amax / ts;
            // Rising corner, then constant acceleration, then the falling corner written back from
            // the end with w, so that at u = duration the speed is vmax and the position x0 +
            // vmax·duration/2.
            if (u < ts)
                return new Sample(x0 + jerk * u * u * u / 6, jerk * u * u / 2, jerk * u);
            if (u < duration - ts)
            {
                double d = u - ts;
                return new Sample(x0 + jerk * ts * ts * ts / 6 + amax * ts / 2 * d + amax * d * d / 2, amax * ts / 2 + amax * d, amax);
            }
            double w = duration - u;
            return new Sample(x0 + vmax * duration / 2 - (vmax * w - jerk * w * w * w / 6), vmax - jerk * w * w / 2, jerk * w);
        }

        /// <summary>
        /// The motion read from the instruction's file: two numbers a line, the time and the
        /// position (SlavePos_vs_Time) or the master and the slave position, the master moving
        /// evenly over the duration (SlavePos_vs_MasterPos). Positions are in the file units
        /// chosen; speed and acceleration are derived, after smoothing when the filter is on.
        /// </summary>
        private Func<double, Sample> ImportedMotion(Instruction instruction, double x0)
        {
            var rows = new List<double[]>();
            if (!string.IsNullOrEmpty(instruction.FileName) && File.Exists(instruction.FileName))
            {
                foreach (string line in File.ReadAllLines(instruction.FileName))
                {
                    // Spaces, tabs, semicolons and commas all separate cells, and numbers are read
                    // in the invariant culture with a point as decimal mark; lines whose first two
                    // cells are not numbers, such as headers, are skipped.
                    string[] cells = line.Split(new[] { ' ', '\t', ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                    if (cells.Length >= 2
                        && double.TryParse(cells[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double first)
                        && double.TryParse(cells[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double second))
                        rows.Add(new[] { first, second });
                }
            }
            double duration = instruction.Duration;
            // With fewer than two rows or no duration, the axis holds x0.
            if (rows.Count < 2 || duration <= 0)
                return tau => new Sample(x0, 0.0, 0.0);

            bool linear = instruction.ProfileMovementType == MovementType.Linear;
            Func<double, double> slave = value => linear ? UnitsConverter.ToSI(value, instruction.LongitudeProfileType) : UnitsConverter.ToSI(value, instruction.AngleProfileType);
            double span = rows[rows.Count - 1][0] - rows[0][0];
            int points = Math.Max(instruction.Resolucio, 1);
            double step = duration / points;
            var position = new double[points + 1];
            // The grid has points + 1 samples one step apart. Example: a duration of 2 s and 4
            // points give a step of 0.5 s; by time, the file is read at its first time plus 0,
            // 0.5, … 2 s, and a time past its last row takes the last position.
            for (int k = 0; k <= points; k++)
            {
                // The first column runs over the duration: as time, or as the master's travel.
                double at = instruction.ControlTypeImport == ControlTypeImport.SlavePos_vs_Time
                    ? rows[0][0] + k * step
                    : rows[0][0] + span * k / points;
                // The first column is taken as rising: the first row at or past the point is
                // found, and the value is interpolated from the row before it, or taken from the
                // first row when the point lies at or before it.
                int i = rows.FindIndex(r => r[0] >= at);
                double value = i < 0 ? rows[rows.Count - 1][1]
                    : i == 0 ? rows[0][1]
                    : GlobalCalc.Interpolate(at, rows[i - 1][0], rows[i][0], rows[i - 1][1], rows[i][1]);
                // Positions are relative to the file's first position, so the imported motion
                // starts at x0.
                position[k] = slave(value) - slave(rows[0][1]);
            }
            if (instruction.IsFilterON && instruction.FilterValue > 1)
            {
                // A moving average over half a window on each side, shortened at the ends; a
                // FilterValue of 5, or of 4, averages up to 5 samples. Each average reads the
                // unsmoothed array, since the variable is reassigned only after ToArray has
                // evaluated every element.
                int half = instruction.FilterValue / 2;
                position = position.Select((p, k) =>
                {
                    int from = Math.Max(0, k - half), to = Math.Min(points, k + half);
                    return position.Skip(from).Take(to - from + 1).Average();
                }).ToArray();
            }
            var speed = new double[points + 1];
            var acceleration = new double[points + 1];
            // Central differences inside, one-sided single steps at both ends; acceleration is
            // derived from speed the same way.
            for (int k = 0; k <= points; k++)
                speed[k] = (position[Math.Min(k + 1, points)] - position[Math.Max(k - 1, 0)]) / (step * (Math.Min(k + 1, points) - Math.Max(k - 1, 0)));
            for (int k = 0; k <= points; k++)
                acceleration[k] = (speed[Math.Min(k + 1, points)] - speed[Math.Max(k - 1, 0)]) / (step * (Math.Min(k + 1, points) - Math.Max(k - 1, 0)));
            return tau =>
            {
                // tau is rounded to the nearest grid sample; Generate samples at multiples of the
                // step, so its times land on them.
                int k = Math.Min((int)Math.Round(tau / step), points);
                return new Sample(x0 + position[k], speed[k], acceleration[k]);
            };
        }

        /// <summary>
        /// An instruction value shown in the units of the settings, in SI, for the axis's
        /// movement.
        /// </summary>
        private double ToSI(double value, UnitsTypes linear, UnitsTypes angular)
        {
            // Converts back from the units of the settings to SI, choosing the linear or angular
            // unit by the axis's movement at the time of the call.
            return UnitsConverter.ConvertBackUnits(value, MovementOfTheAxis() == MovementType.Linear ? linear : angular);
        }

        #endregion

        #region Instruction changes

        private void Subscribe()
        {
            // Called from the constructor and after deserialization, so edits to the list and to
            // each instruction lead to an update.
            _instructions.CollectionChanged += InstructionsChanged;
            foreach (Instruction instruction in _instructions)
                instruction.PropertyChanged += InstructionChanged;
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            Subscribe();
        }

        private void InstructionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Handlers move with the items, so removed instructions stop triggering updates and
            // added ones start.
            if (e.OldItems != null)
                foreach (Instruction instruction in e.OldItems)
                    instruction.PropertyChanged -= InstructionChanged;
            if (e.NewItems != null)
                foreach (Instruction instruction in e.NewItems)
                    instruction.PropertyChanged += InstructionChanged;
            // An undirected update, which UpdateElement hands to the base class.
            UpdateElement();
        }

        private void InstructionChanged(object sender, PropertyChangedEventArgs e)
        {
            // Ignores the writes Generate makes to instructions, such as Pos_Fin, which would
            // otherwise start a new update in the middle of one.
            if (_generating)
                return;
            // An edit on an unlinked profile is remembered, so its typed values survive the first
            // generation after linking.
            if (NextElement == null && PreviousElement.Count == 0)
                _typedUnlinked = true;
            UpdateElement();
        }

        #endregion
    }
}
