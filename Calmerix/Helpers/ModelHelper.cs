/*
 * Static helpers for motor sizing: they classify motors by concrete type, walk a machine's axes
 * and grouped axes, find an axis's load element, and check a motor's output profile against a
 * catalogue model's limits. The envelope and overload checks read the OutProfile speed, torque and
 * time lists index by index, so those lists must line up. The temperature estimate iterates a heat
 * balance that calls the heat-sink conductance method, which in turn sums the three plate methods.
 * Cable-length codes and serialization-based deep copy and comparison complete the class.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;

using OxyPlot;

using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Models;

namespace Calmerix.Helpers
{
    public static class ModelHelper
    {
        /// <summary>
        /// Matches the exact runtime type, so a subclass of either third-party type returns false,
        /// as does null.
        /// </summary>
        public static bool IsThirdParty(Motor motor)
        {
            if (motor == null)
                return false;
            if (motor.GetType() == typeof(RotaryThirdParty)
                || motor.GetType() == typeof(LinearThirdParty))
                return true;
            return false;
        }

        /// <summary>
        /// Exact type matching as in IsThirdParty, so a RotaryThirdParty motor counts as both
        /// rotary and third-party.
        /// </summary>
        public static bool IsRotary(Motor motor)
        {
            if (motor == null)
                return false;
            if (motor.GetType() == typeof(RotaryMotor)
                || motor.GetType() == typeof(RotaryThirdParty))
                return true;
            return false;
        }

        /// <summary>
        /// Exact type matching; null and any other motor type give false.
        /// </summary>
        public static bool IsLinear(Motor motor)
        {
            if (motor == null)
                return false;
            if (motor.GetType() == typeof(LinearMotor)
                || motor.GetType() == typeof(LinearThirdParty))
                return true;
            return false;
        }

        /// <summary>
        /// Example: 4 axes found, offsetCount 1 and NumberOfAxes 4 give 3 &lt; 4, so adding is
        /// allowed; with offsetCount 0 it is refused.
        /// </summary>
        public static bool IsAllowedAddAxis2Machine(Machine machine, int offsetCount)
        {
            ObservableCollection<Axis> tempAxesList = FindAxesInMachine(machine);

            if ((tempAxesList.Count - offsetCount) >= machine.Controller.NumberOfAxes)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Ungrouped axes (empty Others_Axis) are listed first, in machine order. Then each axis
        /// with linked axes is expanded by FindAxesInGroup, which lists that axis followed by the
        /// axes reachable through it.
        /// </summary>
        public static ObservableCollection<Axis> FindAxesInMachine(Machine machineItem)
        {
            ObservableCollection<Axis> axesList = new ObservableCollection<Axis>();
            ObservableCollection<Axis> groupAxes = new ObservableCollection<Axis>();

            //Find axes not in group
            foreach (Axis ax in machineItem.Axes.Where(x => { return (x.Others_Axis.Count == 0); }))
            {
                axesList.Add(ax);
            }

            //Find axes in group
            foreach (Axis ax in machineItem.Axes.Where(x => { return (x.Others_Axis.Count != 0); }))
            {
                groupAxes.Clear();
                groupAxes = FindAxesInGroup(ax);
                foreach (Axis a in groupAxes)
                {
                    axesList.Add(a);
                }
            }
            return axesList;
        }

        /// <summary>
        /// Walks linked axes starting from the given axis, which comes first in the result. Direct
        /// links that have no links of their own are added at once. Linked axes that do have links
        /// are queued in tamp_others and expanded one at a time in queue order; each is added just
        /// before its own links are scanned. Example: A links B (no links) and C, and C links D (no
        /// links); the result is A, B, C, D.
        /// </summary>
        public static ObservableCollection<Axis> FindAxesInGroup(Axis axis)
        {
            ObservableCollection<Axis> tamp_others = new ObservableCollection<Axis>();
            ObservableCollection<Axis> axesList = new ObservableCollection<Axis>();
            bool end = false;

            Axis tempAx = axis;
            axesList.Add(tempAx);

            while (!end)
            {
                foreach (Axis oth_ax in tempAx.Others_Axis)
                {
                    if (oth_ax.Others_Axis.Count != 0)
                        tamp_others.Add(oth_ax);
                    else
                        axesList.Add(oth_ax);
                }
                if (tamp_others.Count != 0)
                {
                    end = false;
                    tempAx = tamp_others.First();
                    tamp_others.Remove(tempAx);
                    axesList.Add(tempAx);
                }
                else
                    end = true;
            }
            return axesList;
        }

        /// <summary>
        /// Returns the first ElementsBase among the axis items that ends a chain (no NextElement)
        /// and has a first PreviousElement. When that end element is a Profile, the element before
        /// it is returned instead. Returns null when no item qualifies.
        /// </summary>
        public static ElementsBase FindLoadElement(Axis axis)
        {
            ElementsBase element;
            foreach (DiagramDesigner.Models.DiagramDesignerElementsBase elem in axis.Items) //Find last Element
            {
                if (elem is ElementsBase && (elem as ElementsBase).NextElement == null && ((elem as ElementsBase).PreviousElement).FirstOrDefault() != null)
                {
                    element = (elem.GetType() == typeof(Profile)) ? (elem as ElementsBase).PreviousElement.FirstOrDefault() : elem as ElementsBase;
                    return element;
                }
            }

            return null;
        }

        #region Operational Points Calculation
        /// <summary>
        /// Both envelope checks multiply their speed limits by this factor. A profile speed equal
        /// to a catalogue limit, or off from it only by rounding, therefore still falls on the
        /// lower-speed side of the comparison.
        /// </summary>
        private static double epsilonMargin { get; set; } = 1.0000001;

        /// <summary>
        /// Checks every profile point against the peak envelope. Up to Mn1Speed the limit is
        /// MaxTorque; above it the limit lies on the line through (Mn1Speed, MaxTorque) and
        /// (MaxSpeed, Mn2Torque). Example for a linear motor, ignoring the margin: MaxTorque 10,
        /// Mn2Torque 4, Mn1Speed 100 and MaxSpeed 200 give slope -0.06 and intercept 16, so the
        /// limit at speed 150 is 7. One point outside makes the result false; an empty profile
        /// gives true.
        /// </summary>
        public static bool IsMotorInsideMomentaryArea(databaseMotorCommon motorModel, Motor physicalMotor)
        {
            // Rotary catalogue speeds are converted by 2π/60, the rpm to rad/s factor, before
            // comparison; linear speeds are used as given.
            double MaxSpeed = (IsRotary(physicalMotor)) ? motorModel.MaxSpeed * (2 * Math.PI / 60) * epsilonMargin : motorModel.MaxSpeed * epsilonMargin;
            double Mn1Speed = (IsRotary(physicalMotor)) ? motorModel.Mn1Speed * (2 * Math.PI / 60) * epsilonMargin : motorModel.Mn1Speed * epsilonMargin;

            int i = 0;
            bool isInside = true;
            
            // When MaxSpeed equals Mn1Speed the slope is NaN or infinite, and the loop then
            // applies the flat MaxTorque limit at every speed.
            double AngularCoefficientM = (motorModel.Mn2Torque - motorModel.MaxTorque) / (MaxSpeed - Mn1Speed);
            double LinearCoefficientM = motorModel.MaxTorque - AngularCoefficientM * Mn1Speed;

            foreach (double w in physicalMotor.OutProfile.Speed)
            {
                // The speed is compared by its size, so the curve is the same in both directions.
                if (Math.Abs(w) <= Mn1Speed || Double.IsNaN(AngularCoefficientM) || Double.IsInfinity(AngularCoefficientM))
                {
                    // Torque is read with the same index as speed, so Torque needs at least as
                    // many entries as Speed.
                    if (Math.Abs(physicalMotor.OutProfile.Torque.ElementAt(i)) > motorModel.MaxTorque)
                        isInside = false;
                }
                else
                {
                    // fc is the torque magnitude minus the line's limit at this speed; a positive
                    // value lies above the line.
                    double fc = Math.Abs(physicalMotor.OutProfile.Torque.ElementAt(i)) - LinearCoefficientM - AngularCoefficientM * Math.Abs(w);
                    if (fc > 0)
                        isInside = false;
                }
                i++;
            }
            return isInside;
        }

        /// <summary>
        /// Same shape as the momentary check, using the continuous envelope: a flat RatedTorque up
        /// to RatedSpeed, then the line to (MaxSpeed, Mn3Torque). It falls back to the flat limit
        /// in the same way when the slope is NaN or infinite.
        /// </summary>
        public static bool IsMotorInsideContinuosArea(databaseMotorCommon motorModel, Motor physicalMotor)
        {
            double RatedSpeed = (IsRotary(physicalMotor)) ? motorModel.RatedSpeed * (2 * Math.PI / 60) * epsilonMargin : motorModel.RatedSpeed * epsilonMargin;
            double MaxSpeed = (IsRotary(physicalMotor)) ? motorModel.MaxSpeed * (2 * Math.PI / 60) * epsilonMargin : motorModel.MaxSpeed * epsilonMargin;
            int i = 0;
            bool isInside = true;

            double AngularCoefficientC = (motorModel.Mn3Torque - motorModel.RatedTorque) / (MaxSpeed - RatedSpeed);
            double LinearCoefficientC = motorModel.RatedTorque - AngularCoefficientC * RatedSpeed;

            foreach (double w in physicalMotor.OutProfile.Speed)
            {
                if (Math.Abs(w) <= RatedSpeed || Double.IsNaN(AngularCoefficientC) || Double.IsInfinity(AngularCoefficientC))
                {
                    if (Math.Abs(physicalMotor.OutProfile.Torque.ElementAt(i)) > motorModel.RatedTorque)
                        isInside = false;
                }
                else
                {
                    double fc = Math.Abs(physicalMotor.OutProfile.Torque.ElementAt(i)) - LinearCoefficientC- AngularCoefficientC*Math.Abs(w);
                    if (fc > 0)
                        isInside = false;
                }
                i++;
            }
            return isInside;
        }

        /// <summary>
        /// Tracks a load level ch across the profile: the square root of a first-order filtered
        /// squared torque divided by RatedTorque squared. The result reports whether ch exceeded 1
        /// on the last pass. The profile is replayed as a repeating cycle until ch changes by at
        /// most MaxRelativeError between passes. The first pass never ends the loop by itself, and
        /// at most MaxNumberOfIterations + 1 passes run. When OverLoadEvolution is given, each step
        /// is appended with its time shifted by the last profile time once per pass, so the passes
        /// lie end to end.
        /// </summary>
        public static bool CalculateOverloadLevel(databaseMotorCommon motorModel, Motor physicalMotor, List<DataPoint> OverLoadEvolution = null,
                                                    bool StartFromInit = false, int MaxNumberOfIterations = 4, double MaxRelativeError = 0.01)
        {
            double TauN = motorModel.RatedTorque * motorModel.RatedTorque;
            double TauTh = motorModel.ThermalTimeConstant;
            bool isOverloaded;
            double ch = 0;
            double ch_interm, consec_err = 0;
            double timestamp = 0;
            int consec_iter = 0;
            int k = 0;
            // Unless StartFromInit is set, ch starts at |RmsTorque| / RatedTorque and the first
            // pass begins at InitialTimeIndex. Otherwise ch starts at 0 from index 0.
            if (!StartFromInit)
            {
                ch = Math.Sqrt(physicalMotor.OutProfile.RmsTorque* physicalMotor.OutProfile.RmsTorque / TauN);
                k = physicalMotor.InitialTimeIndex;
            }
            
            do
            {
                ch_interm = ch;
                // Reset on each pass, so only the last pass decides the result.
                isOverloaded = false;
                for (int i = k; i < physicalMotor.OutProfile.Time.Count - 1; i++)
                {
                    // t_1 = 1 - exp(-dt/TauTh) is the share of the gap closed over this step, and
                    // ch² moves toward ListOfSquareOfTorque[i]/TauN by that share. Example: with
                    // ch = 1, dt = TauTh and a squared torque four times TauN, t_1 ≈ 0.632, ch² =
                    // 1 + 3·0.632 ≈ 2.90 and ch ≈ 1.70, which is overloaded.
                    double t_1 = 1 - Math.Exp((physicalMotor.OutProfile.Time[i] - physicalMotor.OutProfile.Time[i + 1]) / (TauTh));
                    double ch2 = ch * ch;
                    ch = Math.Sqrt(((physicalMotor.ListOfSquareOfTorque[i] - TauN * ch2) / TauN) * t_1 + ch2);
                    if (ch > 1)
                        isOverloaded = true;
                    if (OverLoadEvolution != null)
                        OverLoadEvolution.Add(new DataPoint(timestamp + physicalMotor.OutProfile.Time[i], ch));
                }
                // Later passes replay the whole profile from index 0.
                k = 0;

                // Relative change of the end value from the previous pass. A ch of 0 on both
                // passes gives NaN, which never exceeds MaxRelativeError.
                consec_err = Math.Abs(ch - ch_interm) / ch;
                consec_iter++;

                timestamp += physicalMotor.OutProfile.Time.ElementAtOrDefault(physicalMotor.OutProfile.Time.Count - 1);
            } while (consec_iter <= MaxNumberOfIterations && (consec_err > MaxRelativeError || consec_iter == 1));

            return isOverloaded;
        }

        /// <summary>
        /// Estimates a steady surface temperature by iterating a heat balance. A guessed
        /// temperature gives radiated heat (Stefan–Boltzmann form with emissivity epsilon over
        /// Area) and convected heat from CalculaResistenciaHeatSink, and their total is weighed
        /// against the winding loss 3·Thn²·Req_eq. A Thn of zero returns the ambient temperature at
        /// once.
        /// </summary>
        public static double CalculateLinearMotorTemperature(databaseMotorCommon motorModel, Motor physicalMotor)
        {
            double Ta = UnitsConverter._ambientTemperature;

            double Iph = physicalMotor.OutProfile.RmsTorque;

            double Kt = motorModel.Kt;

            // Thn is RmsTorque divided by Kt, and it enters the loss term squared.
            double Thn = (Iph / Kt);

            double Req = motorModel.Req;
            double Rth = motorModel.ResistanceThermal;
            double Vrms_linear = GlobalCalc.RMS_Calcul(physicalMotor.OutProfile.Speed, physicalMotor.OutProfile.Time);
            double L, W, H;
            double length = physicalMotor.TableHeatSink.LengthTable;
            double wide = physicalMotor.TableHeatSink.WideTable;
            double height = physicalMotor.TableHeatSink.HeightTable;
            double length_motor = motorModel.Length;
            double wide_motor = motorModel.Width;
            double height_motor = motorModel.Height;

            W = Math.Max(wide, wide_motor);
            L = Math.Max(length, length_motor);
            H = height;

            double H_with_motor = motorModel.alphaThermal;
            double epsilon = physicalMotor.TableHeatSink.EmissivityCoefficient;
            // Without a heat sink only the motor body is used, with L fixed at 1 and emissivity
            // 0.05. CalculaResistenciaHeatSink, by contrast, uses the motor's own length for its
            // plates.
            if (!physicalMotor.TableHeatSink.IsHeatSinkUsed)
            {
                W = wide_motor;
                L = 1;
                H = height_motor;
                epsilon = 0.05;
            }

            // The top face plus two L×H sides and two W×H ends; the bottom face is not counted in
            // the radiating area.
            double Area = L * W + L * H * 2 + W * H * 2;


            if (Thn == 0)
                return Ta;

            bool Unstable = false;
            double Thsink = 300;
            double Thsink_next = Thsink;
            int loop_cnt = 0;
            double e;
            double Qc, Req_eq;
            double Qr = 0;
            double Rhs_iter;
            double Number_of_Times = 0;
            double Conv_heat;
            double Qm, Th;
            double Qh, Qloss;

            // The guess starts 1% above ambient; the first averaging step leaves it unchanged.
            Number_of_Times = Ta * 1.01;
            Thsink_next = Number_of_Times;
            do
            {
                // Averaging the guess with the last correction halves each step, which damps
                // swings between passes.
                Number_of_Times = (Number_of_Times + Thsink_next) / 2;
                Qr = 5.678e-8 * epsilon * Area * (Math.Pow((Number_of_Times + 273.15), 4) - Math.Pow((Ta + 273.15), 4));
                Rhs_iter = CalculaResistenciaHeatSink(motorModel, physicalMotor, Number_of_Times, Ta, Vrms_linear);
                Qc = Rhs_iter * (Number_of_Times - Ta);
                Conv_heat = Qr + Qc;
                // Thsink adds to the guess the total convected and radiated heat times Rth/(1 -
                // alphaThermal). Qm is the heat through the other share, Rth/alphaThermal.
                Thsink = Number_of_Times + (Rth / (1 - H_with_motor)) * Conv_heat;
                Qm = (Thsink - Ta) / (Rth / H_with_motor);
                Qh = Qm + Conv_heat;
                // Req rises by 0.4% per degree above 25 at the current Thsink, so the loss grows
                // as the estimate heats up.
                Req_eq = Req * (1 + 0.004 * (Thsink - 25));
                Qloss = Thn * Thn * 3 * Req_eq;
                // A positive Qloss means more heat leaves than is produced, so the next guess
                // drops by 1% of the surplus; a deficit raises it. The loop stops once that step
                // is 0.1 or less, that is, once the imbalance is at most 10.
                Qloss = Qh - Qloss;
                e = Number_of_Times - Qloss * 0.01;
                Thsink_next = e;
                if (Math.Abs(Thsink_next - Number_of_Times) > 0.1)
                    continue;
                else
                    break;
            } while (loop_cnt++ < 1000 && Unstable == false);

            // If the loop never converges (the counter ends past 1000) or the result reaches 300,
            // 300 is returned; a result at or below ambient gives 25.
            if (loop_cnt > 1000 || Unstable == true || Thsink >= 300)
                Thsink = 300;
            else if (Thsink <= Ta)
                Thsink = 25; 

            return Thsink;
        }

        /// <summary>
        /// Sums the convective conductances of the faces at temperature T and speed v. The faces
        /// are the top, the lower strip beside the motor (width W minus motor width), the front at
        /// speed v, and the rear at zero speed, so the rear has natural convection only. Both sides
        /// use the top-plate formula with W and H swapped, giving area H·L. Without a heat sink the
        /// motor's own box is used, and the lower strip has zero width, so it adds nothing.
        /// </summary>
        public static double CalculaResistenciaHeatSink(databaseMotorCommon motorModel, Motor physicalMotor, double T, double Ta, double v)
        {
            double W, L, H;
            double Resistencia_Sr_up, Resistencia_Sr_gin, Resistencia_Sr_fr, Resistencia_Sr_tr;
            double Resistencia_Sr_side;
            double length = physicalMotor.TableHeatSink.LengthTable;
            double wide = physicalMotor.TableHeatSink.WideTable;
            double height = physicalMotor.TableHeatSink.HeightTable;
            double length_motor = motorModel.Length;
            double wide_motor = motorModel.Width;
            double height_motor = motorModel.Height;

            W = Math.Max(wide, wide_motor);
            L = Math.Max(length, length_motor);
            H = height;
            double R;
            if (!physicalMotor.TableHeatSink.IsHeatSinkUsed)
            {
                W = wide_motor;
                L = length_motor;
                H = height_motor;
            }

            Resistencia_Sr_up = CalculaResistencia_Termica_Placa_Superior(W, L, H, v, T, Ta);
            Resistencia_Sr_gin = CalculaResistencia_Termica_Placa_Inferior((W - wide_motor), L, H, v, T, Ta, 0);
            Resistencia_Sr_fr = CalculaResistencia_Termica_Placa_Frontal(W, L, H, v, T, Ta);
            Resistencia_Sr_tr = CalculaResistencia_Termica_Placa_Frontal(W, L, H, 0, T, Ta);
            Resistencia_Sr_side = CalculaResistencia_Termica_Placa_Superior(H, L, W, v, T, Ta)*2;

            R = Resistencia_Sr_up + Resistencia_Sr_gin + Resistencia_Sr_fr + Resistencia_Sr_tr + Resistencia_Sr_side;

            return R;
        }

        /// <summary>
        /// Returns a heat-transfer coefficient times the face area W·L, with L as the flow length.
        /// Three property values are interpolated linearly between their readings at 27 and 77,
        /// taken at the film temperature T_media, the mean of surface and ambient. The forced-flow
        /// coefficient from 0.664·Re^0.5·Pr^0.33 is kept if it is at least 20. Otherwise a
        /// natural-convection value replaces it, using exponent 1/4 below 1e9 and 1/3 above.
        /// </summary>
        public static double CalculaResistencia_Termica_Placa_Superior(double W, double L, double H, double v, double Thsink,
                                                                       double Ta)
        {
            double ZeroC_to_K = 273.15;
            double T1 = 27;
            double T2 = 77;
            double Er_T1 = 1.569E-05;
            double Er_T2 = 2.076E-05;
            double Kr_T1 = 2.216E-05;
            double Kr_T2 = 2.983E-05;
            double N_T1 = 2.624E-02;
            double N_T2 = 3.003E-02;

            double A = W * L;
            double T_media = (Thsink + Ta) / 2;
            double B = 1 / (T_media + ZeroC_to_K);

            double Er = Er_T1 + (Er_T2 - Er_T1) * (T_media - T1) / (T2 - T1);
            double Kr = Kr_T1 + (Kr_T2 - Kr_T1) * (T_media - T1) / (T2 - T1);
            double N = N_T1 + (N_T2 - N_T1) * (T_media - T1) / (T2 - T1);

            double X = L;
            double Pr = Er / Kr;
            double Re = X * v / Er;
            double Nu = 0.664 * Math.Pow(Re, 0.5) * Math.Pow(Pr, 0.33);
            double Resistencia_usu = Nu * N / X;
            if (Resistencia_usu < 20)
            {
                // x1 uses T_media - Ta, which is half the surface-to-ambient difference. A surface
                // below ambient makes x1 negative and its quarter power NaN, which falls back to a
                // coefficient of 5. Zero speed gives Re = 0, so this branch always runs in that
                // case.
                double x1 = Pr * (9.81 * B * (T_media - Ta) * X * X * X / (Er * Er));
                if (x1 < 1000000000)
                    Nu = 0.54 * Math.Pow(x1, 0.25);
                else
                    Nu = 0.15 * Math.Pow(x1, 1.0 / 3);

                if (double.IsNaN(Nu))
                    Resistencia_usu = 5;
                else
                    Resistencia_usu = Nu * N / X;
            }

            double R = Resistencia_usu * A;
            return R;
        }

        /// <summary>
        /// Same calculation as the top plate, but with area W·L minus AreaMotor;
        /// CalculaResistenciaHeatSink passes 0 for AreaMotor.
        /// </summary>
        public static double CalculaResistencia_Termica_Placa_Inferior(double W, double L, double H, double v, double Thsink,
                                                                       double Ta, double AreaMotor)
        {
            double ZeroC_to_K = 273.15;
            double T1 = 27;
            double T2 = 77;
            double Er_T1 = 1.569E-05;
            double Er_T2 = 2.076E-05;
            double Kr_T1 = 2.216E-05;
            double Kr_T2 = 2.983E-05;
            double N_T1 = 2.624E-02;
            double N_T2 = 3.003E-02;

            double A = W * L - AreaMotor;
            double T_media = (Thsink + Ta) / 2;
            double B = 1 / (T_media + ZeroC_to_K);

            double Er = Er_T1 + (Er_T2 - Er_T1) * (T_media - T1) / (T2 - T1);
            double Kr = Kr_T1 + (Kr_T2 - Kr_T1) * (T_media - T1) / (T2 - T1);
            double N = N_T1 + (N_T2 - N_T1) * (T_media - T1) / (T2 - T1);

            double X = L;
            double Pr = Er / Kr; //Number
            double Re = X * v / Er; //Number
            double Nu = 0.664 * Math.Pow(Re, 0.5) * Math.Pow(Pr, 0.33); //Number
            double Resistencia_usu = Nu * N / X; //Number
            if (Resistencia_usu < 20)
            {
                double x1 = Pr * (9.81 * B * (T_media - Ta) * X * X * X / (Er * Er)); //Number
                if (x1 < 1000000000)
                    Nu = 0.54 * Math.Pow(x1, 0.25);
                else
                    Nu = 0.15 * Math.Pow(x1, 1.0 / 3);

                if (double.IsNaN(Nu))
                    Resistencia_usu = 5;
                else
                    Resistencia_usu = Nu * N / X;
            }

            double R = Resistencia_usu * A;
            return R;
        }

        /// <summary>
        /// Same scheme with area W·H and W as the flow length, and with natural-convection factors
        /// 0.59 and 0.1 instead of 0.54 and 0.15.
        /// </summary>
        public static double CalculaResistencia_Termica_Placa_Frontal(double W, double L, double H, double v, double Thsink,
                                                                      double Ta)
        {
            double ZeroC_to_K = 273.15;
            double T1 = 27;
            double T2 = 77;
            double Er_T1 = 1.569E-05;
            double Er_T2 = 2.076E-05;
            double Kr_T1 = 2.216E-05;
            double Kr_T2 = 2.983E-05;
            double N_T1 = 2.624E-02;
            double N_T2 = 3.003E-02;

            double A = W * H;
            double T_media = (Thsink + Ta) / 2;
            double B = 1 / (T_media + ZeroC_to_K);

            double Er = Er_T1 + (Er_T2 - Er_T1) * (T_media - T1) / (T2 - T1);
            double Kr = Kr_T1 + (Kr_T2 - Kr_T1) * (T_media - T1) / (T2 - T1);
            double N = N_T1 + (N_T2 - N_T1) * (T_media - T1) / (T2 - T1);

            double X = W;
            double Pr = Er / Kr;
            double Re = X * v / Er;
            double Nu = 0.664 * Math.Pow(Re, 0.5) * Math.Pow(Pr, 0.33);
            double Resistencia_usu = Nu * N / X;
            if (Resistencia_usu < 20)
            {
                double x1 = Pr * (9.81 * B * (T_media - Ta) * X * X * X / (Er * Er));

                if (x1 < 1000000000)
                    Nu = 0.59 * Math.Pow(x1, 0.25);
                else
                    Nu = 0.1 * Math.Pow(x1, 1.0 / 3);
                if (double.IsNaN(Nu))
                    Resistencia_usu = 5;
                else
                    Resistencia_usu = Nu * N / X;
            }

            double R = Resistencia_usu * A;

            return R;
        }
        #endregion

        #region CablesLength converter
        /// <summary>
        /// Maps length names to codes, for example "_1_5m" to "01-5" and "_3m" to "03". Any other
        /// input, null included, gives "__".
        /// </summary>
        public static string ConvertCableLength(string length)
        {
            switch (length)
            {
                case "_1_5m": return "01-5";
                case "_3m": return "03";
                case "_5m": return "05";
                case "_10m": return "10";
                case "_15m": return "15";
                case "_20m": return "20";
                case "_30m": return "30";
                case "_40m": return "40";
                case "_50m": return "50";
            }

            return "__";
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Performs a deep copy of an object or list of objects, this function could be used to make a copy not only
        /// of the object but of the objects within the object.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"> The object to be deep copy</param>
        /// <returns>The return value</returns>
        /// <exception cref="ArgumentException"></exception>
        public static T DeepClone<T>(this T source)
        {
            // The check is on the static type T and comes before the null test, so a null of a
            // non-serializable type still throws. Every object in the graph must also be
            // serializable, or BinaryFormatter throws.
            if (!typeof(T).IsSerializable)
            {
                throw new ArgumentException("The type must be serializable.", nameof(source));
            }

            // Don't serialize a null object, simply return the default for that object
            if (ReferenceEquals(source, null))
            {
                return default(T);
            }

            IFormatter formatter = new BinaryFormatter();
            Stream stream = new MemoryStream();

            using (stream)
            {
                formatter.Serialize(stream, source);
                // Rewinding lets Deserialize read back the bytes just written, which builds a
                // separate object graph.
                stream.Seek(0, SeekOrigin.Begin);

                return (T)formatter.Deserialize(stream);
            }
        }
        /// <summary>
        /// Two objects count as equal when their BinaryFormatter byte streams match, so type names
        /// and every serialized field take part.
        /// </summary>
        public static bool CompareObjects(object obj1, object obj2)
        {
            var bf1 = new BinaryFormatter();
            var ms1 = new MemoryStream();
            bf1.Serialize(ms1, obj1);
            byte[] array1 = ms1.ToArray();
            ms1.Close();
            
            var bf2 = new BinaryFormatter();
            var ms2 = new MemoryStream();
            bf2.Serialize(ms2, obj2);
            byte[] array2 = ms2.ToArray();
            ms2.Close();

            return CompareArrays(array1, array2);
        }

        /// <summary>
        /// Compare two object arrays
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns>return true if the arrays are equal</returns>
        public static bool CompareArrays(byte[] a, byte[] b)
        {
            // Differing lengths return false at once, so the loop can index both arrays by a's
            // length.
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;

            return true;
        }

        #endregion

    }
}
