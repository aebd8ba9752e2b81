/*
 * Sweeps the selected reduction gear's ratio across a user-set range and records RMS torque, peak
 * speed, peak torque and reflected inertia at each ratio, as series with and without the motor.
 * From those series it derives the ratio bands where the selected motor's inertia-ratio, speed and
 * torque limits hold or are broken, plus a band between them. The gear ratio and any cam profile
 * timing are changed during the sweep and put back afterwards, and the execute/cancel flags and
 * progress display are reset at the end. The same class also hides item connectors when drawing
 * finishes and registers connectors, plotters and axis elements added to the diagram.
 */
using Calmerix.AxisElements;
using Calmerix.DataBase;
using Calmerix.Helpers;
using Calmerix.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using DiagramDesigner.ViewModels;
using DiagramDesigner.Messenger;
using DiagramDesigner.Models;
using DiagramDesigner;
using Calmerix.Main;
using Calmerix.Views;
using System.ComponentModel.Composition;
using OxyPlot;

namespace Calmerix.ViewModels
{
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        /// <summary>
        /// Runs the sweep only when the last selected item is a ReductionGear; otherwise only the
        /// flag and progress-window reset at the end takes effect. The per-ratio values are read
        /// back from the CalcRmsTorque_In/Out, CalcMaxSpeed_Out, CalcMaxTorque_In/Out and
        /// CalcInertia_In/Out members after each ratio change.
        /// </summary>
        private void CalcGearBoxOpt()
        {
            double downInertia;
            double downTerm;
            double upTerm;
            double inertia_tot;
            // indexw and indexwo hold FindIndex results, where -1 means no sweep point met the
            // condition.
            int indexw=0,indexwo=0;
            int position0 = 1, position1 = 1;
            Profile profile = new Profile();
            double speed_auxiliar = 1;
            double duration_auxiliar = 1;
            // Keeps the profile's original resolution so it can be restored after the sweep; 250
            // is only the starting value.
            int resolucio_auxiliar=250;

            win_GRG.GRUC.cleanMaximums();

            double range_step = 0;
            int on = 0;
            
            // The step setting is a count of intervals, not a width. For example, min 1, max 11
            // and step 10 give range_step 1, so the loop visits about 11 ratios. Floating-point
            // accumulation can drop the last one.
            range_step =(_max_ratio_GBOpt - _min_ratio_GBOpt) / _step_ratio_GBOpt;
            
            // The loop below stops early as soon as Cancel_GBO_enable reads false, so it must be
            // true before the sweep starts.
            Execute_GBO_enable = false;
            Cancel_GBO_enable = true;
            
            if (lastItemSelected is ReductionGear)
            {
                if (Items.OfType<MechanicalCam>().Any())
                {
                    // If several Profile items exist, the values from the last one enumerated are
                    // kept and restored later.
                    foreach (Profile item in Items.OfType<Profile>())
                    {
                        speed_auxiliar = UnitsConverter.ConvertBackUnits(item.Instructions[0].Speed_Fin, UnitsTypes.Seconds);
                        profile = item;
                        duration_auxiliar = profile.Instructions[1].Duration;
                        resolucio_auxiliar = profile.Instructions[1].Resolucio;
                    }
                    // The profile's resolution is held at 250 for the whole sweep; the value saved
                    // above is put back once the sweep ends.
                    profile.Instructions[1].Resolucio = 250;
                }
                win_GRG.GRUC.setAllCheckBoxTrue();
                Effective_Torque_OGB_woMotor = new List<DataPoint>();
                Max_Speed_OGB_woMotor = new List<DataPoint>();
                Max_Torque_OGB_woMotor = new List<DataPoint>();
                Inertia_OGB_woMotor = new List<DataPoint>();
                Effective_Torque_OGB_wMotor = new List<DataPoint>();
                Max_Speed_OGB_wMotor = new List<DataPoint>();
                Max_Torque_OGB_wMotor = new List<DataPoint>();
                Inertia_OGB_wMotor = new List<DataPoint>();
                Inertia_OGB = new List<DataPoint>();
               
                GC.Collect();
                GC.WaitForPendingFinalizers();

                    // Deep copy of the gear's ratio taken before LoadRevolutions and
                    // MotorRevolutions are overwritten; both are restored from it after the sweep.
                    ReductRatio RatioDefectuos=ModelHelper.DeepClone<ReductRatio>((((lastItemSelected as ReductionGear).ReductionRatio)));
                    (lastItemSelected as ReductionGear).ReductionRatio.LoadRevolutions = 1;                    
                    // The progress maximum is the interval count, matching one UpdateProgress call
                    // per loop pass.
                    win_GRG.GRUC.setMaxProgress = _step_ratio_GBOpt;

                    for (double ratio = _min_ratio_GBOpt; ratio <= _max_ratio_GBOpt; ratio += range_step)
                    {
                        // A cancel ends the sweep with partial series; the band search below still
                        // runs on whatever points were collected.
                        if (Cancel_GBO_enable == false)
                            break;

                        (lastItemSelected as ReductionGear).ReductionRatio.MotorRevolutions = ratio;
                        if (Items.OfType<MechanicalCam>().Any())
                        {
                            // Sets the cam move duration to 1.95 periods of the saved speed, times
                            // the ratio. For example, a speed of 2π per second gives a period of
                            // 1, so ratio 3 gives 5.85.
                            profile.Instructions[1].Duration = Math.Round(2 * (2 * Math.PI / speed_auxiliar)*ratio - 0.05 * (2 * Math.PI / speed_auxiliar) * ratio, 2);
                        }

                        // Load-side inertia accumulated below the gear, excluding the gear itself.
                        // downTerm multiplies it by ratio², and inertia_tot divides that by ratio, so
                        // the load term grows as ratio while the upper side shrinks as 1 / ratio.
                        downInertia = ((lastItemSelected as ReductionGear).AccumulatedDownInertia - (lastItemSelected as ReductionGear).ElementInertia.TotalInertia);
                        downTerm=downInertia*(ratio*ratio);
                        upTerm = ((lastItemSelected as ReductionGear).AccumulatedUpInertia - (lastItemSelected as ReductionGear).ElementInertia.TotalInertia);
                        upTerm = upTerm / (ratio * ratio);
                        // For example, with down-side inertia 0.02, gear 0.001, raw up-side 0.004
                        // and ratio 2: downTerm is 0.08 and upTerm is 0.001, so inertia_tot = 0.04
                        // + (0.001 + 0.001) × 2 = 0.044.
                        inertia_tot = downTerm / ratio + ((lastItemSelected as ReductionGear).ElementInertia.TotalInertia + upTerm) * ratio;
                        
                        // The X coordinate is read from the gear's Ratio property after
                        // MotorRevolutions was set, not from the loop variable.
                        Effective_Torque_OGB_woMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcRmsTorque_In));
                        Max_Speed_OGB_woMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcMaxSpeed_Out));
                        Max_Torque_OGB_woMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcMaxTorque_In));
                        Inertia_OGB_woMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcInertia_In));
                        Inertia_OGB.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, inertia_tot));

                            // Pushes this point's values so the plot can track running maximums
                            // for the input-side series.
                            win_GRG.GRUC.updateMaximumsAxisPlotIn(CalcRmsTorque_In, CalcMaxSpeed_Out, CalcMaxTorque_In, CalcInertia_In, inertia_tot);

                        Effective_Torque_OGB_wMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcRmsTorque_Out));
                        Max_Speed_OGB_wMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcMaxSpeed_Out));
                        Max_Torque_OGB_wMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcMaxTorque_Out));
                        Inertia_OGB_wMotor.Add(new DataPoint((lastItemSelected as ReductionGear).ReductionRatio.Ratio, CalcInertia_Out));

                            win_GRG.GRUC.updateMaximumsAxisPlotOut(CalcRmsTorque_Out, CalcMaxSpeed_Out, CalcMaxTorque_Out, CalcInertia_Out);

                        // One progress tick per ratio visited.
                        win_GRG.GRUC.UpdateProgress();
                    }
       
                    
                    // Final axis maximums are applied only when the sweep produced at least the
                    // requested number of points. This also keeps Max from running on an empty
                    // list.
                    if (Inertia_OGB.Count >= (int)_step_ratio_GBOpt)
                    {
                        win_GRG.GRUC.updateMaximumsAxisPlotInertia(Inertia_OGB.Max(x => x.Y), Inertia_OGB_wMotor.Max(x => x.Y), Inertia_OGB_woMotor.Max(x => x.Y));
                        win_GRG.GRUC.updateMaximumsAxisPlotSpeed(Max_Speed_OGB_wMotor.Max(x => x.Y), Max_Speed_OGB_woMotor.Max(x => x.Y));
                        win_GRG.GRUC.updateMaximumsAxisPlotInertia(Inertia_OGB.Max(x => x.Y), Inertia_OGB_wMotor.Max(x => x.Y), Inertia_OGB_woMotor.Max(x => x.Y));
                        win_GRG.GRUC.updateMaximumsAxisPlotTorque(Max_Torque_OGB_wMotor.Max(x => x.Y), Max_Torque_OGB_woMotor.Max(x => x.Y), Effective_Torque_OGB_wMotor.Max(x => x.Y), Effective_Torque_OGB_woMotor.Max(x => x.Y));
                    }
                    
                double motorInertia, motorMaxSpeed, motorMaxTorque;

                // Rotor inertia is scaled by 0.0001 before conversion. The speed factor 2π/60
                // turns revolutions per minute into radians per second.
                motorInertia = UnitsConverter.ConvertUnits(this.SelectedAxisMotor.RotorInertia * 0.0001, UnitsTypes.Inertia_kgm2);
                motorMaxSpeed = UnitsConverter.ConvertUnits(this.SelectedAxisMotor.MaxSpeed * 2 * Math.PI / 60, UnitsTypes.Seconds);
                motorMaxTorque= UnitsConverter.ConvertUnits(this.SelectedAxisMotor.MaxTorque, UnitsTypes.Newton);
                if (Inertia_OGB_wMotor.Count > 0)
                {
                    // Every sweep point is tested; -1 means no ratio brought the load-to-rotor
                    // inertia ratio under the motor's RatioInertia limit. The factor 10000 matches
                    // the 0.0001 scaling applied to RotorInertia when motorInertia is built.
                    indexw = Inertia_OGB_wMotor.FindIndex(0, Inertia_OGB_wMotor.Count, x => x.Y * 10000 / (this.SelectedAxisMotor.RotorInertia) < this.SelectedAxisMotor.RatioInertia);
                    if (indexw != -1)
                    {
                        _minX_Inertia = 0;
                        // The inertia band runs from 0 up to the first ratio whose load-to-rotor
                        // ratio is within the limit.
                        _maxX_Inertia = Inertia_OGB_wMotor[indexw].X;
                        _minY_Inertia = 0;
                        _maxY_Inertia = Inertia_OGB_wMotor.Max(x => x.Y);
                    }
                    else
                    {
                        // With no qualifying ratio, all inertia bounds are 0, which the green-band
                        // logic below treats as "none".
                        _minX_Inertia = 0;
                        _maxX_Inertia = _minX_Inertia;
                        _minY_Inertia = _minX_Inertia;
                        _maxY_Inertia = _minX_Inertia;
                    }
                }
                if (Max_Speed_OGB_wMotor.Count > 0)
                {
                    // The speed band starts at the first ratio whose peak speed exceeds the motor
                    // maximum and runs to the top of the sweep.
                    position0 = Max_Speed_OGB_wMotor.FindIndex(0, Max_Speed_OGB_wMotor.Count, x => x.Y > motorMaxSpeed);
                    if (position0 != -1)
                    {
                        _minX_Speed = Max_Speed_OGB_wMotor[position0].X;
                        _maxX_Speed = _max_ratio_GBOpt;
                        _minY_Speed = 0;
                        _maxY_Speed = Max_Speed_OGB_wMotor.Max(x => x.Y);
                    }
                    else
                    {
                        _minX_Speed = 0;
                        _maxX_Speed = _minX_Speed;
                        _minY_Speed = _minX_Speed;
                        _maxY_Speed = _minX_Speed;
                    }
                }
                if (Max_Torque_OGB_wMotor.Count >0)
                {
                    // The first ratio whose peak torque is within the motor maximum; torque band 0
                    // ends there.
                    indexwo = Max_Torque_OGB_wMotor.FindIndex(0, Max_Torque_OGB_wMotor.Count, x => x.Y <= motorMaxTorque);
                    if (indexwo != -1)
                    {
                        _minX_Torque0 = 0;
                        _maxX_Torque0 = Max_Torque_OGB_wMotor[indexwo].X;
                        _minY_Torque = 0;
                        _maxY_Torque = Max_Torque_OGB_wMotor.Max(x => x.Y);
                    }
                    else
                    {
                        _minX_Torque0 = 0;
                        _maxX_Torque0 = _minX_Torque0;
                        _minY_Torque = _minX_Torque0;
                        _maxY_Torque = _minX_Torque0;
                    }
                    //Torque Related
                    position1 = -1;
                    // Searches from indexwo onward for the first point at or above the motor
                    // torque. Setting on to the last index makes the next increment end the loop,
                    // so only the first hit is kept.
                    for (on = Math.Max(indexwo, 0); on <= Max_Torque_OGB_wMotor.Count - 1; on++)
                    {
                        var point = Max_Torque_OGB_wMotor[on];
                        if (point.Y >= motorMaxTorque)
                        {
                            position1 = on;
                            on = Max_Torque_OGB_wMotor.Count - 1;
                        }
                    }

                    // This band's Y bounds overwrite those set from indexwo just above.
                    if (position1 != -1)
                    {
                        _minX_Torque = Max_Torque_OGB_wMotor[position1].X;
                        _maxX_Torque = _max_ratio_GBOpt;
                        _minY_Torque = 0;
                        _maxY_Torque = Max_Torque_OGB_wMotor.Max(x => x.Y);
                    }
                    else
                    {
                        _minX_Torque = 0;
                        _maxX_Torque = _minX_Torque;
                        _minY_Torque = _minX_Torque;
                        _maxY_Torque = _minX_Torque;
                    }
                }
                

                // The green band's upper end is the lower of the speed and torque start ratios. A
                // value of 0 counts as "no limit found", so the other one is used instead.
                if (_minX_Torque == 0)
                {
                    _maxX_Green = _minX_Speed;
                }
                else if (_minX_Speed == 0)
                {
                    _maxX_Green = _minX_Torque;
                }
                else
                {
                    _maxX_Green = Math.Min(_minX_Torque, _minX_Speed);
                }
                // The lower end is the higher of the torque-0 and inertia end ratios. For example,
                // torque-0 ending at 2, inertia at 3 and speed starting at 8 with no torque start
                // give a band from 3 to 8.
                _minX_Green = Math.Max(_maxX_Torque0, _maxX_Inertia);
                // A 0 bound, from no limit found or from a limit at ratio 0, falls back to the
                // sweep's own range.
                if (_maxX_Green == 0)
                    _maxX_Green = _max_ratio_GBOpt;
                if (_minX_Green == 0)
                    _minX_Green = _min_ratio_GBOpt;

                (lastItemSelected as ReductionGear).ReductionRatio.MotorRevolutions = RatioDefectuos.MotorRevolutions;
                (lastItemSelected as ReductionGear).ReductionRatio.LoadRevolutions = RatioDefectuos.LoadRevolutions;
                // Restores the cam duration and resolution saved before the sweep; profile still
                // refers to the last Profile enumerated.
                if (Items.OfType<MechanicalCam>().Any())
                {
                    profile.Instructions[1].Duration = duration_auxiliar;
                    profile.Instructions[1].Resolucio = resolucio_auxiliar;
                }
                // The series and band fields were assigned directly, so each bound property is
                // notified here for the plots to pick up the new values.
                RaisePropertyChanged(() => Effective_Torque_OGB_woMotor);
                RaisePropertyChanged(() => Max_Speed_OGB_woMotor);
                RaisePropertyChanged(() => Max_Torque_OGB_woMotor);
                RaisePropertyChanged(() => Inertia_OGB_woMotor);
                RaisePropertyChanged(() => Inertia_OGB);
                RaisePropertyChanged(() => Effective_Torque_OGB_wMotor);
                RaisePropertyChanged(() => Max_Speed_OGB_wMotor);
                RaisePropertyChanged(() => Max_Torque_OGB_wMotor);
                RaisePropertyChanged(() => Inertia_OGB_wMotor);
                RaisePropertyChanged(() => maxX_Speed);
                RaisePropertyChanged(() => minX_Speed);
                RaisePropertyChanged(() => maxY_Speed);
                RaisePropertyChanged(() => minY_Speed);
                RaisePropertyChanged(() => maxX_Torque);
                RaisePropertyChanged(() => minX_Torque);
                RaisePropertyChanged(() => maxY_Torque);
                RaisePropertyChanged(() => minY_Torque);
                RaisePropertyChanged(() => maxX_Torque0);
                RaisePropertyChanged(() => minX_Torque0);
                RaisePropertyChanged(() => maxX_Inertia);
                RaisePropertyChanged(() => minX_Inertia);
                RaisePropertyChanged(() => maxY_Inertia);
                RaisePropertyChanged(() => minY_Inertia);
                RaisePropertyChanged(() => maxX_Green);
                RaisePropertyChanged(() => minX_Green);
                win_GRG.GRUC.resizePlotsAxis();
            }
            // Reached whether or not a gear was selected; it re-enables execution, disables cancel
            // and restores the progress bar and checkboxes.
            Execute_GBO_enable = true;
            Cancel_GBO_enable = false;
            win_GRG.GRUC.cleanProgressBar();
            win_GRG.GRUC.setAllCheckBoxToOriginalValue();
        }

        #region Messenger Sink

        /// <summary>
        /// Handles the mediator's "DoneDrawingMessage". The bool argument is not used; every
        /// designer item's connectors are hidden.
        /// </summary>
        [MediatorMessageSink("DoneDrawingMessage")]
        public void OnDoneDrawingMessage(bool dummy)
        {
            foreach (var diagramDesignerItemBase in Items.OfType<DiagramDesignerItemBase>())
            {
                diagramDesignerItemBase.ShowConnectors = false;
            }
        }

        #endregion

        #region AddItemCommand

        public RelayCommand AddItemCommand
        {
            get
            {
                // The command is built on first read and the same instance is returned afterwards.
                if (addItemCommand == null)
                {
                    addItemCommand = new RelayCommand(ExecuteAddItemCommand);
                }

                return addItemCommand;
            }
        }

        private void ExecuteAddItemCommand(object parameter)
        {
            // Parameters that are not DiagramDesignerElementsBase are ignored.
            if (parameter is DiagramDesignerElementsBase)
            {
                var p = (DiagramDesignerElementsBase)parameter;
                // Exact type check, so subclasses of ConnectorModel skip this branch.
                if (p.GetType() == typeof(ConnectorModel))
                {
                    var connector = (ConnectorModel)p as ConnectorModel;
                    // Only a connector whose sink is fully created links anything. A connector
                    // without one is still added to Items below.
                    if (connector.SinkConnectorInfo is FullyCreatedConnectorInfo)
                    {
                        // When either end is a Plotter, the plotter only records the element at
                        // the other end; the axis is not involved.
                        if (connector.SourceConnectorInfo.DataItem is Plotter)
                        {
                            (connector.SourceConnectorInfo.DataItem as Plotter).ElementConnectedTo = (connector.SinkConnectorInfo as FullyCreatedConnectorInfo).DataItem as CommonElementBase;
                        }
                        else if ((connector.SinkConnectorInfo as FullyCreatedConnectorInfo).DataItem is Plotter)
                        {
                            ((connector.SinkConnectorInfo as FullyCreatedConnectorInfo).DataItem as Plotter).ElementConnectedTo = (connector.SourceConnectorInfo.DataItem as CommonElementBase);
                        }
                        else
                        {
                            var element1 = (connector.SourceConnectorInfo.DataItem as ElementsBase);
                            var element2 = ((connector.SinkConnectorInfo as FullyCreatedConnectorInfo).DataItem as ElementsBase);
                            // Between two non-plotter elements, the axis must accept the
                            // connection. On any error the message is shown and the connector is
                            // neither added nor selected.
                            AxisErrors msesage = AsociatedAxis.ConnectElements(element1, element2);
                            if (msesage != AxisErrors.ERROR_AXIS_OK)
                            {
                                App.Message_Error(msesage);
                                return;
                            }
                        }
                        // Clears the current selection before the new connector is added and
                        // selected.
                        ExecuteClearSelectedItemsCommand(null);
                    }
                    Items.Add(p);
                }
                if (p is ElementsBase)
                {
                    // Axis elements must be accepted by the axis. On error the message is shown
                    // and the method returns before the element is marked selected.
                    AxisErrors message = AsociatedAxis.AddElement(p as ElementsBase);
                    if (message == AxisErrors.ERROR_AXIS_OK)
                    {
                        // Only the first motor added becomes the associated motor; later motors
                        // leave it unchanged.
                        if (AssociatedMotor == null && p is Calmerix.AxisElements.Motor)
                        {
                            AssociatedMotor = p as Calmerix.AxisElements.Motor;

                            if (Items.Any(x => x.GetType() == typeof(Calmerix.AxisElements.Profile)))
                            {
                                var Prof = Items.First(c => c.GetType() == typeof(Calmerix.AxisElements.Profile)) as Profile;
                                // ToList gives the motor its own copy of the first profile's brake
                                // list.
                                AssociatedMotor.Brake = Prof.Brake.ToList<int>();
                            }
                            ViewMotorTabs();
                            SelectTabs();
                        }
                    }
                    else
                    {
                        App.Message_Error(message);
                        return;
                    }
                }
                // Plotters are added to Items here; a plotter that is also a connector or element
                // would have passed through those branches first.
                if (p is Plotter)
                {
                    Items.Add(p);
                }
                // Marks the new item selected once all registration steps above have passed.
                p.IsSelected = true;
            }
        }

        #endregion
        #region RemoveItemCommand

        public RelayCommand RemoveItemCommand
        {
            get
            {
                // Built lazily on first read and reused, like AddItemCommand.
                if (removeItemCommand == null)
                {
                    removeItemCommand = new RelayCommand(ExecuteRemoveItemCommand);
                }

                return removeItemCommand;
            }
        }

        #endregion
    }
}
