namespace Calmerix.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Calmerix.Resources.StringResources", typeof(StringResources).Assembly);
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
        ///   Looks up a localized string similar to The chain has loose ends.
        /// </summary>
        public static string Axis_Connection_Mismatche {
            get {
                return ResourceManager.GetString("Axis_Connection_Mismatche", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Empty axis.
        /// </summary>
        public static string Axis_Empty {
            get {
                return ResourceManager.GetString("Axis_Empty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The motor needs a link to a power supply.
        /// </summary>
        public static string Axis_Link_Required_with_PowerSupply {
            get {
                return ResourceManager.GetString("Axis_Link_Required_with_PowerSupply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than one motor.
        /// </summary>
        public static string Axis_More_Than_One_Motor_Defined {
            get {
                return ResourceManager.GetString("Axis_More_Than_One_Motor_Defined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More than one profile.
        /// </summary>
        public static string Axis_More_Than_One_Profile_Defined {
            get {
                return ResourceManager.GetString("Axis_More_Than_One_Profile_Defined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The motor is not connected to the profile.
        /// </summary>
        public static string Axis_No_Connection_Between_Motor_And_Profile {
            get {
                return ResourceManager.GetString("Axis_No_Connection_Between_Motor_And_Profile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No drive selected.
        /// </summary>
        public static string Axis_No_Drive_Selected {
            get {
                return ResourceManager.GetString("Axis_No_Drive_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No mechanical element.
        /// </summary>
        public static string Axis_No_Mechanical_Elements_Defined {
            get {
                return ResourceManager.GetString("Axis_No_Mechanical_Elements_Defined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No motor.
        /// </summary>
        public static string Axis_No_Motor_Defined {
            get {
                return ResourceManager.GetString("Axis_No_Motor_Defined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No motor selected.
        /// </summary>
        public static string Axis_No_Motor_Selected {
            get {
                return ResourceManager.GetString("Axis_No_Motor_Selected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No profile.
        /// </summary>
        public static string Axis_No_Profile_Defined {
            get {
                return ResourceManager.GetString("Axis_No_Profile_Defined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis complete.
        /// </summary>
        public static string Axis_Ok {
            get {
                return ResourceManager.GetString("Axis_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An axis on a carriage is not complete.
        /// </summary>
        public static string Axis_Sons_not_Ok {
            get {
                return ResourceManager.GetString("Axis_Sons_not_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to These elements cannot be connected.
        /// </summary>
        public static string ELEMENTS_CAN_NOT_BE_CONNETED {
            get {
                return ResourceManager.GetString("ELEMENTS_CAN_NOT_BE_CONNETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A rack and pinion cannot share an axis with a moving pinion.
        /// </summary>
        public static string ELEMENT_CAN_NOT_BE_CONNECTED_WITH_MOVING_PINION_IN_AXIS {
            get {
                return ResourceManager.GetString("ELEMENT_CAN_NOT_BE_CONNECTED_WITH_MOVING_PINION_IN_AXIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cam cannot drive towards a profile at the load end.
        /// </summary>
        public static string ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_ON_END {
            get {
                return ResourceManager.GetString("ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_ON_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A cam takes a profile of two instructions at most.
        /// </summary>
        public static string ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_WITH_MUCH_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("ELEMENT_CAN_NOT_BE_CONNECTED_WITH_PROFILE_WITH_MUCH_INSTRUCTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No error.
        /// </summary>
        public static string ERROR_AXIS_OK {
            get {
                return ResourceManager.GetString("ERROR_AXIS_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The element is still connected.
        /// </summary>
        public static string ERROR_REMOVING_ELEMENT_STILL_HAS_CONNECTIONS {
            get {
                return ResourceManager.GetString("ERROR_REMOVING_ELEMENT_STILL_HAS_CONNECTIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Internal error.
        /// </summary>
        public static string INTERNAL_ERROR {
            get {
                return ResourceManager.GetString("INTERNAL_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An axis takes one carriage only.
        /// </summary>
        public static string MORE_THAN_ONE_CARRIATGE {
            get {
                return ResourceManager.GetString("MORE_THAN_ONE_CARRIATGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An axis takes one motor only.
        /// </summary>
        public static string MORE_THAN_ONE_MOTOR {
            get {
                return ResourceManager.GetString("MORE_THAN_ONE_MOTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An axis takes one profile only.
        /// </summary>
        public static string MORE_THAN_ONE_PROFILE {
            get {
                return ResourceManager.GetString("MORE_THAN_ONE_PROFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An axis is not complete.
        /// </summary>
        public static string Machine_Axes_not_Ok {
            get {
                return ResourceManager.GetString("Machine_Axes_not_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The controller is not complete.
        /// </summary>
        public static string Machine_Controller_not_Ok {
            get {
                return ResourceManager.GetString("Machine_Controller_not_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine complete.
        /// </summary>
        public static string Machine_Ok {
            get {
                return ResourceManager.GetString("Machine_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A robot is not complete.
        /// </summary>
        public static string Machine_Robots_not_Ok {
            get {
                return ResourceManager.GetString("Machine_Robots_not_Ok", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Others.
        /// </summary>
        public static string Others {
            get {
                return ResourceManager.GetString("Others", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot NG.
        /// </summary>
        public static string Robot_KO {
            get {
                return ResourceManager.GetString("Robot_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot OK.
        /// </summary>
        public static string Robot_OK {
            get {
                return ResourceManager.GetString("Robot_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template 1.
        /// </summary>
        public static string Template_1 {
            get {
                return ResourceManager.GetString("Template_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template 2.
        /// </summary>
        public static string Template_2 {
            get {
                return ResourceManager.GetString("Template_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template 3.
        /// </summary>
        public static string Template_3 {
            get {
                return ResourceManager.GetString("Template_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Template 4.
        /// </summary>
        public static string Template_4 {
            get {
                return ResourceManager.GetString("Template_4", resourceCulture);
            }
        }
    
        
        /// <summary>
        ///   Looks up a localized string similar to Binary format.
        /// </summary>
        public static string Binary_format {
            get {
                return ResourceManager.GetString("Binary_format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document format.
        /// </summary>
        public static string Document_format {
            get {
                return ResourceManager.GetString("Document_format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full project.
        /// </summary>
        public static string Full_Project {
            get {
                return ResourceManager.GetString("Full_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lite project.
        /// </summary>
        public static string Light_Project {
            get {
                return ResourceManager.GetString("Light_Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AC 100 to 240 V.
        /// </summary>
        public static string Supply_Type_110_240 {
            get {
                return ResourceManager.GetString("Supply_Type_110_240", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DC 24 V.
        /// </summary>
        public static string Supply_Type_DC_24V {
            get {
                return ResourceManager.GetString("Supply_Type_DC_24V", resourceCulture);
            }
        }
    }
}
