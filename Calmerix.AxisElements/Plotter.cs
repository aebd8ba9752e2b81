/*
 * Draws one series of a linked element's motion over time for the axis diagram. A Plotter turns
 * its Parameter and Side into a list of OxyPlot points by reading the element's OutProfile for the
 * motor side and its InProfile for any other side. It raises a change of Points whenever the
 * element, the curve or the side changes, so a view bound to Points redraws. A LitePlotter holds
 * no element of its own: it reads the element of the Plotter it decorates, always on the motor
 * side, and listens to that plotter's changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.Serialization;
using OxyPlot;

namespace Calmerix.AxisElements
{
    /// <summary>
    /// A plot on the axis diagram, linked to one element: it shows one of that element's curves
    /// (ProfileTypes) over time, on its motor or its load side (ProfileSides).
    /// </summary>
    [Serializable]
    [Export(typeof(CommonElementBase))]
    public class Plotter : CommonElementBase
    {
        /// <summary>
        /// Shared by all plotters and only increased here, so each new plotter in a run gets a
        /// distinct default name such as Plotter0, Plotter1.
        /// </summary>
        private static long Number;
        private string _name;
        private CommonElementBase _elementConnectedTo;
        private int _parameter = (int)ProfileTypes.Speed;
        private int _side = (int)ProfileSides.Motor_side;

        public Plotter()
        {
            Title = "Plotter";
            _name = Title + Number++;
            Category = "Others";
            ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Placeholder.png", UriKind.RelativeOrAbsolute);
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
        public CommonElementBase ElementConnectedTo
        {
            get { return _elementConnectedTo; }
            set
            {
                // The handler moves from the old element to the new one, so a replaced element
                // stops refreshing this plot and changes of the new one raise Points.
                if (_elementConnectedTo != null)
                    _elementConnectedTo.PropertyChanged -= ElementChanged;
                _elementConnectedTo = value;
                if (_elementConnectedTo != null)
                    _elementConnectedTo.PropertyChanged += ElementChanged;
                RaisePropertyChanged(() => ElementConnectedTo);
                // Points is computed on each read, so this notice is what makes a bound view fetch
                // the new curve.
                RaisePropertyChanged(() => Points);
            }
        }

        /// <summary>
        /// The curve shown, as a ProfileTypes index.
        /// </summary>
        [Editor(typeof(ParamsEditor), typeof(ParamsEditor))]
        public virtual int Parameter
        {
            get { return _parameter; }
            set
            {
                if (_parameter != value)
                {
                    _parameter = value;
                    RaisePropertyChanged(() => Parameter);
                    RaisePropertyChanged(() => Points);
                }
            }
        }

        /// <summary>
        /// The side of the element shown, as a ProfileSides index.
        /// </summary>
        [Editor(typeof(SidesEditor), typeof(SidesEditor))]
        public virtual int Side
        {
            get { return _side; }
            set
            {
                if (_side != value)
                {
                    _side = value;
                    RaisePropertyChanged(() => Side);
                    RaisePropertyChanged(() => Points);
                }
            }
        }

        /// <summary>
        /// The curve: time against the value chosen.
        /// </summary>
        [Browsable(false)]
        public virtual List<DataPoint> Points
        {
            // The stored ints are cast to the enums, so a value outside them reaches the default
            // case of Curve and yields an empty list.
            get { return Curve(_elementConnectedTo, (ProfileTypes)_parameter, (ProfileSides)_side); }
        }

        /// <summary>
        /// Shared with LitePlotter; a null element or an unlisted parameter gives an empty list.
        /// </summary>
        protected static List<DataPoint> Curve(CommonElementBase element, ProfileTypes parameter, ProfileSides side)
        {
            var points = new List<DataPoint>();
            if (element == null)
                return points;
            // Motor_side reads OutProfile; every other side value reads InProfile.
            ProfileType profile = side == ProfileSides.Motor_side ? element.OutProfile : element.InProfile;
            List<double> values;
            switch (parameter)
            {
                case ProfileTypes.Position: values = profile.Position; break;
                case ProfileTypes.Speed: values = profile.Speed; break;
                case ProfileTypes.Acceleration: values = profile.Acceleration; break;
                case ProfileTypes.TorqueOrForce: values = profile.Torque; break;
                case ProfileTypes.Power: values = profile.Power; break;
                default: return points;
            }
            // Zip stops at the shorter list, so if Time and the chosen series differ in length the
            // extra samples are dropped rather than read out of range.
            points.AddRange(profile.Time.Zip(values, (t, v) => new DataPoint(t, v)));
            return points;
        }

        private void ElementChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => Points);
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // Deserialization fills the field without going through the setter, so the handler is
            // attached again here for element changes to refresh the plot.
            if (_elementConnectedTo != null)
                _elementConnectedTo.PropertyChanged += ElementChanged;
        }
    }

    /// <summary>
    /// The plot of a Lite axis: it shows the speed, position or acceleration (ProfileTypesLite)
    /// of the element that its full plotter is linked to, on the motor side.
    /// </summary>
    [Serializable]
    public class LitePlotter : Plotter
    {
        private int _liteParameter = (int)ProfileTypesLite.Speed;

        [Browsable(false)]
        public override int Side
        {
            // Fixed to the motor side; the setter ignores what it is given.
            get { return (int)ProfileSides.Motor_side; }
            set { }
        }

        [Editor(typeof(ParamsEditorLite), typeof(ParamsEditorLite))]
        public override int Parameter
        {
            get { return _liteParameter; }
            set
            {
                if (_liteParameter != value)
                {
                    _liteParameter = value;
                    RaisePropertyChanged(() => Parameter);
                    RaisePropertyChanged(() => Points);
                }
            }
        }

        [Browsable(false)]
        public override List<DataPoint> Points
        {
            get
            {
                // Position and Acceleration map across to the full curve types; any other value,
                // Speed included, gives Speed.
                ProfileTypes parameter = (ProfileTypesLite)_liteParameter == ProfileTypesLite.Position ? ProfileTypes.Position
                    : (ProfileTypesLite)_liteParameter == ProfileTypesLite.Acceleration ? ProfileTypes.Acceleration
                    : ProfileTypes.Speed;
                // With no parent, or a parent that is not a Plotter, the element is null and the
                // curve is empty.
                return Curve((_parent as Plotter)?.ElementConnectedTo, parameter, ProfileSides.Motor_side);
            }
        }

        public override void createDecoratorForLitePropertyGrid(CommonElementBase parent)
        {
            base.createDecoratorForLitePropertyGrid(parent);
            // The parent raises Points when its element changes, and ParentChanged passes every
            // change of the parent on as a change of this plot's Points.
            parent.PropertyChanged += ParentChanged;
        }

        private void ParentChanged(object sender, PropertyChangedEventArgs e)
        {
            RaisePropertyChanged(() => Points);
        }

        [OnDeserialized]
        private void OnLiteDeserialized(StreamingContext context)
        {
            // As in Plotter, the subscription made at decoration is restored after
            // deserialization.
            if (_parent != null)
                _parent.PropertyChanged += ParentChanged;
        }
    }
}
