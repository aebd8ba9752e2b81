/*
 * Shows, for each kind of mechanical element, a fixed-size window that gives the element's name
 * and its Kp formula as text. A generic base class builds the window in its constructor from a
 * name and a formula string, and each small subclass supplies those two values, mostly with a
 * formula read from the resource class. The base also keeps one window per subclass:
 * SingletonInstance creates it on the first call and returns the same object on every later call.
 */
using System.Windows;
using System.Windows.Controls;
using AxisElementsResources = Calmerix.AxisElements.Properties.AxisElements;

namespace Calmerix.Views
{
    /// <summary>
    /// The help window of an element: its name and the factor Kp that carries its motion from
    /// the motor side to the load side. One window of each kind is made and reused.
    /// </summary>
    public abstract class ToolTipView<T> : Window where T : ToolTipView<T>, new()
    {
        /// <summary>
        /// A static field in a generic class exists once per closed type, so each subclass T gets
        /// its own cached window; the field stays null until SingletonInstance first runs.
        /// </summary>
        private static T _instance;

        /// <summary>
        /// The text is built only once, here; since SingletonInstance reuses the window, a resource
        /// culture changed later does not reach a window already made. SizeToContent with NoResize
        /// fits the window to the text block and keeps that size.
        /// </summary>
        protected ToolTipView(string element, string formula)
        {
            Title = element;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            // With the default resources, ToolTipViewRackPinion shows "Rack and pinion", a blank
            // line, then "Kp = 2 / D": the Kp resource, an equals sign and the formula.
            Content = new TextBlock
            {
                Margin = new Thickness(16),
                FontSize = 14,
                Text = element + "\n\n" + AxisElementsResources.Kp + " = " + formula
            };
        }

        /// <summary>
        /// The new() constraint on T lets this create the subclass without arguments, and the ??
        /// assignment builds it only while _instance is null.
        /// </summary>
        public static T SingletonInstance()
        {
            return _instance ?? (_instance = new T());
        }
    }

    public class ToolTipViewRackPinion : ToolTipView<ToolTipViewRackPinion>
    {
        public ToolTipViewRackPinion() : base("Rack and pinion", AxisElementsResources.RackPinionKp) { }
    }

    public class ToolTipViewPinionRack : ToolTipView<ToolTipViewPinionRack>
    {
        public ToolTipViewPinionRack() : base("Pinion and rack", AxisElementsResources.PinionAndRackKp) { }
    }

    /// <summary>
    /// Shares the PinionAndRackKp formula with ToolTipViewPinionRack; only the titles of the two
    /// windows differ.
    /// </summary>
    public class ToolTipViewPinionRackMovingPinion : ToolTipView<ToolTipViewPinionRackMovingPinion>
    {
        public ToolTipViewPinionRackMovingPinion() : base("Pinion and rack with moving pinion", AxisElementsResources.PinionAndRackKp) { }
    }

    public class ToolTipViewMechanicalCam : ToolTipView<ToolTipViewMechanicalCam>
    {
        public ToolTipViewMechanicalCam() : base("Mechanical cam", AxisElementsResources.MechanicalCamKp) { }
    }

    /// <summary>
    /// Ball screw and rotating nut read separate keys, HBallScrewKp and HNutRotatingKp, although
    /// the default resources hold the same text for both.
    /// </summary>
    public class ToolTipViewBallScrew : ToolTipView<ToolTipViewBallScrew>
    {
        public ToolTipViewBallScrew() : base("Ball screw", AxisElementsResources.HBallScrewKp) { }
    }

    public class ToolTipViewNutRotating : ToolTipView<ToolTipViewNutRotating>
    {
        public ToolTipViewNutRotating() : base("Rotating nut", AxisElementsResources.HNutRotatingKp) { }
    }

    public class ToolTipViewBeltConveyor : ToolTipView<ToolTipViewBeltConveyor>
    {
        public ToolTipViewBeltConveyor() : base("Belt conveyor", AxisElementsResources.BeltKp) { }
    }

    public class ToolTipViewRollFeed : ToolTipView<ToolTipViewRollFeed>
    {
        public ToolTipViewRollFeed() : base("Roll feed", AxisElementsResources.RollFeedKp) { }
    }

    public class ToolTipViewSuspension : ToolTipView<ToolTipViewSuspension>
    {
        public ToolTipViewSuspension() : base("Suspension", AxisElementsResources.SuspensionKp) { }
    }

    /// <summary>
    /// Unlike the other subclasses, this formula is a literal string rather than a resource, so the
    /// resource Culture has no effect on it.
    /// </summary>
    public class ToolTipViewWinderUnwinder : ToolTipView<ToolTipViewWinderUnwinder>
    {
        public ToolTipViewWinderUnwinder() : base("Winder / unwinder", "D / 2") { }
    }

    public class ToolTipViewCrank : ToolTipView<ToolTipViewCrank>
    {
        public ToolTipViewCrank() : base("Crank", AxisElementsResources.CrankKp) { }
    }

    /// <summary>
    /// Reads GearReducerKp (1 / i by default), while the plain gear below reads GearKp, a ratio of
    /// diameters.
    /// </summary>
    public class ToolTipViewReductionGear : ToolTipView<ToolTipViewReductionGear>
    {
        public ToolTipViewReductionGear() : base("Reduction gear", AxisElementsResources.GearReducerKp) { }
    }

    public class ToolTipViewGear : ToolTipView<ToolTipViewGear>
    {
        public ToolTipViewGear() : base("Gear", AxisElementsResources.GearKp) { }
    }

    public class ToolTipViewBeltTransmission : ToolTipView<ToolTipViewBeltTransmission>
    {
        public ToolTipViewBeltTransmission() : base("Belt transmission", AxisElementsResources.BeltTransmissionKp) { }
    }

    public class ToolTipViewCylinderLoad : ToolTipView<ToolTipViewCylinderLoad>
    {
        public ToolTipViewCylinderLoad() : base("Cylinder load", AxisElementsResources.CylinderKp) { }
    }

    public class ToolTipViewEccentric : ToolTipView<ToolTipViewEccentric>
    {
        public ToolTipViewEccentric() : base("Eccentric", AxisElementsResources.ExcentricKp) { }
    }

    public class ToolTipViewRotationalBlock : ToolTipView<ToolTipViewRotationalBlock>
    {
        public ToolTipViewRotationalBlock() : base("Rotational block", AxisElementsResources.RotationalBlockKp) { }
    }

    public class ToolTipViewLinearMass : ToolTipView<ToolTipViewLinearMass>
    {
        public ToolTipViewLinearMass() : base("Linear mass", AxisElementsResources.LinearMassKp) { }
    }

    public class ToolTipViewBalancer : ToolTipView<ToolTipViewBalancer>
    {
        public ToolTipViewBalancer() : base("Balancer", AxisElementsResources.BalancerKp) { }
    }

    public class ToolTipViewAxisCarrier : ToolTipView<ToolTipViewAxisCarrier>
    {
        public ToolTipViewAxisCarrier() : base("Axis carrier", AxisElementsResources.CarriatgeKp) { }
    }

    public class ToolTipViewLever : ToolTipView<ToolTipViewLever>
    {
        public ToolTipViewLever() : base("Lever", AxisElementsResources.LeverKp) { }
    }
}
