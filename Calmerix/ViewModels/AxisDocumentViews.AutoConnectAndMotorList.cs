/*
 * Connects the diagram elements of an axis into a drive chain automatically, and supplies the
 * commands behind the motor-selection list. AutoConnectElements sorts this view's elements by
 * DistanceTopLeftCorner and moves the first motor to the front and the first reduction gear to
 * second place. It then files every unconnected element into one of four queues according to its
 * input and output movement. Next it walks from the motor, linking the end of each chain to the
 * next queued element until it reaches the profile or finds no target, and finally calls
 * AlignElements. The motor-list commands are built lazily: select/unselect-all commands set
 * IsChecked on the filter collections, Show commands rebuild the list through UpdateAllMotors and
 * then narrow _selectableMotorModels, and Sort commands pass a column key to SortMotorList.
 */
using Microsoft.Win32;
using Calmerix.DataBase;
using Xceed.Wpf.AvalonDock.Layout;
using DiagramDesigner.Models;
using DiagramDesigner.ViewModels;
using DiagramDesigner;
using Calmerix.Helpers;
using System;
using System.Linq;
using System.IO.Compression;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;
using Calmerix.AxisElements;
using System.Collections.Generic;
using WPFLocalizeExtension.Engine;
using System.Windows.Ink;
using System.Drawing.Imaging;
using Xceed.Wpf.Toolkit;
using OxyPlot;
using System.Security.Cryptography;
using System.Windows.Controls;

namespace Calmerix.ViewModels
{
    public partial class AxisDocumentViews : AvalonDockVMBase, DiagramDesigner.ViewModels.IDiagramViewModel
    {
        #region Add &  elements

        /// <summary>
        /// Chooses the movement type to anchor connections on, from itemsToAutoConnect. Rotational
        /// is tested first, so a mix of rotational and linear outputs yields Rotational. Linear is
        /// returned only when no item outputs rotation, and No_Movement when neither is present.
        /// Each item is read through an ElementsBase cast.
        /// </summary>
        private MovementType SearchAnchor4Connect()
        {
            var selectedAnchorType = MovementType.No_Movement;

            if (itemsToAutoConnect.Any(x => (x as ElementsBase).OutputMovementType == MovementType.Rotational))
                selectedAnchorType = MovementType.Rotational;
            else if (itemsToAutoConnect.Any(x => (x as ElementsBase).OutputMovementType == MovementType.Linear))
                selectedAnchorType = MovementType.Linear;

            return selectedAnchorType;
        }
        #endregion

        #region Auto Connect

        /// <summary>
        /// Does nothing unless the axis status is not Axis_Empty and the axis items include both a
        /// Motor and a Profile. Each link is added separately through ExecuteAddItemCommand.
        /// AlignElements runs once, after the walk that matches the motor's output.
        /// </summary>
        private void AutoConnectElements()
        {
            var familyOfqueue = new List<DiagramDesignerElementsBase>();

            if (AsociatedAxis.Status != Models.AxisStatus.Axis_Empty)
            {

                if (AsociatedAxis.Items.Any(x => x is Motor))
                {
                    // check if there is a profile element                   
                    if (AsociatedAxis.Items.Any(x => x is AxisElements.Profile))
                    {
                        // Only a Motor sets this during the scan. It picks which of the two walks
                        // below runs; for any value other than Rotational or Linear, neither walk
                        // runs and only AlignElements follows.
                        var selectedSequenceType = MovementType.No_Movement;
                        // Becomes true once a rotational-to-rotational reduction gear with no
                        // NextElement has been queued. From then on, further gears of that kind
                        // are skipped, so at most one unlinked gear enters the rotational queue.
                        var existReductionGearConectedNull = false;
                        // Elements come from this view's Items, not from AsociatedAxis.Items. They
                        // are sorted ascending by DistanceTopLeftCorner, so queue order follows
                        // each element's position on the canvas.
                        familyOfqueue = (from x in Items where x is AxisElements.ElementsBase orderby (x as AxisElements.ElementsBase).DistanceTopLeftCorner select x).ToList();

                        // The first motor in the sorted list is moved to index 0, so the scan
                        // meets it first and it heads its queue; each walk starts by dequeuing it.
                        var mm = (from x in familyOfqueue where x is Motor select x).FirstOrDefault();
                        familyOfqueue.Remove(mm);
                        familyOfqueue.Insert(0, mm);

                        // A reduction gear, if any, moves to index 1. If it qualifies as an
                        // unconnected rotational-to-rotational element, it is queued right behind
                        // a rotational motor and becomes the motor's first target.
                        var rg = (from x in familyOfqueue where x is ReductionGear select x).FirstOrDefault();

                        if (rg != null)
                        {
                            familyOfqueue.Remove(rg);
                            familyOfqueue.Insert(1, rg);
                        }

                        // generates different queues
                        QueueRotational.Clear();
                        // The four queues are fields, so each run empties them first; entries left
                        // from an earlier call would otherwise be dequeued again.
                        QueueRotational2Linear.Clear();
                        QueueLinear.Clear();
                        QueueLinear2Rotational.Clear();
                        // Holds the last Profile met in the sorted list, and serves as the final
                        // target of both walks.
                        AxisElements.Profile profile = null;

                        foreach (var element in familyOfqueue)
                        {
                            // Every Motor met overwrites selectedSequenceType, so with several
                            // motors the last one in sorted order decides the walk. A motor with
                            // Rotational output goes to QueueRotational, one with Linear output
                            // goes to QueueLinear, and any other motor goes to neither.
                            if (element is Motor)
                            {
                                selectedSequenceType = (element as ElementsBase).OutputMovementType;
                                if (selectedSequenceType == MovementType.Rotational)
                                    QueueRotational.Enqueue(element as ElementsBase);
                                else if (selectedSequenceType == MovementType.Linear)
                                    QueueLinear.Enqueue(element as ElementsBase);
                            }
                            else if (element is ElementsBase && (element as ElementsBase).PreviousElement.Count == 0 && !(element is Motor) && !(element is Calmerix.AxisElements.Profile))
                            {
                                // Only elements with an empty PreviousElement list reach this
                                // branch, so elements already fed by another element are never
                                // chosen as new targets. Each one is filed by its input→output
                                // pair: rotational→rotational, rotational→linear, linear→linear or
                                // linear→rotational. Pairs that match none of these are not
                                // queued.
                                if ((element as ElementsBase).InputMovementType == MovementType.Rotational && (element as ElementsBase).OutputMovementType == MovementType.Rotational)
                                {
                                    // && binds tighter than ||, so the test reads: not a reduction
                                    // gear, or a reduction gear with a NextElement, or a reduction
                                    // gear while the flag is still false. Example: two unconnected
                                    // gears, both with no NextElement. The first passes the third
                                    // part and sets the flag; the second fails all three parts and
                                    // is skipped.
                                    if (!(element is ReductionGear) || (element is ReductionGear && (element as ElementsBase).NextElement != null || (element is ReductionGear && existReductionGearConectedNull == false)))
                                    {
                                        QueueRotational.Enqueue(element as ElementsBase);
                                        if ((element is ReductionGear && (element as ElementsBase).NextElement == null))
                                            existReductionGearConectedNull = true;
                                    }
                                }
                                else if ((element as ElementsBase).InputMovementType == MovementType.Rotational && (element as ElementsBase).OutputMovementType == MovementType.Linear)
                                    QueueRotational2Linear.Enqueue(element as ElementsBase);
                                else if ((element as ElementsBase).InputMovementType == MovementType.Linear && (element as ElementsBase).OutputMovementType == MovementType.Linear)
                                    QueueLinear.Enqueue(element as ElementsBase);
                                else if ((element as ElementsBase).InputMovementType == MovementType.Linear && (element as ElementsBase).OutputMovementType == MovementType.Rotational)
                                    QueueLinear2Rotational.Enqueue(element as ElementsBase);
                            }

                            // Tested outside the else-if chain, because Profile elements are kept
                            // out of the queues above. A later Profile in the sorted list replaces
                            // an earlier one.
                            if (element is AxisElements.Profile)
                                profile = element as AxisElements.Profile;

                        }

                        #region Rotational
                        // Rotational walk: it starts from a motor whose output is Rotational.
                        if (selectedSequenceType == MovementType.Rotational)
                        {
                            ElementsBase toElement;
                            // The first Dequeue returns the motor, which was queued here first.
                            // After each step, fromElement becomes the chosen target, and the loop
                            // stops once that target is the profile or null.
                            for (var fromElement = QueueRotational.Dequeue(); !(fromElement is AxisElements.Profile) && fromElement != null; fromElement = toElement)
                            {
                                // toElement first holds what FindLastElement(Left_to_Right)
                                // returns for fromElement. That element's OutputMovementType
                                // selects which queues may supply the next target, and the same
                                // element becomes the source side of the connector.
                                toElement = fromElement.FindLastElement(DirectionType.Left_to_Right);
                                var currentMovement = (toElement as ElementsBase).OutputMovementType;

                                switch (currentMovement)
                                {
                                    case MovementType.Rotational:

                                        // After a rotational end, the order of preference is
                                        // rotational→rotational elements, then rotational→linear
                                        // elements, then the profile if nothing feeds it yet;
                                        // otherwise null ends the walk. Example: the motor links
                                        // to a queued gear, the gear's end links to a
                                        // rotational→linear screw, and the screw's linear end then
                                        // moves to the Linear case.
                                        if (QueueRotational.Count > 0)
                                            toElement = QueueRotational.Dequeue();
                                        else if (QueueRotational2Linear.Count > 0)
                                            toElement = QueueRotational2Linear.Dequeue();
                                        else if (profile.PreviousElement.Count == 0)
                                            toElement = profile;
                                        else
                                            toElement = null;

                                        break;

                                    case MovementType.Linear:
                                        // Read before any Dequeue in this step, so it is true
                                        // exactly when a linear→rotational element is still
                                        // waiting.
                                        var RotaryBefore = !(QueueLinear2Rotational.Count == 0);

                                        // After a linear end, the order is linear→linear, then
                                        // linear→rotational, then the rotational queues only while
                                        // RotaryBefore is true, then the profile. Trace: when both
                                        // linear queues are empty, RotaryBefore is false, so the
                                        // profile is chosen even if it already has a
                                        // PreviousElement. The connection test below then decides
                                        // whether a connector is actually added.
                                        if (QueueLinear.Count > 0)
                                            toElement = QueueLinear.Dequeue();
                                        else if (QueueLinear2Rotational.Count > 0)
                                            toElement = QueueLinear2Rotational.Dequeue();
                                        else if (QueueRotational.Count > 0 && RotaryBefore != false)
                                            toElement = QueueRotational.Dequeue();
                                        else if (QueueRotational2Linear.Count > 0 && RotaryBefore != false)
                                            toElement = QueueRotational2Linear.Dequeue();
                                        else if (profile.PreviousElement.Count == 0 || RotaryBefore == false)
                                            toElement = profile;
                                        else
                                            toElement = null;

                                        break;
                                }

                                // A null target adds nothing; the loop then ends, because
                                // fromElement becomes null.
                                if (toElement != null)
                                {
                                    // The connector goes from the right side of the last element
                                    // reached from fromElement to the left side of the target.
                                    var fromConnector = new FullyCreatedConnectorInfo(fromElement.FindLastElement(DirectionType.Left_to_Right), ConnectorOrientation.Right);
                                    var toConnector = new FullyCreatedConnectorInfo(toElement, ConnectorOrientation.Left);

                                    // A link is made when the source's output movement equals the
                                    // target's input, or when the target is a Profile and the
                                    // profile field has no PreviousElement. If neither holds, no
                                    // connector is added, but the loop still advances to the
                                    // target. Example: a linear end meeting a linear→rotational
                                    // target connects, because both sides are Linear.
                                    if ((fromConnector.DataItem as AxisElements.ElementsBase).OutputMovementType == (toConnector.DataItem as AxisElements.ElementsBase).InputMovementType || ((toConnector.DataItem as AxisElements.ElementsBase) is AxisElements.Profile && (profile as AxisElements.Profile).PreviousElement.Count == 0))
                                    {
                                        this.ExecuteAddItemCommand(new ConnectorModel(fromConnector, toConnector as ConnectorInfoBase));
                                    }
                                }
                            }
                        }
                        #endregion Rotational

                        #region Linear
                        // Linear walk: it mirrors the rotational walk with the roles swapped, and
                        // starts from a motor whose output is Linear, taken from the head of
                        // QueueLinear.
                        if (selectedSequenceType == MovementType.Linear)
                        {
                            ElementsBase toElement;
                            for (var fromElement = QueueLinear.Dequeue(); !(fromElement is AxisElements.Profile) && fromElement != null; fromElement = toElement)
                            {
                                // As in the rotational walk, the last element reached from
                                // fromElement decides the next queue and is the connector's
                                // source.
                                toElement = fromElement.FindLastElement(DirectionType.Left_to_Right);

                                switch ((toElement as AxisElements.ElementsBase).OutputMovementType)
                                {
                                    case MovementType.Linear:
                                        // After a linear end, the order is linear→linear, then
                                        // linear→rotational, then the profile if nothing feeds it
                                        // yet; otherwise null ends the walk.
                                        if (QueueLinear.Count > 0)
                                            toElement = QueueLinear.Dequeue();
                                        else if (QueueLinear2Rotational.Count > 0)
                                            toElement = QueueLinear2Rotational.Dequeue();
                                        else if (profile.PreviousElement.Count == 0)
                                            toElement = profile;
                                        else
                                            toElement = null;

                                        break;
                                    case MovementType.Rotational:
                                        // True exactly when a rotational→linear element is still
                                        // waiting at this step, since it is read before any
                                        // Dequeue.
                                        var RotaryBefore = !(QueueRotational2Linear.Count == 0);

                                        // After a rotational end, the order is
                                        // rotational→rotational, then rotational→linear, then the
                                        // linear queues only while RotaryBefore is true, then the
                                        // profile. When both rotational queues are empty,
                                        // RotaryBefore is false, so the profile is taken whether
                                        // or not it is already fed.
                                        if (QueueRotational.Count > 0)
                                            toElement = QueueRotational.Dequeue();
                                        else if (QueueRotational2Linear.Count > 0)
                                            toElement = QueueRotational2Linear.Dequeue();
                                        else if (QueueLinear.Count > 0 && RotaryBefore != false)
                                            toElement = QueueLinear.Dequeue();
                                        else if (QueueLinear2Rotational.Count > 0 && RotaryBefore != false)
                                            toElement = QueueLinear2Rotational.Dequeue();
                                        else if (profile.PreviousElement.Count == 0 || RotaryBefore == false)
                                            toElement = profile;
                                        else
                                            toElement = null;

                                        break;
                                }

                                if (toElement != null)
                                {
                                    // Connector sides match the rotational walk: the source is on
                                    // its right side, the target on its left.
                                    var fromConnector = new FullyCreatedConnectorInfo(fromElement.FindLastElement(DirectionType.Left_to_Right), ConnectorOrientation.Right);
                                    var toConnector = new FullyCreatedConnectorInfo(toElement, ConnectorOrientation.Left);

                                    // Same test as in the rotational walk: matching movement
                                    // types, or an unfed Profile as target. A failed test skips
                                    // the link but still advances the loop.
                                    if ((fromConnector.DataItem as AxisElements.ElementsBase).OutputMovementType == (toConnector.DataItem as AxisElements.ElementsBase).InputMovementType || ((toConnector.DataItem as AxisElements.ElementsBase) is AxisElements.Profile && (profile as AxisElements.Profile).PreviousElement.Count == 0))
                                    {
                                        this.ExecuteAddItemCommand(new ConnectorModel(fromConnector, toConnector as ConnectorInfoBase));
                                    }
                                }

                            }
                        }
                        #endregion Linear

                        // Runs after either walk, and also when the motor's output matched neither
                        // walk.
                        AlignElements();
                    }

                }

            }
        }
        #endregion

        #region Configuratorion Motor
        #region Filters

        #region Select/Unselect All

        #region Families
        /// <summary>
        /// Created on first read and cached in _selectAllFCommand, so every binding gets the same
        /// RelayCommand; the command parameter is ignored.
        /// </summary>
        public ICommand SelectAllFCommand
        {
            get
            {
                if (_selectAllFCommand == null)
                {
                    _selectAllFCommand = new RelayCommand(param =>
                    {
                        SelectAllFamilies();
                    });
                }
                return _selectAllFCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to true on each entry of MotorFamilies; the foreach casts every entry to
        /// databaseMotorFamily.
        /// </summary>
        private void SelectAllFamilies()
        {
            foreach (databaseMotorFamily cc in MotorFamilies)
            { cc.IsChecked = true; }
        }

        /// <summary>
        /// Lazily built and cached like the other commands; it clears every family check box.
        /// </summary>
        public ICommand UnselectAllFCommand
        {
            get
            {
                if (_unselectAllFCommand == null)
                {
                    _unselectAllFCommand = new RelayCommand(param =>
                    {
                        UnselectAllFamilies();
                    });
                }
                return _unselectAllFCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to false on each entry of MotorFamilies.
        /// </summary>
        private void UnselectAllFamilies()
        {
            foreach (databaseMotorFamily cc in MotorFamilies)
            { cc.IsChecked = false; }
        }
        #endregion
        #region Rotations
        /// <summary>
        /// Cached RelayCommand that checks every rated-rotation filter.
        /// </summary>
        public ICommand SelectAllRCommand
        {
            get
            {
                if (_selectAllRCommand == null)
                {
                    _selectAllRCommand = new RelayCommand(param =>
                    {
                        SelectAllRotations();
                    });
                }
                return _selectAllRCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to true on each databaseRatedRotation in MotorRotations.
        /// </summary>
        private void SelectAllRotations()
        {
            foreach (databaseRatedRotation cc in MotorRotations)
            { cc.IsChecked = true; }
        }

        /// <summary>
        /// Cached RelayCommand that clears every rated-rotation filter.
        /// </summary>
        public ICommand UnselectAllRCommand
        {
            get
            {
                if (_unselectAllRCommand == null)
                {
                    _unselectAllRCommand = new RelayCommand(param =>
                    {
                        UnselectAllRotations();
                    });
                }
                return _unselectAllRCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to false on each databaseRatedRotation in MotorRotations.
        /// </summary>
        private void UnselectAllRotations()
        {
            foreach (databaseRatedRotation cc in MotorRotations)
            { cc.IsChecked = false; }
        }
        #endregion

        #region Voltages
        /// <summary>
        /// Cached RelayCommand that checks every rated-voltage filter.
        /// </summary>
        public ICommand SelectAllVCommand
        {
            get
            {
                if (_selectAllVCommand == null)
                {
                    _selectAllVCommand = new RelayCommand(param =>
                    {
                        SelectAllVoltages();
                    });
                }
                return _selectAllVCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to true on each databaseRatedVoltage in MotorVoltages.
        /// </summary>
        private void SelectAllVoltages()
        {
            foreach (databaseRatedVoltage cc in MotorVoltages)
            { cc.IsChecked = true; }
        }

        /// <summary>
        /// Cached RelayCommand that clears every rated-voltage filter.
        /// </summary>
        public ICommand UnselectAllVCommand
        {
            get
            {
                if (_unselectAllVCommand == null)
                {
                    _unselectAllVCommand = new RelayCommand(param =>
                    {
                        UnselectAllVoltages();
                    });
                }
                return _unselectAllVCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to false on each databaseRatedVoltage in MotorVoltages.
        /// </summary>
        private void UnselectAllVoltages()
        {
            foreach (databaseRatedVoltage cc in MotorVoltages)
            { cc.IsChecked = false; }
        }
        #endregion

        #region Brakes
        /// <summary>
        /// Cached RelayCommand that checks every brake filter.
        /// </summary>
        public ICommand SelectAllBCommand
        {
            get
            {
                if (_selectAllBCommand == null)
                {
                    _selectAllBCommand = new RelayCommand(param =>
                    {
                        SelectAllBrakes();
                    });
                }
                return _selectAllBCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to true on each databaseBrake in MotorBrakes.
        /// </summary>
        private void SelectAllBrakes()
        {
            foreach (databaseBrake cc in MotorBrakes)
            { cc.IsChecked = true; }
        }

        /// <summary>
        /// Cached RelayCommand that clears every brake filter.
        /// </summary>
        public ICommand UnselectAllBCommand
        {
            get
            {
                if (_unselectAllBCommand == null)
                {
                    _unselectAllBCommand = new RelayCommand(param =>
                    {
                        UnselectAllBrakes();
                    });
                }
                return _unselectAllBCommand;
            }
        }

        /// <summary>
        /// Sets IsChecked to false on each databaseBrake in MotorBrakes.
        /// </summary>
        private void UnselectAllBrakes()
        {
            foreach (databaseBrake cc in MotorBrakes)
            { cc.IsChecked = false; }
        }
        #endregion
        #endregion

        #region Show
        /// <summary>
        /// Cached RelayCommand that drops the pre-selected motor.
        /// </summary>
        public ICommand UnselectCommand
        {
            get
            {
                if (_unselectCommand == null)
                {
                    _unselectCommand = new RelayCommand(param =>
                    {
                        Unselect();
                    });
                }
                return _unselectCommand;
            }
        }

        /// <summary>
        /// Only clears PreSelectedItemMotor; the displayed list is left as it is.
        /// </summary>
        public void Unselect()
        {
            PreSelectedItemMotor = null;
        }

        /// <summary>
        /// Cached RelayCommand that reduces the list to a single best-fitting motor.
        /// </summary>
        public ICommand ShowOptimumCommand
        {
            get
            {
                if (_showOptimumCommand == null)
                {
                    _showOptimumCommand = new RelayCommand(param =>
                    {
                        ShowOptimum();
                    });
                }
                return _showOptimumCommand;
            }
        }

        /// <summary>
        /// Rebuilds the list, keeps the valid motors, and shows only the one with the lowest Power,
        /// preferring BrakeID 1 over BrakeID 2 at equal power.
        /// </summary>
        private void ShowOptimum()
        {
            UpdateAllMotors();

            // A motor counts as valid when its Judgement is 0. ToList copies the matches before
            // the Clear below; a deferred query over _selectableMotorModels would otherwise see an
            // empty list.
            var actuallyList = (from x in _selectableMotorModels where x.Judgement == 0 select x).ToList();
            var actuallyListOrdered = (from x in actuallyList orderby x.Power descending select x).ToList();

            _selectableMotorModels.Clear();

            if (actuallyListOrdered.Count() > 0)
            {
                // The list is ordered by descending Power, so Last gives the lowest Power; among
                // equal powers it gives the last of them, since the ordering keeps the original
                // order for ties. Example: powers 750, 400, 200 give the 200 motor.
                var optimumMotor = actuallyListOrdered.Last();
                // If the chosen motor has BrakeID 2 and a valid motor of the same Power has
                // BrakeID 1, the first such BrakeID 1 motor replaces it. Example: two 200 motors,
                // one with BrakeID 1 and one with BrakeID 2, with the BrakeID 2 one last: the
                // BrakeID 1 motor is shown.
                if (optimumMotor.BrakeID == 2 && actuallyListOrdered.Any(x => x.BrakeID == 1 && x.Power == optimumMotor.Power))
                {
                    optimumMotor = (from x in actuallyListOrdered where x.BrakeID == 1 && x.Power == optimumMotor.Power select x).First();
                }

                // The list ends with one entry, or with none when no motor has Judgement 0.
                _selectableMotorModels.Add(optimumMotor);
            }
        }

        /// <summary>
        /// Cached RelayCommand that filters the list down to valid motors.
        /// </summary>
        public ICommand ShowValidsCommand
        {
            get
            {
                if (_showValidsCommand == null)
                {
                    _showValidsCommand = new RelayCommand(param =>
                    {
                        ShowValids();
                    });
                }
                return _showValidsCommand;
            }
        }

        /// <summary>
        /// Rebuilds the list and keeps only the motors whose Judgement is 0, in their existing
        /// order. It warns the user when none remain.
        /// </summary>
        private void ShowValids()
        {
            UpdateAllMotors();
            // Copied with ToList so that clearing the list does not empty this source before the
            // entries are added back.
            var ValidMotors = (from x in _selectableMotorModels where x.Judgement == 0 select x).ToList();
            _selectableMotorModels.Clear();
            foreach (var item in ValidMotors)
                _selectableMotorModels.Add(item);

            // Reached when the filter leaves nothing, including when the rebuilt list was already
            // empty.
            if (_selectableMotorModels.Count == 0)
            {
                // The OK label is set to the localized Strings.PE_OK, and Register and Unregister
                // bracket this single Show call.
                MessageBoxManager.OK = Strings.PE_OK;
                MessageBoxManager.Register();
                System.Windows.Forms.MessageBox.Show(Strings.Valid_motors_Warning, Strings.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MessageBoxManager.Unregister();
            }
        }

        /// <summary>
        /// Cached RelayCommand that shows only the motor currently chosen for the axis.
        /// </summary>
        public ICommand ShowSelectedMotorCommand
        {
            get
            {
                if (_showSelectedMotorCommand == null)
                {
                    _showSelectedMotorCommand = new RelayCommand(param =>
                    {
                        ShowSelectedMotor();
                    });
                }
                return _showSelectedMotorCommand;
            }
        }

        /// <summary>
        /// Rebuilds the list; if SelectedAxisMotor is set, the list is replaced by that one motor,
        /// and otherwise the full rebuilt list stays.
        /// </summary>
        private void ShowSelectedMotor()
        {
            UpdateAllMotors();
            if (SelectedAxisMotor != null)
            {
                _selectableMotorModels.Clear();
                _selectableMotorModels.Add(SelectedAxisMotor);
            }
        }

        /// <summary>
        /// Cached RelayCommand whose only action is the full rebuild, so every available motor is
        /// listed again.
        /// </summary>
        public ICommand ShowAllCommand
        {
            get
            {
                if (_showAllCommand == null)
                {
                    _showAllCommand = new RelayCommand(param =>
                    {
                        UpdateAllMotors();
                    });
                }
                return _showAllCommand;
            }
        }

        /// <summary>
        /// Every Show command calls this first, so each filter works on a freshly rebuilt list
        /// rather than on what an earlier Show left behind. The list is rebuilt before the graph
        /// window is updated.
        /// </summary>
        private void UpdateAllMotors()
        {
            UpdateAvailableMotorModelsList();
            UpdateMnGraphWindow();
        }
        #endregion

        #region Sort Data
        #region Judgement Column
        /// <summary>
        /// Each Sort command below is a cached RelayCommand that passes one column key to
        /// SortMotorList.
        /// </summary>
        public ICommand SortJudgementCommand
        {
            get
            {
                if (_sortJudgementCommand == null)
                {
                    _sortJudgementCommand = new RelayCommand(param =>
                    {
                        SortJudgement();
                    });
                }
                return _sortJudgementCommand;
            }
        }

        private void SortJudgement()
        {
            // Sorts by the "Judgement" key.
            SortMotorList("Judgement");
        }
        #endregion

        #region Model Column
        public ICommand SortNameCommand
        {
            get
            {
                if (_sortNameCommand == null)
                {
                    _sortNameCommand = new RelayCommand(param =>
                    {
                        SortName();
                    });
                }
                return _sortNameCommand;
            }
        }

        private void SortName()
        {
            // The model column sorts by "ModelBase", a key that differs from the command's name.
            SortMotorList("ModelBase");
        }
        #endregion

        #region Power

        public ICommand SortCapacityCommand
        {
            get
            {
                if (_sortCapacityCommand == null)
                {
                    _sortCapacityCommand = new RelayCommand(param =>
                    {
                        SortCapacity();
                    });
                }
                return _sortCapacityCommand;
            }
        }

        private void SortCapacity()
        {
            // The capacity command sorts by "Power".
            SortMotorList("Power");
        }
        #endregion

        #region RatedSpeed

        public ICommand SortRatedSpeedCommand
        {
            get
            {
                if (_sortRatedSpeedCommand == null)
                {
                    _sortRatedSpeedCommand = new RelayCommand(param =>
                    {
                        SortRatedSpeed();
                    });
                }
                return _sortRatedSpeedCommand;
            }
        }

        private void SortRatedSpeed()
        {
            // Sorts by "RatedSpeed".
            SortMotorList("RatedSpeed");
        }
        #endregion

        #region MaxSpeed
        public ICommand SortMaxSpeedCommand
        {
            get
            {
                if (_sortMaxSpeedCommand == null)
                {
                    _sortMaxSpeedCommand = new RelayCommand(param =>
                    {
                        SortMaxSpeed();
                    });
                }
                return _sortMaxSpeedCommand;
            }
        }

        private void SortMaxSpeed()
        {
            // Sorts by "MaxSpeed".
            SortMotorList("MaxSpeed");
        }
        #endregion

        #region RatedTorque
        public ICommand SortRatedTorqueCommand
        {
            get
            {
                if (_sortRatedTorqueCommand == null)
                {
                    _sortRatedTorqueCommand = new RelayCommand(param =>
                    {
                        SortRatedTorque();
                    });
                }
                return _sortRatedTorqueCommand;
            }
        }

        private void SortRatedTorque()
        {
            // Sorts by "RatedTorque".
            SortMotorList("RatedTorque");
        }
        #endregion

        #region MaxTorque
        public ICommand SortMaxTorqueCommand
        {
            get
            {
                if (_sortMaxTorqueCommand == null)
                {
                    _sortMaxTorqueCommand = new RelayCommand(param =>
                    {
                        SortMaxTorque();
                    });
                }
                return _sortMaxTorqueCommand;
            }
        }

        private void SortMaxTorque()
        {
            // Sorts by "MaxTorque".
            SortMotorList("MaxTorque");
        }
        #endregion

        #region Rotor Inertia
        public ICommand SortInertiaCommand
        {
            get
            {
                if (_sortInertiaCommand == null)
                {
                    _sortInertiaCommand = new RelayCommand(param =>
                    {
                        SortInertia();
                    });
                }
                return _sortInertiaCommand;
            }
        }

        private void SortInertia()
        {
            // The inertia command sorts by "RotorInertia".
            SortMotorList("RotorInertia");
        }
        #endregion

        #region Inertia Ratio
        public ICommand SortMaxInertiaCommand
        {
            get
            {
                if (_sortMaxInertiaCommand == null)
                {
                    _sortMaxInertiaCommand = new RelayCommand(param =>
                    {
                        SortMaxInertia();
                    });
                }
                return _sortMaxInertiaCommand;
            }
        }

        private void SortMaxInertia()
        {
            // The max-inertia command sorts by "RatioInertia".
            SortMotorList("RatioInertia");
        }
        #endregion

        #region Brake - Inertia
        public ICommand SortBrakeCommand
        {
            get
            {
                if (_sortBrakeCommand == null)
                {
                    _sortBrakeCommand = new RelayCommand(param =>
                    {
                        SortBrake();
                    });
                }
                return _sortBrakeCommand;
            }
        }

        private void SortBrake()
        {
            // The brake command sorts by "BrakeInertia".
            SortMotorList("BrakeInertia");
        }
        #endregion

        #region Mass
        public ICommand SortMassCommand
        {
            get
            {
                if (_sortMassCommand == null)
                {
                    _sortMassCommand = new RelayCommand(param =>
                    {
                        SortMass();
                    });
                }
                return _sortMassCommand;
            }
        }

        private void SortMass()
        {
            // Sorts by "Mass".
            SortMotorList("Mass");
        }
        #endregion

        #region ThermalTimeConstant
        public ICommand SortThermalCommand
        {
            get
            {
                if (_sortThermalCommand == null)
                {
                    _sortThermalCommand = new RelayCommand(param =>
                    {
                        SortThermal();
                    });
                }
                return _sortThermalCommand;
            }
        }

        private void SortThermal()
        {
            // The thermal command sorts by "ThermalTimeConstant".
            SortMotorList("ThermalTimeConstant");
        }
        #endregion

        #region Resistence - Thermal
        public ICommand SortResistanceThermalCommand
        {
            get
            {
                if (_sortResistanceThermalCommand == null)
                {
                    _sortResistanceThermalCommand = new RelayCommand(param =>
                    {
                        SortResistanceThermal();
                    });
                }
                return _sortResistanceThermalCommand;
            }
        }

        private void SortResistanceThermal()
        {
            // Sorts by "ResistanceThermal", spelled exactly as given here.
            SortMotorList("ResistanceThermal");
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
