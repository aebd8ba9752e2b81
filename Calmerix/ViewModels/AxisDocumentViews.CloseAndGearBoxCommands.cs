/*
 * Handles closing an axis document and opening the gear reduction optimization. On close, if the
 * axis differs from its snapshot `old_Axis`, the user is asked whether to keep the edits.
 * Declining copies the snapshot back and refreshes open power supply documents linked to this
 * axis. Unless the user cancels, every event handler this view subscribed is then detached and the
 * document leaves the open document list. The optimization commands are created on first access.
 * Opening the optimization window derives an optimum ratio from the selected reduction gear's
 * inertias, sets the ratio range, clears the nine result collections (as cancelling does) and
 * shows the window modally.
 */
using DiagramDesigner.Models;
using DiagramDesigner.ViewModels;
using Calmerix.Helpers;
using Calmerix.Models;
using Calmerix.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using ProjectElements = Calmerix.AxisElements;
using Calmerix.DataBase;
using System.Data;
using Calmerix.AxisElements;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using System.Timers;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using Color = OxyPlot.OxyColor;
using OxyPlot.Wpf;
using WPFLocalizeExtension.Engine;
namespace Calmerix.ViewModels
{
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        protected override void OnClose()
        {
            // The snapshot takes the current picture path first, so a changed rendered picture
            // alone does not trigger the save question.
            old_Axis.PictureRenderedPath = AsociatedAxis.PictureRenderedPath;
            if (!ModelHelper.CompareObjects(old_Axis, this.AsociatedAxis))
            {
                // Captions are assigned before Register, and Unregister follows right after Show,
                // so the relabelled buttons apply only to this one dialog.
                System.Windows.Forms.MessageBoxManager.Yes = Strings.PE_OK;
                System.Windows.Forms.MessageBoxManager.No = Strings.PE_No;
                System.Windows.Forms.MessageBoxManager.Cancel = Strings.PE_Cancel;
                // When `_isReported` is true there is no Cancel button, so the user cannot abort
                // closing and must choose between keeping and discarding.
                System.Windows.Forms.MessageBoxButtons messageBoxButtons = _isReported ? System.Windows.Forms.MessageBoxButtons.YesNo : System.Windows.Forms.MessageBoxButtons.YesNoCancel;
                System.Windows.Forms.MessageBoxManager.Register();
                var result = System.Windows.Forms.MessageBox.Show(Strings.QuestionSave, Strings.QuestionSaveAxis + ": " + AsociatedAxis.Name, messageBoxButtons, System.Windows.Forms.MessageBoxIcon.Question);
                System.Windows.Forms.MessageBoxManager.Unregister();
                // Cancel returns before any handler is detached, so the document stays open and
                // keeps all its subscriptions.
                if (result == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                else if (result == System.Windows.Forms.DialogResult.No)
                {
                    // Declining discards the edits by copying the snapshot back into the live axis
                    // object.
                    this.old_Axis.CopyTo(this.AsociatedAxis);
                    // Collects open documents whose type is exactly PowerSupplyDocumentViews;
                    // subclasses would not match this type comparison.
                    var PS_list = new List<PowerSupplyDocumentViews>(VM.OpenDocuments.Where(x => x.GetType() == typeof(PowerSupplyDocumentViews)).ToList().Cast<PowerSupplyDocumentViews>());
                    // Only the first machine link for this axis is used to find dependent power
                    // supply documents.
                    if (AsociatedMachine.LinksInMachine.Any(x => x.IdAxis == AsociatedAxis.Id))
                    {
                        var linkMachine = AsociatedMachine.LinksInMachine.First(x => x.IdAxis == AsociatedAxis.Id);
                        foreach (var ps in PS_list)
                        {
                            // A power supply document is refreshed only if one of its linked
                            // profiles uses this link, so it shows the reverted axis values.
                            if (ps.SelectableProfilesLinked.Any(x => x.LinkID == linkMachine.IdLink))
                            {
                                ps.UpdateDoc();
                            }
                        }
                    }
                }
                else
                {
                    // Keeping the edits only clears the first-time flag; the live axis already
                    // holds the changes.
                    AsociatedAxis.IsFisrtTimeLite = false;
                }
            }


            // Reached on Yes, on No, or when nothing changed. Detaching every handler keeps the
            // closed view from reacting to shared objects that outlive it.
            foreach (var el in AsociatedAxis.Items)
            {
                // ElementsBase is tested before Plotter; items of any other type had no handler to
                // remove here.
                if (el is ProjectElements.ElementsBase)
                {
                    ((ProjectElements.ElementsBase)el).PropertyChanged -= OnElementChanged;
                }
                else if (el is ProjectElements.Plotter)
                {
                    ((ProjectElements.Plotter)el).PropertyChanged -= OnElementChanged;
                }
            }
            foreach (var mf in _allMotorFamilies)
            {
                mf.PropertyChanged -= OnMotorSelectableChanged;
            }
            foreach (var mr in _allMotorRotations)
            {
                mr.PropertyChanged -= OnMotorSelectableChanged;
            }
            foreach (var mv in _allMotorVoltages)
            {
                mv.PropertyChanged -= OnMotorSelectableChanged;
            }
            foreach (var mb in _allMotorBrakes)
            {
                mb.PropertyChanged -= OnMotorSelectableChanged;
            }
            foreach (var accesory in SelectableAccessories)
            {
                accesory.PropertyChanged -= OnAccessorySelectableChanged;
            }
            AsociatedAxis.PropertyChanged -= OnAxisChanged;
            AsociatedAxis.Items.CollectionChanged -= ItemsCollectionChanged;
            // The controller and the motor can be null, so they are checked before unsubscribing.
            if (_controller != null)
            {
                _controller.PropertyChanged -= OnCloseBecauseChanged;
            }
            if (AssociatedMotor != null)
            {
                AssociatedMotor.PropertyChanged -= MotorChanged;
            }
            foreach (var dr in SelectableDrives)
            {
                dr.PropertyChanged -= OnDriveSelectableChanged;
            }
            // Removal comes last, after all handlers are gone.
            if (vm != null)
                vm.OpenDocuments.Remove(this);
        }

        #region Gear Reduction Optimization

        /// <summary>
        /// _executeOptButton gets and sets the optimization button action.
        /// </summary>
        private RelayCommand _executeOptButton { get; set; }

        /// <summary>
        /// ExecuteOptButton referes to the _executeOptButton but with getters/setters, in order to get the object.
        /// </summary>
        public ICommand ExecuteOptButton
        {
            get
            {
                if (_executeOptButton == null)
                {
                    // Built on the first get; later gets return the same command instance, which
                    // runs the optimization calculation.
                    _executeOptButton = new RelayCommand(param=>CalcGearBoxOpt());
                }

                return _executeOptButton;
            }
        }

        /// <summary>
        /// _optWindowButton gets and sets the optimization window action.
        /// </summary>
        private RelayCommand _optWindowButton { get; set; }

        /// <summary>
        /// OptWindowButton referes to the _optWindowButton but with getters/setters, in order to get the object.
        /// </summary>
        public ICommand OptWindowButton
        {
            get
            {
                if (_optWindowButton == null)
                {
                    // Same lazy pattern; each execution opens a new modal optimization window.
                    _optWindowButton = new RelayCommand(param => OpenNewOptWindow());
                }

                return _optWindowButton;
            }
        }

        /// <summary>
        /// _cancelOptButton gets and sets the cancel button action.
        /// </summary>
        private RelayCommand _cancelOptButton { get; set; }

        /// <summary>
        /// CancelOptButton referes to the _cancelOptButton but with getters/setters, in order to get the object.
        /// </summary>
        public ICommand CancelOptButton
        {
            get
            {
                if (_cancelOptButton == null)
                {
                    // Same lazy pattern; the command runs StopGearBoxOpt.
                    _cancelOptButton = new RelayCommand(param => StopGearBoxOpt());
                }

                return _cancelOptButton;
            }
        }

        /// <summary>
        /// Stops the optimization proccess
        /// </summary>
        private void StopGearBoxOpt()
        {
            // Disables the cancel control, then empties each result collection. Collections never
            // created stay null and are skipped.
            Cancel_GBO_enable = false;
            if (Max_Speed_OGB_woMotor != null)
                Max_Speed_OGB_woMotor.Clear();

            if (Max_Torque_OGB_woMotor != null)
                Max_Torque_OGB_woMotor.Clear();

            if (Effective_Torque_OGB_woMotor != null)
                Effective_Torque_OGB_woMotor.Clear();

            if (Inertia_OGB_woMotor != null)
                Inertia_OGB_woMotor.Clear();

            if (Max_Speed_OGB_wMotor != null)
                Max_Speed_OGB_wMotor.Clear();

            if (Max_Torque_OGB_wMotor != null)
                Max_Torque_OGB_wMotor.Clear();

            if (Effective_Torque_OGB_wMotor != null)
                Effective_Torque_OGB_wMotor.Clear();

            if (Inertia_OGB_wMotor != null)
                Inertia_OGB_wMotor.Clear();

            if (Inertia_OGB != null)
                Inertia_OGB.Clear();
        }

        /// <summary>
        /// A new Optimization window is opened and the last calculated optimum ratio is set as well 
        /// as the range of the plots' axis. The ratios are taken between ratio * 0.1 and ratio * 10, 
        /// or between 0.1 and 10 when the axis holds a mechanical cam.
        /// </summary>
        private void OpenNewOptWindow()
        {
            // Plot axis bounds are reset to zero so the new window does not start with ranges from
            // an earlier run.
            double mass_moment_under = 0, mass_moment = 0, gear_ratio_instance = 0, ratio_Opt = 0;
            _minX_Speed = 0;
            _maxX_Speed = 0;
            _minY_Speed = 0;
            _maxY_Speed = 0;

            _minX_Torque = 0;
            _maxX_Torque = 0;
            _minY_Torque = 0;
            _maxY_Torque = 0;
            _minX_Torque0 = 0;
            _maxX_Torque0 = 0;

            _minX_Inertia = 0;
            _maxX_Inertia = 0;
            _minY_Inertia = 0;
            _maxY_Inertia = 0;
            _maxX_Green = 0;
            _minX_Green = 0;

            win_GRG = new GearReductionGraphWindow(this);

            // Expects `lastItemSelected` to be a ReductionGear; its ratio scales the inertias on
            // both sides.
            gear_ratio_instance = ((lastItemSelected as ReductionGear).ReductionRatio).Ratio;
            // Inertia below the gear, excluding the gear's own, reflected through the ratio
            // squared. Example: ratio 2, accumulated down 5, gear inertia 1 gives (5 − 1) × 4 =
            // 16.
            mass_moment_under = (((lastItemSelected as ReductionGear).AccumulatedDownInertia - (lastItemSelected as ReductionGear).ElementInertia.TotalInertia) * (gear_ratio_instance * gear_ratio_instance));
            // Inertia above the gear, excluding its own, divided by the ratio squared. With
            // accumulated up 3 and ratio 2 that gives (3 − 1) / 4 = 0.5.
            mass_moment = (((lastItemSelected as ReductionGear).AccumulatedUpInertia - (lastItemSelected as ReductionGear).ElementInertia.TotalInertia) / (gear_ratio_instance * gear_ratio_instance));
            // The optimum is the square root of the lower inertia over the upper inertia plus the
            // gear's own, rounded to 2 decimals. Continuing the example: √(16 / 1.5) ≈ 3.27.
            ratio_Opt = Math.Round(Math.Sqrt(mass_moment_under / (mass_moment + (lastItemSelected as ReductionGear).ElementInertia.TotalInertia)), 2);
            Opt_ratio = ratio_Opt.ToString();
            // If any mechanical cam is present, the range is fixed at 0.1 to 10. Otherwise it
            // spans a tenth to ten times the optimum, e.g. 0.33 to 32.7 for 3.27.
            if (Items.OfType<MechanicalCam>().Any())
            {
                _max_ratio_GBOpt = 10;
                _min_ratio_GBOpt = 0.1;
            }
            else
            {
                _max_ratio_GBOpt = Math.Round(ratio_Opt * 10, 2);
                _min_ratio_GBOpt = Math.Round(ratio_Opt * 0.1, 2);
            }
            // Notifies bindings that the optimum ratio text changed before the window is shown.
            base.RaisePropertyChanged(() => Opt_ratio);

            // Clears the same nine collections as StopGearBoxOpt, so the window opens without
            // results from an earlier run.
            if (Max_Speed_OGB_woMotor != null)
                Max_Speed_OGB_woMotor.Clear();

            if (Max_Torque_OGB_woMotor != null)
                Max_Torque_OGB_woMotor.Clear();

            if (Effective_Torque_OGB_woMotor != null)
                Effective_Torque_OGB_woMotor.Clear();

            if (Inertia_OGB_woMotor != null)
                Inertia_OGB_woMotor.Clear();

            if (Max_Speed_OGB_wMotor != null)
                Max_Speed_OGB_wMotor.Clear();

            if (Max_Torque_OGB_wMotor != null)
                Max_Torque_OGB_wMotor.Clear();

            if (Effective_Torque_OGB_wMotor != null)
                Effective_Torque_OGB_wMotor.Clear();

            if (Inertia_OGB_wMotor != null)
                Inertia_OGB_wMotor.Clear();

            if (Inertia_OGB != null)
                Inertia_OGB.Clear();

            // Blocks until the window closes; the command returns only then.
            win_GRG.ShowDialog();
        }
        #endregion
    }
}
