/*
 * Checks the mass and inertia that an Inertia part derives from its form, sizes and material, and
 * how its modes hold through cloning, copying and typed values. It then builds chains that start
 * at a motor, linking each element with SetNextElement, and checks what each element passes along.
 * It covers the inertia reflected back to the motor through screws, gears, levers and reducers,
 * the speed and torque a gear carries between its sides, and the lift a cam gives. Profiles are
 * set at one end of a chain, and UpdateElement carries them toward the other end in the direction
 * given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calmerix.AxisElements;
using Calmerix.Helpers;
using Xunit;

namespace Calmerix.Tests
{
    public class InertiaTests
    {
        [Fact]
        public void CylindersAndBlockFromSizesAndMaterial()
        {
            // A solid cylinder of diameter 0.1 and thickness 0.05 at density 7850. Its mass is
            // density times the disc area π/4·0.1² times thickness, about 3.08 kg, and its inertia
            // is m·D²/8, the same as m·r²/2.
            var solid = new Inertia(InertiaForms.Cylinder) { ExternalDiameter = 0.1, Thickness = 0.05, Material = Materials.Steel };
            double solidMass = 7850 * Math.PI / 4 * 0.01 * 0.05;
            Assert.Equal(solidMass, solid.Mass, 9);
            Assert.Equal(solidMass * 0.01 / 8, solid.TotalInertia, 12);

            // A bore of 0.05 takes π/4·0.05² off the area, and the inertia becomes m·(D² + d²)/8.
            var hollow = new Inertia(InertiaForms.Cylinder) { ExternalDiameter = 0.1, InternalDiameter = 0.05, Thickness = 0.05, Material = Materials.Steel };
            double hollowMass = 7850 * Math.PI / 4 * (0.01 - 0.0025) * 0.05;
            Assert.Equal(hollowMass * (0.01 + 0.0025) / 8, hollow.TotalInertia, 12);

            // A block of sides 0.2 x 0.2 x 0.05 turning about its first side and its thickness.
            var block = new Inertia(InertiaForms.Block);
            // The expected mass is 7850 × 0.2 × 0.2 × 0.05 = 15.7 kg, so the default block is
            // expected to have the density 7850. Its inertia is m·(0.2² + 0.05²)/12.
            double blockMass = 7850 * 0.2 * 0.2 * 0.05;
            Assert.Equal(blockMass * (0.04 + 0.0025) / 12, block.TotalInertia, 9);
        }

        [Fact]
        public void InertiaTypedAfterTheCalculatorStaysAsTyped()
        {
            // A clone is edited with IsInsideCalculator set and copied back. The test then expects
            // a typed total inertia to outlast a later change of diameter, so typing it must stop
            // the inertia from following the sizes.
            var part = new Inertia(InertiaForms.Cylinder);
            Inertia edited = part.Clone();
            edited.IsInsideCalculator = true;
            edited.ExternalDiameter = 0.2;
            edited.CopyTo(part);

            part.TotalInertia = 0.5;
            part.ExternalDiameter = 0.3;
            Assert.Equal(0.5, part.TotalInertia);
        }

        [Fact]
        public void CopiedPartKeepsTheSourcesSizesAndModes()
        {
            // A fresh part copied over another gives it its own 0.2 diameter.
            var target = new Inertia(InertiaForms.Cylinder) { ExternalDiameter = 0.1 };
            // Copying a fresh part over one of diameter 0.1 replaces the sizes too. So the default
            // cylinder diameter is 0.2, and its perimeter is π times that.
            new Inertia(InertiaForms.Cylinder).CopyTo(target);
            Assert.Equal(0.2, target.ExternalDiameter, 12);
            Assert.Equal(0.2 * Math.PI, new Inertia(InertiaForms.Cylinder).ExternalPerimeter, 12);

            // A part whose inertia follows its sizes copies over one that differs and still does.
            var drive = new Inertia(InertiaForms.Cylinder) { ExternalDiameter = 0.1 };
            // After the copy the target must still recompute from its sizes. At diameter 0.3 it
            // matches a fresh part of that diameter, so the other sizes it received are the
            // defaults.
            drive.CopyTo(target);
            target.ExternalDiameter = 0.3;
            Assert.Equal(new Inertia(InertiaForms.Cylinder) { ExternalDiameter = 0.3 }.TotalInertia, target.TotalInertia, 12);
        }

        [Fact]
        public void TypedMassSurvivesAZeroVolume()
        {
            // IsDirectMass keeps the typed 10 kg. A zero thickness makes the volume zero, and the
            // density derived from them must not become infinite or NaN. With the thickness back,
            // the mass is unchanged and the inertia is 10 × 0.2²/8 = 0.05 at the default diameter.
            var part = new Inertia(InertiaForms.Cylinder) { IsDirectMass = true };
            part.Mass = 10;
            part.Thickness = 0;
            Assert.False(double.IsInfinity(part.Density) || double.IsNaN(part.Density));
            part.Thickness = 0.05;
            Assert.Equal(10, part.Mass, 12);
            Assert.Equal(10 * 0.2 * 0.2 / 8, part.TotalInertia, 12);
        }

        [Fact]
        public void ChangeOfMaterialScalesMassAndInertia()
        {
            // The material sets the density, so switching from 7850 to aluminium's 2720 scales
            // mass and inertia by about 0.347 while the sizes stay.
            var wheel = new Inertia(InertiaForms.Cylinder) { ExternalDiameter = 0.1, Thickness = 0.05, Material = Materials.Steel };
            double steelInertia = wheel.TotalInertia;
            wheel.Material = Materials.Aluminum;
            Assert.Equal(2720.0, wheel.Density);
            Assert.Equal(steelInertia * 2720 / 7850, wheel.TotalInertia, 12);
        }
    }

    public class ChainTests : WithPackScheme
    {
        /// <summary>
        /// Builds a motion profile from arrays of equal length. With no torque given, the torque
        /// list is zeros, as long as the time list.
        /// </summary>
        private static ProfileType Motion(double[] time, double[] position, double[] speed, double[] acceleration, double[] torque = null)
        {
            return new ProfileType
            {
                Time = time.ToList(),
                Position = position.ToList(),
                Speed = speed.ToList(),
                Acceleration = acceleration.ToList(),
                Torque = (torque ?? new double[time.Length]).ToList()
            };
        }

        [Fact]
        public void BallScrewReflectsScrewAndLinearMassToTheMotor()
        {
            var motor = new RotaryMotor();
            // lead is in metres per radian. A mass m on the nut is seen at the motor as m·lead²,
            // and the screw's own inertia adds directly.
            var screw = new Ballscrew();
            var mass = new LinearMass { Mass = 5 };
            Assert.True(motor.SetNextElement(screw));
            Assert.True(screw.SetNextElement(mass));

            double lead = screw.ScrewPitch / (2 * Math.PI);
            // The table of the screw (1 kg) and the load (5 kg) both travel with the nut.
            Assert.Equal(screw.ScrewInertia.TotalInertia + (1 + 5) * lead * lead, motor.AxisReducedInertia, 12);
        }

        [Fact]
        public void GearCarriesTorqueByItsRatioAndEfficiencies()
        {
            var motor = new RotaryMotor();
            // Efficiencies are given in percent: 90 applies while the motor drives the load, and
            // 80 while the load drives back.
            var gear = new Gear { TransmissionEfficiencyMotor = 90, TransmissionEfficiencyBrake = 80 };
            Assert.True(motor.SetNextElement(gear));

            // The load is driven at first, then it drives back.
            gear.InProfile = Motion(new[] { 0.0, 1.0 }, new[] { 0.0, 10.0 }, new[] { 10.0, 10.0 }, new[] { 0.0, 0.0 }, new[] { 5.0, -5.0 });
            // Right_to_Left carries the profile set on the gear back to the motor's OutProfile.
            gear.UpdateElement(DirectionType.Right_to_Left);

            // The default wheels (0.2 and 0.1) double the speed, so the motor turns at half the
            // load speed and carries twice its torque.
            Assert.Equal(5.0, motor.OutProfile.Speed[0], 9);
            // While driving, 5 at the load × 2 / 0.9 gives about 11.11 at the motor, because the
            // loss raises the torque needed.
            Assert.Equal(5.0 * 2 / 0.9, motor.OutProfile.Torque[0], 9);
            // While driven back, −5 × 2 × 0.8 = −8, because the loss now reduces what reaches the
            // motor.
            Assert.Equal(-5.0 * 2 * 0.8, motor.OutProfile.Torque[1], 9);
            // The motor keeps the square of each torque sample in order, here about 123.46 and 64.
            Assert.Equal(motor.OutProfile.Torque.Select(t => t * t).ToList(), motor.ListOfSquareOfTorque);
        }

        [Fact]
        public void InertiaAccumulatesDownAndUpAThreeElementChain()
        {
            var motor = new RotaryMotor { RotorInertia = 0.001 };
            var gear = new Gear();
            var load = new CylinderLoad();
            Assert.True(motor.SetNextElement(gear));
            Assert.True(gear.SetNextElement(load));

            // ratio is the input wheel diameter over the output wheel diameter, and inertia on the
            // output side scales by its square.
            double ratio = gear.InputInertia.ExternalDiameter / gear.OutputInertia.ExternalDiameter;
            double gearOwn = gear.InputInertia.TotalInertia + ratio * ratio * gear.OutputInertia.TotalInertia;
            double loadOwn = load.CalculatedInertia;

            // Going down from the motor, each element adds its own inertia to the squared-ratio
            // share of everything after it. The motor's reduced inertia equals what its first
            // element accumulates.
            Assert.Equal(gearOwn + ratio * ratio * loadOwn, gear.AccumulatedDownInertia, 12);
            Assert.Equal(gear.AccumulatedDownInertia, motor.AxisReducedInertia, 12);
            // Seen from the load, the gear and the rotor are divided by the squared ratio.
            Assert.Equal(loadOwn + (gearOwn + 0.001) / (ratio * ratio), load.AccumulatedUpInertia, 12);
        }

        [Fact]
        public void LiteElementGivesWayToItsFullElementInTheChain()
        {
            var motor = new RotaryMotor();
            var screw = new Ballscrew();
            var lite = new LiteLinearMass();
            // The lite element wraps a full LinearMass of 5 kg, and the chain already reflects
            // that mass through the lite element.
            lite.createDecoratorForLitePropertyGrid(new LinearMass { Mass = 5 });
            Assert.True(motor.SetNextElement(screw));
            Assert.True(screw.SetNextElement(lite));
            double lead = screw.ScrewPitch / (2 * Math.PI);
            Assert.Equal(screw.ScrewInertia.TotalInertia + (1 + 5) * lead * lead, motor.AxisReducedInertia, 12);

            // ReplaceByFullElement must put the full element in the lite one's place, so the screw
            // links to it. A later edit of its mass from 5 to 10 kg then moves the motor's inertia
            // from (1 + 5)·lead² to (1 + 10)·lead² over the screw's own.
            var full = (LinearMass)lite.ReplaceByFullElement();
            Assert.Same(full, screw.NextElement);
            full.Mass = 10;
            Assert.Equal(screw.ScrewInertia.TotalInertia + (1 + 10) * lead * lead, motor.AxisReducedInertia, 12);
        }

        [Fact]
        public void LeverReflectsMassByTheSquareOfItsRatio()
        {
            // The chain is all linear: a linear motor, the lever and a linear mass.
            var motor = new LinearMotor();
            var lever = new Lever();
            var mass = new LinearMass { Mass = 1 };
            Assert.True(motor.SetNextElement(lever));
            Assert.True(lever.SetNextElement(mass));

            // The default arms (0.1 in, 0.02 out) give a ratio of 0.2: the lever's own 1 kg and
            // the load's 1 kg each reflect as 0.04 kg.
            Assert.Equal(0.08, motor.AxisReducedInertia, 12);
        }

        [Fact]
        public void AReplacedPartStillMovesItsElement()
        {
            // Each pair names an element and one of its inertia properties, which the loop
            // replaces with a new part.
            var parts = new (ElementsBase element, string property)[]
            {
                (new Balancer(), "Roller1Inertia"), (new Balancer(), "Roller2Inertia"), (new Ballscrew(), "ScrewInertia"),
                (new BeltConveyor(), "DrivePulleyInertia"), (new BeltConveyor(), "SlavePulleyInertia"),
                (new BeltTransmission(), "DrivePulleyInertia"), (new BeltTransmission(), "SlavePulleyInertia"), (new Crank(), "Wheel"),
                (new CylinderLoad(), "ElementInertia"), (new Excentric(), "ElementInertia"), (new Gear(), "InputInertia"), (new Gear(), "OutputInertia"),
                (new NutRotating(), "ScrewInertia"), (new NutRotating(), "NutOuterInertia"), (new PinionRack(), "PinionInertia"),
                (new PinionRackMovingPinion(), "PinionInertia"), (new RackPinion(), "PinionInertia"), (new RollFeed(), "DriveRollerInertia"),
                (new RollFeed(), "SlaveRollerInertia"), (new RotationalBlock(), "ElementInertia"), (new Suspension(), "DriveRollerInertia"),
                (new Suspension(), "SlaveRollerInertia"), (new WinderUnwinder(), "EmptyCore"), (new WinderUnwinder(), "WebRoll"),
                (new ReductionGear(), "ElementInertia"), (new ReductionGear(), "InertiaOfPropertyGrid")
            };
            foreach (var (element, property) in parts)
            {
                // The motor kind follows the element's input movement, so that SetNextElement
                // accepts the element.
                Motor motor = element.InputMovementType == MovementType.Linear ? (Motor)new LinearMotor() : new RotaryMotor();
                Assert.True(motor.SetNextElement(element));
                var part = new Inertia(InertiaForms.Cylinder) { ExternalDiameter = 0.05 };
                var setter = element.GetType().GetProperty(property);
                // Properties typed ProxyInertia take the part wrapped in a ProxyInertia, and the
                // others take the part itself.
                setter.SetValue(element, setter.PropertyType == typeof(ProxyInertia) ? (object)new ProxyInertia(part) : part);
                double before = motor.AxisReducedInertia;
                // Changing only the new part must reach the motor's reduced inertia, so the
                // element has to follow the part set last. A failure message names the pair.
                part.ExternalDiameter = 0.1;
                Assert.True(before != motor.AxisReducedInertia, element.GetType().Name + "." + property);
            }

            // A new ratio of a reducer counts at once and follows its own edits.
            var reducer = new ReductionGear();
            var rotary = new RotaryMotor();
            Assert.True(rotary.SetNextElement(reducer));
            Assert.True(reducer.SetNextElement(new CylinderLoad()));
            double oneToOne = rotary.AxisReducedInertia;
            // A reducer with 50 motor revolutions is expected to reflect less inertia than the
            // default. Raising the revolutions to 100 on the same ratio object lowers it further,
            // so the reducer follows edits made inside the ratio it holds.
            reducer.ReductionRatio = new ReductRatio { MotorRevolutions = 50 };
            double fiveToOne = rotary.AxisReducedInertia;
            Assert.True(fiveToOne < oneToOne);
            reducer.ReductionRatio.MotorRevolutions = 100;
            Assert.True(rotary.AxisReducedInertia < fiveToOne);
        }

        [Fact]
        public void CamLiftsOverItsRiseAngleAndRestsAfterIt()
        {
            var motor = new RotaryMotor();
            // The test expects H as the highest lift and Theta as the rise angle in radians.
            var cam = new MechanicalCam { H = 0.01, Theta = Math.PI };
            Assert.True(motor.SetNextElement(cam));

            // One turn at 2π rad/s, sampled every 1/360 s.
            int n = 360;
            // Times i/360 for i = 0..360, with position 2πt, put sample i at i degrees of cam
            // angle.
            var time = Enumerable.Range(0, n + 1).Select(i => i / (double)n).ToArray();
            motor.OutProfile = Motion(time, time.Select(t => 2 * Math.PI * t).ToArray(), time.Select(t => 2 * Math.PI).ToArray(), new double[n + 1]);
            // Left_to_Right carries the motor's profile forward into the cam's InProfile, whose
            // position is the lift.
            motor.UpdateElement(DirectionType.Left_to_Right);

            List<double> lift = cam.InProfile.Position;
            Assert.Equal(n + 1, lift.Count);
            // At 90° (π/2, half the rise angle of π) the lift is full, and at 45° it is
            // 0.01·sin(π/4) ≈ 0.00707. At 270°, past the rise angle, the cam rests at zero, and no
            // sample leaves 0..H beyond rounding.
            Assert.Equal(0.01, lift[90], 9);
            Assert.Equal(0.01 * Math.Sin(Math.PI / 4), lift[45], 9);
            Assert.Equal(0.0, lift[270], 9);
            Assert.True(lift.All(x => x >= 0 && x <= 0.01 + 1e-12));

            // A cam with no rise angle yet rests, and while the motor stands it needs no torque.
            var flat = new MechanicalCam { H = 0.01 };
            var still = new RotaryMotor();
            Assert.True(still.SetNextElement(flat));
            // Positions, speeds and accelerations are all zero, so no torque can come from motion.
            still.OutProfile = Motion(time, new double[n + 1], new double[n + 1], new double[n + 1]);
            still.UpdateElement(DirectionType.Left_to_Right);
            Assert.All(flat.InProfile.Position, x => Assert.Equal(0.0, x));
            Assert.All(flat.OutProfile.Torque, t => Assert.Equal(0.0, t));
        }
    }
}
