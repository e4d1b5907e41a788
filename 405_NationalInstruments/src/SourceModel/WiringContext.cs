using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

// Written new (declared in no part of this generation; 094 holds an older, larger engine): one interactive wiring
// gesture, from the terminal or joint it starts at to the end it is dropped on (341's cable terminals, wires and joints
// make their own contexts and end on it; its wiring tool tacks the route and previews the ends).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A wire being drawn: where it started, the wire it makes, the joints it tacked, and the ends it is dropped on.
    /// </summary>
    public class WiringContext
    {
        private readonly List<Wire> _wires = new List<Wire>();

        /// <summary>Initializes a new instance of the <see cref="WiringContext"/> class.</summary>
        /// <param name="wiringBehavior">The wiring behavior of the diagram wired in.</param>
        /// <param name="scope">Where the wire's ends may lie.</param>
        /// <param name="danglingEndHandling">What happens to the wire's loose ends when it is ended.</param>
        public WiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            Behavior = wiringBehavior;
            Scope = scope;
            DanglingEndHandling = danglingEndHandling;
        }

        /// <summary>Gets the wiring behavior of the diagram wired in.</summary>
        public IWiringBehavior Behavior { get; }

        /// <summary>Gets where the wire's ends may lie.</summary>
        public WiringScope Scope { get; }

        /// <summary>Gets what happens to the wire's loose ends when it is ended.</summary>
        public WireDanglingEndHandling DanglingEndHandling { get; }

        /// <summary>Gets the terminal the wiring started at, or null (it started at a joint).</summary>
        public WireableTerminal StartTerminal { get; private set; }

        /// <summary>Gets the joint the wiring started at, or null (it started at a terminal).</summary>
        public WireJoint StartJoint { get; private set; }

        /// <summary>Gets where the wiring started.</summary>
        public DiagramPoint StartDiagramPoint { get; private set; }

        /// <summary>Gets the wire being drawn (null until it has a joint).</summary>
        public Wire CurrentWire { get; private set; }

        /// <summary>Gets the wires the gesture made or changed.</summary>
        public IEnumerable<Wire> Wires => _wires;

        /// <summary>Gets the wires drawn as a preview of the gesture's end (the tool fills and clears them).</summary>
        public IList<Wire> PreviewWires { get; } = new List<Wire>();

        /// <summary>Gets or sets the end the tool previews the wire ending on.</summary>
        public IWiringEnd PreviewWiringEnd { get; set; }

        /// <summary>Gets the joints that the wire's simplification keeps.</summary>
        public ICollection<WireJoint> JointsToPreserve { get; } = new HashSet<WireJoint>();

        /// <summary>Gets or sets whether the tacked points are put on the grid: yes by default.</summary>
        public bool AlignPointsToGrid { get; set; } = true;

        /// <summary>Gets or sets how a click tacks the route.</summary>
        public WiringTackBehavior WiringTackBehavior { get; set; } = WiringTackBehavior.AutoJoint;

        /// <summary>Gets the joints the gesture has fixed so far, the last tacked (from which the route goes on) on top.</summary>
        protected Stack<WireJoint> CommittedJoints { get; } = new Stack<WireJoint>();

        private WireJoint LastJoint => CommittedJoints.Count == 0 ? null : CommittedJoints.Peek();

        private void Commit(WireJoint joint)
        {
            if (joint != null)
            {
                CommittedJoints.Push(joint);
            }
        }

        /// <summary>Starts the gesture at a terminal.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="p">Where.</param>
        public virtual void StartAtTerminal(WireableTerminal terminal, DiagramPoint p)
        {
            StartTerminal = terminal;
            StartDiagramPoint = p;
        }

        /// <summary>Starts the gesture at a wire's joint.</summary>
        /// <param name="joint">The joint.</param>
        /// <returns>The joint the gesture starts at.</returns>
        public virtual WireJoint StartFromJoint(WireJoint joint)
        {
            StartJoint = joint;
            StartDiagramPoint = joint == null ? default(DiagramPoint) : new DiagramPoint(joint.Wire?.OwningDiagram, joint.Location);
            CurrentWire = joint?.Wire;
            Commit(joint);
            AddWire(CurrentWire);
            return joint;
        }

        /// <summary>Starts the gesture on a wire's segment: a joint is put into the segment at the point.</summary>
        /// <param name="segment">The segment.</param>
        /// <param name="point">Where.</param>
        /// <returns>The joint the gesture starts at.</returns>
        public virtual WireJoint StartFromSegment(WireSegment segment, DiagramPoint point)
        {
            return StartFromJoint(segment?.SplitAt(segment.PointOnSegment(point.Point)));
        }

        /// <summary>Fixes the route so far at a point: a joint is put there (on the grid when asked) and joined to the last
        /// one; starting from a terminal, the wire is made first, its source end at the terminal.</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="p">The point.</param>
        /// <param name="tackBehavior">How the route is tacked.</param>
        /// <returns>The joint put at the point.</returns>
        public virtual WireJoint TackCurrentWire(WireRouteHint userHint, DiagramPoint p, WiringTackBehavior tackBehavior)
        {
            EnsureCurrentWire();
            if (CurrentWire == null)
            {
                return null;
            }
            var point = Align(p.TransformTo(CurrentWire.OwningDiagram ?? p.Diagram).Point);
            Commit(LastJoint == null ? CurrentWire.MakeJoint(point) : CurrentWire.MakeJoint(point, LastJoint));
            return LastJoint;
        }

        /// <summary>Removes the current wire's dead joints: those that end at no terminal and join no other joint, except
        /// the last tacked joint, from which the route goes on, and the joints to preserve.</summary>
        public void PruneDeadJoints()
        {
            if (CurrentWire == null)
            {
                return;
            }
            foreach (var joint in CurrentWire.Joints.Where(j => !j.Terminating && !j.AdjacentJoints.Any() && j != LastJoint && !JointsToPreserve.Contains(j)).ToList())
            {
                CurrentWire.RemoveComponent(joint);
            }
        }

        /// <summary>Ends the wire on a terminal: a gesture from a terminal wires the two through the behavior (source to
        /// sink); one from a joint runs a branch from the last tacked joint to a new end at the terminal.</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="terminal">The terminal.</param>
        /// <returns>What the end did.</returns>
        public virtual WiringResult EndOnTerminal(WireRouteHint userHint, WireableTerminal terminal)
        {
            if (terminal == null || terminal == StartTerminal)
            {
                return WiringResult.Empty;
            }
            if (StartTerminal != null && Behavior != null && CurrentWire == null)
            {
                var source = StartTerminal.Direction == Direction.Input && terminal.Direction != Direction.Input ? terminal : StartTerminal;
                var sink = source == StartTerminal ? terminal : StartTerminal;
                var diagram = source.Diagram ?? StartDiagramPoint.Diagram;
                var action = source.ConnectedWire == null ? SingleWireResultAction.Create : SingleWireResultAction.Modify;
                var wire = Behavior.WireBetween(diagram, source, sink);
                AddWire(wire);
                CurrentWire = wire;
                return new WiringResult(new[] { new SingleWireResult(wire, wire.Joints.Where(j => j.Terminal?.ConnectedWireableTerminal == sink).ToList(), action) }, null);
            }
            EnsureCurrentWire();
            if (CurrentWire == null)
            {
                return WiringResult.Empty;
            }
            var end = CurrentWire.AddNewWireTerminal();
            end.ConnectedWireableTerminal = terminal;
            var joint = LastJoint == null ? CurrentWire.MakeJoint(terminal.ActualHotspot) : CurrentWire.MakeJoint(terminal.ActualHotspot, LastJoint);
            end.Joint = joint;
            Commit(joint);
            Behavior?.SimplifyWire(CurrentWire, null, WireOverlapHandling.PruneOverlaps, DanglingEndHandling);
            return new WiringResult(new[] { new SingleWireResult(CurrentWire, new List<WireJoint> { joint }) }, null);
        }

        /// <summary>Ends the wire on a joint of a wire: a gesture from a terminal joins the terminal to the joint's wire by
        /// a branch from the joint; one along the joint's own wire joins the last tacked joint to it. A gesture from a joint
        /// of another wire joins nothing (wires are not merged).</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="joint">The joint.</param>
        /// <returns>What the end did.</returns>
        public virtual WiringResult EndOnJoint(WireRouteHint userHint, WireJoint joint)
        {
            var wire = joint?.Wire;
            if (wire == null)
            {
                return WiringResult.Empty;
            }
            if (StartTerminal != null && CurrentWire == null)
            {
                var end = wire.AddNewWireTerminal();
                end.ConnectedWireableTerminal = StartTerminal;
                var startJoint = wire.MakeJoint(StartTerminal.ActualHotspot, joint);
                end.Joint = startJoint;
                CurrentWire = wire;
                AddWire(wire);
                Behavior?.SimplifyWire(wire, null, WireOverlapHandling.PruneOverlaps, DanglingEndHandling);
                return new WiringResult(new[] { new SingleWireResult(wire, new List<WireJoint> { joint }) }, null);
            }
            if (CurrentWire == wire && LastJoint != null && LastJoint != joint)
            {
                joint.Connect(LastJoint);
                Commit(joint);
                return new WiringResult(new[] { new SingleWireResult(wire, new List<WireJoint> { joint }) }, null);
            }
            return WiringResult.Empty;
        }

        /// <summary>Ends the wire at a point of a diagram: the wire keeps a loose end there.</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="p">The point.</param>
        /// <returns>What the end did.</returns>
        public virtual WiringResult EndOnDiagram(WireRouteHint userHint, DiagramPoint p)
        {
            var joint = TackCurrentWire(userHint, p, WiringTackBehavior);
            return joint == null ? WiringResult.Empty : new WiringResult(new[] { new SingleWireResult(CurrentWire, new List<WireJoint> { joint }) }, null);
        }

        /// <summary>Gets the joint the wire would end at on a terminal, without changing the model: a joint at the
        /// terminal's hotspot.</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="jointMappings">Filled with the joints the end would replace (none here).</param>
        /// <returns>The joint, or null when the wire can't end on the terminal.</returns>
        public virtual WireJoint PreviewEndOnTerminal(WireRouteHint userHint, WireableTerminal terminal, IList<Mapping<WireJoint>> jointMappings)
        {
            if (terminal == null || terminal == StartTerminal)
            {
                return null;
            }
            return MakePreviewJoint(terminal.ActualHotspot);
        }

        /// <summary>Gets the joint the wire would end at on a diagram, without changing the model.</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="p">The point.</param>
        /// <returns>The joint.</returns>
        public virtual WireJoint PreviewEndOnDiagram(WireRouteHint userHint, DiagramPoint p)
        {
            return MakePreviewJoint(Align(p.Point));
        }

        /// <summary>Gets the joint the wire would end at on a diagram, without changing the model (the wiring tool's
        /// form, which also asks for the joints the end would replace: none here).</summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="p">The point.</param>
        /// <param name="jointMappings">Filled with the joints the end would replace.</param>
        /// <returns>The joint.</returns>
        public virtual WireJoint PreviewEndOnDiagram(WireRouteHint userHint, DiagramPoint p, IList<Mapping<WireJoint>> jointMappings)
        {
            return PreviewEndOnDiagram(userHint, p);
        }

        /// <summary>Gets a copy of the committed joints for a preview to route on, so that the committed ones stay as they are.</summary>
        /// <returns>The copy, the last tacked joint on top.</returns>
        protected Stack<WireJoint> CreatePreviewFullJointStack()
        {
            return new Stack<WireJoint>(CommittedJoints.Reverse());
        }

        /// <summary>Gets the tunnels a preview starts from: none, since this context's routes stay in one diagram and cross
        /// no structure's border (a context that wires across diagrams pushes the tunnels it makes).</summary>
        /// <returns>An empty stack.</returns>
        protected Stack<BorderNode> CreatePreviewTunnelStack()
        {
            return new Stack<BorderNode>();
        }

        /// <summary>
        /// Routes from the top joint of <paramref name="joints"/> to a terminal through the behavior, pushing the joints
        /// laid; unless previewing, the wire gets an end at the last one, connected to the terminal.
        /// </summary>
        /// <param name="userHint">The route hint.</param>
        /// <param name="terminal">The terminal.</param>
        /// <param name="joints">The joints routed from (the top one) and onto which the route's joints are pushed.</param>
        /// <param name="tunnels">The tunnels the route crosses (this context's routes cross none).</param>
        /// <param name="jointMappings">Filled with the joints the end replaces (the route replaces none).</param>
        /// <param name="isPreview">Whether the end is only previewed (the terminal isn't connected).</param>
        /// <returns>The joint at the terminal, or null when there is no joint to route from.</returns>
        protected WireJoint EndOnTerminalCore(WireRouteHint userHint, WireableTerminal terminal, Stack<WireJoint> joints, Stack<BorderNode> tunnels, IList<Mapping<WireJoint>> jointMappings, bool isPreview)
        {
            if (terminal == null || joints.Count == 0 || joints.Peek().Wire == null || Behavior == null)
            {
                return null;
            }
            var start = joints.Peek();
            foreach (var routed in Behavior.RouteWireToPoint(start, userHint, terminal.HotspotDiagramPoint, StartJoint != null, false, isPreview))
            {
                if (routed != start)
                {
                    joints.Push(routed);
                }
            }
            var endJoint = joints.Peek();
            if (!isPreview && endJoint.Terminal == null)
            {
                var end = endJoint.Wire.AddNewWireTerminal();
                end.ConnectedWireableTerminal = terminal;
                end.Joint = endJoint;
            }
            return endJoint;
        }

        /// <summary>Applies the behavior's settings to the tunnels of a route.</summary>
        /// <param name="tunnels">The tunnels.</param>
        protected void ConfigureTunnels(IEnumerable<BorderNode> tunnels)
        {
            Behavior?.ConfigureTunnels(tunnels);
        }

        /// <summary>Applies the behavior's settings to the wires the joints of a route are on.</summary>
        /// <param name="joints">The joints.</param>
        protected void ConfigureWires(IEnumerable<WireJoint> joints)
        {
            Behavior?.ConfigureWires(joints.Where(joint => joint.Wire != null).Select(joint => joint.Wire).Distinct());
        }

        private static WireJoint MakePreviewJoint(SMPoint point)
        {
            var joint = WireJoint.Create(ElementCreateInfo.ForNew);
            joint.Location = point;
            return joint;
        }

        private SMPoint Align(SMPoint point)
        {
            return AlignPointsToGrid ? new SMPoint(point.X.CoerceToGrid(), point.Y.CoerceToGrid()) : point;
        }

        private void EnsureCurrentWire()
        {
            if (CurrentWire != null || StartTerminal == null)
            {
                return;
            }
            var diagram = StartTerminal.Diagram ?? StartDiagramPoint.Diagram;
            if (diagram == null)
            {
                return;
            }
            var wire = (Behavior as ManhattanWiringBehavior)?.CreateWire() ?? ManhattanWire.Create(ElementCreateInfo.ForNew);
            diagram.AddWire(wire);
            var sourceEnd = wire.AddNewWireTerminal();
            sourceEnd.ConnectedWireableTerminal = StartTerminal;
            Commit(wire.MakeJoint(StartTerminal.ActualHotspot));
            sourceEnd.Joint = LastJoint;
            CurrentWire = wire;
            AddWire(wire);
        }

        private void AddWire(Wire wire)
        {
            if (wire != null && !_wires.Contains(wire))
            {
                _wires.Add(wire);
            }
        }
    }
}
