using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of the wiring tool: a press on a terminal (or on a wire, to branch) starts a wiring gesture
    /// (<see cref="WiringContext"/>) in one interactive transaction; pointer moves preview the end on the terminal, wire,
    /// structure or diagram under the pointer; a press on the empty diagram tacks a joint; a press on a terminal or wire
    /// ends the wire there; a double click ends it loose on the diagram; escape or a right press cancels it (the
    /// transaction rolls back). Parts override the steps (<see cref="CreateInitialWiringTransaction"/>, the previews, the
    /// ends) to wire their own elements.
    /// </summary>
    public class WiringToolViewModel : DesignerToolViewModel, IInteractiveTransactionOwner
    {
        /// <summary>How near (in diagram units) the pointer must be to a wire to find it.</summary>
        public const float HitTestDistance = 6;

        private readonly List<Mapping<WireJoint>> _jointMapping = new List<Mapping<WireJoint>>();
        private WiringTerminalAdorner _terminalAdorner;

        /// <summary>Gets the wiring tool of a designer (its active tool or one of the tools of its active aggregate tool).</summary>
        /// <param name="designer">The designer.</param>
        /// <returns>The wiring tool's view model, or null.</returns>
        public static WiringToolViewModel GetWiringTool(DesignerEditControlViewModel designer)
        {
            return designer?.FindTool<WiringToolViewModel>();
        }

        /// <summary>Gets the tool's visual.</summary>
        public WiringTool WiringTool => Tool as WiringTool;

        /// <summary>Gets the gesture in progress, or null.</summary>
        public WiringContext WiringContext { get; protected set; }

        /// <summary>Gets whether a wire is being drawn.</summary>
        public bool InWireOperation => WiringContext != null;

        /// <summary>Gets where the previewed wire would end.</summary>
        public IWiringEnd PreviewWiringEnd => WiringContext?.PreviewWiringEnd;

        /// <summary>Gets or sets the route hint handed to each wiring step.</summary>
        public WireRouteHint UserHint { get; set; } = WireRouteHint.AnyDirection;

        /// <summary>Gets the joint of the last preview.</summary>
        public WireJoint LastPreviewJoint { get; private set; }

        /// <summary>Gets or sets the result of the last committed preview transaction of a wiring tool that previews in
        /// transactions of its own (341's cabling tool keeps it to replace on the next preview); this tool previews through
        /// its wiring context and sets none.</summary>
        protected ICompletedTransaction LastPreview { get; set; }

        /// <summary>Gets or sets whether the points of the gesture snap to the diagram grid.</summary>
        public bool SnapToGrid { get; set; } = true;

        /// <summary>Gets the transaction manager of the designer's definition.</summary>
        public ITransactionManager TransactionManager => Designer?.TransactionManager;

        /// <summary>Gets the adorner manager of the designer.</summary>
        public AdornerManager AdornerManager => Designer?.AdornerManager;

        /// <inheritdoc />
        protected override IDesignerTool CreateTool()
        {
            return new WiringTool(this);
        }

        /// <summary>Gets whether a gesture may start now (none is in progress and the designer has a definition).</summary>
        /// <returns>Whether wiring can start.</returns>
        protected virtual bool CanStartWiring()
        {
            return !InWireOperation && TransactionManager != null;
        }

        /// <summary>Gets whether an element can be wired to.</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it is a wiring end.</returns>
        public virtual bool IsElementWireable(Element element)
        {
            return element is IWiringEnd;
        }

        /// <summary>Gets the root diagram of the designer.</summary>
        protected Diagram RootDiagram
        {
            get
            {
                var root = Designer?.RootModel;
                return (root as Diagram)?.FindRootDiagram() ?? root?.Components.OfType<Diagram>().FirstOrDefault();
            }
        }

        /// <summary>Gets a pointer position as a point of the root diagram (the designer shows its root at the origin).</summary>
        /// <param name="position">The position.</param>
        /// <param name="snapToGrid">Whether the point snaps to the diagram's grid.</param>
        /// <returns>The point.</returns>
        protected DiagramPoint CreateDiagramPointInRootDiagram(UIPosition position, bool snapToGrid)
        {
            var point = position.GetPosition(Designer.EditPanel);
            if (snapToGrid)
            {
                point = new SMPoint(point.X.CoerceToGrid(), point.Y.CoerceToGrid());
            }
            return new DiagramPoint(RootDiagram, point);
        }

        /// <summary>Gets the point a branch leaves a wire at.</summary>
        /// <param name="nearestWire">The wire.</param>
        /// <param name="snapToGrid">Whether the point snaps to the grid.</param>
        /// <returns>The point, in the wire's diagram.</returns>
        protected DiagramPoint GetBranchPoint(NearestWire nearestWire, bool snapToGrid)
        {
            var point = nearestWire.BranchPoint;
            return snapToGrid ? new DiagramPoint(point.Diagram, new SMPoint(point.Point.X.CoerceToGrid(), point.Point.Y.CoerceToGrid())) : point;
        }

        /// <summary>Finds the wire segment or joint nearest to a point, within <see cref="HitTestDistance"/>.</summary>
        /// <param name="point">The point.</param>
        /// <param name="diagram">The diagram whose wires are searched.</param>
        /// <returns>The nearest wire, or null.</returns>
        protected virtual NearestWire FindNearestWire(DiagramPoint point, Diagram diagram)
        {
            if (diagram == null)
            {
                return null;
            }
            var local = point.TransformTo(diagram);
            var nearest = diagram.Components.OfType<Wire>()
                .Where(wire => wire != WiringContext?.CurrentWire)
                .SelectMany(wire => wire.GetNearWireChildren(local, HitTestDistance, false))
                .OrderBy(child => child.Distance)
                .FirstOrDefault();
            if (nearest == null)
            {
                return null;
            }
            var wire = (nearest.Child as WireSegment)?.Wire ?? (nearest.Child as WireJoint)?.Wire;
            return new NearestWire { Model = nearest, Point = local, Presentation = Designer.TryGetVisualForModel(wire) };
        }

        /// <summary>The distance, in diagram units, within which <see cref="GetNearestWireable"/> finds an element.</summary>
        private const float NearestWireableDistance = 20;

        /// <summary>
        /// Gets the view of the element a wire may end on nearest to a position (341's system diagram ends wires on its
        /// hardware so): of the elements of the diagram under the position other than wires and terminals (terminals have
        /// their own adorners), the nearest whose bounds lie within 20 units, preferring one that holds the point.
        /// </summary>
        /// <param name="position">The pointer's position.</param>
        /// <returns>The element's view, or <see cref="PlatformVisual.NullVisual"/> when none is near.</returns>
        protected PlatformVisual GetNearestWireable(UIPosition position)
        {
            if (Designer == null || RootDiagram == null)
            {
                return PlatformVisual.NullVisual;
            }
            var hit = Designer.GetCurrentHitTest(position);
            var element = hit?.ClosestSelectable?.Element;
            var diagram = element as Diagram ?? element?.GetFirstAncestorOfType<Diagram>() ?? RootDiagram;
            var point = CreateDiagramPointInRootDiagram(position, false).TransformTo(diagram).Point;
            var nearest = diagram.Components
                .Where(component => !(component is Wire) && !(component is Terminal) && component is IViewElement && IsElementWireable(component))
                .Select(component => new { Element = component, Distance = DistanceToBounds(((IViewElement)component).Bounds, point) })
                .Where(candidate => candidate.Distance <= NearestWireableDistance)
                .OrderBy(candidate => candidate.Distance)
                .FirstOrDefault();
            return nearest == null ? PlatformVisual.NullVisual : Designer.TryGetVisualForModel(nearest.Element);
        }

        private static float DistanceToBounds(SMRect bounds, SMPoint point)
        {
            var dx = System.Math.Max(System.Math.Max(bounds.Left - point.X, 0), point.X - bounds.Right);
            var dy = System.Math.Max(System.Math.Max(bounds.Top - point.Y, 0), point.Y - bounds.Bottom);
            return (float)System.Math.Sqrt((dx * dx) + (dy * dy));
        }

        /// <summary>Gets whether a wire may start or end at a terminal: the terminal is shown (as the terminal adorners
        /// check it).</summary>
        /// <param name="designer">The designer.</param>
        /// <param name="terminal">The terminal.</param>
        /// <returns>Whether it can.</returns>
        protected virtual bool CanWireTo(DesignerEditControlViewModel designer, WireableTerminal terminal)
        {
            return terminal != null && terminal.Visible;
        }

        /// <summary>Handles a left press: starts, tacks or ends a wire.</summary>
        /// <param name="position">The pointer's position.</param>
        /// <returns>Whether the press was handled.</returns>
        public virtual bool ProcessPreviewLeftButtonDown(UIPosition position)
        {
            if (Designer == null || RootDiagram == null)
            {
                return false;
            }
            var hit = Designer.GetCurrentHitTest(position);
            var element = hit?.ClosestSelectable?.Element;
            var visual = element == null ? PlatformVisual.NullVisual : Designer.TryGetVisualForModel(element);
            var point = CreateDiagramPointInRootDiagram(position, SnapToGrid);
            var diagram = element as Diagram ?? element?.GetFirstAncestorOfType<Diagram>() ?? RootDiagram;
            var nearestWire = FindNearestWire(point, diagram);
            var terminal = GetWireableTerminalForMouseMove(visual, point);
            if (!InWireOperation)
            {
                if (terminal != null && CanStartWiring())
                {
                    StartWiring(visual, terminal, terminal.HotspotDiagramPoint, point, false);
                    return true;
                }
                return nearestWire != null && PreviewStartWiringOnWireSegment(position, visual, nearestWire, false);
            }
            if ((position.EventArgs as MouseButtonEventArgs)?.ClickCount > 1)
            {
                EndWiringForMouse(position);
                return true;
            }
            if (terminal != null && terminal != WiringContext.StartTerminal)
            {
                EndWiring(ChangeWiringTargetsIfNecessary(terminal, point), point);
                return true;
            }
            if (nearestWire != null && CanPreviewMouseMoveOnNearestWire(WiringContext.CurrentWire, nearestWire, position))
            {
                return PreviewEndWiring(false, nearestWire);
            }
            if (element is Structure)
            {
                return EndWiringOnStructure(position, element);
            }
            return PreviewEndOnDiagram(position);
        }

        /// <summary>Handles a pointer move: previews the end under the pointer, or shows the terminals of the element
        /// under the pointer when no wire is being drawn.</summary>
        /// <param name="position">The pointer's position.</param>
        /// <returns>Whether the move was handled.</returns>
        public virtual bool ProcessPreviewMouseMove(UIPosition position)
        {
            if (Designer == null || RootDiagram == null)
            {
                return false;
            }
            var hit = Designer.GetCurrentHitTest(position);
            var element = hit?.ClosestSelectable?.Element;
            var visual = element == null ? PlatformVisual.NullVisual : Designer.TryGetVisualForModel(element);
            UpdateTerminalAdorner(visual, element, position);
            if (!InWireOperation)
            {
                return false;
            }
            var point = CreateDiagramPointInRootDiagram(position, SnapToGrid);
            var diagram = element as Diagram ?? element?.GetFirstAncestorOfType<Diagram>() ?? RootDiagram;
            var nearestWire = FindNearestWire(point, diagram);
            var terminal = GetWireableTerminalForMouseMove(visual, point);
            var canvas = FindDiagramCanvas();
            _jointMapping.Clear();
            if (terminal != null && terminal != WiringContext.StartTerminal)
            {
                LastPreviewJoint = PreviewEndOnTerminal(UserHint, terminal, point, _jointMapping);
                WiringContext.PreviewWiringEnd = terminal;
            }
            else if (nearestWire != null && CanPreviewMouseMoveOnNearestWire(WiringContext.CurrentWire, nearestWire, position))
            {
                LastPreviewJoint = PreviewMouseMoveOnWire(LastPreviewJoint, nearestWire, point, canvas, _jointMapping);
                WiringContext.PreviewWiringEnd = nearestWire.Model.Child as IWiringEnd;
            }
            else if (element is Structure structure)
            {
                LastPreviewJoint = PreviewMouseMoveOnStructure(point, structure, _jointMapping);
                WiringContext.PreviewWiringEnd = null;
            }
            else
            {
                LastPreviewJoint = PreviewMouseMoveOnDiagram(canvas, point, _jointMapping);
                WiringContext.PreviewWiringEnd = null;
            }
            return true;
        }

        /// <summary>Starts wiring from a terminal, or ends the gesture in progress on it.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="child">The visual the terminal is shown in.</param>
        public void StartOrEndWiringFromTerminal(WireableTerminal terminal, PlatformVisual child)
        {
            StartOrEndWiringFromTerminal(terminal, child, false);
        }

        /// <summary>Starts wiring from a terminal, or ends the gesture in progress on it.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="child">The visual the terminal is shown in.</param>
        /// <param name="dropInWiringOperationContinues">Whether a start continues a wiring operation in progress.</param>
        public void StartOrEndWiringFromTerminal(WireableTerminal terminal, PlatformVisual child, bool dropInWiringOperationContinues)
        {
            if (InWireOperation && !dropInWiringOperationContinues)
            {
                EndWiring(ChangeWiringTargetsIfNecessary(terminal, terminal.HotspotDiagramPoint), terminal.HotspotDiagramPoint);
            }
            else if (CanStartWiring())
            {
                StartWiring(child, terminal, terminal.HotspotDiagramPoint, terminal.HotspotDiagramPoint, dropInWiringOperationContinues);
            }
        }

        /// <summary>Starts a gesture.</summary>
        /// <param name="presentationElement">The visual the gesture starts on.</param>
        /// <param name="start">The terminal, joint or segment the wire starts from.</param>
        /// <param name="point">The start point.</param>
        /// <param name="mousePoint">The pointer's point, where the first stub ends.</param>
        /// <param name="dropInWiringOperationContinues">Whether the gesture continues a wiring operation in progress
        /// (one started by a drop), so it may start while one is in progress.</param>
        public virtual void StartWiring(PlatformVisual presentationElement, IWiringStart start, DiagramPoint point, DiagramPoint mousePoint, bool dropInWiringOperationContinues)
        {
            if (InWireOperation && !dropInWiringOperationContinues)
            {
                return;
            }
            CreateInitialWiringTransaction(presentationElement, start, ref point, ref mousePoint);
            if (WiringContext == null)
            {
                // Nothing could start: the interactive transaction is dropped.
                TransactionManager?.EndInteractiveTransaction(this, true);
                return;
            }
            HideAdornersExceptTerminalAdorners(AdornerManager);
        }

        /// <summary>Opens the gesture's interactive transaction and, in one atomic action, starts the wire and makes its
        /// first stub.</summary>
        /// <param name="presentationElement">The visual the gesture starts on.</param>
        /// <param name="start">Where the wire starts.</param>
        /// <param name="point">The start point.</param>
        /// <param name="mousePoint">The pointer's point.</param>
        protected virtual void CreateInitialWiringTransaction(PlatformVisual presentationElement, IWiringStart start, ref DiagramPoint point, ref DiagramPoint mousePoint)
        {
            Designer.BeginInteractiveTransaction("Wiring", this, InteractiveOperationKind.Create);
            var transactionManager = TransactionManager;
            using (transactionManager.BeginAtomicAction())
            {
                CreateStartWiringTransaction(start, point, transactionManager);
                CreateInitialStubTransaction(mousePoint, transactionManager);
            }
            var startEnd = WiringContext?.StartTerminal == null ? null : WiringContext.CurrentWire?.WireTerminals.FirstOrDefault(end => end.ConnectedWireableTerminal == WiringContext.StartTerminal);
            if (startEnd != null)
            {
                transactionManager.ActiveCompositeTransaction?.AddTag(new StartWiringTerminalTransactionTag(startEnd));
            }
        }

        /// <summary>Starts the wiring context at a terminal, joint or segment.</summary>
        /// <param name="start">Where the wire starts.</param>
        /// <param name="point">The start point.</param>
        /// <param name="manager">The transaction manager.</param>
        protected virtual void CreateStartWiringTransaction(IWiringStart start, DiagramPoint point, ITransactionManager manager)
        {
            manager.Transact("Start Wiring", TransactionPurpose.User, () =>
            {
                switch (start)
                {
                    case WireableTerminal terminal:
                        WiringContext = terminal.StartWiring(WiringScope.InterDiagram, WireDanglingEndHandling.RemoveDanglingEnds, point);
                        break;
                    case WireJoint joint:
                        WiringContext = joint.StartWiring(WiringScope.InterDiagram, WireDanglingEndHandling.RemoveDanglingEnds, point);
                        break;
                    case WireSegment segment:
                        var context = segment.CreateWiringContext(segment.Wire?.OwningDiagram?.GetFirstAncestorOfType<DiagramDefinition>()?.WiringBehavior, WiringScope.InterDiagram, WireDanglingEndHandling.RemoveDanglingEnds);
                        context?.StartFromSegment(segment, point);
                        WiringContext = context;
                        break;
                }
            });
        }

        /// <summary>Makes the first preview, from the start to the pointer.</summary>
        /// <param name="mousePoint">The pointer's point.</param>
        /// <param name="manager">The transaction manager.</param>
        protected virtual void CreateInitialStubTransaction(DiagramPoint mousePoint, ITransactionManager manager)
        {
            LastPreviewJoint = WiringContext?.PreviewEndOnDiagram(UserHint, mousePoint);
        }

        /// <summary>Hides the adorners of the designer but the wiring terminal adorners while a wire is drawn.</summary>
        /// <param name="adornerManager">The designer's adorner manager.</param>
        protected virtual void HideAdornersExceptTerminalAdorners(AdornerManager adornerManager)
        {
            var layer = adornerManager?.AdornerLayer;
            if (layer == null)
            {
                return;
            }
            for (var i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(layer); ++i)
            {
                if (System.Windows.Media.VisualTreeHelper.GetChild(layer, i) is Adorner adorner && !(adorner is WiringTerminalAdorner))
                {
                    adorner.Visibility = Visibility.Hidden;
                }
            }
        }

        private void ShowHiddenAdorners()
        {
            var layer = AdornerManager?.AdornerLayer;
            if (layer == null)
            {
                return;
            }
            for (var i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(layer); ++i)
            {
                if (System.Windows.Media.VisualTreeHelper.GetChild(layer, i) is Adorner adorner && adorner.Visibility == Visibility.Hidden)
                {
                    adorner.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>Ends the gesture on a terminal, joint, segment or wire, and completes its transaction.</summary>
        /// <param name="wiringEnd">Where the wire ends.</param>
        /// <param name="position">The end point.</param>
        public virtual void EndWiring(IWiringEnd wiringEnd, DiagramPoint position)
        {
            if (WiringContext == null)
            {
                return;
            }
            var context = WiringContext;
            TransactionManager.Transact("End Wiring", TransactionPurpose.User, () =>
            {
                TransactionManager.ActiveCompositeTransaction?.AddTag(new EndWiringTransactionTag { End = wiringEnd });
                if (wiringEnd != null)
                {
                    wiringEnd.EndWiring(context, UserHint, position);
                }
                else
                {
                    context.EndOnDiagram(UserHint, position);
                }
            });
            CompleteTransaction(false);
        }

        /// <summary>Ends the gesture on a structure under the pointer: the wire ends loose at the pointer, inside it.</summary>
        /// <param name="position">The pointer's position.</param>
        /// <param name="selectableModel">The structure.</param>
        /// <returns>Whether the press was handled.</returns>
        protected virtual bool EndWiringOnStructure(UIPosition position, Element selectableModel)
        {
            return TackWire(position);
        }

        /// <summary>Lets a part end the wire on another end than the one under the pointer; the end itself by default.</summary>
        /// <param name="wiringEnd">The end under the pointer.</param>
        /// <param name="currentPoint">The pointer's point.</param>
        /// <returns>The end to wire to.</returns>
        protected virtual IWiringEnd ChangeWiringTargetsIfNecessary(IWiringEnd wiringEnd, DiagramPoint currentPoint)
        {
            return wiringEnd;
        }

        /// <summary>Ends the gesture on the wire near the pointer, at its branch point.</summary>
        /// <param name="handled">Whether the press is handled already.</param>
        /// <param name="nearestWire">The wire.</param>
        /// <returns>Whether the press is handled.</returns>
        protected virtual bool PreviewEndWiring(bool handled, NearestWire nearestWire)
        {
            if (nearestWire.Model.Child is IWiringEnd wiringEnd)
            {
                EndWiring(wiringEnd, GetBranchPoint(nearestWire, SnapToGrid));
                handled = true;
            }
            return handled;
        }

        /// <summary>Starts a branch from the wire near the pointer.</summary>
        /// <param name="position">The pointer's position.</param>
        /// <param name="selectableVisual">The visual under the pointer.</param>
        /// <param name="nearestWire">The wire.</param>
        /// <param name="handled">Whether the press is handled already.</param>
        /// <returns>Whether the press is handled.</returns>
        protected virtual bool PreviewStartWiringOnWireSegment(UIPosition position, PlatformVisual selectableVisual, NearestWire nearestWire, bool handled)
        {
            if (!CanStartWiring())
            {
                return handled;
            }
            if (nearestWire.Model.Child is IWiringStart start)
            {
                StartWiring(selectableVisual, start, GetBranchPoint(nearestWire, SnapToGrid), CreateDiagramPointInRootDiagram(position, SnapToGrid), false);
                handled = true;
            }
            return handled;
        }

        /// <summary>Previews the end on a structure under the pointer: loose, at the pointer.</summary>
        /// <param name="currentPoint">The pointer's point.</param>
        /// <param name="selectedStructure">The structure.</param>
        /// <param name="jointMapping">Joints the preview merged.</param>
        /// <returns>The preview joint.</returns>
        protected virtual WireJoint PreviewMouseMoveOnStructure(DiagramPoint currentPoint, Structure selectedStructure, IList<Mapping<WireJoint>> jointMapping)
        {
            return WiringContext.PreviewEndOnDiagram(UserHint, currentPoint, jointMapping);
        }

        /// <summary>Previews the end on the wire near the pointer.</summary>
        /// <param name="lastPreviewJoint">The joint of the last preview.</param>
        /// <param name="nearestWire">The wire.</param>
        /// <param name="point">The pointer's point.</param>
        /// <param name="diagramCanvas">The canvas showing the diagram.</param>
        /// <param name="jointMapping">Joints the preview merged.</param>
        /// <returns>The preview joint.</returns>
        protected virtual WireJoint PreviewMouseMoveOnWire(WireJoint lastPreviewJoint, NearestWire nearestWire, DiagramPoint point, DiagramCanvas diagramCanvas, IList<Mapping<WireJoint>> jointMapping)
        {
            var wiringEnd = nearestWire.Model.Child as IWiringEnd;
            return wiringEnd?.PreviewEndWiring(WiringContext, UserHint, GetBranchPoint(nearestWire, SnapToGrid)) ?? lastPreviewJoint;
        }

        /// <summary>Gets the terminal the pointer is over: the terminal under it, or the nearest terminal of the element
        /// under it.</summary>
        /// <param name="selectableElement">The visual under the pointer.</param>
        /// <param name="currentPoint">The pointer's point.</param>
        /// <returns>The terminal, or null.</returns>
        protected virtual WireableTerminal GetWireableTerminalForMouseMove(PlatformVisual selectableElement, DiagramPoint currentPoint)
        {
            var element = selectableElement.IsEmpty ? null : (selectableElement.DataContext as IElementViewModel)?.Element;
            if (element is WireableTerminal terminal)
            {
                return terminal;
            }
            var terminals = (element as Connectable)?.Terminals.OfType<WireableTerminal>().Where(t => t.Visible && IsElementWireable(t)).ToList();
            return terminals == null || terminals.Count == 0 ? null : WiringHelpers.GetClosestWireableTerminal(terminals, currentPoint);
        }

        /// <summary>Gets whether the end may be previewed on the wire near the pointer: not on the wire being drawn.</summary>
        /// <param name="currentWire">The wire being drawn.</param>
        /// <param name="nearestWire">The wire near the pointer.</param>
        /// <param name="position">The pointer's position.</param>
        /// <returns>Whether it may.</returns>
        protected virtual bool CanPreviewMouseMoveOnNearestWire(Wire currentWire, NearestWire nearestWire, UIPosition position)
        {
            return nearestWire?.Model != null && nearestWire.Wire != currentWire;
        }

        /// <summary>Ends the gesture loose at the pointer (a double click).</summary>
        /// <param name="position">The pointer's position.</param>
        protected virtual void EndWiringForMouse(UIPosition position)
        {
            if (WiringContext != null)
            {
                EndWiring(null, CreateDiagramPointInRootDiagram(position, SnapToGrid));
            }
        }

        /// <summary>Handles a press on the empty diagram while drawing: tacks a joint.</summary>
        /// <param name="position">The pointer's position.</param>
        /// <returns>Whether the press was handled.</returns>
        public virtual bool PreviewEndOnDiagram(UIPosition position)
        {
            return TackWire(position);
        }

        /// <summary>Tacks a joint of the wire being drawn at the pointer.</summary>
        /// <param name="position">The pointer's position.</param>
        /// <returns>Whether a joint was tacked.</returns>
        protected virtual bool TackWire(UIPosition position)
        {
            if (WiringContext == null)
            {
                return false;
            }
            var point = CreateDiagramPointInRootDiagram(position, SnapToGrid);
            WireJoint joint = null;
            TransactionManager.Transact("Tack Wire", TransactionPurpose.User, () => joint = WiringContext.TackCurrentWire(UserHint, point, WiringContext.WiringTackBehavior));
            return joint != null;
        }

        /// <summary>Previews the end on a terminal.</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="currentPoint">The pointer's point.</param>
        /// <param name="jointMappings">Joints the preview merged.</param>
        /// <returns>The preview joint.</returns>
        public virtual WireJoint PreviewEndOnTerminal(WireRouteHint userHint, WireableTerminal terminal, DiagramPoint currentPoint, IList<Mapping<WireJoint>> jointMappings)
        {
            return WiringContext.PreviewEndOnTerminal(userHint, terminal, jointMappings);
        }

        /// <summary>Previews the wire's end on a terminal the pointer is over (a terminal adorner tells it), when a wire
        /// is being drawn from another terminal.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="position">The pointer's position.</param>
        public void PreviewEndWiringOnTerminal(WireableTerminal terminal, UIPosition position)
        {
            if (!InWireOperation || terminal == null || terminal == WiringContext.StartTerminal || RootDiagram == null)
            {
                return;
            }
            _jointMapping.Clear();
            LastPreviewJoint = PreviewEndOnTerminal(UserHint, terminal, CreateDiagramPointInRootDiagram(position, SnapToGrid), _jointMapping);
            WiringContext.PreviewWiringEnd = terminal;
        }

        /// <summary>Previews the end loose on the diagram, at the pointer.</summary>
        /// <param name="diagramCanvas">The canvas showing the diagram.</param>
        /// <param name="currentPoint">The pointer's point.</param>
        /// <param name="jointMapping">Joints the preview merged.</param>
        /// <returns>The preview joint.</returns>
        protected virtual WireJoint PreviewMouseMoveOnDiagram(DiagramCanvas diagramCanvas, DiagramPoint currentPoint, IList<Mapping<WireJoint>> jointMapping)
        {
            return WiringContext.PreviewEndOnDiagram(UserHint, currentPoint, jointMapping);
        }

        /// <summary>Cancels the gesture: its transaction rolls back.</summary>
        public void CancelWiring()
        {
            if (InWireOperation)
            {
                CompleteTransaction(true);
            }
        }

        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
            WiringContext = null;
            LastPreviewJoint = null;
            _jointMapping.Clear();
            ShowHiddenAdorners();
            TransactionManager?.EndInteractiveTransaction(this, cancel);
        }

        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            return TransactionTransferPolicy.ImmediatelyTransfer;
        }

        /// <inheritdoc />
        public override void Deactivate(DesignerEditControlViewModel designer, bool designerDeactivate, IDesignerToolViewModel replacementTool)
        {
            CancelWiring();
            RemoveTerminalAdorner();
            base.Deactivate(designer, designerDeactivate, replacementTool);
        }

        private DiagramCanvas FindDiagramCanvas()
        {
            var panel = Designer?.EditPanel ?? PlatformVisual.NullVisual;
            return panel.IsEmpty ? null : VisualTreeWalker.FindVisualChild<DiagramCanvas>(panel.Visual);
        }

        private void UpdateTerminalAdorner(PlatformVisual visual, Element element, UIPosition position)
        {
            var adorned = _terminalAdorner?.AdornedElement;
            if (adorned != null && adorned == visual.Visual)
            {
                _terminalAdorner.UpdateLastMousePosition(position);
                return;
            }
            RemoveTerminalAdorner();
            if (element is Connectable && !(element is Wire) && visual.Visual is UIElement && AdornerManager?.AdornerLayer != null && WiringTool != null)
            {
                // A view model that makes its own terminal adorner is asked for it (it may show none).
                var provider = Designer?.FindOrCreateViewModelForModel(null, element) as ICustomizeTerminalAdornerProvider;
                _terminalAdorner = provider != null
                    ? provider.GetWiringTerminalAdorner(visual, WiringTool, position)
                    : new WiringTerminalAdorner(visual, WiringTool, position);
                if (_terminalAdorner != null)
                {
                    AdornerManager.AddActiveAdorner(WiringTool, _terminalAdorner);
                }
            }
        }

        private void RemoveTerminalAdorner()
        {
            if (_terminalAdorner != null)
            {
                AdornerManager?.RemoveAdorner(WiringTool, _terminalAdorner);
                _terminalAdorner = null;
            }
        }
    }
}
