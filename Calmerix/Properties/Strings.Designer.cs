namespace Calmerix {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Calmerix.Properties.Strings", typeof(Strings).Assembly);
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
        ///   Looks up a localized string similar to Axes.
        /// </summary>
        public static string Axes {
            get {
                return ResourceManager.GetString("Axes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis.
        /// </summary>
        public static string Axis {
            get {
                return ResourceManager.GetString("Axis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller.
        /// </summary>
        public static string Controller {
            get {
                return ResourceManager.GetString("Controller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No further axis can be stacked on this carriage..
        /// </summary>
        public static string ErrorOnTop {
            get {
                return ResourceManager.GetString("ErrorOnTop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be read:.
        /// </summary>
        public static string ErrorReadFile {
            get {
                return ResourceManager.GetString("ErrorReadFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The item could not be added..
        /// </summary>
        public static string Error_Add {
            get {
                return ResourceManager.GetString("Error_Add", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The controller takes no more axes.
        /// </summary>
        public static string Error_AddAxisController {
            get {
                return ResourceManager.GetString("Error_AddAxisController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the file is damaged or of another version..
        /// </summary>
        public static string Error_Corrupt {
            get {
                return ResourceManager.GetString("Error_Corrupt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The link could not be made..
        /// </summary>
        public static string Error_Link {
            get {
                return ResourceManager.GetString("Error_Link", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load error.
        /// </summary>
        public static string Error_Load {
            get {
                return ResourceManager.GetString("Error_Load", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The report could not be printed.
        /// </summary>
        public static string Error_Print {
            get {
                return ResourceManager.GetString("Error_Print", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The saved settings could not be read; the defaults are used..
        /// </summary>
        public static string Error_Register {
            get {
                return ResourceManager.GetString("Error_Register", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This axis holds third-party motors, which this region does not offer..
        /// </summary>
        public static string Error_ThirdPartyDisabled {
            get {
                return ResourceManager.GetString("Error_ThirdPartyDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accumulated inertia.
        /// </summary>
        public static string GF_AccumulatedFormulae {
            get {
                return ResourceManager.GetString("GF_AccumulatedFormulae", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accumulated value.
        /// </summary>
        public static string GF_AccumulatedValue {
            get {
                return ResourceManager.GetString("GF_AccumulatedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inertia ratio.
        /// </summary>
        public static string GF_InertiaRatio {
            get {
                return ResourceManager.GetString("GF_InertiaRatio", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inertia ratio = load inertia / rotor inertia.
        /// </summary>
        public static string GF_InertiaRatioFormulae {
            get {
                return ResourceManager.GetString("GF_InertiaRatioFormulae", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ja.
        /// </summary>
        public static string GF_Ja {
            get {
                return ResourceManager.GetString("GF_Ja", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load inertia.
        /// </summary>
        public static string GF_LoadInertia {
            get {
                return ResourceManager.GetString("GF_LoadInertia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mass / inertia.
        /// </summary>
        public static string GF_MassInertia {
            get {
                return ResourceManager.GetString("GF_MassInertia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum speed.
        /// </summary>
        public static string GF_MaxSpeedFormulae {
            get {
                return ResourceManager.GetString("GF_MaxSpeedFormulae", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS torque with motor.
        /// </summary>
        public static string GF_RmsTorqueWithMotor {
            get {
                return ResourceManager.GetString("GF_RmsTorqueWithMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS torque without motor.
        /// </summary>
        public static string GF_RmsTorqueWithoutMotor {
            get {
                return ResourceManager.GetString("GF_RmsTorqueWithoutMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gear ratio optimisation.
        /// </summary>
        public static string GF_Text1 {
            get {
                return ResourceManager.GetString("GF_Text1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum ratio.
        /// </summary>
        public static string GF_Text2 {
            get {
                return ResourceManager.GetString("GF_Text2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum ratio.
        /// </summary>
        public static string GF_Text3 {
            get {
                return ResourceManager.GetString("GF_Text3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gear reduction graph.
        /// </summary>
        public static string GF_Tittle {
            get {
                return ResourceManager.GetString("GF_Tittle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum torque with motor.
        /// </summary>
        public static string GF_TorqueWithMotor {
            get {
                return ResourceManager.GetString("GF_TorqueWithMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum torque without motor.
        /// </summary>
        public static string GF_TorqueWithoutMotor {
            get {
                return ResourceManager.GetString("GF_TorqueWithoutMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total inertia.
        /// </summary>
        public static string GF_TotalInertia {
            get {
                return ResourceManager.GetString("GF_TotalInertia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This action is not allowed:.
        /// </summary>
        public static string InvalidAction {
            get {
                return ResourceManager.GetString("InvalidAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average power.
        /// </summary>
        public static string MS_AveragePower {
            get {
                return ResourceManager.GetString("MS_AveragePower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive and motor data.
        /// </summary>
        public static string MS_DriveMotorData {
            get {
                return ResourceManager.GetString("MS_DriveMotorData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to External regeneration resistor required:.
        /// </summary>
        public static string MS_ExternalR {
            get {
                return ResourceManager.GetString("MS_ExternalR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inertia.
        /// </summary>
        public static string MS_Inertia {
            get {
                return ResourceManager.GetString("MS_Inertia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum speed.
        /// </summary>
        public static string MS_MaxSpeed {
            get {
                return ResourceManager.GetString("MS_MaxSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum torque.
        /// </summary>
        public static string MS_MaxTorque {
            get {
                return ResourceManager.GetString("MS_MaxTorque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum resistor.
        /// </summary>
        public static string MS_MinimumResistor {
            get {
                return ResourceManager.GetString("MS_MinimumResistor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No external regeneration resistor required.
        /// </summary>
        public static string MS_NoExternalR {
            get {
                return ResourceManager.GetString("MS_NoExternalR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ratio to the motor.
        /// </summary>
        public static string MS_RatioMotor {
            get {
                return ResourceManager.GetString("MS_RatioMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regeneration.
        /// </summary>
        public static string MS_Regeneration {
            get {
                return ResourceManager.GetString("MS_Regeneration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regeneration resistor.
        /// </summary>
        public static string MS_RegenerationResistor {
            get {
                return ResourceManager.GetString("MS_RegenerationResistor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS torque.
        /// </summary>
        public static string MS_RmsTorque {
            get {
                return ResourceManager.GetString("MS_RmsTorque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Speed.
        /// </summary>
        public static string MS_Speed {
            get {
                return ResourceManager.GetString("MS_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inertia ratio.
        /// </summary>
        public static string MS_TableRatioInertia {
            get {
                return ResourceManager.GetString("MS_TableRatioInertia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Energy.
        /// </summary>
        public static string MS_TableRatioInertiaAdv {
            get {
                return ResourceManager.GetString("MS_TableRatioInertiaAdv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Torque.
        /// </summary>
        public static string MS_Torque {
            get {
                return ResourceManager.GetString("MS_Torque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to With motor.
        /// </summary>
        public static string MS_WithMotor {
            get {
                return ResourceManager.GetString("MS_WithMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Without motor.
        /// </summary>
        public static string MS_WithoutMotor {
            get {
                return ResourceManager.GetString("MS_WithoutMotor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine.
        /// </summary>
        public static string Machine {
            get {
                return ResourceManager.GetString("Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Full.
        /// </summary>
        public static string MainApp_Full {
            get {
                return ResourceManager.GetString("MainApp_Full", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Language.
        /// </summary>
        public static string MainApp_Language {
            get {
                return ResourceManager.GetString("MainApp_Language", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Lite.
        /// </summary>
        public static string MainApp_Lite {
            get {
                return ResourceManager.GetString("MainApp_Lite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New project.
        /// </summary>
        public static string MainApp_New {
            get {
                return ResourceManager.GetString("MainApp_New", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New Lite project.
        /// </summary>
        public static string MainApp_New_Lite {
            get {
                return ResourceManager.GetString("MainApp_New_Lite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Servo axis sizing.
        /// </summary>
        public static string MainApp_Title {
            get {
                return ResourceManager.GetString("MainApp_Title", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to My axes.
        /// </summary>
        public static string MyAxes {
            get {
                return ResourceManager.GetString("MyAxes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string PE_Cancel {
            get {
                return ResourceManager.GetString("PE_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No.
        /// </summary>
        public static string PE_No {
            get {
                return ResourceManager.GetString("PE_No", resourceCulture);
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
        ///   Looks up a localized string similar to Welcome.
        /// </summary>
        public static string PageDisplayName_Welcome {
            get {
                return ResourceManager.GetString("PageDisplayName_Welcome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Power supply.
        /// </summary>
        public static string PowerSupply {
            get {
                return ResourceManager.GetString("PowerSupply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add item.
        /// </summary>
        public static string QuestionAdd {
            get {
                return ResourceManager.GetString("QuestionAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add this item to the toolbox?.
        /// </summary>
        public static string QuestionAddItem {
            get {
                return ResourceManager.GetString("QuestionAddItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The language changes when the program starts again. Restart now?.
        /// </summary>
        public static string QuestionLanguage {
            get {
                return ResourceManager.GetString("QuestionLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save the changes?.
        /// </summary>
        public static string QuestionSave {
            get {
                return ResourceManager.GetString("QuestionSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save.
        /// </summary>
        public static string QuestionSaveAxis {
            get {
                return ResourceManager.GetString("QuestionSaveAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The drive has no regeneration data (braking voltage, bus capacitor or supply voltage).
        /// </summary>
        public static string RR_Warning {
            get {
                return ResourceManager.GetString("RR_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The motor or drive has no dynamic brake data (resistance or Kt).
        /// </summary>
        public static string DB_Warning {
            get {
                return ResourceManager.GetString("DB_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axes acceleration.
        /// </summary>
        public static string Rep_AxesAccel {
            get {
                return ResourceManager.GetString("Rep_AxesAccel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axes position.
        /// </summary>
        public static string Rep_AxesPos {
            get {
                return ResourceManager.GetString("Rep_AxesPos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axes angular acceleration.
        /// </summary>
        public static string Rep_AxesRotAcc {
            get {
                return ResourceManager.GetString("Rep_AxesRotAcc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axes angle.
        /// </summary>
        public static string Rep_AxesRotPos {
            get {
                return ResourceManager.GetString("Rep_AxesRotPos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axes angular speed.
        /// </summary>
        public static string Rep_AxesRotVel {
            get {
                return ResourceManager.GetString("Rep_AxesRotVel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axes speed.
        /// </summary>
        public static string Rep_AxesVel {
            get {
                return ResourceManager.GetString("Rep_AxesVel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis.
        /// </summary>
        public static string Rep_Axis {
            get {
                return ResourceManager.GetString("Rep_Axis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Axis part list.
        /// </summary>
        public static string Rep_AxisPartList {
            get {
                return ResourceManager.GetString("Rep_AxisPartList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Controller.
        /// </summary>
        public static string Rep_ControllerLabel {
            get {
                return ResourceManager.GetString("Rep_ControllerLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        public static string Rep_ControllerModelLabel {
            get {
                return ResourceManager.GetString("Rep_ControllerModelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Rep_ControllerNameLabel {
            get {
                return ResourceManager.GetString("Rep_ControllerNameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Supply.
        /// </summary>
        public static string Rep_ControllerSupplyLabel {
            get {
                return ResourceManager.GetString("Rep_ControllerSupplyLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Formulae.
        /// </summary>
        public static string Rep_DisplayFormulae {
            get {
                return ResourceManager.GetString("Rep_DisplayFormulae", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive.
        /// </summary>
        public static string Rep_Drive {
            get {
                return ResourceManager.GetString("Rep_Drive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drive filter.
        /// </summary>
        public static string Rep_DriveFilter {
            get {
                return ResourceManager.GetString("Rep_DriveFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Graphs.
        /// </summary>
        public static string Rep_Graphs {
            get {
                return ResourceManager.GetString("Rep_Graphs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine.
        /// </summary>
        public static string Rep_Machine {
            get {
                return ResourceManager.GetString("Rep_Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Machine part list.
        /// </summary>
        public static string Rep_MachinePartList {
            get {
                return ResourceManager.GetString("Rep_MachinePartList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mechanical elements.
        /// </summary>
        public static string Rep_MecElements {
            get {
                return ResourceManager.GetString("Rep_MecElements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        public static string Rep_ModelLabel {
            get {
                return ResourceManager.GetString("Rep_ModelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor.
        /// </summary>
        public static string Rep_Motor {
            get {
                return ResourceManager.GetString("Rep_Motor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Application.
        /// </summary>
        public static string Rep_MotorApp {
            get {
                return ResourceManager.GetString("Rep_MotorApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Continuous area.
        /// </summary>
        public static string Rep_MotorContin {
            get {
                return ResourceManager.GetString("Rep_MotorContin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to speed-torque.
        /// </summary>
        public static string Rep_MotorMn {
            get {
                return ResourceManager.GetString("Rep_MotorMn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Momentary area.
        /// </summary>
        public static string Rep_MotorMomen {
            get {
                return ResourceManager.GetString("Rep_MotorMomen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to power.
        /// </summary>
        public static string Rep_MotorPower {
            get {
                return ResourceManager.GetString("Rep_MotorPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to speed.
        /// </summary>
        public static string Rep_MotorSpeed {
            get {
                return ResourceManager.GetString("Rep_MotorSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to torque.
        /// </summary>
        public static string Rep_MotorTorque {
            get {
                return ResourceManager.GetString("Rep_MotorTorque", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string Rep_NameLabel {
            get {
                return ResourceManager.GetString("Rep_NameLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Part list.
        /// </summary>
        public static string Rep_PartList {
            get {
                return ResourceManager.GetString("Rep_PartList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Motor.
        /// </summary>
        public static string Rep_ProfileMotorLabel {
            get {
                return ResourceManager.GetString("Rep_ProfileMotorLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot profile.
        /// </summary>
        public static string Rep_ProfileRobotLabel {
            get {
                return ResourceManager.GetString("Rep_ProfileRobotLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Property.
        /// </summary>
        public static string Rep_Property {
            get {
                return ResourceManager.GetString("Rep_Property", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Quantity.
        /// </summary>
        public static string Rep_QuantityLabel {
            get {
                return ResourceManager.GetString("Rep_QuantityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot.
        /// </summary>
        public static string Rep_Robot {
            get {
                return ResourceManager.GetString("Rep_Robot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot acceleration.
        /// </summary>
        public static string Rep_RobotAccel {
            get {
                return ResourceManager.GetString("Rep_RobotAccel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Rep_RobotDescriptionLabel {
            get {
                return ResourceManager.GetString("Rep_RobotDescriptionLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Evaluation.
        /// </summary>
        public static string Rep_RobotEvaluationLabel {
            get {
                return ResourceManager.GetString("Rep_RobotEvaluationLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        public static string Rep_RobotModelLabel {
            get {
                return ResourceManager.GetString("Rep_RobotModelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot position.
        /// </summary>
        public static string Rep_RobotPos {
            get {
                return ResourceManager.GetString("Rep_RobotPos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot Rz acceleration.
        /// </summary>
        public static string Rep_RobotRzAccel {
            get {
                return ResourceManager.GetString("Rep_RobotRzAccel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot Rz position.
        /// </summary>
        public static string Rep_RobotRzPos {
            get {
                return ResourceManager.GetString("Rep_RobotRzPos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot Rz speed.
        /// </summary>
        public static string Rep_RobotRzVel {
            get {
                return ResourceManager.GetString("Rep_RobotRzVel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time [s].
        /// </summary>
        public static string Rep_RobotTime {
            get {
                return ResourceManager.GetString("Rep_RobotTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cycle time.
        /// </summary>
        public static string Rep_RobotTimeLabel {
            get {
                return ResourceManager.GetString("Rep_RobotTimeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot speed.
        /// </summary>
        public static string Rep_RobotVel {
            get {
                return ResourceManager.GetString("Rep_RobotVel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sizing result.
        /// </summary>
        public static string Rep_SizingResult {
            get {
                return ResourceManager.GetString("Rep_SizingResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time [s].
        /// </summary>
        public static string Rep_Time {
            get {
                return ResourceManager.GetString("Rep_Time", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Value.
        /// </summary>
        public static string Rep_Value {
            get {
                return ResourceManager.GetString("Rep_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Angle [deg].
        /// </summary>
        public static string Rep_degrees {
            get {
                return ResourceManager.GetString("Rep_degrees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Robot.
        /// </summary>
        public static string Robot {
            get {
                return ResourceManager.GetString("Robot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NG.
        /// </summary>
        public static string RobotNG {
            get {
                return ResourceManager.GetString("RobotNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string RobotOK {
            get {
                return ResourceManager.GetString("RobotOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The simulation has finished..
        /// </summary>
        public static string Robot_MessageSimulationFinished {
            get {
                return ResourceManager.GetString("Robot_MessageSimulationFinished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Simulation.
        /// </summary>
        public static string Robot_TitleMessageCommSS {
            get {
                return ResourceManager.GetString("Robot_TitleMessageCommSS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This name is already in use..
        /// </summary>
        public static string RuleDuplicity {
            get {
                return ResourceManager.GetString("RuleDuplicity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The name holds a character that is not allowed..
        /// </summary>
        public static string RuleName {
            get {
                return ResourceManager.GetString("RuleName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name rule.
        /// </summary>
        public static string RuleWarning {
            get {
                return ResourceManager.GetString("RuleWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slider R88LEA-AF0303.
        /// </summary>
        public static string Slider0303 {
            get {
                return ResourceManager.GetString("Slider0303", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slider R88LEA-AF0306.
        /// </summary>
        public static string Slider0306 {
            get {
                return ResourceManager.GetString("Slider0306", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slider R88LEA-AF0606.
        /// </summary>
        public static string Slider0606 {
            get {
                return ResourceManager.GetString("Slider0606", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slider R88LEA-AF0609.
        /// </summary>
        public static string Slider0609 {
            get {
                return ResourceManager.GetString("Slider0609", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slider R88LEA-AF0612.
        /// </summary>
        public static string Slider0612 {
            get {
                return ResourceManager.GetString("Slider0612", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slider R88LEA-AF1112.
        /// </summary>
        public static string Slider1112 {
            get {
                return ResourceManager.GetString("Slider1112", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Slider R88LEA-AF1115.
        /// </summary>
        public static string Slider1115 {
            get {
                return ResourceManager.GetString("Slider1115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Energy of the load and rotor at maximum speed, against the motor's limit.
        /// </summary>
        public static string Tooltip_MaxEnergyCriteria_MotorList {
            get {
                return ResourceManager.GetString("Tooltip_MaxEnergyCriteria_MotorList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load to rotor inertia ratio, against the motor's limit.
        /// </summary>
        public static string Tooltip_MaxInertiaCriteria_MotorList {
            get {
                return ResourceManager.GetString("Tooltip_MaxInertiaCriteria_MotorList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Save as.
        /// </summary>
        public static string TreeSaveAs {
            get {
                return ResourceManager.GetString("TreeSaveAs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No motor of the catalogue suits this axis..
        /// </summary>
        public static string Valid_motors_Warning {
            get {
                return ResourceManager.GetString("Valid_motors_Warning", resourceCulture);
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
        ///   Looks up a localized string similar to Select an item first..
        /// </summary>
        public static string WarningItem {
            get {
                return ResourceManager.GetString("WarningItem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file was not saved..
        /// </summary>
        public static string WarningNotSaved {
            get {
                return ResourceManager.GetString("WarningNotSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overwrite.
        /// </summary>
        public static string WarningOver {
            get {
                return ResourceManager.GetString("WarningOver", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file exists. Overwrite it?.
        /// </summary>
        public static string WarningOverWrite {
            get {
                return ResourceManager.GetString("WarningOverWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to not selected.
        /// </summary>
        public static string unselected {
            get {
                return ResourceManager.GetString("unselected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Load side.
        /// </summary>
        public static string Plot_LoadSide {
            get {
                return ResourceManager.GetString("Plot_LoadSide", resourceCulture);
            }
        }
    }
}
