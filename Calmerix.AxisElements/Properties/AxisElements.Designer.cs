namespace Calmerix.AxisElements.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AxisElements {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal AxisElements() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Calmerix.AxisElements.Properties.AxisElements", typeof(AxisElements).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Kp.
        /// </summary>
        public static string Kp {
            get {
                return ResourceManager.GetString("Kp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        public static string BalancerKp {
            get {
                return ResourceManager.GetString("BalancerKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D / 2.
        /// </summary>
        public static string BeltKp {
            get {
                return ResourceManager.GetString("BeltKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D1 / D2.
        /// </summary>
        public static string BeltTransmissionKp {
            get {
                return ResourceManager.GetString("BeltTransmissionKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        public static string CarriatgeKp {
            get {
                return ResourceManager.GetString("CarriatgeKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to r·sin θ + r²·sin θ·cos θ / (d·√(1 − (r/d)²·sin² θ)).
        /// </summary>
        public static string CrankKp {
            get {
                return ResourceManager.GetString("CrankKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        public static string CylinderKp {
            get {
                return ResourceManager.GetString("CylinderKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        public static string ExcentricKp {
            get {
                return ResourceManager.GetString("ExcentricKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D1 / D2.
        /// </summary>
        public static string GearKp {
            get {
                return ResourceManager.GetString("GearKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 / i.
        /// </summary>
        public static string GearReducerKp {
            get {
                return ResourceManager.GetString("GearReducerKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P / (2·π).
        /// </summary>
        public static string HBallScrewKp {
            get {
                return ResourceManager.GetString("HBallScrewKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to P / (2·π).
        /// </summary>
        public static string HNutRotatingKp {
            get {
                return ResourceManager.GetString("HNutRotatingKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L2 / L1.
        /// </summary>
        public static string LeverKp {
            get {
                return ResourceManager.GetString("LeverKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        public static string LinearMassKp {
            get {
                return ResourceManager.GetString("LinearMassKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to h·π/θ · cos(π·φ/θ).
        /// </summary>
        public static string MechanicalCamKp {
            get {
                return ResourceManager.GetString("MechanicalCamKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D / 2.
        /// </summary>
        public static string PinionAndRackKp {
            get {
                return ResourceManager.GetString("PinionAndRackKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 2 / D.
        /// </summary>
        public static string RackPinionKp {
            get {
                return ResourceManager.GetString("RackPinionKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D / 2.
        /// </summary>
        public static string RollFeedKp {
            get {
                return ResourceManager.GetString("RollFeedKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1.
        /// </summary>
        public static string RotationalBlockKp {
            get {
                return ResourceManager.GetString("RotationalBlockKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 / N.
        /// </summary>
        public static string SplitterKp {
            get {
                return ResourceManager.GetString("SplitterKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to D / 2.
        /// </summary>
        public static string SuspensionKp {
            get {
                return ResourceManager.GetString("SuspensionKp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Help.
        /// </summary>
        public static string HelpString {
            get {
                return ResourceManager.GetString("HelpString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string PE_OK {
            get {
                return ResourceManager.GetString("PE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string IC_Error {
            get {
                return ResourceManager.GetString("IC_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The window could not be opened..
        /// </summary>
        public static string IC_ErrorString {
            get {
                return ResourceManager.GetString("IC_ErrorString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The profile moves the crank outside its reach. Positions must lie in.
        /// </summary>
        public static string Error_Crank {
            get {
                return ResourceManager.GetString("Error_Crank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Position.
        /// </summary>
        public static string Position {
            get {
                return ResourceManager.GetString("Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed.
        /// </summary>
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Acceleration.
        /// </summary>
        public static string Acceleration {
            get {
                return ResourceManager.GetString("Acceleration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torque / Force.
        /// </summary>
        public static string Torque {
            get {
                return ResourceManager.GetString("Torque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power.
        /// </summary>
        public static string Power {
            get {
                return ResourceManager.GetString("Power", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Input side (motor).
        /// </summary>
        public static string InputLenghtDescription {
            get {
                return ResourceManager.GetString("InputLenghtDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Output side (load).
        /// </summary>
        public static string OutputLenghtDescription {
            get {
                return ResourceManager.GetString("OutputLenghtDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exterior diameter.
        /// </summary>
        public static string Exterior_Diameter {
            get {
                return ResourceManager.GetString("Exterior_Diameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Table mass.
        /// </summary>
        public static string MassTable {
            get {
                return ResourceManager.GetString("MassTable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load revolutions.
        /// </summary>
        public static string LoadRevolutions {
            get {
                return ResourceManager.GetString("LoadRevolutions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor revolutions.
        /// </summary>
        public static string MotorRevolutions {
            get {
                return ResourceManager.GetString("MotorRevolutions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pinion mass.
        /// </summary>
        public static string PinionMass {
            get {
                return ResourceManager.GetString("PinionMass", resourceCulture);
            }
        }
    }
}
