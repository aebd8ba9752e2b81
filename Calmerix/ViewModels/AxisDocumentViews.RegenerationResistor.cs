/*
 * Sizes a regeneration resistor by simulating the drive's DC bus over the associated motor's
 * motion profile. It also refreshes motor inertia when a motor is picked.
 * CalculateRegenerationResistor walks the profile's power, acceleration and time series and adds
 * net power times time into a stored-energy value. From that it derives bus voltage and records
 * the power sent to the resistor whenever the voltage is above the braking limit. It then sets the
 * minimum resistance, average power, labels and a selection code on the selected drive, raises
 * notifications for the three chart series and copies results to the associated axis.
 * UpdateMotorInertia sets rotor inertia and the brake flag, then refreshes the motor profile and
 * parameters.
 */
using DiagramDesigner;
using DiagramDesigner.ViewModels;
using Calmerix.DataBase;
using Calmerix.Helpers;
using Calmerix.Models;
using OxyPlot;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calmerix.ViewModels
{
    /// <summary>
    /// Take AvalonDock View model.
    /// Application can have multiple AxisDocumentView.
    /// </summary>
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        #region Properties

        #region General

        #region Regeneration Resistor

        public void CalculateRegenerationResistor()
        {
            // initialization
            this.RRPowerAfterLosses = new List<DataPoint>();
            this.RRDCBusVoltage = new List<DataPoint>();
            this.RRPowerInResistor = new List<DataPoint>();

            GC.Collect();
            GC.WaitForPendingFinalizers();

            // Results are reset first, so a missing motor or drive, or the warning branch, still
            // publishes zeros and "0.0" through the label and axis assignments at the end.
            RRMinimumResistor = 0;
            RRAveragePower = 0;
            RRMinimumResistorLabel = "0.0";

            if (SelectedAxisMotor != null && SelectedAxisDrive != null)
            {
                double upperLimitVoltage = SelectedAxisDrive.BrakingVoltage;
                double driveLosses = SelectedAxisDrive.DriveLosses;
                double busCapacitor = SelectedAxisDrive.BusCapacitor;
                double kt = SelectedAxisMotor.Kt;
                double req = SelectedAxisMotor.Req;

                double maxMotorSpeed = SelectedAxisDrive.UpdateVoltageAC(SelectedAxisMotor.RatedVoltageID);

                // A zero braking voltage, capacitance or AC voltage would make the voltage
                // formulas divide by zero or the limits meaningless, so the status shows a warning
                // instead.
                if (upperLimitVoltage != 0 && busCapacitor != 0 && maxMotorSpeed != 0)
                {
                    double Czero = 0;
                    double InertiaZero = (AssociatedMotor.AxisReducedInertia + AssociatedMotor.RotorInertia);
                    // The energy is chosen so that the voltage on the next line comes out as
                    // sqrt(2) times the AC value. With 230 the start voltage is sqrt(2·230²) ≈
                    // 325.3, whatever the capacitance.
                    double baseBusVoltage = busCapacitor * Math.Pow(maxMotorSpeed, 2)/1000000;
                    double vdc = Math.Sqrt(2 * 1000000 * baseBusVoltage / busCapacitor);
                    double vdc_i = vdc;
                    double I2t = baseBusVoltage;
                    double dc_i = vdc;
                    double peak_i = 0;
                    double instantPower = 0;
                    double totalPowerEnergy = 0;

                    int c = 0;
                    double profPower = 0;
                    double accProfValue = 0;
                    foreach (double power in AssociatedMotor.OutProfile.Power)
                    {
                        profPower = power;

                        // The first sample has no earlier time to form a step, so all three series
                        // start at index 1.
                        if (c > 0)
                        {
                            // Loss term computed as req·sqrt(3)·(inertia·acceleration/kt)², taken
                            // as 0 when kt is 0 to avoid dividing by it.
                            accProfValue = kt != 0 ? req * Math.Sqrt(3) * Math.Pow(InertiaZero * AssociatedMotor.OutProfile.Acceleration.ElementAt(c) / kt, 2) : 0;
                            if (profPower < 0)
                            {
                                // Regenerating samples feed the bus net of losses, clamped at
                                // zero. With power -500, loss term 50 and drive losses 30, Czero
                                // is 420.
                                Czero = Math.Max(-profPower - accProfValue - driveLosses, 0);
                            }
                            else
                            {
                                // Motoring samples give a negative Czero, drawing energy from the
                                // bus.
                                Czero = -profPower;
                            }

                            // Energy is held when the bus is above the limit while charging,
                            // because the resistor takes the excess. It is also held when the bus
                            // is below the start voltage while discharging. Otherwise Czero·dt is
                            // added.
                            I2t = (dc_i > upperLimitVoltage && Czero > 0) || (dc_i < vdc_i && Czero < 0) ? I2t : I2t + Czero * (AssociatedMotor.OutProfile.Time.ElementAt(c) - AssociatedMotor.OutProfile.Time.ElementAt(c - 1));
                            dc_i = Math.Sqrt(2 * 1000000 * I2t / busCapacitor);
                            // Power reaches the resistor only while the voltage is above the limit
                            // and the bus is charging. peak_i keeps the largest such value.
                            instantPower = (dc_i > upperLimitVoltage && Czero > 0) ? Czero : 0;
                            if (instantPower > peak_i)
                            {
                                peak_i = instantPower;
                            }

                            RRPowerAfterLosses.Add(new DataPoint(AssociatedMotor.OutProfile.Time.ElementAt(c), Czero));                            
                            RRDCBusVoltage.Add(new DataPoint(AssociatedMotor.OutProfile.Time.ElementAt(c), dc_i));
                            RRPowerInResistor.Add(new DataPoint(AssociatedMotor.OutProfile.Time.ElementAt(c), instantPower));
                        }
                        c++;
                    }

                    if (RRPowerInResistor.Count > 0)
                    {
                        for (int c2 = 0; c2 < RRPowerInResistor.Count - 1; c2++)
                        {
                            // Left-rectangle integration: each point's power is multiplied by the
                            // time to the next point, and the last point adds nothing.
                            totalPowerEnergy += RRPowerInResistor[c2].Y * (RRPowerInResistor.ElementAt(c2 + 1).X - RRPowerInResistor.ElementAt(c2).X);
                        }
                        // The average divides that energy by the last sample time, not by the span
                        // from the first sample.
                        RRAveragePower = RRPowerInResistor.Count > 0 ? (totalPowerEnergy / RRPowerInResistor.Last().X) : 0;

                        if (peak_i > 0)
                        {
                            // Minimum resistance is V²/P at the peak. A 390 V limit with a 1521 W
                            // peak gives 100 Ω.
                            RRMinimumResistor = Math.Pow(upperLimitVoltage, 2) / peak_i;

                            if (RRMinimumResistor > SelectedAxisDrive.BrakeResistorOhms)
                            {
                                // When the required minimum is above the drive's own resistor
                                // value, the label shows the range from the drive value to the
                                // minimum.
                                RRMinimumResistorLabel = SelectedAxisDrive.BrakeResistorOhms.ToString("0.00") + " .. " + RRMinimumResistor.ToString("0.00");
                            }
                            else
                            {
                                RRMinimumResistorLabel = SelectedAxisDrive.BrakeResistorOhms.ToString("0.00");
                            }
                            CalcExternal_R = Strings.MS_ExternalR +
                                          " (" + SelectedAxisDrive.BrakeResistorOhms.ToString("0") + " Ω, " +
                                          RRAveragePower.ToString("0") + " W)";
                        }
                        else
                        {
                            CalcExternal_R = Strings.MS_NoExternalR;
                        }
                    }
                    // The status is cleared only on the branch where the simulation ran.
                    RR_Status = "";
                }
                else
                {
                    // Mostrar warnings con status.
                    RR_Status = Strings.RR_Warning;
                }

                // This classification runs even after the warning branch, using the zeroed
                // results. It yields 2 when the minimum resistance or average power exceeds the
                // drive's resistor ratings. It yields 3 for the listed models, and 0 otherwise.
                if (RRMinimumResistor > SelectedAxisDrive.BrakeResistorOhms ||
                   RRAveragePower > SelectedAxisDrive.BrakeResistorWatts)
                {
                    SelectedAxisDrive.RegenerationResistorSelection = 2; //if min resitance > int resitance OR power > int power
                }
                else if (SelectedAxisDrive.Model == "R88D-KNA5L-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN01L-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN02L-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN04L-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN01H-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN02H-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN04H-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN08H-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN75H-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN75F-ECT"
                        || SelectedAxisDrive.Model == "R88D-KN150F-ECT")
                {
                    SelectedAxisDrive.RegenerationResistorSelection = 3;
                    //the model uses structural resistance no matter what
                }
                else
                {
                    SelectedAxisDrive.RegenerationResistorSelection = 0;
                }
            }

            // Labels, notifications and the axis copies below run even when no motor or drive is
            // selected.
            CalcLabel_8 = Strings.MS_MinimumResistor + " [Ω]";
            CalcLabel_9 = Strings.MS_AveragePower + " [W]";

            // notify property changed.
            RaisePropertyChanged(() => RRPowerAfterLosses);
            RaisePropertyChanged(() => RRDCBusVoltage);
            RaisePropertyChanged(() => RRPowerInResistor);

            // The axis receives the same labels and values shown here.
            AsociatedAxis._minimumResistorLabel = CalcLabel_8;
            AsociatedAxis._averagePowerLabel = CalcLabel_9;
            AsociatedAxis._minimumResistorResultLabel = RRMinimumResistorLabel;
            AsociatedAxis._calcRRAveragePower = RRAveragePower;

        }

        #endregion

        #endregion

        #region Informations

        #region Motor

        /// <summary>
        /// Sets rotor inertia and the brake flag from the motor just picked, or clears them when
        /// none is picked. It then refreshes the dependent profile and parameters.
        /// </summary>
        private void UpdateMotorInertia(databaseMotorCommon preSelectedItemMotor)
        {
            if (AssociatedMotor == null)
            {
                return;
            }
            this.IsSelectedMotorChanged = true;
            if (preSelectedItemMotor != null)
            {
                if (ModelHelper.IsLinear(AssociatedMotor))
                {
                    // Linear motors add the table mass to the catalogue inertia. Rotary values are
                    // divided by 10000, so 2.5 becomes 0.00025.
                    AssociatedMotor.RotorInertia = preSelectedItemMotor.RotorInertia + AssociatedMotor.TableHeatSink.MassTable;
                }
                else
                {
                    AssociatedMotor.RotorInertia = (preSelectedItemMotor.RotorInertia / 10000);
                }
            }
            else
            {
                AssociatedMotor.RotorInertia = 0;
            }

            // Only BrakeID 2 marks a brake, and a null selection gives no brake.
            this.AssociatedMotor.HasBrake = preSelectedItemMotor == null ? false : preSelectedItemMotor.BrakeID == 2 ? true : false;
            // IsSelectedMotorChanged stays true while the profile and parameters are refreshed,
            // and is reset afterwards.
            UpdateAssociatedMotorProfile(AssociatedMotor);
            UpdateAssociatedMotorParams(AssociatedMotor);
            this.IsSelectedMotorChanged = false;
        }

        #endregion

        #endregion

        #endregion
    }
}
