/*
 * Links selected diagram elements into one drive chain and lays chains out on the canvas.
 * CanAutoConenct copies the non-connector selection into itemsToAutoConnect, and
 * AutoConnectSelection reads that list. AutoConnectSelection sorts the free elements into four
 * queues keyed by input and output movement type, with the first motor found placed at the head.
 * It then repeatedly picks the next element whose input fits the current chain end and adds a
 * ConnectorModel through ExecuteAddItemCommand, ending at the profile or when nothing fits.
 * AlignElements finds the first element of each connected chain, repositions the chains according
 * to the project type, and in Full projects places unconnected elements below them. The queues and
 * lists these methods fill are shared fields, so each method clears them before it uses them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.Data;
using System.Collections.Generic;
using Calmerix.Models;
using Calmerix.AxisElements;
using DiagramDesigner;
using DiagramDesigner.Models;
using DiagramDesigner.ViewModels;
using System.Diagnostics.CodeAnalysis;
using Xceed.Wpf.Toolkit;
using Microsoft.Win32;
using System.Windows.Forms;
using Xceed.Wpf.AvalonDock;


namespace Calmerix.ViewModels
{
    public partial class AxisDocumentViews : AvalonDockVMBase, IDiagramViewModel
    {
        /// <summary>
        /// A queue whose head is the chain end drops it, so that a part is never connected to
        /// itself and a queue that held only the chain end counts as empty.
        /// </summary>
        private void DropChainEndFromQueues(ElementsBase chainEnd)
        {
            // Only the head of each queue is compared, so a copy of the chain end further back in
            // a queue stays there. For example, with QueueRotational holding gearbox then motor, a
            // motor chain end is not removed.
            foreach (Queue<ElementsBase> queue in new[] { QueueRotational, QueueRotational2Linear, QueueLinear, QueueLinear2Rotational })
                if (queue.Count > 0 && queue.Peek() == chainEnd)
                    queue.Dequeue();
        }

        /// <summary>
        /// Reads itemsToAutoConnect as CanAutoConenct last filled it and never refills it.
        /// SearchAnchor4Connect supplies the starting movement type unless a motor is found.
        /// </summary>
        private void AutoConnectSelection(object param)
        {
            // The value chooses which of the two branches below runs, unless the first loop finds
            // a motor and replaces it with the motor's output type.
            MovementType connectionMovementType = SearchAnchor4Connect();
            List<DiagramDesignerElementsBase> orderedList = new List<DiagramDesignerElementsBase>();
            // Only ElementsBase items are kept, nearest to the top-left corner first, and this
            // order is the order in which each queue later hands elements out.
            orderedList = itemsToAutoConnect.Where(x => x is ElementsBase).OrderBy(x => (x as ElementsBase).DistanceTopLeftCorner).ToList();

                // The queues are fields that persist between runs, so they are emptied first;
                // otherwise elements left from an earlier auto-connect would be dequeued and wired
                // again.
                QueueRotational.Clear();
                QueueRotational2Linear.Clear();
                QueueLinear.Clear();
                QueueLinear2Rotational.Clear();

                // Stays null when no Profile is selected, so the profile branches below fall
                // through to setting forward to null, which ends the chain.
                Profile profile = null;

              //Loop through items to find a motor to start the queue
                ElementsBase motor = null;
                ElementsBase lastItem;
                // Each item is mapped to the element FindLastElement returns in the Right_to_Left
                // direction. The first of these that is a Motor, in distance order, seeds the
                // queue matching its output type, and any later motors are ignored.
                foreach (DiagramDesignerElementsBase diagramItem in orderedList)
                {
                    lastItem = (diagramItem as ElementsBase).FindLastElement(DirectionType.Right_to_Left);
                    if (lastItem is Motor && motor == null)
                    {
                        motor = lastItem;
                        // For example, a motor with linear output sends the run into the linear
                        // branch even if SearchAnchor4Connect returned Rotational.
                        connectionMovementType = motor.OutputMovementType;
                        // A motor whose output is neither Rotational nor Linear is not queued. Its
                        // type then matches neither branch below, so nothing is connected.
                        if (connectionMovementType == MovementType.Rotational)
                            this.QueueRotational.Enqueue(motor);
                        else if (connectionMovementType == MovementType.Linear)
                            this.QueueLinear.Enqueue(motor);
                    }

                }

            // Second pass: every other element still free to take a connection is queued by its
            // movement types, so the chain builder can choose an element whose input matches the
            // current output.
            foreach (DiagramDesignerElementsBase diagramItem in orderedList)
            {
                if (diagramItem is ElementsBase && !(diagramItem is Motor))
                {
                    // An element with no predecessor always qualifies. An element that has one
                    // qualifies only if it is last in its chain and that chain does not start at a
                    // motor.
                    if ((diagramItem as ElementsBase).PreviousElement.Count == 0 ||
                    ((diagramItem as ElementsBase).NextElement == null && !((diagramItem as ElementsBase).FindLastElement(DirectionType.Right_to_Left) is Motor)))   // to check that is a free item
                    {
                        if (!(diagramItem is Motor) && !(diagramItem is Profile))
                        {
                            // The four queues cover the four input/output pairings; an element
                            // with any other pairing is not queued.
                            if ((diagramItem as ElementsBase).InputMovementType == MovementType.Rotational
                             && (diagramItem as ElementsBase).OutputMovementType == MovementType.Rotational)
                            {
                                this.QueueRotational.Enqueue(diagramItem as ElementsBase);
                            }
                            else if ((diagramItem as ElementsBase).InputMovementType == MovementType.Rotational
                                  && (diagramItem as ElementsBase).OutputMovementType == MovementType.Linear)
                            {
                                this.QueueRotational2Linear.Enqueue(diagramItem as ElementsBase);
                            }
                            else if ((diagramItem as ElementsBase).InputMovementType == MovementType.Linear
                                  && (diagramItem as ElementsBase).OutputMovementType == MovementType.Linear)
                            {
                                this.QueueLinear.Enqueue(diagramItem as ElementsBase);
                            }
                            else if ((diagramItem as ElementsBase).InputMovementType == MovementType.Linear
                                  && (diagramItem as ElementsBase).OutputMovementType == MovementType.Rotational)
                            {
                                this.QueueLinear2Rotational.Enqueue(diagramItem as ElementsBase);
                            }
                        }
                    }
                    // Find ProfileQueue
                    if (diagramItem is Profile)
                    {
                        profile = diagramItem as Profile; // there is no need to also check this profile - always one
                    }
                }
            }

            // Rotary start: the rotary queues are tried first. A rotary motor was enqueued before
            // the second pass, so it is the head of QueueRotational and becomes the first
            // backward.
            if (connectionMovementType == MovementType.Rotational) // initial movement type
            {
                ElementsBase backward = null;
                if (QueueRotational.Count > 0)
                {
                    backward = QueueRotational.Dequeue();
                }
                else if (QueueRotational2Linear.Count > 0)
                {
                    backward = QueueRotational2Linear.Dequeue();
                }
                else if (QueueLinear.Count > 0)
                {
                    backward = QueueLinear.Dequeue();
                }
                else if (QueueLinear2Rotational.Count > 0)
                {
                    backward = QueueLinear2Rotational.Dequeue();
                }
                // Stop if the selection holds no profile
                else
                {
                    // When every queue is empty, backward stays null whether or not a Profile was
                    // selected. The while loop below then never runs, so no connector is added in
                    // either case.
                    if (!orderedList.Any(x => x is Profile))
                    {
                        backward = null;
                        return;
                    }
                }

                ElementsBase forward = null;
                // Set when a pass finds nothing new to link, which ends the loop.
                bool profileQueueFilled = false;

                // Each pass links backward's chain end to one new element and continues from that
                // element. The loop stops once a Profile is reached, when forward comes back null,
                // or when the pass finds only backward itself.
                while (!(backward is Profile) && backward != null && profileQueueFilled == false) // add connections
                {
                    // Find forward element
                    forward = backward.FindLastElement(DirectionType.Left_to_Right);
                    // forward briefly holds backward's chain end, whose output type selects the
                    // queues to draw from. Dropping it from the queue heads stops it from being
                    // handed out as its own successor.
                    DropChainEndFromQueues(forward);
                    MovementType typeBackward = forward.OutputMovementType;
                    switch (typeBackward) 
                    {
                        case MovementType.Rotational:
                            // Rotary output: a rotary-to-rotary element is preferred so the rotary
                            // run continues, then a rotary-to-linear converter. The profile is
                            // used only when both queues are empty and nothing is linked to it
                            // yet; otherwise forward keeps the chain end found above.
                            if (QueueRotational.Count > 0)
                            {
                                forward = QueueRotational.Dequeue();
                            }
                            else if (QueueRotational2Linear.Count > 0)
                            {
                                forward = QueueRotational2Linear.Dequeue();
                            }
                            else if (profile != null)
                            {
                                if (profile.PreviousElement.Count == 0)
                                {
                                    forward = profile;
                                }
                            }
                            else
                            {
                                forward = null;
                            }
                            break;
                        case MovementType.Linear:
                            // Taken before anything is dequeued: true only if a linear-to-rotary
                            // converter is waiting.
                            bool queuefilled = QueueLinear2Rotational.Count == 0 ? false : true;
                            // Linear output: linear-to-linear first, then linear-to-rotary. For
                            // example, with QueueLinear empty and one converter queued,
                            // queuefilled is true and the converter becomes forward.
                            if (QueueLinear.Count > 0)
                            {
                                forward = QueueLinear.Dequeue();
                            }
                            else if (QueueLinear2Rotational.Count > 0)
                            {
                                forward = QueueLinear2Rotational.Dequeue();
                            }

                            // Rotary elements are left in the queue
                            else if (QueueRotational.Count > 0 && queuefilled != false)
                            {
                                forward = QueueRotational.Dequeue();
                            }
                            else if (QueueRotational2Linear.Count > 0 && queuefilled != false)
                            {
                                forward = QueueRotational2Linear.Dequeue();
                            }
                            else
                            {
                                // This branch is reached only with both linear queues empty, so
                                // queuefilled is false here. The profile therefore becomes forward
                                // even if it already has a predecessor, and the connector test
                                // below decides whether it is actually wired.
                                if (profile != null)
                                {
                                    if (profile.PreviousElement.Count == 0 || queuefilled == false)
                                    {
                                        forward = profile;
                                    }
                                }
                                else
                                {
                                    forward = null;
                                }
                            }
                            break;
                        // Any other output type gives a null forward, which makes backward null
                        // and ends the loop after this pass.
                        default:
                            forward = null;
                            break;
                    }

                    // The connector runs from the Right side of backward's chain end to the Left
                    // side of forward. It is added only when the output type matches the input
                    // type, or when forward is the profile and has no predecessor. Either way the
                    // loop then moves on to forward.
                    if (forward != null && backward != forward)
                    {
                        var connectorForward = new FullyCreatedConnectorInfo(backward.FindLastElement(DirectionType.Left_to_Right), ConnectorOrientation.Right);
                        var connectorBackward = new FullyCreatedConnectorInfo(forward, ConnectorOrientation.Left);
                        // Connect two items with the same motion type or Profile
                        if ((connectorForward.DataItem as ElementsBase).OutputMovementType == (connectorBackward.DataItem as ElementsBase).InputMovementType ||
                            ((connectorBackward.DataItem as ElementsBase) is Profile && profile.PreviousElement.Count == 0))
                        {
                            this.ExecuteAddItemCommand(new ConnectorModel(connectorForward, connectorBackward));
                        }
                    }

                    // Equal means the pass fell back to the chain end itself, so nothing new is
                    // available. Without this flag the next pass would repeat the same choice.
                    if (backward == forward)
                    {
                        profileQueueFilled = true;
                    }

                    // The next pass starts from the element just linked.
                    backward = forward;
                }
            }
            else if (connectionMovementType == MovementType.Linear) // initial movement type
            {
                // Linear start: the linear queues are tried before the rotary ones, so a linear
                // motor seeded in the first loop is taken first.
                ElementsBase backward = null;
                if (QueueLinear.Count > 0)
                {
                    backward = QueueLinear.Dequeue();
                }
                else if (QueueLinear2Rotational.Count > 0)
                {
                    backward = QueueLinear2Rotational.Dequeue();
                }
                else if (QueueRotational.Count > 0)
                {
                    backward = QueueRotational.Dequeue();
                }
                else if (QueueRotational2Linear.Count > 0)
                {
                    backward = QueueRotational2Linear.Dequeue();
                }
                // Stop if the selection holds no profile
                else
                {
                    if (!orderedList.Any(x => x is Profile))
                    {
                        backward = null;
                        return;
                    }
                }

                // Find forward element
                ElementsBase forward = null;
                // Plays the same role as profileQueueFilled in the rotary branch.
                bool queueFilled = false;
                // Mirror of the rotary branch with linear and rotary swapped.
                while (!(backward is Profile) && backward != null && queueFilled == false) // add connections
                {
                    forward = backward.FindLastElement(DirectionType.Left_to_Right);
                    // As in the rotary branch, the chain end is dropped from the queue heads so it
                    // cannot be chosen as its own successor.
                    DropChainEndFromQueues(forward);
                    switch (forward.OutputMovementType)
                    {
                        case MovementType.Linear:
                            // Linear output: linear-to-linear first, then linear-to-rotary. The
                            // profile is used only when both are empty and it has no predecessor.
                            if (QueueLinear.Count > 0)
                            {
                                forward = QueueLinear.Dequeue();
                            }
                            else if (QueueLinear2Rotational.Count > 0)
                            {
                                forward = QueueLinear2Rotational.Dequeue();
                            }
                            else if (profile != null)
                            {
                                if (profile.PreviousElement.Count == 0)
                                {
                                    forward = profile;
                                }
                            }
                            else
                            {
                                forward = null;
                            }
                            break;
                        case MovementType.Rotational:
                            // True only if a rotary-to-linear converter is queued. In the final
                            // else it is false, so the profile is taken whether or not it is
                            // already connected.
                            bool queuefilled = QueueRotational2Linear.Count == 0 ? false : true;
                            if (QueueRotational.Count > 0)
                            {
                                forward = QueueRotational.Dequeue();
                            }
                            else if (QueueRotational2Linear.Count > 0)
                            {
                                forward = QueueRotational2Linear.Dequeue();
                            }
                            else if (QueueLinear.Count > 0 && queuefilled != false)
                            {
                                forward = QueueLinear.Dequeue();
                            }
                            else if (QueueLinear2Rotational.Count > 0 && queuefilled != false)
                            {
                                forward = QueueLinear2Rotational.Dequeue();
                            }
                            else
                            {
                                if (profile != null)
                                {
                                    if (profile.PreviousElement.Count == 0 || queuefilled == false)
                                    {
                                        forward = profile;
                                    }
                                }
                                else
                                {
                                    forward = null;
                                }
                            }
                            break;
                        default:
                            forward = null;
                            break;
                    }

                    // Same connector rule as the rotary branch: matching types, or an unconnected
                    // profile as the target.
                    if (forward != null && backward != forward)
                    {
                        var connectorForward = new FullyCreatedConnectorInfo(backward.FindLastElement(DirectionType.Left_to_Right), ConnectorOrientation.Right);
                        var connectorBackward = new FullyCreatedConnectorInfo(forward, ConnectorOrientation.Left);
                        // Connect two items with the same motion type or Profile
                        if ((connectorForward.DataItem as ElementsBase).OutputMovementType == (connectorBackward.DataItem as ElementsBase).InputMovementType ||
                            ((connectorBackward.DataItem as ElementsBase) is Profile && profile.PreviousElement.Count == 0))
                        {
                            this.ExecuteAddItemCommand(new ConnectorModel(connectorForward, connectorBackward));
                        }
                    }
                    // No new element was found, so the loop stops instead of repeating the same
                    // pass.
                    if (backward == forward)
                    {
                        queueFilled = true;
                    }

                    backward = forward;
                }
            }
        }

       
        /// <summary>
        /// Rebuilds itemsToAutoConnect from SelectedItems without ConnectorModel items, as a side
        /// effect of the check. For example, two elements plus one connector selected leaves two
        /// items and returns true, while one element alone returns false.
        /// </summary>
        private bool CanAutoConenct(object param)
        {
            itemsToAutoConnect.Clear();

            foreach (var item in SelectedItems)
            {
                if (!(item is ConnectorModel))
                    itemsToAutoConnect.Add(item);
            }

            if(itemsToAutoConnect.Count>1)
            { return true; }

            return false;
        }

        /// <summary>
        /// Gives each connected chain its own layout, starting from the chain's first element, and
        /// in Full projects lines up the unconnected elements below the chains. Every position it
        /// sets is computed from scratch rather than from an element's current position.
        /// </summary>
        public void AlignElements()
        {
            double globalOccupiedHeight = 0;
            DiagramDesignerElementsBase targetElement = null;
            DiagramDesignerElementsBase referenceElement = null;
            orderedItems.Clear();
            DistributedNotConnectedItems.Clear();
            mechanicalComponents.Clear();
            targetList.Clear();
            // With no items it returns before any lists are built or any position changes.
            if (Items.Count == 0)
            { return; }

            targetList.Clear();
            
            // Each target is the first element of a chain, found by following PreviousElement[0]
            // back until it is empty. A start already in targetList, compared by reference, is not
            // added again.
            foreach (var item in Items) //Make a list with the targets
            {
                //First search for the first item distributed on the layout from the highest element of the Left motor
                if (Items.Any(x => x is Motor))
                {
                    // When the first motor in Items has a successor and no target exists yet, that
                    // motor becomes the first target, so its chain is laid out first (j = 0).
                    if ((Items.Where(x => x is Motor).First() as Motor).NextElement != null && targetList.Count == 0)
                    {
                        targetList.Add(Items.Where(x => x is Motor).First());
                    }
                    if (item is Motor)
                    {
                        // This checks the first motor in Items, not the current item. If that
                        // motor has predecessors, the walk back finds the real chain start, which
                        // replaces the last target (the motor seeded above) unless it is already
                        // listed.
                        if ((Items.Where(x => x is Motor).First() as ElementsBase).PreviousElement.Count != 0) //Add the Left motor as the target
                        {
                            referenceElement = Items.Where(x => x is Motor).First();
                            while ((referenceElement as ElementsBase).PreviousElement.Count != 0)
                            {
                                referenceElement = (referenceElement as ElementsBase).PreviousElement[0];
                            }
                            var referenceToItemsToAutoConnectFound = false;
                            foreach (var t in targetList)
                            {
                                if (referenceElement == t)
                                {
                                    referenceToItemsToAutoConnectFound = true;
                                }
                            }
                            if(!referenceToItemsToAutoConnectFound)
                            {
                                if (targetList.Count != 0)
                                {
                                    targetList.RemoveAt(targetList.Count-1);
                                }
                                targetList.Add(referenceElement);
                            }
                        }
                    }
                    //Connected elements
                    if (item is ElementsBase && (item as ElementsBase).NextElement != null)
                    {
                        // Every element with a successor contributes its chain start, so chains
                        // appear in the order their members occur in Items.
                        referenceElement = item;
                        while ((referenceElement as ElementsBase).PreviousElement.Count != 0)//Search for the first item
                        {
                            referenceElement = (referenceElement as ElementsBase).PreviousElement[0];
                        }
                        if (targetList.Count == 0)
                        {
                            targetList.Add(referenceElement);
                        }
                        else
                        {
                            var referenceToItemsToAutoConnectFound = false;
                            foreach (var t in targetList) 
                            {
                                if (referenceElement == t)
                                {//Check that it's not already in the list targetList
                                    referenceToItemsToAutoConnectFound = true;
                                }
                            }
                            if (!referenceToItemsToAutoConnectFound)
                            { targetList.Add(referenceElement); }
                        }
                    }
                }
                //Or if no motor is present or no target was found yet, add only the first items of the connection to the targetList in the order found
                if (!Items.Any(x => x is Motor) || (targetList.Count == 0 && Items.Any(x => x is Motor)))
                {
                    // In effect this adds targets only when Items holds no Motor. With a motor
                    // present, any item that has a successor was already handled above, which
                    // leaves targetList non-empty.
                    if (item is ElementsBase && (item as ElementsBase).NextElement != null)
                    {
                        referenceElement = item;
                        while ((referenceElement as ElementsBase).PreviousElement.Count != 0)//Search for the first item
                        {
                            referenceElement = (referenceElement as ElementsBase).PreviousElement[0];
                        }
                        if (targetList.Count == 0)
                        {
                            targetList.Add(referenceElement);
                        }
                        else
                        {
                            var referenceToItemsToAutoConnectFound = false;
                            foreach (var t in targetList)
                            {
                                if (referenceElement == t)
                                {//Check that it's not already in the list targetList
                                    referenceToItemsToAutoConnectFound = true;
                                }
                            }
                            if (!referenceToItemsToAutoConnectFound)
                            { targetList.Add(referenceElement); }
                        }
                    }
                }

                //Create a list with all the elements of the layour to Align
                if (item is ElementsBase)
                {
                    // This list is the pool that chain members are looked up in during layout.
                    mechanicalComponents.Add(item as ElementsBase);
                }

                //Make a list with non connected items and found them based on the element above left//
                if (item is ElementsBase && ((item as ElementsBase).PreviousElement.Count == 0) && (item as ElementsBase).NextElement == null)
                { DistributedNotConnectedItems.Add((item as ElementsBase)); }//creates a list with the non connected Mechnaical Components

            }
            // Enumerable.OrderBy is stable, so after the second sort the list is ordered by Left,
            // with equal Left values kept in Top order. For example, (Left 10, Top 50), (10, 20),
            // (5, 90) becomes (5, 90), (10, 20), (10, 50).
            DistributedNotConnectedItems = DistributedNotConnectedItems.OrderBy(x => x.Top).ToList<ElementsBase>();
            DistributedNotConnectedItems = DistributedNotConnectedItems.OrderBy(x => x.Left).ToList<ElementsBase>();

            // With no chain found it returns before any element, connected or not, is moved.
            if (targetList.Count == 0)
            { return; }

            //Begin to Align Elements
            int j = 0;
            // j counts chains and is the row index in Full projects.
            foreach (var t in targetList)
            {
                orderedItems.Clear();
                targetElement = t;
                orderedItems.Add(targetElement as ElementsBase);
                        // From the target it follows NextElement and adds the component that
                        // matches each successor by Left, Top and Name. First throws if no
                        // component matches; if two match, the one earlier in Items is used.
                        while ((targetElement as ElementsBase).NextElement != null)
                        {
                            //Go to the next element
                            targetElement = (targetElement as ElementsBase).NextElement;
                            orderedItems.Add(mechanicalComponents.Where(x => x.Left == (targetElement as ElementsBase).Left &&
                                                        x.Top == (targetElement as ElementsBase).Top &&
                                                        x.Name == (targetElement as ElementsBase).Name).First());
                        }


                for (int i = 0; i < orderedItems.Count; i++)
                {
                    // The origin is the default Top and Left of a newly built Motor, offset by 40
                    // and 60.
                    orderedItems[i].Top = (new Motor().Top) + 40;
                    globalOccupiedHeight = j * 100 + orderedItems[i].Top;
                    orderedItems[i].Left = (new Motor().Left) + 60;
                    // Full projects place chain j in row j and element i in column i, with rows
                    // 100 apart and columns 150 apart. For example, the third element (i = 2) of
                    // the second chain (j = 1) gets Left = origin + 60 + 300 and Top = origin + 40
                    // + 100.
                    if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Full)
                    {
                        orderedItems[i].Left += i * 150;
                        orderedItems[i].Top = globalOccupiedHeight;
                    }
                    else
                    {
                        // Other project types: Top does not depend on j, so all chains share one
                        // row. Columns are 500 apart, or 700 for the element right after a
                        // Profile; for example, i = 3 after a profile gives Left = origin + 60 +
                        // 2100.
                        if (i != 0 && orderedItems[i - 1] is Profile)
                        {
                            orderedItems[i].Left += i * 700;
                        }
                        else
                        {
                            orderedItems[i].Left += i * 500;
                        }
                        // The first LitePlotter in Items is moved to the profile's Left. First
                        // throws if Items holds no LitePlotter.
                        if (orderedItems[i] is Profile)
                        {
                            (Items.Where(x => x is LitePlotter).First() as LitePlotter).Left = orderedItems[i].Left;
                        }
                    }
                }
                j++;
            }

            //Align the remaining not connected elements taking the last element and topright element as reference
            if (vm.Projects.First().MyTypeOfProject == TypeOfProject.Full)
            {
                // After the loop, orderedItems holds the last chain, so unconnected elements go
                // 100 below its first element, one row under the last chain, and sit 150 apart in
                // sorted order. Other project types leave them where they are.
                for (int i = 0; i < DistributedNotConnectedItems.Count; i++)
                {
                    DistributedNotConnectedItems[i].Top = (orderedItems[0].Top) + 100;
                    DistributedNotConnectedItems[i].Left = (new Motor().Left) + 60;
                    DistributedNotConnectedItems[i].Left += i * 150;
                }
            }
        }

    }
}
