/*
 * Models a splitter that divides one incoming drive evenly over several outputs and adds no
 * inertia of its own. It accepts any movement type and at most one preceding element. Inertia
 * passed through it and torque at each time sample are both divided by NumberOfSplitters. The
 * output power is then rebuilt from the split torque and the output speed.
 */
namespace Calmerix.AxisElements
{
    using System;
    using System.ComponentModel.Composition;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using Calmerix.Helpers;
    
    [Serializable]
    [Export(typeof(CommonElementBase))] // Class (Non Singleton); MEF
    public class Splitter : ElementsBase
    {
        #region Construct
        
        #region Variables

        /// <summary>
        /// Counter shared by all Splitter instances; it only numbers the default names, starting
        /// from "Splitter0".
        /// </summary>
        private static long Number;
        private int _numberOfSplitters;
        
        #endregion
        
        // Constructor
        public Splitter()
        {
            this.Title = "Splitter";
            this._name = Title + Number++.ToString();
            this.ImageUri = new Uri("pack://application:,,,/Calmerix.AxisElements;component/Icons/Splitter.png", UriKind.RelativeOrAbsolute);
            this.Category = "Others";

            this.InputMovementType = MovementType.Indiferent;
            this.OutputMovementType = MovementType.Indiferent;

            // Only one element may feed the splitter; the branching happens on the output side.
            this.max_num_of_Previous_Elements = 1;
            this._numberOfSplitters = 2;

            // The Kp formula is set only when this element's resource text is non-empty.
            if (AxisElements.Properties.AxisElements.SplitterKp != "")
                setFormulaeOfKp(AxisElements.Properties.AxisElements.Kp + " = " + AxisElements.Properties.AxisElements.SplitterKp);
        } // Construct
        
        #endregion // Costruct

        #region Properties
        
        public override String Name /* Name */
        {
            get
            {
                return (this._name);
            }
            set
            {
                if (this._name != value)
                {
                    this._name = value;
                    RaisePropertyChanged(() => this.Name);
                }
            }
        }
        
        public int NumberOfSplitters           /* Numberof Splitters */
        {
            get
            {
                return (this._numberOfSplitters);
            }
            set
            {
                if (this._numberOfSplitters != value)
                {
                    // Values below 2 are stored as 2, so the divisor is never 0 or 1; setting 0
                    // gives 2 and setting 4 keeps 4.
                    if (value < 2)
                    {
                        this._numberOfSplitters = 2;
                    }
                    else
                    {
                        this._numberOfSplitters = value;
                    }

                    RaisePropertyChanged(() => this.NumberOfSplitters);
                    UpdateElement();
                }
            }
        }
        
        #endregion // Properties

        // Methods
        protected override double CalculateMyInertia()
        {
            // The splitter has no mass of its own.
            return 0.0;
        }

        protected override double TransformInertia(double inertia)
        {
            // Each branch receives an equal share: inertia 6 across 3 branches gives 2.
            return inertia / _numberOfSplitters;
        }

        protected override void TransformTorque()
        {
            double outTorque, outPower;

            // OutProfile.Speed must hold at least as many samples as InProfile.Time, or the index
            // goes out of range.
            for (int i = 0; i < this.InProfile.Time.Count; i ++)
            {
                // Input torque 10 with 2 branches gives 5 per branch; at an output speed of 4, the
                // power becomes 20.
                outTorque = this.InProfile.Torque[i] / this._numberOfSplitters;
                outPower = outTorque * this.OutProfile.Speed[i];

                // The results are appended, so the Torque and Power lists gain one entry per input
                // sample after anything they already held.
                this.OutProfile.Torque.Add(outTorque);
                this.OutProfile.Power.Add(outPower);
            }
        }
    }
}
