/*
 * Customizes the base wiring tool for cable wires on a system diagram, covering how a wire starts,
 * previews and ends on hardware, cable terminals and other cable wires. Starting a drag on a
 * hardware icon with no start creates a placeholder cabling terminal in the same atomic action as
 * the wire start and the initial stub. During mouse moves, hardware is routed to parts-view or
 * icon-view helpers that pick compatible terminals and move their hotspots. Previews over wires or
 * diagram snapping simplify the wire while keeping selected joints. On ending, valid connections
 * come from SystemDiagramWiringHelper and one is chosen, through a selection dialog when several
 * aliases remain, before the involved terminals are prepared or replaced.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Every override reads and writes the shared WiringContext from the base class (start
    /// terminal, start diagram point, preview wires, joints to preserve) and the LastPreview
    /// property, so the order in which the base tool calls these hooks matters.
    /// </summary>
    internal class SystemDiagramWiringToolViewModel : WiringToolViewModel
    {
        /// <summary>
        /// Internal for unit tests
        /// </summary>
        internal ICableTerminalSelectionDialog CableTerminalSelectionDialogToShow { get; set; }

        /// <summary>
        /// Hands out the injected dialog once and then clears the property, so the next selection
        /// builds a new CableTerminalSelectionDialog; an injected dialog serves exactly one
        /// selection.
        /// </summary>
        private ICableTerminalSelectionDialog CreateCableTerminalSelectionDialog()
        {
            var dialog = CableTerminalSelectionDialogToShow ?? new CableTerminalSelectionDialog();

            CableTerminalSelectionDialogToShow = null;

            return dialog;
        }

        /// <summary>
        /// Opens the interactive "Wiring" transaction and then runs placeholder creation, wire
        /// start and the initial stub inside one atomic action, so they form one step. The
        /// placeholder must be created first because the returned start replaces the one passed in
        /// and is what CreateStartWiringTransaction wires from.
        /// </summary>
        protected override void CreateInitialWiringTransaction(
            PlatformVisual presentationElement,
            IWiringStart start,
            ref DiagramPoint point,
            ref DiagramPoint mousePoint)
        {
            Designer.BeginInteractiveTransaction("Wiring", this, InteractiveOperationKind.Other);
            var transactionManager = TransactionManager;
            using (transactionManager.BeginAtomicAction())
            {
                start = CreatePlaceHolderCableTerminalTransaction(presentationElement, start, point);
                CreateStartWiringTransaction(start, point, transactionManager);
                // Grid alignment is switched off before the stub is built, so the stub is not
                // snapped to grid points.
                WiringContext.AlignPointsToGrid = false;
                CreateInitialStubTransaction(mousePoint, transactionManager);
            }
        }

        /// <summary>
        /// Creates a placeholder only when no start was found and the visual belongs to a hardware
        /// icon view model; otherwise it returns start unchanged. The hotspot is made relative to
        /// the icon, e.g. a point at (150, 80) on an icon with Left 100 and Top 50 gives a hotspot
        /// of (50, 30).
        /// </summary>
        private IWiringStart CreatePlaceHolderCableTerminalTransaction(
            PlatformVisual presentationElement,
            IWiringStart start,
            DiagramPoint point)
        {
            var viewModel = Designer.TryGetViewModelForView(presentationElement) as SystemHardwareIconViewModel;
            if (start == null && viewModel != null)
            {
                using (var transaction = TransactionManager.BeginTransaction("Create place holder terminal", TransactionPurpose.Other))
                {
                    start = CreateIconViewCablingPlaceholderTerminal(viewModel.Hardware,
                                                                     new SMPoint(point.Point.X - viewModel.Left,
                                                                                 point.Point.Y - viewModel.Top));
                    transaction.Commit();
                }
            }

            return start;
        }

        /// <summary>
        /// Builds an icon-view placeholder terminal with a hotspot relative to the hardware's
        /// top-left corner and adds it to the hardware's terminals. It is called both when a wire
        /// starts on an icon and during icon-view previews with several candidates, and each call
        /// adds another terminal to the hardware.
        /// </summary>
        private IconViewPlaceholderCablingTerminal CreateIconViewCablingPlaceholderTerminal(SystemHardware hardware, SMPoint hotSpot)
        {
            var newTerminal = new IconViewPlaceholderCablingTerminal(hardware)
            {
                Hotspot = hotSpot,
                TerminalIdentifier = "terminalIdentifier"
            };

            hardware.AddTerminal(newTerminal);

            return newTerminal;
        }

        /// <summary>
        /// Creates the initial wire stub transaction.
        /// </summary>
        /// <param name="mousePoint">The current mouse point in the root diagram.</param>
        /// <param name="manager">The transaction manager.</param>
        protected override void CreateInitialStubTransaction(DiagramPoint mousePoint, ITransactionManager manager)
        {
            using (var transaction = manager.BeginTransaction("Initial Wire Stub with Tack", TransactionPurpose.Other))
            {
                WiringContext.WiringTackBehavior = WiringTackBehavior.ExtendPerpendicular;

                var tacked = false;
                ICompletedTransaction completedTransaction;
                //Check if we are starting in a structure which is nested, if so we need to treat like extending off terminal
                //because all structures in SystemDesigner may potetially exist across boundaries and so need special rules.
                if (WiringContext.StartDiagramPoint.Diagram is NestedDiagram)
                {
                    // Marks the tacked path so the commit below does not record its result as
                    // LastPreview.
                    tacked = true;
                    //Disable auto routing
                    var autoRouting = WiringContext.Behavior.AutoRoutingEnabled;
                    // The current auto routing setting is saved and restored after the tack, so it
                    // is only disabled while the tack happens.
                    WiringContext.Behavior.AutoRoutingEnabled = false;
                    //Throw out the mouse point we were given and find a new one that's not in the structure.
                    //Side is unknown, make sure not to tack inside chassis
                    mousePoint = SystemDiagramWiringHelper.FindClosestPointOutsideChassis(mousePoint, WiringContext.StartTerminal != null?WiringContext.StartTerminal.Side : TerminalSide.Unknown);
                    WiringContext.TackCurrentWire(UserHint, mousePoint, WiringContext.WiringTackBehavior);
                    //Don't show preview since we wont be able to commit them
                    LastPreview = null;
                    WiringContext.Behavior.AutoRoutingEnabled = autoRouting;
                }
                else
                {
                    WiringContext.PreviewEndOnDiagram(UserHint, mousePoint, null);
                }

                completedTransaction = transaction.Commit();
                // Only a successful, non-tacked preview is stored; a failed commit or a tacked
                // start leaves LastPreview as set above (null after a tack).
                if (completedTransaction.Status == TransactionResultStatus.Succeeded && tacked == false)
                {
                    LastPreview = completedTransaction; // Prevents re-tacking
                }
            }
        }

        /// <summary>
        /// With the body empty and the base not called, no adorners are hidden while wiring.
        /// </summary>
        protected override void HideAdornersExceptTerminalAdorners(AdornerManager adornerManager)
        {
            // do not hide adorners, terminal adorners aren't handling it.
        }

        /// <inheritdoc />
        public override void EndWiring(IWiringEnd wiringEnd, DiagramPoint position)
        {
            var terminal = wiringEnd as MoveableTerminal;
            if(terminal != null)
            {
                var hardware = terminal.Node as SystemHardware;
                if (hardware != null)
                {
                    var valid = SystemDiagramWiringHelper.CalculateValidConnectionsToEachTarget(WiringContext, new[] { terminal })
                        .Any();

                    if(!valid)
                    {
                        // Returning here skips base.EndWiring, so the wire stays in progress
                        // rather than ending on an invalid terminal.
                        return;
                    }

                    // A successful icon-view end calls base.EndWiring with the hardware as the
                    // end, not the terminal, so the terminal's own hotspot is not used.
                    if (!hardware.InPartsView && EndWiringOnSystemHardwareIconView(position, hardware))
                    {
                        return;
                    }
                }
            }
            
            base.EndWiring(wiringEnd, position);
        }

        /// <inheritdoc/>
        public override bool IsElementWireable(Element element)
        {
            if (element is SystemHardware)
            {
                return SystemDiagramWiringHelper.IsHardwareWireable(element as SystemHardware, WiringContext);
            }
            if (element is MoveableTerminal)
            {
                return SystemDiagramWiringHelper.WiringCanEndOnTerminal(element as MoveableTerminal, WiringContext);
            }
            return (element is CableWire && ((CableWire)element).CurrentlyWireable);
        }

        /// <inheritdoc />
        protected override bool EndWiringOnStructure(UIPosition position, Element selectableModel)
        {
            var systemHardware = selectableModel as SystemHardware;
            if (systemHardware != null)
            {
                bool handled = false;

                var diagramPoint = new DiagramPoint(
                    systemHardware.Diagram,
                    DesignerSurfaceProperties.GetAsModelPosition(
                        position,
                        (DiagramCanvas)Designer.EditPanel).Point);

                if (systemHardware.InPartsView)
                {
                    handled = EndWiringOnSystemHardwarePartsView(diagramPoint, systemHardware);
                }
                else
                {
                    handled = EndWiringOnSystemHardwareIconView(diagramPoint, systemHardware);
                }

                // If we didn't handle it, at least update so we don't show a red highlight from an invalid single option
                if (!handled)
                {
                    // Refreshing the preview at the current position replaces a stale red
                    // highlight left by the unresolved end.
                    ProcessPreviewMouseMove(position);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Ends the wiring in a structure which can only be in either parts or icon view.  This function assumes those structures
        /// are system hardware structures because only system hardware structures can have those properties.
        /// </summary>
        /// <param name="currentPoint">The current point in root diagram coords of the mouse</param>
        /// <param name="systemHardware">The structure to end on</param>
        private bool EndWiringOnSystemHardwarePartsView(DiagramPoint currentPoint, SystemHardware systemHardware)
        {
            bool success = false;

            var terminals = SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext).ToList();

            var terminal = terminals.FirstOrDefault();
            if (terminal != null && terminals.Count == 1)
            {
                //If mouse is closer to left hand side of hardware part, end wire there
                SMRect bounds = terminal.Node.Bounds;
                // A mouse exactly on the midpoint compares equal and picks the right-hand hotspot.
                bool isOnLeft = (currentPoint.Point.X - bounds.Left < bounds.Right - currentPoint.Point.X);

                var hotSpot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(terminal, isOnLeft);

                 // This calls the class's own EndWiring override, so the valid-connection check
                 // runs again for this terminal.
                 EndWiring(terminal
                          ,new DiagramPoint(
                                systemHardware.Diagram
                               , new SMPoint(
                                    hotSpot.X + bounds.Left,
                                    hotSpot.Y + bounds.Top)));
                success = true;
            }

            return success;
        }

        /// <summary>
        /// Ends the wiring in a structure which can only be in either parts or icon view.  This function assumes those structures
        /// are system hardware structures because only system hardware structures can have those properties.
        /// </summary>
        /// <param name="currentPoint">The current point in root diagram coords of the mouse</param>
        /// <param name="systemHardware">The structure to end on</param>
        private bool EndWiringOnSystemHardwareIconView(DiagramPoint currentPoint, SystemHardware systemHardware)
        {
            bool success = false;
            if (SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext).Any())
            {
                var availableTerminalPosition = SystemDiagramWiringHelper.GetAvailableTerminalPosition(
                                systemHardware.Bounds,
                                systemHardware.Terminals,
                                currentPoint.Point, out var _);

                base.EndWiring(systemHardware,
                          new DiagramPoint(
                                systemHardware.Diagram,
                                availableTerminalPosition));

                success = true;
            }
            return success;
        }

        /// <inheritdoc />
        protected override IWiringEnd ChangeWiringTargetsIfNecessary(IWiringEnd wiringEnd, DiagramPoint currentPoint)
        {
            var possibleTargetTerminals = GetPotentialTargetTerminalsForWiringEnd(wiringEnd);

            var possibleConnections = SystemDiagramWiringHelper.CalculateValidConnectionsToEachTarget(WiringContext, possibleTargetTerminals).ToList();

            if(possibleConnections.Count == 0)
            {
                return wiringEnd;
            }

            var connection = SelectSingleConnection(possibleConnections);
            
            foreach (var sourceEndpoint in connection.SourceCableEndpoints)
            {   
                // Source endpoints are prepared even when the end is an existing wire, so the
                // start side is finalized in both cases.
                PrepareTerminalAndReplaceExistingIfNeeded(sourceEndpoint);                
            }
              
            if (wiringEnd is IWireChild)
            {
                // No target to adjust, returning end below is just the wire end we started with
                return wiringEnd;
            }

            var wireEnd = PrepareTerminalAndReplaceExistingIfNeeded(connection.TargetEndpoint);
            return wireEnd ?? wiringEnd;
        }

        /// <summary>
        /// The facilitator's owner is cast directly, so an owner that is not a MoveableTerminal
        /// throws InvalidCastException.
        /// </summary>
        private MoveableTerminal PrepareTerminalAndReplaceExistingIfNeeded(ConnectionFacilitatorEndpoint endpoint)
        {
            return ((MoveableTerminal)endpoint.Facilitator.Owner).PrepareTerminalAndReplaceIfNeeded(endpoint);
        }

        /// <summary>
        /// Gets all terminals that are valid targets for the given wiringEnd
        /// </summary>
        private IEnumerable<MoveableTerminal> GetPotentialTargetTerminalsForWiringEnd(IWiringEnd wiringEnd)
        {
            var existingWire = wiringEnd as IWireChild;
            if (existingWire != null)
            {
                // Cast is lazy, so a connected terminal that is not a MoveableTerminal throws only
                // when the sequence is enumerated.
                return existingWire.Wire.ConnectedWireableTerminals.Cast<MoveableTerminal>();
            }

            var hardware = wiringEnd as SystemHardware;
            if (hardware != null)
            {
                return hardware.Terminals.OfType<MoveableTerminal>()
                    .Where(t => !t.Connected);
            }

            var terminal = wiringEnd as MoveableTerminal;
            if (terminal != null)
            {
                if (IsHiddenTerminal(terminal))
                {
                    // If the terminal is hidden, because a parent is collapsed, then walk up
                    // and gether other terminals that are also hidden.
                    return GetAllHiddenTerminalsFromRootStructure(terminal);
                }

                // Return the terminal
                return terminal.ToEnumerable();
            }

            return Enumerable.Empty<MoveableTerminal>();
        }

        /// <summary>
        /// Groups options by alias, keeps from each group the one whose ports already exist
        /// (OrderBy is stable, so ties keep input order), then sorts by alias. For aliases b, a, a
        /// where the second a has existing ports, this leaves a (existing) and b, so the dialog
        /// appears. A single option needs no dialog; cancelling keeps the first alias; an empty
        /// input returns null.
        /// </summary>
        private PotentialConnectionInfo SelectSingleConnection(IEnumerable<PotentialConnectionInfo> potentialConnections)
        {
            // Sort the connections and choose the first ordered by Alias then by preference for existing endpoints.  Prefer:
            // First: The connection existing conenctor ports
            // Then: The connection existing on hidden structures.  For the DIO, you would write to the "Extra Port" we've created over the valid ports
            // This is so that when writes from multiple pins (e.g. wior, wiow, wiorw) are all named the same (e.g. "wri"), then they would connect to that existing 
            // alias rather than creating a new one.
            var potentialConns = potentialConnections.ToLookup(x => x.CableAliasName)
                        .Select(g => g.OrderBy(GetOrderingByEndpointExistence).First())
                        .OrderBy(x => x.CableAliasName).ToList();
            var selectedOption = potentialConns.FirstOrDefault();
            if (potentialConns.Count > 1)
            {
                var dialog = CreateCableTerminalSelectionDialog();
                dialog.Init(potentialConns);
                // Owning the dialog by the view's window keeps it above the designer while
                // ShowDialog blocks.
                dialog.Owner = View.Window;
                if (dialog.ShowDialog() == true)
                {
                    selectedOption = dialog.Selection;
                }
            }

            return selectedOption;
        }

        /// <summary>
        /// Ranks 0 when every source endpoint's port exists and the target's port exists or there
        /// is no target; otherwise 1. A connection with no source endpoints and no target therefore
        /// ranks 0.
        /// </summary>
        private int GetOrderingByEndpointExistence(PotentialConnectionInfo connection)
        {
            if(connection.SourceCableEndpoints.All(x => x.ConnectorPortExists) && 
                (connection.TargetEndpoint?.ConnectorPortExists ?? true))
            {
                return 0;
            }

            return 1;
        }

        /// <summary>
        /// A terminal without associated hardware is never treated as hidden.
        /// </summary>
        private bool IsHiddenTerminal(MoveableTerminal moveableTerminal)
        {
            var associatedHardware = moveableTerminal.AssociatedSystemHardware;
            return associatedHardware != null && !associatedHardware.IsContentVisible;
        }

        /// <summary>
        /// Walks up to the root-level hardware and returns those of its cable terminals that are
        /// hidden; with no associated hardware the result is empty.
        /// </summary>
        private IEnumerable<MoveableTerminal> GetAllHiddenTerminalsFromRootStructure(MoveableTerminal moveableTerminal)
        {
            var associatedHardware = moveableTerminal.AssociatedSystemHardware;
            return associatedHardware?.FindRootLevelHardware().MyCableTerminals.Where(IsHiddenTerminal) ?? Enumerable.Empty<MoveableTerminal>();
        }

        /// <summary>
        /// Preview Ending wiring when over a wire
        /// </summary>
        /// <param name="handled">Value passed to tell whether or not something has already happend to end the wire</param>
        protected override bool PreviewEndWiring(bool handled, NearestWire nearestWire)
        {
            var wireChild = nearestWire.Model.Child;
            var wiringEnd = wireChild as IWiringEnd;
            var nearestWireModel = wireChild.Wire as CableWire;
            // First() requires at least one preview wire to exist when this runs.
            var currentWireModel = WiringContext.PreviewWires.First() as CableWire;
            if (wiringEnd != null && currentWireModel != null && nearestWireModel.CurrentlyWireable
                && SystemDiagramWiringHelper.AreWiresCompatible(currentWireModel, nearestWireModel))
            { 
                handled = true;
                EndWiring(wiringEnd, GetBranchPoint(nearestWire, SnapToGrid));
            }

            return handled;
        }

        /// <summary>
        /// Returns false when wiring cannot start, even if handled was already true. Otherwise it
        /// branches a new wire from the wire child at a branch point, with the mouse converted into
        /// a root-diagram point.
        /// </summary>
        protected override bool PreviewStartWiringOnWireSegment(UIPosition position, PlatformVisual selectableVisual, NearestWire nearestWire, bool handled)
        {
            if (!CanStartWiring())
            {
                return false;
            }

            var wiringStart = nearestWire.Model.Child as IWiringStart;
            var cableWireModel = nearestWire.Model.Child.Wire as CableWire;
            
            if (wiringStart != null && cableWireModel.CurrentlyWireable)
            {
                handled = true;
                StartWiring(selectableVisual, wiringStart, GetBranchPoint(nearestWire, SnapToGrid), CreateDiagramPointInRootDiagram(position, SnapToGrid), false);
            }
            return handled;
        }


        /// <inheritdoc />
        protected override WireJoint PreviewMouseMoveOnStructure(DiagramPoint currentPoint, Structure selectedStructure, IList<Mapping<WireJoint>> jointMapping)
        {
            if (selectedStructure is SystemHardware systemHardware)
            {
                if (systemHardware.InPartsView)
                {
                    return PreviewMouseMoveOnSystemHardwarePartsView(currentPoint, systemHardware, jointMapping);
                }
                else
                {
                    return PreviewMouseMoveOnSystemHardwareIconView(currentPoint, systemHardware, jointMapping);
                }
            }

            return WiringContext.PreviewEndOnDiagram(UserHint, currentPoint, jointMapping);
        }

        /// <summary>
        /// Uses the same nearer-edge rule as the parts-view ending, but only writes the hotspot
        /// onto the terminal and previews against it. Zero or several compatible terminals fall
        /// back to a plain diagram preview.
        /// </summary>
        private WireJoint PreviewMouseMoveOnSystemHardwarePartsView(DiagramPoint currentPoint, SystemHardware systemHardware, IList<Mapping<WireJoint>> jointMapping)
        {
            var terminals = SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext).ToList();
            
            var terminal = terminals.FirstOrDefault();
            if (terminal != null && terminals.Count == 1)
            {

                //If mouse is closer to left hand side of hardware part, end wire there
                SMRect bounds = terminal.Node.Bounds;
                bool isOnLeft = (currentPoint.Point.X - bounds.Left < bounds.Right - currentPoint.Point.X);

                var hotSpot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(terminal, isOnLeft);
                // The terminal's hotspot is changed during preview, so it keeps whichever side the
                // mouse was last nearest to.
                terminal.Hotspot = hotSpot;
                
                return WiringContext.PreviewEndOnTerminal(UserHint, terminal, jointMapping);
            }
            else
            {
                return WiringContext.PreviewEndOnDiagram(UserHint, currentPoint, jointMapping);
            }
        }

        /// <summary>
        /// With any compatible terminal, it computes a free position on the hardware's bounds near
        /// the mouse. With exactly one terminal, that terminal's hotspot is moved there relative to
        /// the bounds' top-left, e.g. position (260, 140) with top-left (200, 100) gives (60, 40).
        /// With none, it previews on the diagram.
        /// </summary>
        private WireJoint PreviewMouseMoveOnSystemHardwareIconView(DiagramPoint currentPoint, SystemHardware systemHardware, IList<Mapping<WireJoint>> jointMapping)
        {
            var terminals = SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext).ToList();
            var terminal = terminals.FirstOrDefault();
            if (terminal != null)
            {
                TerminalSide terminalSide;
                
                var terminalPosition = SystemDiagramWiringHelper.GetAvailableTerminalPosition(
                    systemHardware.Bounds,
                    systemHardware.Terminals,
                    currentPoint.Point,
                    out terminalSide);

                if (terminals.Count > 1)
                {   
                    // With more than one potential endpoint, preview against a placeholder terminal at the proposed position
                    // instead of the typical terminal, which otherwise would highlight red.
                    var placeholderTerminal = CreateIconViewCablingPlaceholderTerminal(systemHardware, new SMPoint(terminalPosition.X - systemHardware.Bounds.Left, terminalPosition.Y - systemHardware.Bounds.Top));
                    
                    return WiringContext.PreviewEndOnTerminal(UserHint, placeholderTerminal, jointMapping);
                }

                terminal.Hotspot = terminalPosition - systemHardware.Bounds.TopLeft();
                return WiringContext.PreviewEndOnTerminal(UserHint, terminal, jointMapping);
            }
            else
            {
                return WiringContext.PreviewEndOnDiagram(UserHint, currentPoint, jointMapping);
            }
        }

        /// <summary>
        /// Previews onto the nearest wire only when a preview wire exists and the target cable wire
        /// is wireable and compatible. It then runs the base preview, collects joints to keep, and
        /// simplifies the wire with dangling ends made persistent. A non-previewable joint or
        /// segment falls back to plain diagram snapping; other children return the last preview
        /// joint unchanged.
        /// </summary>
        protected override WireJoint PreviewMouseMoveOnWire(WireJoint lastPreviewJoint, NearestWire nearestWire, DiagramPoint point, DiagramCanvas diagramCanvas, IList<Mapping<WireJoint>> jointMapping)
        {
            bool preview = false, startingJointDangling = false;

            if(WiringContext.PreviewWires.Any())
            {                
                var previewWireModel = WiringContext.PreviewWires.First() as CableWire;
                var targetWireModel = nearestWire.Model.Child.Wire as CableWire;
                preview = targetWireModel.CurrentlyWireable && SystemDiagramWiringHelper.AreWiresCompatible(previewWireModel, targetWireModel);
            }

            if(nearestWire.Model.Child is WireJoint)
            {
                // The dangling state is read before the base preview changes the wire, since it
                // decides which extra joint is kept below.
                startingJointDangling = ((WireJoint)nearestWire.Model.Child).Dangling;
            }

            if(preview)
            {
                lastPreviewJoint = base.PreviewMouseMoveOnWire(lastPreviewJoint, nearestWire, point, diagramCanvas, jointMapping);
                var preserveJoints = new HashSet<WireJoint>();
                foreach (var joint in WiringContext.JointsToPreserve)
                {
                    // A context joint on the same wire as the result is kept as is; otherwise the
                    // mapping from old to new joints gives its replacement, and the first matching
                    // mapping wins.
                    if(joint.Wire != null && lastPreviewJoint != null && joint.Wire == lastPreviewJoint.Wire)
                    {
                        preserveJoints.Add(joint);
                    }
                    else if (jointMapping.Any(m => m.From == joint))
                    {
                        preserveJoints.Add(jointMapping.Where(m => m.From == joint).Select(m => m.To).First());
                    }
                }

                if (startingJointDangling && lastPreviewJoint.Wire.Joints.Any(j => j.Dangling && !preserveJoints.Contains(j)))
                {
                    // In case we've placed last preview on top of starting joint set it as dangling
                    preserveJoints.Add(lastPreviewJoint.Wire.Joints.First(j => j.Dangling && !preserveJoints.Contains(j)));
                }
                // We started a wire on a joint and dropped our wire on a wire segment to merge
                // If last preview joint has more than one dangling joint it will be the turning point.
                // Other dangling joints need to be preserved.
                else if (lastPreviewJoint != null && lastPreviewJoint.Wire.Joints.Count(j => j.Dangling && !preserveJoints.Contains(j)) > 1)
                {
                    // Preserve joint so that we can properly simplify wire
                    preserveJoints.Add(((CableWire)lastPreviewJoint.Wire).GetClosestOrFarthestDanglingJoint(lastPreviewJoint, true, preserveJoints));
                }

                // The result joint is always kept so simplification cannot remove the point the
                // wire is being previewed to.
                preserveJoints.Add(lastPreviewJoint);

                lastPreviewJoint.Wire.GetWiringBehavior().SimplifyWire(lastPreviewJoint.Wire, preserveJoints, WireOverlapHandling.OverlapWithEnd, WireDanglingEndHandling.MakePersistentDangling);
            }
            else if(nearestWire.Model.Child is WireJoint || nearestWire.Model.Child is WireSegment)
            {
                // We know that the previous joint can't be valid since preview did not pass so show default wire diagram snapping
                lastPreviewJoint = PreviewMouseMoveOnDiagram(diagramCanvas, point, jointMapping);
            }

            return lastPreviewJoint;
        }

        /// <summary>
        /// For a node, the terminal is the one whose hotspot contains the point, overriding any
        /// terminal the visual maps to directly. The result is dropped when the designer cannot
        /// wire to it or it is not visible.
        /// </summary>
        protected override WireableTerminal GetWireableTerminalForMouseMove(PlatformVisual selectableElement, DiagramPoint currentPoint)
        {
            var model = selectableElement.GetModelForVisual();
            Node node = model as Node;
            WireableTerminal terminal = model as WireableTerminal;
            if(node != null)
            {
                terminal = node.GetTerminalWithHotspotContainingDiagramPoint(currentPoint);
            }

            if ((terminal != null && !CanWireTo(Designer, terminal)) || (terminal != null && !terminal.Visible))
            {
                terminal = null;
            }
            return terminal;
        }

        /// <inheritdoc />
        protected override bool CanPreviewMouseMoveOnNearestWire(Wire currentWire, NearestWire nearestWire, UIPosition position)
        {
            bool currentCanPreview = base.CanPreviewMouseMoveOnNearestWire(currentWire, nearestWire, position);
            bool compatible = false;

            var currentWireModel = currentWire as CableWire;

            if (currentCanPreview && nearestWire.Model.Child is WireJoint)
            {
                var targetWireModel = ((WireJoint)nearestWire.Model.Child).Wire as CableWire;
                if (targetWireModel != null && targetWireModel.Diagram is RootDiagram &&
                    !targetWireModel.WiresConnectedByInvisibleTunnels.Contains(WiringContext.CurrentWire) &&
                    SystemDiagramWiringHelper.AreWiresCompatible(currentWireModel, targetWireModel))
                {
                    compatible = targetWireModel.CurrentlyWireable;
                }
                else
                {
                    currentCanPreview = false;
                }
            }
            else if (currentCanPreview && nearestWire.Model.Child is WireSegment)
            {
                var targetWireModel = ((WireSegment)nearestWire.Model.Child).Wire as CableWire;
                if (targetWireModel != null && targetWireModel.Diagram is RootDiagram &&
                    !targetWireModel.WiresConnectedByInvisibleTunnels.Contains(WiringContext.CurrentWire) &&
                    SystemDiagramWiringHelper.AreWiresCompatible(currentWireModel, targetWireModel))
                {
                    compatible = targetWireModel.CurrentlyWireable;
                }
            }

            return currentCanPreview & compatible;
        }
        /// <summary>
        /// Does nothing when there is no wiring context. When the start is a moveable terminal
        /// whose facilitator yields endpoints, each endpoint becomes a source-only option, one is
        /// chosen (with a dialog when several aliases remain) and the terminal is prepared or
        /// replaced in its own transaction. The wire then ends on the root diagram at the mouse
        /// point.
        /// </summary>
        protected override void EndWiringForMouse(UIPosition position)
        {
            if (WiringContext != null)
            {
                VisualTreeWalker.GetVisualAtPosition(WiringTool, position);
                var diagram = WiringContext.StartDiagramPoint.Diagram;

                var sourceTerminal = WiringContext.StartTerminal as MoveableTerminal;
                if(sourceTerminal != null)
                {
                    var potentialEndpoints = sourceTerminal.ConnectionFacilitator.CreateFacilitatorEndpoints().ToList();

                    if(potentialEndpoints.Any())
                    {
                        var potentialConns =
                            potentialEndpoints
                            .Select(x => new PotentialConnectionInfo(new[] { x }, null)).ToList();
                        var selectedOption = SelectSingleConnection(potentialConns);

                        TransactionManager.Transact("Replace Placeholder terminal", TransactionPurpose.Other, () =>
                        {
                            // potentialConns is not empty here, so SelectSingleConnection always
                            // has a first option to fall back on.
                            var sourceCableEndpoint = selectedOption.SourceCableEndpoints.First();
                            sourceTerminal.PrepareTerminalAndReplaceIfNeeded(sourceCableEndpoint);
                        });
                    }
                }
                
                EndWiring(diagram.FindRootDiagram(), CreateDiagramPointInRootDiagram(position, SnapToGrid));
            }
        }

        /// <inheritdoc />
        public override bool PreviewEndOnDiagram(UIPosition position)
        {
            var visual = GetNearestWireable(position);
            if(visual != PlatformVisual.NullVisual)
            {
                var vm = Designer.TryGetViewModelForView(visual) as SystemHardwareViewModel;
                if(vm != null)
                {
                    var diagramPoint = new DiagramPoint(vm.Diagram, DesignerSurfaceProperties.GetAsModelPosition(position, (DiagramCanvas)Designer.EditPanel).Point);

                    if(vm is SystemHardwareIconViewModel)
                    {
                        return EndWiringOnSystemHardwareIconView(diagramPoint, vm.Element as SystemHardware);
                    }
                    if(vm is SystemHardwarePartsViewModel)
                    {
                        return EndWiringOnSystemHardwarePartsView(diagramPoint, vm.Element as SystemHardware);
                    }
                }
            }

            return base.TackWire(position);
        }

        /// <inheritdoc />
        public override WireJoint PreviewEndOnTerminal(WireRouteHint userHint, WireableTerminal terminal, DiagramPoint currentPoint, IList<Mapping<WireJoint>> jointMappings)
        { 
            var connectionFacilitatorTerminal = terminal as MoveableTerminal;
            if(connectionFacilitatorTerminal != null)
            {
                var hardware = connectionFacilitatorTerminal.Node as SystemHardware;
                if(hardware != null && !hardware.InPartsView)
                {
                   return PreviewMouseMoveOnSystemHardwareIconView(currentPoint, hardware, jointMappings);
                }
            }

            return base.PreviewEndOnTerminal(userHint, terminal, currentPoint, jointMappings);
        }

        /// <summary>
        /// Translates the model point back to a UI position to find the nearest wireable hardware
        /// and previews by its view. Otherwise it runs base diagram snapping and simplifies the
        /// resulting wire, keeping the result joint plus context joints on that wire or their
        /// mapped replacements, with dangling ends made persistent.
        /// </summary>
        protected override WireJoint PreviewMouseMoveOnDiagram(DiagramCanvas diagramCanvas, DiagramPoint currentPoint, IList<Mapping<WireJoint>> jointMapping)
        {
            var currentPosition = Designer.EditPanel.TranslateToUIPosition(currentPoint.Point);
            var visual = GetNearestWireable(currentPosition);
            if(visual != PlatformVisual.NullVisual)
            {
                var vm = Designer.TryGetViewModelForView(visual);
                if(vm is SystemHardwareIconViewModel)
                {
                    return PreviewMouseMoveOnSystemHardwareIconView(currentPoint, vm.Element as SystemHardware, jointMapping);
                }
                if(vm is SystemHardwarePartsViewModel)
                {
                    return PreviewMouseMoveOnSystemHardwarePartsView(currentPoint, vm.Element as SystemHardware, jointMapping);
                }
            }

            var joint = base.PreviewMouseMoveOnDiagram(diagramCanvas, currentPoint, jointMapping);
            if(joint != null && joint.Wire != null)
            {
                //Any wire passing through diagram snapping should also make dangling jojnts persistent
                //As we want the wire to stay in that shape
                var preserveJoints = new HashSet<WireJoint>();
                preserveJoints.Add(joint);
                foreach (var preserveJoint in WiringContext.JointsToPreserve)
                {
                    if (preserveJoint.Wire != null && preserveJoint.Wire == joint.Wire)
                    {
                        preserveJoints.Add(preserveJoint);
                    }
                    else if (jointMapping.Any(m => m.From == preserveJoint))
                    {
                        preserveJoints.Add(jointMapping.Where(m => m.From == preserveJoint).Select(m => m.To).First());
                    }
                }

                joint.Wire.GetWiringBehavior().SimplifyWire(joint.Wire, preserveJoints,
                                                            WireOverlapHandling.OverlapWithEnd,
                                                            WireDanglingEndHandling.MakePersistentDangling);
            }
            return joint;
        }
    }
}
