using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Defines the behavior of creating a wire in the Designer.
    /// </summary>
    internal sealed class SystemDiagramWiringToolViewModel : WiringToolViewModel
    {
        /// <summary>
        /// Initiates the wiring start.
        /// </summary>
        /// <param name="presentationElement">The presentation element.</param>
        /// <param name="start">The start.</param>
        /// <param name="point">The point.</param>
        /// <param name="mousePoint">The mouse point.</param>
        protected override void CreateInitialWiringTransaction(
            PlatformVisual presentationElement, IWiringStart start, ref DiagramPoint point, ref DiagramPoint mousePoint)
        {
            // The interactive transaction must be open before the atomic action so the placeholder
            // terminal, the wire start and the stub all belong to one wiring operation and are
            // undone together.
            Designer.BeginInteractiveTransaction("Wiring", this, InteractiveOperationKind.Wiring);
            var mgr = TransactionManager;

            using (mgr.BeginAtomicAction())
            {   
                // The placeholder terminal has to exist before the start transaction runs, because
                // the wire is started on the returned terminal rather than on the icon.
                start = CreatePlaceHolderCableTerminalTransaction(presentationElement, start, point);
                CreateStartWiringTransaction(start, point, mgr);
                // Grid alignment is turned off after the start point is set, so the stub leaves
                // from the exact placeholder position instead of snapping away from the icon edge.
                WiringContext.AlignPointsToGrid = false;
                CreateInitialStubTransaction(mousePoint, mgr);
            }
        }

        private IWiringStart CreatePlaceHolderCableTerminalTransaction(PlatformVisual presentationElement, IWiringStart start, DiagramPoint point)
        {
            // As wiring start, SystemHardwareIconViewModel (Icon view) will be started 
            var systemHardwareViewModel = Designer.TryGetViewModelForView(presentationElement) as SystemHardwareIconViewModel;
            // A placeholder is made only when the press landed on an icon-view hardware and no
            // terminal was hit; otherwise the given start, which may be null, is passed through
            // unchanged.
            if (start != null || systemHardwareViewModel == null)
            {
                return start;
            }
            // As wiring start, SystemHardwareIconViewModel (Icon view), a corresponding Placeholder terminal and 
            // a connection point (bullet) neeed to be created for start node/icon.
            using (var tx = TransactionManager.BeginTransaction("Create place holder terminal", TransactionPurpose.Model))
            {
                // The hotspot is stored relative to the icon's top-left corner. For example, a
                // press at (130, 85) on an icon at Left 100, Top 60 gives a hotspot of (30, 25).
                var hotSpot = new SMPoint(point.Point.X - systemHardwareViewModel.Left, point.Point.Y - systemHardwareViewModel.Top);
                start = CreateIconViewCablingPlaceholderTerminal(systemHardwareViewModel.Hardware, hotSpot);
                tx.Commit();
            }
            
            return start;
        }

        private IconViewPlaceholderCablingTerminal CreateIconViewCablingPlaceholderTerminal(SystemHardware hardware, SMPoint hotSpot)
        {
            var terminal = new IconViewPlaceholderCablingTerminal(hardware)
            {
                Hotspot = hotSpot,
                TerminalIdentifier = "terminalIdentifier"
            };

            // The terminal is added to the hardware inside the caller's transaction, so undoing
            // that transaction also removes the placeholder.
            hardware.AddTerminal(terminal);
            return terminal;
        }

        /// <summary>
        /// Initiates the wire stub.
        /// </summary>
        /// <param name="mousePoint">The mouse point.</param>
        /// <param name="manager">The manager.</param>
        protected override void CreateInitialStubTransaction(DiagramPoint mousePoint, ITransactionManager manager)
        {
            using (var tx = manager.BeginTransaction("Initial Wire Stub with Tack", TransactionPurpose.Model))
            {
                // The tack behavior is set before either branch, so both the nested and the plain
                // preview use it.
                WiringContext.WiringTackBehavior = WiringTackBehavior.SesWiring;
                var wiringNestedDiagramStructure = false;

                if (WiringContext.StartDiagramPoint.Diagram is NestedDiagram)
                {
                    wiringNestedDiagramStructure = true;
                    // Auto-routing is switched off only for the tack and then set back to its
                    // earlier value, so the user's setting is left as it was once this step is
                    // done.
                    var originalRoutingValue = WiringContext.Behavior.AutoRoutingEnabled;
                    WiringContext.Behavior.AutoRoutingEnabled = false;

                    // On a nested diagram the stub is moved to the nearest point outside the
                    // chassis. It leaves from the start terminal's side, or from the right side
                    // when there is no start terminal.
                    mousePoint = SystemDiagramWiringHelper.FindClosestPointOutsideChassis(mousePoint,
                        WiringContext.StartTerminal != null ? WiringContext.StartTerminal.Side : TerminalSide.Right);

                    WiringContext.TackCurrentWire(UserHint, mousePoint, WiringContext.WiringTackBehavior);
                    // The nested case keeps no preview, because the wire was tacked rather than
                    // previewed, so there is no preview transaction to replace on the next move.
                    LastPreview = null;
                    WiringContext.Behavior.AutoRoutingEnabled = originalRoutingValue;
                }
                else
                {
                    WiringContext.PreviewEndOnDiagram(UserHint, mousePoint, null);
                }

                var lastTransaction = tx.Commit();

                // A preview is kept only when the commit changed the model and the stub was previewed
                // rather than tacked.
                if (lastTransaction.Status == TransactionResultStatus.Changed && !wiringNestedDiagramStructure)
                {
                    LastPreview = lastTransaction;
                }
            }
        }

        /// <summary>
        /// This is left empty on purpose, so that no adorners are hidden while wiring.
        /// </summary>
        protected override void HideAdornersExceptTerminalAdorners(AdornerManager adornerManager)
        {
        }

        /// <summary>
        /// Ends the wire.
        /// </summary>
        /// <param name="wiringEnd">The wiring end.</param>
        /// <param name="position">The position.</param>
       
        public override void EndWiring(IWiringEnd wiringEnd, DiagramPoint position)
        {
            if (wiringEnd is MoveableTerminal moveableTerminal)
            {
                var systemHardware = moveableTerminal.Node as SystemHardware;
                if (systemHardware != null)
                {
                    // Ending on a hardware terminal is refused outright when no valid connection
                    // exists for it. The method returns without calling the base, and the wire
                    // stays in progress.
                    var isValidConnection = SystemDiagramWiringHelper.CalculateValidConnectionsToEachTarget(WiringContext, new[] { moveableTerminal }).Any();
                    if (!isValidConnection)
                    {
                        // If the connection is not a valid connection according to the rules or compatibility,
                        // do not let users end the wiring they've currently started.
                        return;
                    }
                    else if (!systemHardware.InPartsView && this.EndWiringOnSystemHardwareIconView(position, systemHardware))
                    {
                        // Clear the wiring tool
                        return;
                    }
                }
            }

            // Ending on a parts-view hardware, or on an icon with no compatible terminal, falls
            // through to the default end behavior.
            base.EndWiring(wiringEnd, position);
        }

        /// <summary>
        /// Determine if the element is Wireable.
        /// </summary>
        /// <param name="element"></param>
        /// <returns>true if it is wireable; false if not</returns>       
        public override bool IsElementWireable(Element element)
        {
            var node = element as SystemHardware;
            if (node != null)
            {
                return SystemDiagramWiringHelper.IsHardwareWireable(element as SystemHardware, WiringContext);
            }

            var moveableTerminal = element as MoveableTerminal;
            if (moveableTerminal != null)
            {
                return SystemDiagramWiringHelper.WiringCanEndOnTerminal(element as MoveableTerminal, WiringContext);

            }
            var wire = element as CableWire;
            // Any other element is wireable only if it is a cable wire that is currently wireable.
            return wire != null && wire.CurrentlyWireable;
        }

        #region Override immplementation of WiringToolViewModel events.
        /// <summary>
        /// Attempts to end wiring by terminal or structure.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="selectableModel"></param>
        /// <returns>true if it is successful; false if not</returns>
        protected override bool EndWiringOnStructure(UIPosition position, Element selectableModel)
        {
            if (selectableModel is SystemHardware systemHardware)
            {
                var isEndWiringSuccessful = false;

                var currentPoint =
                    new DiagramPoint(systemHardware.OwningDiagram, DesignerSurfaceProperties.GetAsModelPosition(position, (DependencyObject)Designer.EditPanel).Point);

                // For the parts view, verify if there is only one terminal.  If so, end wiring directly on the only terminal.

                if (systemHardware.InPartsView)
                {
                    isEndWiringSuccessful = this.EndWiringOnSystemHardwarePartsView(currentPoint, systemHardware);
                }
                else
                {
                    isEndWiringSuccessful = this.EndWiringOnSystemHardwareIconView(currentPoint, systemHardware);
                }

                if (!isEndWiringSuccessful)
                {
                    // When no end is possible, the preview is refreshed so the wire keeps
                    // following the mouse instead of stopping.
                    this.ProcessPreviewMouseMove(position);
                }

                // If the wiring end is being hovered on the chassis, the base implementation by default would
                // have ended wiring on the diagram.  We need to override this behavior by returning true.
                return true;
            }

            // Anything other than system hardware is left to the base structure handling.
            return false;
        }

        private bool EndWiringOnSystemHardwarePartsView(DiagramPoint currentPoint, SystemHardware systemHardware)
        {
            var isEndWiringSuccessful = false;

            // For the parts view, verify if there is only one terminal.  If so, end wiring directly on the only terminal.
            var compatibleTerminals = SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext).ToList();
            var firstCompatibleTerminal = compatibleTerminals.FirstOrDefault();
            // The wire is ended directly only when there is exactly one compatible terminal. With
            // none, or with several, nothing happens here and false is returned.
            if (firstCompatibleTerminal != null && compatibleTerminals.Count == 1)
            {
                var bounds = firstCompatibleTerminal.Node.Bounds;
                // Whichever edge the point is nearer to decides the hotspot side. For example,
                // with bounds Left 0 and Right 100, X 40 gives 40 < 60, which is the left side,
                // while X 50 counts as the right side.
                var isAtOrCloseToLeft = (currentPoint.Point.X - bounds.Left) < (bounds.Right - currentPoint.Point.X);
                var relativeHotspot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(firstCompatibleTerminal, isAtOrCloseToLeft);
                // The hotspot is relative to the node, so the bounds' top-left is added to turn it
                // into a diagram point.
                this.EndWiring(firstCompatibleTerminal, new DiagramPoint(systemHardware.OwningDiagram,
                    new SMPoint(relativeHotspot.X + bounds.Left, relativeHotspot.Y + bounds.Top)));
                isEndWiringSuccessful = true;
            }

            return isEndWiringSuccessful;
        }

        private bool EndWiringOnSystemHardwareIconView(DiagramPoint currentPoint, SystemHardware systemHardware)
        {
            var isEndWiringSuccessful = false;
            var compatibleTerminals = SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext);
            var fake = compatibleTerminals.Any();
            if (fake)
            {
                TerminalSide hotSpotSide;
                // The end is placed on the hardware itself at a free position on its bounds. The
                // side that comes back is not used here.
                var terminalPosition = new DiagramPoint(systemHardware.OwningDiagram, SystemDiagramWiringHelper.GetAvailableTerminalPosition(
                    systemHardware.Bounds,
                    systemHardware.Terminals,
                    currentPoint.Point,
                    out hotSpotSide));
                base.EndWiring(systemHardware, terminalPosition);
                isEndWiringSuccessful = true;
            }

            return isEndWiringSuccessful;
        }

        protected override IWiringEnd ChangeWiringTargetsIfNecessary(IWiringEnd wiringEnd, DiagramPoint currentPoint)
        {
            // Ending on a wire looks at that wire's connected terminals. Ending on hardware looks
            // at its unconnected terminals. Ending on a hidden terminal looks at every hidden
            // terminal in the diagram structure.
            var potentialTargetTerminals = GetPotentialTargetTerminalsForWiringEnd(wiringEnd);
            var potentialConnectionInfos = SystemDiagramWiringHelper.CalculateValidConnectionsToEachTarget(WiringContext, potentialTargetTerminals).ToList();

            if (!potentialConnectionInfos.Any())
            {
                // With no valid connection, the wiring end is returned unchanged and no terminal
                // is prepared.
                return wiringEnd;
            }

            var selectedOption = SelectSingleConnection(potentialConnectionInfos);

            // The source endpoints are prepared before the target. A placeholder may be replaced
            // here by a real terminal.
            foreach (ConnectionFacilitatorEndpoint endpoint in selectedOption.SourceCableEndpoints)
            {
                PrepareTerminalAndReplaceExistingIfNeeded(endpoint);
            }

            if (wiringEnd is IWireChild)
            {
                // Should not replace the original wiring end in this case
                return wiringEnd;
            }
            // If preparing the target gives null, the original end is kept.
            return PrepareTerminalAndReplaceExistingIfNeeded(selectedOption.TargetEndpoint) ?? wiringEnd;
        }

        private MoveableTerminal PrepareTerminalAndReplaceExistingIfNeeded(ConnectionFacilitatorEndpoint endpoint)
        {
            var moveableTerminal = (MoveableTerminal)endpoint.Facilitator.Owner;
            return moveableTerminal.PrepareTerminalAndReplaceIfNeeded(endpoint);
        }

        private IEnumerable<MoveableTerminal> GetPotentialTargetTerminalsForWiringEnd(IWiringEnd wiringEnd)
        {
            if (wiringEnd is IWireChild wireChild)
            {
                return wireChild.Wire.ConnectedWireableTerminals.Cast<MoveableTerminal>();
            }

            if (wiringEnd is SystemHardware hardware)
            {
                return hardware.Terminals.OfType<MoveableTerminal>().Where(t => !t.Connected);
            }

            if (wiringEnd is MoveableTerminal terminal)
            {
                if (!IsHiddenTerminal(terminal))
                {
                    return terminal.ToEnumerable();
                }

                return GetAllHiddenTerminalsFromAssociatedPortSection(terminal);
            }

            return Enumerable.Empty<MoveableTerminal>();
        }

        private PotentialConnectionInfo SelectSingleConnection(IEnumerable<PotentialConnectionInfo> potentialConnections)
        {
            // We could have a chassis with multiple potential connections on different cable alias names
            // or we could have an embedded module with multiple potential connections on MIO and cDAQBACKPLANE.
            // 1. Grouping the connections by cable alias name, pick one option from each group, preferring
            // those with both source and target endpoints existing.
            // 2. If more than 1 option remains, let the user choose one of them in a dialog.

            var uniqueConnections = potentialConnections.ToLookup(x => x.CableAliasName)
                .Select(g => g.OrderBy(GetOrderingByEndpointExistence).First()).OrderBy(x => x.CableAliasName).ToList();

            var selectedOption = uniqueConnections.FirstOrDefault();
            // The dialog appears only when more than one alias remains. If it is cancelled, the
            // first option by alias name is kept.
            if (uniqueConnections.Count > 1)
            {
                var dialog = CreateCableTerminalSelectionDialog();
                dialog.Initialize(uniqueConnections);
                dialog.Owner = View.Window;
                var result = dialog.ShowDialog();

                if (result.GetValueOrDefault(false))
                {
                    selectedOption = dialog.Selection;
                }
            }

            return selectedOption;
        }

        private int GetOrderingByEndpointExistence(PotentialConnectionInfo connection)
        {
            if (connection.SourceCableEndpoints.All(x => x.ConnectorPortExists) &&
                (connection.TargetEndpoint?.ConnectorPortExists ?? true))
            {
                return 0;
            }

            return 1;
        }

        private bool IsHiddenTerminal(MoveableTerminal moveableTerminal)
        {
            var systemHardware = moveableTerminal.AssociatedSystemHardware;
            // A terminal counts as hidden only when it has associated hardware whose content is
            // not shown.
            return systemHardware != null && !systemHardware.IsContentVisible;
        }

        private IEnumerable<MoveableTerminal> GetAllHiddenTerminalsFromAssociatedPortSection(MoveableTerminal moveableTerminal)
        {
            var diagramStructure = moveableTerminal.AssociatedSystemHardware?.OwningDiagram?.Owner as SystemDiagramStructure;
            return diagramStructure?.MoveableTerminals
                .ToSafeEnumerable()
                .Where(IsHiddenTerminal) ?? Enumerable.Empty<MoveableTerminal>();
        }
        #endregion

        #region Cable Terminal Selection Dialog
        internal ICableTerminalSelectionDialog CableTerminalSelectionDialogToShow { get; set; }

        private ICableTerminalSelectionDialog CreateCableTerminalSelectionDialog()
        {
            // A dialog set here is used for one showing only and is then cleared, so later
            // selections make a new dialog.
            var dialog = CableTerminalSelectionDialogToShow ?? new CableTerminalSelectionDialog();
            CableTerminalSelectionDialogToShow = null;
            return dialog;
        }
        #endregion

        #region Override wiring behavior on wires
        /// <summary>
        /// Preview attempting to end wiring by wire point/segment
        /// </summary>
        /// <param name="handled"></param>
        /// <param name="nearestWire"></param>
        /// <returns>true if it is successful; false if not</returns>
        protected override bool PreviewEndWiring(bool handled, NearestWire nearestWire)
        {
            var wireChild = nearestWire.Model.Child;
            var wire = wireChild.Wire as CableWire;
            // This assumes at least one preview wire exists, because First() throws when the
            // sequence is empty.
            var currentWire = WiringContext.PreviewWires.First() as CableWire;
            var wiringEnd = wireChild as IWiringEnd;
            if (wiringEnd != null && currentWire != null &&
                wire.CurrentlyWireable && SystemDiagramWiringHelper.AreWiresCompatible(currentWire, wire))
            {
                handled = true;
                // Handing the nearest wire child over as the end joins the new cable onto the
                // existing compatible cable at the branch point.
                this.EndWiring(wiringEnd, this.GetBranchPoint(nearestWire, SnapToGrid));
            }

            return handled;
        }

        /// <summary>
        /// Attempts to start wiring by wire point/segment.
        /// </summary>
        /// <param name="position"></param>
        /// <param name="selectableVisual"></param>
        /// <param name="nearestWire"></param>
        /// <param name="handled"></param>
        /// <returns>true if it is successful; false if not</returns>
        protected override bool PreviewStartWiringOnWireSegment(
            UIPosition position, PlatformVisual selectableVisual, NearestWire nearestWire, bool handled)
        {
            if (!CanStartWiring())
            {
                return false;
            }
            var wire = nearestWire.Model.Child.Wire as CableWire;
            var wiringStart = nearestWire.Model.Child as IWiringStart;
            // A start on a wire segment or joint is allowed only while that cable is currently
            // wireable.
            if (wiringStart != null && wire.CurrentlyWireable)
            {
                handled = true;
                var branchPoint = this.GetBranchPoint(nearestWire, SnapToGrid);
                this.StartWiring(
                    selectableVisual, wiringStart, branchPoint, this.CreateDiagramPointInRootDiagram(position, SnapToGrid), false);
            }

            return handled;
        }

        /// <summary>
        /// Updates the wiring visuals while mouse is being moved
        /// </summary>
        /// <param name="currentPoint">The mouse position</param>
        /// <param name="selectedStructure">The structure under the mouse</param>
        /// <param name="jointMapping">The timeline</param>
        protected override WireJoint PreviewMouseMoveOnStructure(DiagramPoint currentPoint, Structure selectedStructure, IList<Mapping<WireJoint>> jointMapping)
        {
            var systemHardware = selectedStructure as SystemHardware;

            if (systemHardware != null)
            {
                if (systemHardware.InPartsView)
                {
                    return this.PreviewMouseMoveOnSystemHardwarePartsView(currentPoint, systemHardware, jointMapping);
                }
                else
                {
                    return this.PreviewMouseMoveOnSystemHardwareIconView(currentPoint, systemHardware, jointMapping);
                }
            }
            else
            {
                return this.WiringContext.PreviewEndOnDiagram(this.UserHint, currentPoint, jointMapping);
            }
        }

        private WireJoint PreviewMouseMoveOnSystemHardwarePartsView(DiagramPoint currentPoint, SystemHardware systemHardware, IList<Mapping<WireJoint>> jointMapping)
        {
            var compatibleTerminals = SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext).ToList();
            var firstCompatibleTerminal = compatibleTerminals.FirstOrDefault();
            if (firstCompatibleTerminal != null && compatibleTerminals.Count == 1)
            {
                var bounds = firstCompatibleTerminal.Node.Bounds;
                var isAtOrCloseToLeft = (currentPoint.Point.X - bounds.Left) < (bounds.Right - currentPoint.Point.X);
                var relativeHotspot = SystemDiagramWiringHelper.GetPartsViewTerminalHotspot(firstCompatibleTerminal, isAtOrCloseToLeft);
                // The single terminal's hotspot is moved to the side nearest the mouse before
                // previewing, so the wire meets the nearer edge.
                firstCompatibleTerminal.Hotspot = relativeHotspot;

                return this.WiringContext.PreviewEndOnTerminal(
                    this.UserHint, firstCompatibleTerminal, jointMapping);
            }

            return this.WiringContext.PreviewEndOnDiagram(this.UserHint, currentPoint, jointMapping);
        }

        private WireJoint PreviewMouseMoveOnSystemHardwareIconView(DiagramPoint currentPoint, SystemHardware systemHardware, IList<Mapping<WireJoint>> jointMapping)
        {
            // If there is one or more compatible terminals, add a bullet on top of the chassis instead of wiring directly onto the chassis.
            var compatibleTerminals = SystemDiagramWiringHelper.GetCompatibleTerminals(systemHardware, WiringContext).ToList();
            var firstCompatibleTerminal = compatibleTerminals.FirstOrDefault();
            if (firstCompatibleTerminal != null)
            {
                TerminalSide hotSpotSide;
                var terminalPosition = SystemDiagramWiringHelper.GetAvailableTerminalPosition(
                    systemHardware.Bounds,
                    systemHardware.Terminals,
                    currentPoint.Point,
                    out hotSpotSide);

                // When several terminals are compatible, a placeholder terminal is previewed
                // instead, because the actual terminal is only picked once wiring ends. A new
                // placeholder is created on every call.
                if (compatibleTerminals.Count > 1)
                {
                    var placeHolderTerminal = CreateIconViewCablingPlaceholderTerminal(systemHardware,
                        new SMPoint(terminalPosition.X - systemHardware.Bounds.Left, terminalPosition.Y - systemHardware.Bounds.Top));

                    return this.WiringContext.PreviewEndOnTerminal(
                    this.UserHint, placeHolderTerminal, jointMapping);
                }
                else
                {
                    // With one compatible terminal, that terminal is moved to the free position,
                    // given relative to the hardware's top-left.
                    firstCompatibleTerminal.Hotspot = terminalPosition - systemHardware.Bounds.TopLeft();

                    return this.WiringContext.PreviewEndOnTerminal(
                        this.UserHint, firstCompatibleTerminal, jointMapping);
                }
            }

            return this.WiringContext.PreviewEndOnDiagram(this.UserHint, currentPoint, jointMapping);
        }

        /// <summary>
        /// Updates the wiring visuals while mouse is being moved over a wire
        /// </summary>
        /// <param name="lastPreviewJoint"></param>
        /// <param name="nearestWire"></param>
        /// <param name="point"></param>
        /// <param name="diagramCanvas"></param>
        /// <param name="jointMapping"></param>
        /// <returns> The last preview WireJoint</returns>
        protected override WireJoint PreviewMouseMoveOnWire(WireJoint lastPreviewJoint, NearestWire nearestWire, DiagramPoint point, DiagramCanvas diagramCanvas, IList<Mapping<WireJoint>> jointMapping)
        {
            var currentSelectedWireCompatible = false;
            var wiringEndDangling = false;
            if (WiringContext.PreviewWires.Any())
            {
                var currentWire = WiringContext.PreviewWires.First() as CableWire;
                var existingWire = nearestWire.Model.Child.Wire as CableWire;
                currentSelectedWireCompatible = existingWire.CurrentlyWireable
                                                && SystemDiagramWiringHelper.AreWiresCompatible(currentWire, existingWire);
            }
            if (nearestWire.Model.Child is WireJoint)
            {
                wiringEndDangling = (nearestWire.Model.Child as WireJoint).Dangling;
            }
            if (currentSelectedWireCompatible)
            {
                lastPreviewJoint = base.PreviewMouseMoveOnWire(lastPreviewJoint, nearestWire, point, diagramCanvas, jointMapping);
                var preserveJoints = new HashSet<WireJoint>();
                foreach (var joint in this.WiringContext.JointsToPreserve)
                {
                    // Joints on the previewed wire are kept as they are. Other joints are kept
                    // through the wire they were mapped to, because the preview may have copied
                    // them.
                    if (joint.Wire != null && lastPreviewJoint != null && joint.Wire == lastPreviewJoint.Wire)
                    {
                        preserveJoints.Add(joint);
                    }
                    else if (jointMapping.Any(m => m.From == joint))
                    {
                        preserveJoints.Add(jointMapping.Where(m => m.From == joint).Select(m => m.To).First());
                    }
                }
                // One more dangling joint is kept so that simplifying does not remove the loose
                // end being joined. When the target was not dangling, the closest dangling joint
                // is kept only if more than one remains.
                if (wiringEndDangling && lastPreviewJoint.Wire.Joints.Any(j => j.Dangling && !preserveJoints.Contains(j)))
                {
                    preserveJoints.Add(lastPreviewJoint.Wire.Joints.First(j => j.Dangling && !preserveJoints.Contains(j)));
                }
                else if (lastPreviewJoint != null && lastPreviewJoint.Wire.Joints.Count(j => j.Dangling && !preserveJoints.Contains(j)) > 1)
                {
                    preserveJoints.Add((lastPreviewJoint.Wire as CableWire).GetClosestOrFarthestDanglingJoint(lastPreviewJoint, /* pickClosest */ true, preserveJoints));
                }
                preserveJoints.Add(lastPreviewJoint);

                // Simplifying removes overlaps and every dangling end that is not in the preserve
                // set, so leaving a joint out here deletes it.
                lastPreviewJoint.Wire.GetWiringBehavior().SimplifyWire(
                    lastPreviewJoint.Wire,
                    preserveJoints,
                    WireOverlapHandling.PruneOverlaps,
                    WireDanglingEndHandling.RemoveDanglingEnds);
            }
            else if (nearestWire.Model.Child is WireJoint || nearestWire.Model.Child is WireSegment)
            {
                // For SSP wire cable branch points are just joints on the wire, but for non-SSP wires the branch points are
                // wire segments and not joints. We have to make sure that we use the right preview code for both types.
                lastPreviewJoint = PreviewMouseMoveOnDiagram(diagramCanvas, point, jointMapping);
            }

            return lastPreviewJoint;
        }
        #endregion

        /// <summary>
        /// Finds the WireableTerminal under the mouse cursor.
        /// </summary>
        /// <param name="selectableElement">The visual element containing the IWireableTerminal</param>
        /// <param name="currentPoint">The mouse position</param>
        /// <returns>Returns the WireableTerminal in the visual element</returns>
        protected override WireableTerminal GetWireableTerminalForMouseMove(PlatformVisual selectableElement, DiagramPoint currentPoint)
        {
            var model = DesignerNodeHelpers.GetModelForVisual(selectableElement.AsFrameworkElement);
            var visualTerminal = model as WireableTerminal;
            var node = model as Node;

            if (node != null)
            {
                visualTerminal = node.GetTerminalWithHotspotContainingDiagramPoint(currentPoint);
            }

            // Hidden terminals and those the designer refuses to wire to are treated as no
            // terminal.
            if (visualTerminal == null ||
                !visualTerminal.Visible ||
                !CanWireTo(Designer, visualTerminal))
            {
                return null;
            }

            return visualTerminal;
        }

        /// <summary>
        /// Determines if PreviewMouseMoveOnNearestWire will be called on the WiringTool.
        /// </summary>
        /// <param name="currentWire">The current wire being routed</param>
        /// <param name="nearestWire">The nearest wire to the mouse</param>
        /// <param name="position">The mouse position</param>
        /// <returns></returns>
        protected override bool CanPreviewMouseMoveOnNearestWire(Wire currentWire, NearestWire nearestWire, UIPosition position)
        {
            var canPreview = base.CanPreviewMouseMoveOnNearestWire(currentWire, nearestWire, position);
            var isWireable = false;
            var currentCableWire = currentWire as CableWire;

            if (canPreview && nearestWire.Model.Child is WireJoint)
            {
                var joint = nearestWire.Model.Child as WireJoint;
                var existingWire = joint.Wire as CableWire;
                // Only root-diagram cables that are not already joined to the current wire through
                // invisible tunnels, and that are compatible with it, can be joined.
                if (existingWire != null && existingWire.OwningDiagram is RootDiagram && 
                    !existingWire.WiresConnectedByInvisibleTunnels.Contains(WiringContext.CurrentWire) &&
                    SystemDiagramWiringHelper.AreWiresCompatible(currentCableWire, existingWire))
                {
                    isWireable = existingWire.CurrentlyWireable;
                }
                else
                {
                    // An incompatible joint stops the nearest-wire preview altogether. An
                    // incompatible segment only leaves isWireable false, which has the same
                    // result.
                    canPreview = false;
                }
            }
            else if (canPreview && nearestWire.Model.Child is WireSegment)
            {
                var segment = nearestWire.Model.Child as WireSegment;
                var existingWire = segment.Wire as CableWire;
                if (existingWire != null && existingWire.OwningDiagram is RootDiagram &&
                    !existingWire.WiresConnectedByInvisibleTunnels.Contains(WiringContext.CurrentWire) &&
                    SystemDiagramWiringHelper.AreWiresCompatible(currentCableWire, existingWire))
                {
                    isWireable = existingWire.CurrentlyWireable;
                }
            }

            return canPreview && isWireable;
        }

        /// <summary>
        /// Finishes wiring
        /// </summary>
        /// <param name="position">The mouse position</param>
        protected override void EndWiringForMouse(UIPosition position)
        {
            if (WiringContext != null)
            {
                var rootDiagram = this.WiringContext.StartDiagramPoint.Diagram;
                
                var startTerminal = WiringContext.StartTerminal as MoveableTerminal;
                if (startTerminal != null)
                {
                    var endpoints = startTerminal.ConnectionFacilitator.CreateFacilitatorEndpoints().ToList();
                    if (endpoints.Any())
                    {
                        // Each source endpoint becomes its own option with no target, so the user
                        // picks the cable type before the wire ends on the diagram.
                        var potentialConnectionInfos = endpoints.Select(x =>
                            new PotentialConnectionInfo(new[] { x }, null)).ToList();

                        var selectedOption = SelectSingleConnection(potentialConnectionInfos);
                        // The placeholder is replaced in a separate transaction before the end, so
                        // the wire ends from a real terminal.
                        TransactionManager.Transact("Replace Placeholder terminal", TransactionPurpose.Model, () =>
                        {
                            var endpoint = selectedOption.SourceCableEndpoints.First();
                            startTerminal.PrepareTerminalAndReplaceIfNeeded(endpoint);
                        });
                    }
                }

                // The wire always ends on the root diagram, even when it was started on a nested
                // one.
                this.EndWiring(rootDiagram.FindRootDiagram(), CreateDiagramPointInRootDiagram(position, SnapToGrid));
            }
        }

        /// <summary>
        /// When the mouse cursor is over the structure container, it is still possible to end wire on the diagram 
        /// if the mouse is not over any wireable visual. Override base implementation here so that system hardware 
        /// could expose this behavior over the structure container where port section terminals are not wireable sometimes.
        /// </summary>
        /// <param name="position"></param>
        /// <returns>true if it is successful; false if not</returns>
        public override bool PreviewEndOnDiagram(UIPosition position)
        {
            var selectableVisual = GetNearestWireable(position);

            if (selectableVisual != PlatformVisual.NullVisual)
            {
                var viewModel = Designer.TryGetViewModelForView(selectableVisual);
                var systemHardwareViewModel = viewModel as SystemHardwareViewModel;
                if (systemHardwareViewModel != null)
                {
                    var currentPoint = new DiagramPoint(systemHardwareViewModel.Diagram, DesignerSurfaceProperties.GetAsModelPosition(position, (DependencyObject)Designer.EditPanel).Point);

                    if (viewModel is SystemHardwareIconViewModel)
                    {
                        return this.EndWiringOnSystemHardwareIconView(currentPoint, viewModel.Element as SystemHardware);
                    }
                    else if (viewModel is SystemHardwarePartsViewModel)
                    {
                        return this.EndWiringOnSystemHardwarePartsView(currentPoint, viewModel.Element as SystemHardware);
                    }
                }
            }

            // When no hardware is under the mouse, the wire is tacked rather than ended.
            return base.TackWire(position);
        }

        /// <summary>
        /// Previews the end of the current wire onto the given terminal
        /// while the user is over it.
        /// </summary>
        /// <param name="userHint">The user hint for wire routing.</param>
        /// <param name="terminal">The terminal to preview wiring end on.</param>
        /// <param name="currentPoint">The point to which we can tack within the termainl.</param>
        /// <param name="jointMappings">can be null</param>
        public override WireJoint PreviewEndOnTerminal(WireRouteHint userHint, WireableTerminal terminal, DiagramPoint currentPoint, IList<Mapping<WireJoint>> jointMappings)
        {
            var moveableTerminal = terminal as MoveableTerminal;
            if (moveableTerminal != null)
            {
                var systemHardware = moveableTerminal.Node as SystemHardware;
                if (systemHardware != null && !systemHardware.InPartsView)
                {
                    // Terminals on icon-view hardware go through the icon preview, so the point on
                    // the icon moves with the mouse rather than staying at a fixed hotspot.
                    return this.PreviewMouseMoveOnSystemHardwareIconView(currentPoint, systemHardware, jointMappings);
                }
            }
            
            return base.PreviewEndOnTerminal(userHint, terminal, currentPoint, jointMappings);
        }

        /// <summary>
        /// Overridden to preview a wire end on the diagram if wire end terminal is a bullet (half speed mode).
        /// </summary>
        /// <param name="diagramCanvas"></param>
        /// <param name="currentPoint"></param>
        /// <param name="jointMapping"></param>
        /// <returns>WireJoint object, to be used to end wiring.</returns>
        protected override WireJoint PreviewMouseMoveOnDiagram(DiagramCanvas diagramCanvas, DiagramPoint currentPoint, IList<Mapping<WireJoint>> jointMapping)
        {
            // Hit test for any other visuals besides the diagram itself
            var uiPoint = DesignerSurfaceProperties.TranslateToUIPosition(Designer.EditPanel, currentPoint.Point);
            var wireVisual = this.GetNearestWireable(uiPoint);
            if (wireVisual != PlatformVisual.NullVisual)
            {
                var viewModel = this.Designer.TryGetViewModelForView(wireVisual);

                // If the wire visual is a connection point (bullet) on an icon, end the wire on it.
                if (viewModel is SystemHardwareIconViewModel)
                {
                    return this.PreviewMouseMoveOnSystemHardwareIconView(
                        currentPoint, viewModel.Element as SystemHardware, jointMapping);
                }
                else if (viewModel is SystemHardwarePartsViewModel)
                {
                    return this.PreviewMouseMoveOnSystemHardwarePartsView(
                        currentPoint, viewModel.Element as SystemHardware, jointMapping);
                }
            }

            // After the default diagram preview, the wire is simplified while keeping the preview
            // joint and any preserved joints, mapped the same way as in the wire preview above.
            var joint = base.PreviewMouseMoveOnDiagram(diagramCanvas, currentPoint, jointMapping);
            if (joint != null && joint.Wire != null)
            {
                var preserveJoints = new HashSet<WireJoint>();
                preserveJoints.Add(joint);
                foreach (var preserveJoint in this.WiringContext.JointsToPreserve)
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

                joint.Wire.GetWiringBehavior().SimplifyWire(
                    joint.Wire,
                    preserveJoints,
                    WireOverlapHandling.PruneOverlaps,
                    WireDanglingEndHandling.RemoveDanglingEnds);
            }

            return joint;
        }
    }
}
