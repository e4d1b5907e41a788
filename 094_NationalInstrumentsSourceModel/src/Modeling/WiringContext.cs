/*
 * Runs one wiring gesture from start to end as a small state machine. A start call seeds a stack
 * of WireJoints from a terminal, an existing joint or a split on a segment, and moves the state
 * from Start to Wiring. Tack calls extend the path on that stack. Preview calls route onto a
 * throwaway stack seeded with the current top joint. End calls route on the real stack, pass
 * through PreviewEnd into End, and finish in EndWiring, which simplifies each touched wire into a
 * WiringResult. The IWiringBehavior does the actual routing; this class does the stack
 * bookkeeping, merges the drawn wire into the wire it lands on, and crosses diagram borders by
 * creating tunnels on structures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Composition;


namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// This is the class that drives the wiring of 2 terminals or wires.
    ///   The bulk of the wiring state is stored here in a stack of WireJoints.
    ///   The wiring state provides methods for 
    ///    1. Getting started wiring with either a 
    ///     a. particular wire joint (StartFromJoint), 
    ///     b. a wire segment (StartFromSegment), 
    ///     c. or a terminal (StartFromTerminal)
    ///    2. Ending wiring with either a
    ///     a. wire joint (EndOnJoint),
    ///     b. a wire segment (EndOnSegment), 
    ///     c. or a terminal (EndOnTerminal)
    /// </summary>
    public class WiringContext
    {
        /// <summary>
        /// Every public operation checks this value. Start allows only the three Start methods,
        /// while Wiring and PreviewEnd allow tacking and ending. Nothing in this class sets it back
        /// to Start, so a context serves a single wiring gesture.
        /// </summary>
        private State _state = State.Start;        
        /// <summary>
        /// Passed to SimplifyWire in EndWiring and never reassigned here, so overlaps are always
        /// handled with Collapse.
        /// </summary>
        private WireOverlapHandling _overlapProcessing = WireOverlapHandling.Collapse;
        /// <summary>
        /// The constructor overwrites the Clip initializer. EndOnDiagram sets it to None just
        /// before EndWiring, so a wire ended in open diagram space is simplified without
        /// dangling-end handling. The same value also goes to RemoveCyclesForNewJoints in
        /// ShortWire.
        /// </summary>
        private WireDanglingEndHandling _danglingEndHandling = WireDanglingEndHandling.Clip;
        private IWiringBehavior _wiringBehavior;
        /// <summary>
        /// The path being built. The bottom joint is where wiring started and the top joint is the
        /// current end. After crossing tunnels the stack holds runs of joints from several wires,
        /// one run per diagram, with the newest wire on top.
        /// </summary>
        private Stack<WireJoint> _joints;
        /// <summary>
        /// Tunnels created on the committed path, handed to the behavior through ConfigureTunnels.
        /// Preview stacks copy only the top tunnel, so previews never add to this stack.
        /// </summary>
        private Stack<Tunnel> _tunnels = new Stack<Tunnel>();
        /// <summary>
        /// With IntraDiagram, every end operation that reaches another diagram throws, and
        /// SelectTackDiagram always returns the current wire's diagram. InterDiagram lets the tack
        /// point's own diagram be used.
        /// </summary>
        private WiringScope _wiringScope;       

        /// <summary>
        /// Create a new WiringContext
        /// </summary>
        /// <param name="wiringBehavior">wire behaviors to use during the wiring</param>
        /// <param name="scope">the scope in which to allow wiring</param>
        public WiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
        {
            // Only the behavior is validated; the scope and dangling-end values are stored as
            // given.
            if (wiringBehavior == null)
                throw new ArgumentNullException("wiringBehavior");
            _wiringBehavior = wiringBehavior;
            _joints = new Stack<WireJoint>();

            _wiringScope = scope;
            _danglingEndHandling = danglingEndHandling;  
        }

        
        /// <summary>
        /// if user started wiring with a joint or an existing segment, we need to split the dash strip of parent
        /// </summary>
        /// <remarks>This impacts PropagatesDashStrip when it's false on the joint, if it's true this property does nothing</remarks>
        private bool IsBranchingOperation { get; set; }

        /// <summary>
        /// Get the wiring behavior for this WiringContext
        /// </summary>
        public IWiringBehavior Behavior
        {
            get
            { return _wiringBehavior; }
        }

        /// <summary>
        /// Returns the Wire from the current joint, null if wiring has not started.
        /// </summary>
        public Wire CurrentWire
        {            
            get
            {
                if(_joints.Count == 0)
                {
                    return null;
                }

                // After a tunnel crossing, the top joint belongs to the wire in the latest
                // diagram, so this can differ from the wire the gesture started on.
                return _joints.Peek().Wire;                
            }
        }

        /// <summary>
        /// Gets the wires in this builder
        /// </summary>
        public IEnumerable<Wire> Wires
        {
            get
            {
                // A Stack enumerates from the top, so the wires come out newest first, each listed
                // once. Joints without a wire are skipped.
                return _joints.Where(j => j.Wire != null).Select(j => j.Wire).Distinct();                    
            }
        }

        /// <summary>
        /// Returns the start joint of the Wire this builder is wiring.
        /// </summary>
        public WireJoint StartJoint
        {
            get
            {
                // Reverse walks from the bottom of the stack, so this is the earliest pushed joint
                // that has a wire. It returns null when nothing has been pushed.
                return _joints.Reverse().FirstOrDefault(j => j.Wire != null);                
            }
        }                

        /// <summary>
        /// Start wiring from the given terminal
        /// </summary>
        /// <param name="terminal">the terminal to start wiring from</param> 
        /// <exception cref="ArgumentNullException">terminal is null</exception>
        /// <exception cref="InvalidOperationException">the context's state doesn't allow wiring to start.  This is the case if
        ///      wiring has already been started with the current context</exception>
        public WireJoint StartFromTerminal(WireableTerminal terminal)
        {
            if (terminal == null)
                throw new ArgumentNullException("terminal");

            // The state check comes after the null check, so a null terminal throws
            // ArgumentNullException even on a used context.
            if (_state != State.Start)
                throw new InvalidOperationException("Cannot start a wire while already wiring or done wiring");

            // A terminal start is not a branch. This flag is passed to every later routing call on
            // the behavior.
            IsBranchingOperation = false;

            Behavior.BeginWiring();

            _state = State.Wiring;
            // StartFromTerminalCore reuses the terminal's existing joint when it is already
            // connected, so no second wire is created on a wired terminal.
            _joints.Push(StartFromTerminalCore(terminal));
            return _joints.Peek();           
        }

        /// <summary>
        /// Start wiring from a joint
        /// </summary>
        /// <param name="joint">The joint to start from</param>
        /// <exception cref="ArgumentNullException">joint is null</exception>
        /// <exception cref="InvalidOperationException">the context's state doesn't allow wiring to start.  This is the case if
        ///      wiring has already been started with the current context</exception>
        public WireJoint StartFromJoint(WireJoint joint)
        {
            if (joint == null)
                throw new ArgumentNullException("joint");

            if (_state != State.Start)
                throw new InvalidOperationException("Cannot start a wire while already wiring or done wiring");

            // Starting from an existing joint branches off a wire that already exists. The joint
            // is pushed as given, without checking that it belongs to a wire.
            IsBranchingOperation = true;

            Behavior.BeginWiring();

            _state = State.Wiring;
            _joints.Push(joint);

            return joint;
        }

        /// <summary>
        /// Start a wire from a segment.  First a joint is split in the wire and that joint is used
        ///  as the start of the wiring.
        /// </summary>
        /// <param name="segment">the segment to start the wire from</param>
        /// <param name="p">the point on the segment that we want to start from</param>        
        /// <exception cref="ArgumentNullException">segment is null</exception>
        /// <exception cref="ArgumentException">the point isn't on the segment</exception>
        /// <exception cref="InvalidOperationException">the context's state doesn't allow wiring to start.  This is the case if 
        ///      wiring has already been started with the current context</exception>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint StartFromSegment(WireSegment segment, DiagramPoint p)
        {
            // The hit test runs before the state check, so a point off the segment throws
            // ArgumentException even when wiring has already started.
            if (segment == null) throw new ArgumentNullException("segment");
            var childrenNearWire = _wiringBehavior.GetNearWireChildren(segment.Wire, p, 0);
            // The segment counts as hit only if it is among the children the behavior reports near
            // the point for that wire.
            var isOnSegment = childrenNearWire.Any(c => c.Child == segment);
            if (!isOnSegment) throw new ArgumentException("cannot start a wire using the segment and the point", "p");
            if (_state != State.Start)
                throw new InvalidOperationException("Cannot start a wire while already wiring or done wiring");  

            IsBranchingOperation = true;          
            Behavior.BeginWiring();

            _state = State.Wiring;


            // The start point is snapped onto the segment and converted into the wire's own
            // diagram coordinates before AddNewSplit inserts a joint between the segment's two end
            // joints. That new joint becomes the bottom of the stack.
            var nearestPoint = _wiringBehavior.GetNearestPointOnSegment(segment, p);
            Point pointConvertedToWireSpace = nearestPoint.TransformTo(segment.Wire.Diagram).Point;
            _joints.Push(segment.Wire.Joints.AddNewSplit(pointConvertedToWireSpace, segment.FirstJoint, segment.SecondJoint));
            return _joints.Peek();
        }
        /// <summary>
        /// This API does not include branching hints because it is expected that the behavior they describe will
        /// never be permitted
        /// </summary>
        /// <param name="userHint"></param>
        /// <param name="p"></param>
        /// <param name="behavior"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint TackCurrentWire(WireRouteHint userHint, DiagramPoint p, WiringTackBehavior behavior)
        {
            // PreviewEnd is accepted because EndOnDiagram sets that state and then calls this
            // method to do its routing.
            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot tack a wire unless wiring has started");
            Diagram tackDiagram = SelectTackDiagram(p, behavior);

            WireJoint startJoint = _joints.Peek();
            WireJoint resultJoint = null;
            // When the tack lands in the wire's own diagram, the behavior's route is pushed
            // straight onto the real stack, and ShortWire then removes cycles among the new
            // joints.
            if (startJoint.Wire.Diagram == tackDiagram)
            {
                var joints = _wiringBehavior.RouteWireToPoint(startJoint, userHint, p, IsBranchingOperation, true);
                _joints.PushRange(joints);
                resultJoint = ShortWire(_joints);
            }
            else
            {
                // For another diagram, the behavior's preview route is prefixed with the current
                // joint's point by EnsurePoints. WireToPointInDiagram then follows that route
                // through tunnels; its joint mappings are collected in a list that is discarded.
                var points = EnsurePoints(_wiringBehavior.PreviewRouteWireToPoint(startJoint, userHint, p.TransformTo(tackDiagram), IsBranchingOperation, true), startJoint.DiagramPoint, p);
                WireToPointInDiagram(tackDiagram, userHint, points, WireRouteHint.AnyDirection, false, _joints, _tunnels, new List<Mapping<WireJoint>>());
                resultJoint = ShortWire(_joints);
                ConfigureTunnels(_tunnels);
            }
            // BeginWiring is called again after every tack, not only when wiring starts.
            Behavior.BeginWiring();
            return resultJoint; 
        }

        /// <summary>
        /// Lets the behavior redirect the end of the wire to another IWiringEnd. A false return
        /// means no redirect, and the caller continues with its own routing. A true return means
        /// the redirect, or its refusal, has already produced the result.
        /// </summary>
        private bool TryForceEndOnModifiedWireEndTarget(
            WireRouteHint userHint,
            Diagram endDiagram,
            DiagramPoint endPoint,
            IWiringEnd wireEndTarget,
            out WiringResult wiringResult)
        {
            wiringResult = WiringResult.Empty;
            // endPoint is passed by ref, so the behavior may move it before it is handed to the
            // substitute target.
            IWiringEnd modifiedWireEndTarget = _wiringBehavior.GetModifiedWireEndTarget(StartJoint, endDiagram, ref endPoint, wireEndTarget);
            // This compares references. The behavior must return the very same target object to
            // signal that no redirect applies.
            if (modifiedWireEndTarget == wireEndTarget)
                return false;
            // A null substitute still returns true with WiringResult.Empty, which declines the end
            // without routing anything.
            if (modifiedWireEndTarget != null)
            {
                // The substitute target receives this context and finishes the wiring itself, for
                // example by calling one of the End methods here.
                wiringResult = modifiedWireEndTarget.EndWiring(this, userHint, endPoint);
            }
            return true;
        }

        private bool TryForcePreviewEndOnModifiedWireEndTarget(
            WireRouteHint userHint,
            Diagram endDiagram,
            DiagramPoint endPoint,
            IWiringEnd wireEndTarget,
            out WireJoint wireJoint)
        {
            // Preview counterpart of the forced-end check. A null substitute yields a null preview
            // joint while still returning true.
            wireJoint = null;
            IWiringEnd modifiedWireEndTarget = _wiringBehavior.GetModifiedWireEndTarget(StartJoint, endDiagram, ref endPoint, wireEndTarget);
            if (modifiedWireEndTarget == wireEndTarget)
                return false;
            if (modifiedWireEndTarget != null)
            {
                wireJoint = modifiedWireEndTarget.PreviewEndWiring(this, userHint, endPoint);
            }
            return true;
        }

        /// <summary>
        /// Previews the wiring operation of ending on the terminal
        /// </summary>
        /// <param name="userHint">User hint specifying preferring ending direction</param>
        /// <param name="terminal">The terminal to end wiring on</param>
        /// <returns>The end of the previewed wire</returns>
        public WireJoint PreviewEndOnTerminal(WireRouteHint userHint, WireableTerminal terminal)
        {
            // There is no state check here. EndOnTerminalCore does it, after any redirect has been
            // tried.
            WireJoint modifiedEndJoint;
            if (TryForcePreviewEndOnModifiedWireEndTarget(userHint, terminal.Diagram, terminal.HotspotDiagramPoint, terminal, out modifiedEndJoint))
                return modifiedEndJoint;
            // Routing runs on stacks seeded with the current top joint and tunnel, so _joints,
            // _tunnels and _state stay as they were after a preview.
            Stack<WireJoint> previewJoints = CreatePreviewJointStack();
            Stack<Tunnel> previewTunnels = CreatePreviewTunnelStack();

            // The mappings list is thrown away, because a preview produces no WiringResult.
            WireJoint joint = EndOnTerminalCore(userHint, terminal, previewJoints, previewTunnels, new List<Mapping<WireJoint>>());
            ConfigureTunnels(previewTunnels);
            ConfigureWires(previewJoints);
            return joint;
        }

        /// <summary>
        /// Ends wiring on the terminal
        /// </summary> 
        /// <returns>
        /// The wiring result</returns>                            
        /// <param name="userHint">User hint specifying preferring ending direction</param>
        /// <param name="terminal">The terminal to end wiring on</param>        
        public WiringResult EndOnTerminal(WireRouteHint userHint, WireableTerminal terminal)
        {         
            WiringResult result;            
            if(TryForceEndOnModifiedWireEndTarget(userHint, terminal.Diagram, terminal.HotspotDiagramPoint, terminal, out result))
                return result;
            var mappings = new List<Mapping<WireJoint>>();
            // Setting PreviewEnd before routing makes every routing call in the core get true for
            // its final argument. A preview called from the Wiring state passes false there
            // instead.
            _state = State.PreviewEnd;
            EndOnTerminalCore(userHint, terminal, _joints, _tunnels, mappings);
            ConfigureTunnels(_tunnels);
            // The state becomes End before EndWiring runs, so no later start, tack or end call is
            // accepted on this context.
            _state = State.End;
            return EndWiring(mappings);
        }

        /// <summary>
        /// Adds the route to the terminal onto the given stacks. If the terminal is already wired
        /// to the wire being drawn, it closes a loop on that wire. If the terminal is in the same
        /// diagram, it merges or attaches directly. Otherwise it goes through tunnels first. It
        /// returns the new top joint after cycle removal.
        /// </summary>
        private WireJoint EndOnTerminalCore(WireRouteHint userHint, WireableTerminal terminal, Stack<WireJoint> joints, Stack<Tunnel> tunnels, List<Mapping<WireJoint>> mappings)
        {
            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot end a wire wire unless wiring has started");                        

            WireJoint joint = joints.Peek();

            // endWire is the wire being drawn. startWire is the wire already on the terminal, or
            // null when the terminal is free.
            Wire endWire = joint.Wire;
            Wire startWire = terminal.ConnectedWireTerminal != null ? terminal.ConnectedWireTerminal.Wire : null;
            // Ending on a terminal of the wire being drawn: the terminal's joint is replaced by a
            // fresh joint at the same point, and the two are connected. Routing then shorts the
            // path into that fresh joint instead of attaching a second terminal.
            if (endWire == startWire)
            {
                var joint3 = startWire.MakeJoint(terminal.ConnectedWireTerminal.Joint.Point);
                joint3.Replace(terminal.ConnectedWireTerminal.Joint);
                joint3.Connect(terminal.ConnectedWireTerminal.Joint);
                RouteToShortingJoint(joints, joint3, userHint, false);
            }
            else if (joint.Wire.Diagram == terminal.Diagram)
            {
                // same diagram wiring
                EndOnTerminalInSameDiagram(userHint, terminal, joints,mappings, -1, null);
            }
                    
            else
            {
                // Reaching a terminal in another diagram needs tunnels, which IntraDiagram scope
                // forbids.
                if (_wiringScope == WiringScope.IntraDiagram)
                    throw new InvalidOperationException("cannot end a wire on a terminal on a different diagram than the one started from");

                WireRouteHint hint = _wiringBehavior.GetWireRouteHintFromTerminal(terminal);

                // The behavior's preview route gives the waypoints. EnsurePoints guarantees at
                // least two, starting at the current joint; if the behavior returns nothing, the
                // route is just the current joint and the terminal's hotspot.
                var points = EnsurePoints(_wiringBehavior.PreviewRouteWireToTerminal(joint,userHint, terminal, IsBranchingOperation, _state == State.PreviewEnd), joint.DiagramPoint, terminal.HotspotDiagramPoint);

                WireToPointInDiagram(terminal.Diagram, userHint, points, hint, false, joints, tunnels, mappings);
              
                // With auto-routing, the index points.Count - 1 makes EndOnTerminalInSameDiagram
                // reuse the remaining waypoints in the final diagram. An index of -1 makes it
                // route to the terminal from scratch.
                EndOnTerminalInSameDiagram(userHint, terminal, joints, mappings, 
                    _wiringBehavior.AutoRoutingEnabled ? points.Count - 1 : -1, points);
                
            }
            return ShortWire(joints);
        }
        /// <summary>
        /// Previews the wiring operation of ending on a point of a diagram
        /// </summary>
        /// <param name="userHint"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint PreviewEndOnDiagram(WireRouteHint userHint, DiagramPoint p)
        {
            // Unlike EndOnDiagram, this checks the state before trying a redirect.
            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot extend a wire unless wiring has started");     
    
            // HitVisibleDiagram is passed, so in InterDiagram scope the point's own diagram is
            // used, not its in-bounds visible diagram.
            var diagramToEndOn = SelectTackDiagram(p, WiringTackBehavior.HitVisibleDiagram);
            WireJoint modifiedEndJoint;
           
            // The diagram itself is offered as the end target, so the behavior can redirect a drop
            // on bare diagram space.
            if (TryForcePreviewEndOnModifiedWireEndTarget(userHint, diagramToEndOn, p, diagramToEndOn, out modifiedEndJoint))
                return modifiedEndJoint;

            var joint = _joints.Peek();

            Stack<WireJoint> previewJoints = CreatePreviewJointStack();
            Stack<Tunnel> previewTunnels = CreatePreviewTunnelStack();

            if (joint.Wire.Diagram == diagramToEndOn)
            {
                // The last argument is false for previews, while the tack path uses true.
                var jointsOnCurrentWire = _wiringBehavior.RouteWireToPoint(joint, userHint, p, IsBranchingOperation, false);

                previewJoints.PushRange(jointsOnCurrentWire);
                ConfigureWires(previewJoints);
                return previewJoints.Peek();
            }
            if (_wiringScope == WiringScope.IntraDiagram)
                throw new InvalidOperationException("Cannot wire across diagrams with this builder");

            var points = EnsurePoints(_wiringBehavior.PreviewRouteWireToPoint(joint, userHint, p.TransformTo(diagramToEndOn), IsBranchingOperation, false),joint.DiagramPoint, p);
            var mappings = new List<Mapping<WireJoint>>();

            // truncateStubs is true only for previews. It lets WireBetweenDiagrams stop at the
            // tunnel when the point lies barely past it.
            var endJoint = WireToPointInDiagram(diagramToEndOn, userHint, points, WireRouteHint.AnyDirection, true, previewJoints, previewTunnels, mappings);
            ConfigureTunnels(previewTunnels);
            ConfigureWires(previewJoints);
            return endJoint;
        }

        /// <summary>
        /// Ends the wiring operation on a diagram by taking the DiagramPoint.
        /// </summary>
        /// <param name="p">The last point to include in the wire</param>
        /// <param name="userHint">Path hint</param>
        /// <returns>The wiring result.  Returns empty if wiring is being end on a modified
        /// target which has had no wiring completed</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WiringResult EndOnDiagram(WireRouteHint userHint, DiagramPoint p)
        {
            WiringResult modifiedEndResult;

            // The redirect check comes before the state check, so a redirect can answer even on a
            // context that never started wiring.
            if (TryForceEndOnModifiedWireEndTarget(userHint, p.Diagram, p, p.Diagram, out modifiedEndResult))
                return modifiedEndResult;

            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot end a wire unless wiring has started");

            // The diagram end reuses the tack logic under PreviewEnd, and then commits.
            _state = State.PreviewEnd;
            TackCurrentWire(userHint, p, WiringTackBehavior.HitVisibleDiagram);
            _state = State.End;
            _danglingEndHandling = WireDanglingEndHandling.None;
            return EndWiring(new List<Mapping<WireJoint>>());
        }

        /// <summary>
        /// Previews wiring the wiring operation of ending on the wire segment
        /// </summary> 
        /// <returns>
        /// The end of the wire preview</returns>    
        /// <param name="userHint">User hint specifying preferring ending direction</param>
        /// <param name="segment">The wire to end wiring on</param>
        /// <param name="p">The point to end on the wire</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint PreviewEndWiringOnSegment(WireRouteHint userHint, WireSegment segment, DiagramPoint p)
        {
            // This preview has no redirect check, and it reaches the state check only inside
            // EndOnSegmentCore.
            Stack<WireJoint> previewJoints = CreatePreviewJointStack();
            Stack<Tunnel> previewTunnels = CreatePreviewTunnelStack();

            WireJoint joint = EndOnSegmentCore(userHint, segment, p, previewJoints, previewTunnels, new List<Mapping<WireJoint>>());

            ConfigureTunnels(previewTunnels);
            ConfigureWires(previewJoints);
            return joint;
        }

        /// <summary>
        /// Ends wiring the wiring operation of ending on the wire segment
        /// </summary> 
        /// <returns>
        /// The wiring result</returns>     
        /// <param name="userHint">User hint specifying preferring ending direction</param>
        /// <param name="segment">The wire to end wiring on</param>
        /// <param name="p">The point to end on the wire</param>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WiringResult EndOnSegment(WireRouteHint userHint, WireSegment segment, DiagramPoint p)
        {            
            var mappings = new List<Mapping<WireJoint>>();
            // Same commit sequence as EndOnTerminal: PreviewEnd for the routing, End for the
            // result.
            _state = State.PreviewEnd;
            EndOnSegmentCore(userHint, segment, p, _joints, _tunnels, mappings);
            ConfigureTunnels(_tunnels);   
            _state = State.End;
            return EndWiring(mappings);
        }
        /// <summary>
        /// Routes the wire being built onto the given segment using the given joint and tunnel stacks.
        /// </summary>        
        /// <param name="userHint"></param>
        /// <param name="segment"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireBuilder", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WireJoint EndOnSegmentCore(WireRouteHint userHint, WireSegment segment, DiagramPoint p, Stack<WireJoint> joints, Stack<Tunnel> tunnels, List<Mapping<WireJoint>> mappings)
        {
            // Ends the path on a wire segment. The segment's wire receives the drawn joints, and
            // the old source wire is deleted. If both are the same wire, a split joint on the
            // segment closes the loop instead.
            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot end a wire wire unless wiring has started");

            //we know the wire behaviors are polymporhpic in that we only need to use the actual type -- 
            // won't work if we use wire behavior interface or subclasses where the actual wire uses a different type...
            // which shouldn't really happen anyway.
            if (segment.WiringBehavior.GetType() != _wiringBehavior.GetType() &&
                !segment.WiringBehavior.GetType().IsSubclassOf(_wiringBehavior.GetType()))
                return null;

            var childrenNearWire = _wiringBehavior.GetNearWireChildren(segment.Wire, p, 0);
            var isOnSegment = childrenNearWire.Any(c => c.Child == segment);
            // The same hit test as StartFromSegment, but a miss here throws
            // InvalidOperationException instead of ArgumentException.
            if (!isOnSegment)
                throw new InvalidOperationException("cannot start a wire using the segment and the point");

            var joint = joints.Peek();

            Wire sourceWire = joint.Wire;

            Wire destinationWire = segment.Wire;

            // Ending on a segment of the wire being drawn: a new joint is split into that segment
            // and the path is shorted into it.
            if (sourceWire == destinationWire)
            {
                var nearestPoint = _wiringBehavior.GetNearestPointOnSegment(segment, p);
                var joint3 = destinationWire.Joints.AddNewSplit(nearestPoint.TransformTo(segment.Wire.Diagram).Point, segment.FirstJoint, segment.SecondJoint);
                RouteToShortingJoint(joints, joint3, userHint, false);
            }
            else
            {

                var nearestPoint = _wiringBehavior.GetNearestPointOnSegment(segment, p);

                if (joint.Wire.Diagram != segment.Wire.Diagram)
                {
                    if (_wiringScope == WiringScope.IntraDiagram)
                        throw new InvalidOperationException("WireBuilder doesn't allow wire's across diagrams");
                    
                    WireRouteHint hint = _wiringBehavior.GetWireRouteHintFromSegment(segment);

                    var points = EnsurePoints(_wiringBehavior.PreviewRouteWireToSegment(joint, userHint, segment, nearestPoint, IsBranchingOperation, _state == State.PreviewEnd), joint.DiagramPoint, p);

                    WireToPointInDiagram(destinationWire.Diagram, userHint, points,hint,false, joints, tunnels, mappings);

                    // After crossing tunnels, the top joint belongs to the wire created in the
                    // segment's diagram, so that wire becomes the one to merge and delete.
                    sourceWire = joints.Peek().Wire;
                }
                else
                {
                    var jointsOnDifferentWire = _wiringBehavior.RouteWireToSegment(joints.Peek(), userHint, segment, nearestPoint,IsBranchingOperation, _state == State.PreviewEnd);
                    joints.PushRange(jointsOnDifferentWire);
                }

                // The top run of source-wire joints is rebuilt inside the destination wire. This
                // copy needs the source wire intact to walk its joints, so the source wire can be
                // deleted only afterwards.
                CopyPreviousWireJoints(joints, destinationWire,mappings);

                destinationWire.CopyPropertiesFrom(sourceWire);
                sourceWire.Delete();

                // Splitting the copied top joint between the segment's two joints turns it into
                // the junction on the destination wire.
                joints.Peek().Split(segment.FirstJoint, segment.SecondJoint);
            }
            return ShortWire(joints);
        }
        /// <summary>
        /// Previews the wiring operation of ending on the joint
        /// </summary>
        /// <param name="userHint"></param>
        /// <param name="joint"></param>
        /// <returns></returns>
        public WireJoint PreviewEndOnJoint(WireRouteHint userHint, WireJoint joint)
        {
            // No redirect check and no direct state check here; EndOnJointCore checks the state.
            Stack<WireJoint> previewJoints = CreatePreviewJointStack();
            Stack<Tunnel> previewTunnels = CreatePreviewTunnelStack();

            WireJoint endJoint = EndOnJointCore(userHint, joint, previewJoints, previewTunnels, new List<Mapping<WireJoint>>());
            ConfigureTunnels(previewTunnels);
            ConfigureWires(previewJoints);
            return endJoint;
        }

        /// <summary>
        /// Ends wiring on the joint
        /// </summary>
        /// <param name="userHint">User hint specifying preferring ending direction</param>
        /// <param name="joint">The joint to end the wire on</param>
        public WiringResult EndOnJoint(WireRouteHint userHint, WireJoint joint)
        {
            var mappings = new List<Mapping<WireJoint>>();
            _state = State.PreviewEnd;
            EndOnJointCore(userHint, joint, _joints, _tunnels, mappings);
            ConfigureTunnels(_tunnels);
            _state = State.End;
            return EndWiring(mappings);
        }

        /// <summary>
        /// Ends the path on an existing joint. The same wire is shorted directly. Otherwise the
        /// path is routed, through tunnels when needed, then either attached to the terminal behind
        /// a terminating joint, or merged so that the drawn end takes the target joint's place.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA2204:Literalsshouldbespelledcorrectly", MessageId = "WireBuilder", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        public WireJoint EndOnJointCore(WireRouteHint userHint, WireJoint joint, Stack<WireJoint> joints, Stack<Tunnel> tunnels, List<Mapping<WireJoint>> mappings)
        {
            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot end a wire wire unless wiring has started");

            WireJoint joint2 = joints.Peek();

            Wire endWire = joint2.Wire;
            Wire startWire = joint.Wire;
            // Both joints on one wire: no merge is needed, only a shorting route to the target
            // joint.
            if (endWire == startWire)
            {
                RouteToShortingJoint(joints, joint, userHint, false);
            }
            else
            {

                if (joint2.Wire.Diagram != joint.Wire.Diagram)
                {
                    if (_wiringScope == WiringScope.IntraDiagram)
                        throw new InvalidOperationException("WireBuilder doesn't allow wire's across diagrams");

                    WireRouteHint hint = _wiringBehavior.GetWireRouteHintFromJoint(joint);

                    var routeWireToJoint = EnsurePoints(_wiringBehavior.PreviewRouteWireToJoint(joint2,userHint, joint, IsBranchingOperation, _state == State.PreviewEnd), joint2.DiagramPoint, joint.DiagramPoint);

                    WireToPointInDiagram(startWire.Diagram, userHint, routeWireToJoint, hint, false,joints, tunnels, mappings);

                    // endWire is re-read so the wire created in the target's diagram is the one
                    // deleted later.
                    endWire = joints.Peek().Wire;
                }
                // A terminating joint whose terminal is connected is reached through the terminal
                // it is connected to, which merges the wires in EndOnTerminalInSameDiagram.
                if (joint.Terminating && joint.Terminal.Connected)
                {
                    EndOnTerminalInSameDiagram(userHint, joint.Terminal.ConnectedWireableTerminal, joints, mappings, -1, null); 
                }

                else
                {
                    // If the current end already sits on the target point, no route is asked for.
                    // That avoids a zero-length route.
                    var joints2 = joints.Peek().Point != joint.Point
                        ? _wiringBehavior.RouteWireToJoint(joints.Peek(), userHint, joint, IsBranchingOperation,
                            _state == State.PreviewEnd)
                        : new List<WireJoint>();
                    joints.PushRange(joints2);

                    // The drawn joints move into the target joint's wire. The drawn wire is
                    // deleted, the new top joint takes over the target joint's connections through
                    // Replace, and then the target joint itself is deleted.
                    CopyPreviousWireJoints(joints, startWire, mappings);

                    endWire.Delete();
                    joints.Peek().Replace(joint);
                    joint.Delete();
                }
            }
            return ShortWire(joints);
        }

        /// <summary>
        /// Previews the wiring operation of ending on the structure
        /// </summary>        
        /// <param name="userHint"></param>
        /// <param name="structure"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public WireJoint PreviewEndOnStructure(WireRouteHint userHint, Structure structure, DiagramPoint p)
        {
            WireJoint modifiedEndJoint;
            // The redirect check uses p.Diagram, while the tunnel position is adjusted afterwards.
            if (TryForcePreviewEndOnModifiedWireEndTarget(userHint, p.Diagram, p, structure, out modifiedEndJoint))
                return modifiedEndJoint;
            Stack<WireJoint> previewJoints = CreatePreviewJointStack();
            Stack<Tunnel> previewTunnels = CreatePreviewTunnelStack();

            // The behavior may move the drop point, relative to where wiring started, before it is
            // used for the tunnel.
            DiagramPoint structureTunnelPosition = _wiringBehavior.GetAdjustedTunnelPosition(StartJoint, structure, p);
            WireJoint endJoint = EndOnStructureCore(userHint, structure, structureTunnelPosition, previewJoints, previewTunnels, new List<Mapping<WireJoint>>());
            ConfigureTunnels(previewTunnels);
            ConfigureWires(previewJoints);
            return endJoint;            
        }
        /// <summary>
        /// Commits an end on a structure: redirect check first, then state check, then routing
        /// under PreviewEnd to a tunnel placed from the adjusted point.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
        public WiringResult EndOnStructure(WireRouteHint userHint, Structure structure, DiagramPoint p)
        {
            WiringResult wiringResult;
            if (TryForceEndOnModifiedWireEndTarget(userHint, p.Diagram, p, structure, out wiringResult))
                return wiringResult;
            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot end a wire wire unless wiring has started");

            var mappings = new List<Mapping<WireJoint>>();
            _state = State.PreviewEnd;

            DiagramPoint structureTunnelPosition = _wiringBehavior.GetAdjustedTunnelPosition(StartJoint, structure, p);
            EndOnStructureCore(userHint, structure, structureTunnelPosition, _joints, _tunnels, mappings);

            ConfigureTunnels(_tunnels);
            _state = State.End;
            return EndWiring(mappings);
        }

        /// <summary>
        /// Chooses the diagram where the path continues and the diagram it enters, places a tunnel
        /// between them at p, and ends on that tunnel's terminal. The continuation diagram is
        /// either the diagram that holds the structure or one of its nested diagrams. The choice
        /// depends on which nested diagrams lie nearest to p and on which side of them p falls.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        private WireJoint EndOnStructureCore(WireRouteHint userHint, Structure structure, DiagramPoint p, Stack<WireJoint> joints, Stack<Tunnel> tunnels, List<Mapping<WireJoint>> mappings)
        {
            if (_state != State.Wiring && _state != State.PreviewEnd)
                throw new InvalidOperationException("Cannot end a wire wire unless wiring has started");

            // The stack enumerates from the top, so this is the diagram of the newest joint with a
            // wire. First throws if no joint has one.
            var startDiagram = joints.Where(j=>j.Wire != null && j.Wire.Diagram != null).Select(j => j.Wire.Diagram).First();
            Diagram lastDiagram = null;
                        
            //if the wire is starting within a diagram nested in the structure, we start from the nested diagram of the structure
            // that contains it; otherwise we start from the diagram that holds the structure.
            if (startDiagram.IsDescendantOf(structure)) 
                 startDiagram = startDiagram.GetSelfAndAncestors().OfType<NestedDiagram>().First(d=>d.Structure == structure);
            else
                 startDiagram = structure.Diagram;

            

            //the orthogonal distance between each nested diagram and the point            
            var nestedDiagrams = structure.VisibleNestedDiagrams
                                 .Select(d => new { Diagram = d, Orthogonal = d.GetNearestOrthogonalDistance(p) })
                                 .Where(d => d.Orthogonal.Distance < Double.PositiveInfinity)
                                 .OrderBy(d => d.Orthogonal);

            var structureIterator = startDiagram;
            // The nearest visible nested diagram other than the start diagram, or null when there
            // is none.
            var nextNestedDiagram = nestedDiagrams.FirstOrDefault(d => d.Diagram != startDiagram);

            bool addTunnel = true;
            // Coming from outside, the path enters the nearest nested diagram. With several
            // visible nested diagrams, no tunnel is added when p lies left of a diagram that is
            // not index 0, or right of one that is not the last. There, p sits between two nested
            // diagrams rather than at the structure's outer edge.
            if (startDiagram == structure.Diagram)
            {
                lastDiagram = nextNestedDiagram.Diagram;
                if (structure.VisibleNestedDiagrams.Count() > 1)
                {                    
                    if ((nextNestedDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Left && nextNestedDiagram.Diagram.Index != 0)
                        || (nextNestedDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Right && nextNestedDiagram.Diagram.Index != structure.VisibleNestedDiagrams.Count() - 1))
                    {
                        addTunnel = false;
                    }
                }
            }
            else if(structure.NestedDiagrams.Contains(startDiagram as NestedDiagram))
            {
                if (nextNestedDiagram == null)
                    lastDiagram = structure.Diagram;
                else
                    lastDiagram = nextNestedDiagram.Diagram;
            }
            var currentDiagram = startDiagram;
            var nextDiagram = lastDiagram;

            // Nested-to-nested case. The tunnel may go to a neighbouring nested diagram or out to
            // the structure's own diagram, depending on where p lies.
            if (startDiagram.IsDiagramSiblingOf(lastDiagram))
            {
                //search for size boundaries between startDiagram and each of its siblings/structure
                var firstDiagram = nestedDiagrams.First();
                // Skip(1).First() needs at least two candidate nested diagrams and throws
                // otherwise.
                var secondDiagram = nestedDiagrams.Skip(1).First();

                // When p is nearest to the start diagram itself, the tunnel goes to the outer
                // diagram if either distance to the structure is smaller than the distance to the
                // second-nearest nested diagram, and to that second diagram otherwise.
                if (firstDiagram.Diagram == startDiagram)
                {
                    var orthogonalDistanceFromStructureLeft = structure.GetNearestOrthogonalDistance(p);
                    var orthogonalDistanceFromStructureRight = structure.GetNearestOrthogonalDistance(p, true);
                                                            
                    if (orthogonalDistanceFromStructureLeft < secondDiagram.Orthogonal
                        || orthogonalDistanceFromStructureRight < secondDiagram.Orthogonal) //until we can spot closest point along a line, this is the most accurate way to get tunnel boundary.
                    {
                        nextDiagram = structure.Diagram;
                    }
                    else
                    {
                        nextDiagram = secondDiagram.Diagram;
                    }
                }
                else
                {
                    // offset is the start diagram's index minus the nearest diagram's index. With
                    // the start at index 2 and the nearest at index 0, offset is 2, so the
                    // positive branch applies. structureIterator is the diagram the tunnel leaves
                    // from, and it starts as the nearest diagram.
                    var startIndex = (startDiagram as NestedDiagram).Index;
                    var offset = startIndex - firstDiagram.Diagram.Index;
                    structureIterator = firstDiagram.Diagram; // keeping track so we know where to put the next tunnel
                    if (offset > 0)
                    {
                        if (firstDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Left)
                        {
                            if (nextNestedDiagram.Diagram.Index != 0)
                            {
                                nextDiagram = secondDiagram.Diagram;
                            }
                            else
                            {
                                nextDiagram = structure.Diagram;
                            }
                        }
                        else if (firstDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Top 
                            || firstDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Bottom)
                        {
                            nextDiagram = structure.Diagram;                            
                        }
                        else
                        {
                            // p lies on the right of the nearest diagram, which here is also
                            // lastDiagram. The tunnel is placed from its next neighbour into it.
                            structureIterator = (lastDiagram as NestedDiagram).NextNestedDiagram;
                            nextDiagram = firstDiagram.Diagram;
                        }
                    }
                    else if (offset < 0)
                    {
                        if (firstDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Right)
                        {
                            if (firstDiagram.Diagram.Index == structure.VisibleNestedDiagrams.Count() - 1)
                            {
                                nextDiagram = structure.Diagram;
                            }
                            else
                            {
                                nextDiagram = secondDiagram.Diagram;
                            }                            
                        }
                        else if (firstDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Top 
                            || firstDiagram.Orthogonal.Position == RelativePositionOfPointToRectangle.Bottom)
                        {
                            nextDiagram = structure.Diagram;
                        }
                        else
                        {
                            // Mirror of the positive case: p lies left of the nearest diagram, so
                            // the tunnel runs from its previous neighbour into it.
                            structureIterator = (lastDiagram as NestedDiagram).PreviousNestedDiagram;
                            nextDiagram = firstDiagram.Diagram;
                        }
                    }
                }
            }

            if (addTunnel)
            {
                int lastJointInFirstDiagram;

                // The empty point list makes GetStructureIntersection cut the straight line from p
                // in one diagram to p in the other. The returned index is not used on this path.
                Tunnel tunnel = CreateTunnelBetweenDiagrams(p.TransformTo(structureIterator), p.TransformTo(nextDiagram), new List<DiagramPoint>(),out lastJointInFirstDiagram);                

                tunnels.Push(tunnel);

                var tunnelEnd = tunnel.GetPrimaryTerminal(structureIterator);
                // Ending on the tunnel's terminal on the structureIterator side reuses the
                // terminal logic. That logic may itself route through further tunnels to reach
                // that diagram.
                var j = EndOnTerminalCore(userHint, tunnelEnd, joints, tunnels, mappings);
                return j;
            }

            // Without a tunnel, routing runs on new stacks seeded from the context's own top joint
            // and tunnel, not on the stacks passed in. The end joint of that route is returned.
            var tunnels2 = CreatePreviewTunnelStack();
            var joints2 = CreatePreviewJointStack();
            var lastJoint = joints2.Peek();
            if (lastJoint.Wire.Diagram == lastDiagram)
            {
                var jointsOnWire = _wiringBehavior.RouteWireToPoint(lastJoint, userHint, p, IsBranchingOperation, false);
                joints2.PushRange(jointsOnWire);
                return joints2.Peek();
            }
            if (_wiringScope == WiringScope.IntraDiagram)
                throw new InvalidOperationException("Cannot wire across diagrams with this builder");

            var points = EnsurePoints(_wiringBehavior.PreviewRouteWireToPoint(lastJoint, userHint, p.TransformTo(lastDiagram), IsBranchingOperation, false), lastJoint.DiagramPoint, p);
            var previewMappings = new List<Mapping<WireJoint>>();
            
            var j2= WireToPointInDiagram(lastDiagram, userHint, points,WireRouteHint.AnyDirection, true, joints2, tunnels2, previewMappings);
            return j2;
        }

        /// <summary>
        /// Builds the result stack by draining _joints one wire at a time, newest wire first. For
        /// example, bottom to top [a1, a2, b1, b2] gives the wire order B, A, pops b2, b1, a2, a1
        /// and pushes them in that order, so a1 ends on top of the result. Joints replaced during
        /// simplification are swapped for their final replacement.
        /// </summary>
        private WiringResult EndWiring(List<Mapping<WireJoint>> mappings)
        {
            var duplicateDictionary = new Stack<WireJoint>();
            var joints = _joints.Select(j=>j.Wire).Distinct().ToList();

            foreach(var wire in joints)
            {
                // Simplification runs per wire. Its changes map original joints to the joints that
                // replace them.
                var changes = _wiringBehavior.SimplifyWire(wire, null, _overlapProcessing, _danglingEndHandling);

                if (!changes.Any())
                {
                    // An unchanged wire has its whole top run moved as is, without the duplicate
                    // check used below.
                    while (_joints.Count > 0 && _joints.Peek().Wire == wire)
                        duplicateDictionary.Push(_joints.Pop());
                    continue;
                }
                                                
                while (_joints.Count > 0)
                {                    
                    var peekJoint =  _joints.Peek();

                    // A popped joint still belongs to this wire's run if it is on the wire or was
                    // replaced by the simplification. A replaced joint may no longer report this
                    // wire.
                    if (peekJoint.Wire == wire || changes.Any(c=>c.OriginalJoint == peekJoint))
                    {                        
                        var change = changes.FirstOrDefault( c=> c.OriginalJoint == peekJoint);
                        // Replacements can chain: if a2 became x and x became y, y is kept. The
                        // duplicate check then stops two originals that collapsed into one joint
                        // from appearing twice.
                        while (change != null)
                        {
                            peekJoint = change.ReplacementJoint;
                            change = changes.FirstOrDefault(c => c.OriginalJoint == peekJoint);
                        }
                        if (!duplicateDictionary.Contains(peekJoint))
                            duplicateDictionary.Push(peekJoint);                        
                    }

                    else
                        break; // once we've added all of the joints from that wire we want to stop.

                    _joints.Pop();
                }
            }

            // The variable holds wires, not joints. The behavior configures every wire touched by
            // the gesture.
            _wiringBehavior.ConfigureWires(joints);
            
            return new WiringResult(duplicateDictionary,mappings);
        }               

        private Diagram SelectTackDiagram(DiagramPoint p, WiringTackBehavior behavior)
        {
            // In InterDiagram scope the point decides the diagram: its in-bounds visible diagram
            // for HitInBoundsVisibleDiagram, otherwise its own diagram.
            if(_wiringScope == WiringScope.InterDiagram)
            {
                if (behavior == WiringTackBehavior.HitInBoundsVisibleDiagram)
                {
                    return p.InBoundsVisibleDiagram;
                }
                return p.Diagram;
            }

            // IntraDiagram scope always yields the current wire's diagram, so tacking never takes
            // the cross-diagram route.
            return _joints.Peek().Wire.Diagram;
        }

        /// <summary>
        /// Finds the structure whose border a tunnel between the two diagrams must sit on. When one
        /// diagram is nested in the other, it is the nested diagram's structure. For siblings, it
        /// is the structure they share. Any other pair throws.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        private Structure SelectStructure(Diagram diagram1, Diagram diagram2)
        {
            if (diagram1.IsDiagramAncestorOf(diagram2))
                return (diagram2 as NestedDiagram).Structure;
            else if (diagram1.IsDiagramDescendantOf(diagram2))
                return (diagram1 as NestedDiagram).Structure;
            else if (diagram1.IsDiagramSiblingOf(diagram2))
                return (diagram1 as NestedDiagram).Structure;
            else
                throw new ArgumentException("Trying to wire between sibling diagrams.  This is impossible.");                       
        }


        /// <summary>
        /// The queue holds the chain of diagrams from the current wire's diagram to the target, and
        /// recursion stops when one diagram is left. Auto-routing decides whether the waypoints are
        /// followed (pathFound).
        /// </summary>
        private WireJoint WireToPointInDiagram(Diagram diagram, WireRouteHint userHint, IList<DiagramPoint> points, WireRouteHint endHint, bool truncateStubs, Stack<WireJoint> joints, Stack<Tunnel> tunnels, List<Mapping<WireJoint>> mappings)
        {
            WireJoint joint = joints.Peek();

            var diagramQueue = new Queue<Diagram>(joint.Wire.Diagram.GetPathToDiagram(diagram));            

            return WireBetweenDiagrams(diagramQueue, userHint, points, endHint, truncateStubs, joints, tunnels,mappings, _wiringBehavior.AutoRoutingEnabled);
        }

        /// <summary>
        /// Crosses one diagram border per call. It ends the current run on a new tunnel, starts a
        /// new run from the tunnel's far terminal, trims the waypoints already used, and recurses.
        /// The last diagram is routed either along the remaining waypoints or straight to the last
        /// point.
        /// </summary>
        private WireJoint WireBetweenDiagrams(Queue<Diagram> diagrams, WireRouteHint userHint, IList<DiagramPoint> points, WireRouteHint endHint, bool truncateStubs, Stack<WireJoint> joints, Stack<Tunnel> tunnels, List<Mapping<WireJoint>> mappings, bool pathFound)
        {
            if (diagrams.Count == 1)
            {
                var lastJoint = joints.Peek();
                IEnumerable<WireJoint> jointsOnCurrentWire = null;
                // Without a computed path, the final diagram is routed like a user drag to the
                // last waypoint.
                if (!pathFound)
                {
                    //there was no view path, so continue like a user

                    jointsOnCurrentWire = _wiringBehavior.RouteWireToPoint(lastJoint, userHint, points.Last(), IsBranchingOperation, false);
                }
                else
                {
                    jointsOnCurrentWire = _wiringBehavior.AddThisDiagramPoints(lastJoint, points, points.Count - 1);
                }
                joints.PushRange(jointsOnCurrentWire);
                if (pathFound)
                {
                    // The index is fixed when the call is made, so all waypoints are removed: with
                    // three points, indices 0 to 2 are removed and the list is empty. The next
                    // step then leaves only the end joint's point in it.
                    UpdateRoutePoints(points, points.Count - 1, null, null);
                }
                points.Add(joints.Peek().DiagramPoint);
                return joints.Peek();               
            }

            // The last waypoint is kept before the list is trimmed, because it may be needed as
            // the end point in the next diagram.
            var lastPointInCurrentDiagram = points.Last();

            var firstDiagram = diagrams.Dequeue();
            var secondDiagram = diagrams.Peek();

            int lastJointInFirstDiagram;

            // The tunnel is placed where the route from the current joint toward the last waypoint
            // meets the structure. The out index tells how many waypoints lie in the first
            // diagram.
            var sourceTunnel = CreateTunnelBetweenDiagrams(joints.Peek().DiagramPoint.TransformTo(firstDiagram), points.Last().TransformTo(secondDiagram), points, out lastJointInFirstDiagram);

            tunnels.Push(sourceTunnel);

            var secondTerminal = sourceTunnel.GetPrimaryTerminal(firstDiagram);
            // The current run ends on the tunnel's first-diagram terminal, using the first-diagram
            // waypoints only when a path was found.
            EndOnTerminalInSameDiagram(userHint, secondTerminal, joints, mappings, pathFound? lastJointInFirstDiagram : -1, points);
           
            if (pathFound)
            {
                // Waypoints used in the first diagram are dropped, and the rest are converted into
                // the second diagram's coordinates.
                UpdateRoutePoints(points, lastJointInFirstDiagram, firstDiagram,secondDiagram);
            }
            // On the last hop of a preview, the path stops at the tunnel when the last waypoint
            // lies within one tunnel size of the far terminal's hotspot. That size is the width
            // when docked left or right, the height when docked top or bottom, and the average of
            // both otherwise. For a tunnel 10 wide and 20 high docked Left, a point 6 away stops
            // the path; docked on a splitter, the limit is 15.
            if (_wiringBehavior.RequireMinimumWireLengthToContinueInNextDiagram)
            {
                //this truncation behavior should never happen when starting wiring from within.
                if (truncateStubs && diagrams.Count == 1 && points.Count > 0)
                {
                    var transformedLastPointInSourceWireCoordinateSpace = points.Last().TransformTo(secondDiagram);
                    var secondTerminalHotspot = sourceTunnel.GetPrimaryTerminal(secondDiagram).TransformActualHotspot(secondDiagram);
                    var hotspotDistance = Math.Sqrt(Math.Pow(transformedLastPointInSourceWireCoordinateSpace.Point.X - secondTerminalHotspot.X, 2) + Math.Pow(transformedLastPointInSourceWireCoordinateSpace.Point.Y - secondTerminalHotspot.Y, 2));

                    var hypotenuse = (sourceTunnel.Width + sourceTunnel.Height) / 2;

                    switch (sourceTunnel.Docking)
                    {
                        case BorderNodeDocking.Left:
                        case BorderNodeDocking.Right:
                            hypotenuse = sourceTunnel.Width;
                            break;
                        case BorderNodeDocking.Top:
                        case BorderNodeDocking.Bottom:
                            hypotenuse = sourceTunnel.Height;
                            break;
                    }                   

                    if (hotspotDistance < hypotenuse)
                    {
                         return joints.Peek();
                    }
                }

            }

            // The next run starts at the tunnel's terminal in the second diagram, reusing that
            // terminal's joint when it is already wired.
            var next = StartFromTerminalCore(sourceTunnel.GetPrimaryTerminal(secondDiagram));
            joints.Push(next);
            // The new start is put at the front of the waypoints unless the behavior reports it
            // already lies between the first two.
            UpdateRoutePoints(points,0, next.DiagramPoint);
            // With a single waypoint left, the saved last point is appended in second-diagram
            // coordinates so the next hop has a start and an end.
            if (points.Count == 1)
            {
                points.Add(lastPointInCurrentDiagram.TransformTo(secondDiagram));
            }

            return WireBetweenDiagrams(diagrams, userHint, points, endHint, truncateStubs, joints, tunnels, mappings,pathFound);
        }

        private void UpdateRoutePoints(IList<DiagramPoint> points, int index, DiagramPoint newDiagramPoint)
        {
            // Inserts newDiagramPoint at index, except when at least two points exist and the
            // behavior reports the new point already lies between the first two.
            if (points.Count > 1 && _wiringBehavior.IsKeyDiagramPointInBetween(newDiagramPoint, points[0], points[1]))
            {
                return;
            }
            points.Insert(index, newDiagramPoint); 
        }

        /// <summary>
        /// Removes the first lastJointInFirstDiagramIndex + 1 waypoints and converts the rest into
        /// secondDiagram's coordinates. An index of -1 removes nothing, and an index of 2 removes
        /// three points.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "firstDiagram", Justification = "TODO")]
        private void UpdateRoutePoints(IList<DiagramPoint> points, int lastJointInFirstDiagramIndex, Diagram firstDiagram, Diagram secondDiagram)
        {
            for (int i = 0; i <= lastJointInFirstDiagramIndex; i++)
            {
                points.RemoveAt(0);
            }
            for (int i = 0; i < points.Count; i++)
            {
                points[i] = points[i].TransformTo(secondDiagram);
            }
        }

        /// <summary>
        /// Creates the tunnel on the shared structure where the path meets the border. It is placed
        /// by docking side, and then constrained by the border's guide, which may change both
        /// docking and bounds. The intersection index is passed back to the caller.
        /// </summary>
        private Tunnel CreateTunnelBetweenDiagrams(DiagramPoint start, DiagramPoint end, IList<DiagramPoint> points, out int lastJointInFirstDiagramIndex)
        {
            //find the structure that wraps both diagrams
            Structure structure = SelectStructure(start.Diagram, end.Diagram);

            var intersection = GetStructureIntersection(structure, start, end, points, out lastJointInFirstDiagramIndex);

            var structureIntersectionPoint = intersection.Point;

            // The intersection point is converted from its own diagram into the structure's
            // coordinate space, which is where tunnel bounds live.
            var tunnelPoint = IViewElementHelper.TransformPoint(structureIntersectionPoint.Diagram, intersection.Point.Point, structure);

            Tunnel tunnel = structure.MakeDefaultTunnel(start.Diagram, end.Diagram,CurrentWire);
            BorderNodeTerminal tunnelEnd = tunnel.GetPrimaryTerminal(start.Diagram);

            EvaluateTunnelPosition(tunnel, intersection.Docking, tunnelPoint, tunnelEnd);

            tunnel.Docking = intersection.Docking;
            tunnel.EnsureView(); // in case width or height is dependent on docking            


            // If assigning the docking left a different docking than the intersection asked for,
            // the tunnel is positioned again for the docking it actually has.
            if(intersection.Docking != tunnel.Docking)
            {
                EvaluateTunnelPosition(tunnel, tunnel.Docking, tunnelPoint, tunnelEnd);
            }

            var border = structure.GetGuide(tunnel);

            // The border guide gets the last word on bounds and docking, and EnsureView refreshes
            // the view after the final values are set.
            var constrainedTunnelPosition = border.ConstrainBounds(new BorderNodeGeometry(tunnel.Bounds, tunnel.Docking));

            tunnel.Docking = constrainedTunnelPosition.Docking;
            tunnel.Bounds = constrainedTunnelPosition.Bounds;
            tunnel.EnsureView();

            return tunnel;
        }

        /// <summary>
        /// Places the tunnel so that its start-side terminal hotspot lies on tunnelPoint along the
        /// docked edge. Docked Left with height 20, RelativeHotspotY 0.5 and point (100, 50), the
        /// result is Left 100 and Top 40. Right and Bottom align the far edge with the point, and
        /// splitters centre the tunnel across the splitter line. None throws.
        /// </summary>
        private static void EvaluateTunnelPosition(Tunnel tunnel, BorderNodeDocking docking, Point tunnelPoint, BorderNodeTerminal startDiagramTerminal)
        {
            switch (docking)
            {
                case BorderNodeDocking.Left:
                    tunnel.Left = tunnelPoint.X;
                    tunnel.Top = tunnelPoint.Y - (tunnel.Height * startDiagramTerminal.RelativeHotspotY);
                    break;
                case BorderNodeDocking.Top:
                    tunnel.Left = tunnelPoint.X - (tunnel.Width * startDiagramTerminal.RelativeHotspotX);
                    tunnel.Top = tunnelPoint.Y;
                    break;
                case BorderNodeDocking.Right:
                    tunnel.Left = tunnelPoint.X - tunnel.Width;
                    tunnel.Top = tunnelPoint.Y - (tunnel.Height * startDiagramTerminal.RelativeHotspotY);
                    break;
                case BorderNodeDocking.Bottom:
                    tunnel.Left = tunnelPoint.X - (tunnel.Width * startDiagramTerminal.RelativeHotspotX);
                    tunnel.Top = tunnelPoint.Y - tunnel.Height;
                    break;
                case BorderNodeDocking.VerticalSplitter:
                    tunnel.Left = tunnelPoint.X - (tunnel.Width / 2);
                    tunnel.Top = tunnelPoint.Y - (tunnel.Height * startDiagramTerminal.RelativeHotspotY);
                    break;
                case BorderNodeDocking.HorizontalSplitter:
                    tunnel.Left = tunnelPoint.X - (tunnel.Width * startDiagramTerminal.RelativeHotspotX);
                    tunnel.Top = tunnelPoint.Y - (tunnel.Height / 2);
                    break;
                case BorderNodeDocking.None:
                default:
                    //ERROR : should never hit none
                    throw new InvalidOperationException("Invalid docking");
            }
        }

        /// <summary>
        /// Finds where the route crosses the structure, and reports the index of the last waypoint
        /// that still lies in the start diagram. That index is -1 when there are no waypoints.
        /// </summary>
        private StructureIntersection GetStructureIntersection(Structure structure, DiagramPoint start, DiagramPoint end, IList<DiagramPoint> points, out int lastJointInFirstDiagramIndex)
        {
            lastJointInFirstDiagramIndex = -1;

            if (points.Any())
            {
                DiagramPoint p1 = points.First();

                lastJointInFirstDiagramIndex++;

                foreach (var p2 in points.Skip(1))
                {
                    // Each consecutive pair is tested with the first point in start-diagram
                    // coordinates and the second in end-diagram coordinates. The first genuine
                    // crossing wins. For points [s, a, b] crossing between a and b, the index is
                    // 1.
                    var i = _wiringBehavior.GetStructureIntersection(structure, p1.TransformTo(start.Diagram), p2.TransformTo(end.Diagram));

                    if (i.Crossing && !i.OriginalPointSubstituted)
                    {
                        
                        return i;
                    }
                    //else, continue seeking points that cross the structure.
                    p1 = p2;
                    lastJointInFirstDiagramIndex++;
                }
                
                // With auto-routing and no genuine crossing, the code checks whether the first
                // waypoint already lies inside the structure's bounds. If it does, it makes a
                // synthetic start point just across the border along the route's dominant axis.
                if (_wiringBehavior.AutoRoutingEnabled)
                {
                    if (points.Count() > 1)
                    {
                        var firstGuide = points.First();
                        var firstPoint = firstGuide.Point;
                        var secondPoint = points[1].Point;

                        int nextPointIndex = 2;

                        // Repeated points are skipped, so the direction comes from the first
                        // waypoint that differs from the first one.
                        while (firstPoint == secondPoint && nextPointIndex < points.Count)
                            secondPoint = points[nextPointIndex++].Point;

                        var structureBounds = structure.Bounds;

                        var containsPointInFirstDiagram = start.Diagram.IsAncestorOf(end.Diagram)
                                                          && structureBounds.Contains(
                                                              firstGuide.TransformTo(structure.Diagram).Point);

                        // The mirror case: the path starts inside the nested diagram and the
                        // end diagram is the outer one.
                        var containsPointInSecondDiagram = !containsPointInFirstDiagram &&
                                                           end.Diagram.IsAncestorOf(start.Diagram)
                                                           &&
                                                           structureBounds.Contains(
                                                               firstGuide.TransformTo(structure.Diagram).Point);


                        if (containsPointInFirstDiagram || containsPointInSecondDiagram)
                        {
                            var diagramWithContainedPoint = start.Diagram;
                            if (containsPointInFirstDiagram)
                            {
                                firstPoint = firstGuide.TransformTo(end.Diagram).Point;
                                secondPoint = points[nextPointIndex-1].TransformTo(end.Diagram).Point;
                                diagramWithContainedPoint = end.Diagram;
                            }

                            var deltaX = firstPoint.X - secondPoint.X;
                            var deltaY = firstPoint.Y - secondPoint.Y;
                            var structureBoundsInContainedDiagramCoordinateSpace = IViewElementHelper.TransformRect(structure.Diagram, structure.Bounds,
                                                                      diagramWithContainedPoint);
                            // Only the coordinate on the axis with the larger change is moved. The
                            // new value is one unit beyond 0 or beyond the transformed structure
                            // height or width when going inward, and one unit inside it otherwise.
                            // When both changes are equal, neither coordinate is moved.
                            if (Math.Abs(deltaY) > Math.Abs(deltaX))
                            {
                                
                                var boundaryY = containsPointInFirstDiagram ? deltaY < 0 ? -1 : structureBoundsInContainedDiagramCoordinateSpace.Height + 1 : deltaY < 0 ? 1 : structureBoundsInContainedDiagramCoordinateSpace.Height - 1;
                                firstPoint.Y = boundaryY;
                            }
                            else if (Math.Abs(deltaX) > Math.Abs(deltaY))
                            {
                                var boundaryX = containsPointInFirstDiagram ? deltaX  < 0 ? -1: structureBoundsInContainedDiagramCoordinateSpace.Width + 1 : deltaX < 0 ? 1 : structureBoundsInContainedDiagramCoordinateSpace.Width - 1;
                                firstPoint.X = boundaryX;
                            }

                            // The index is taken before the synthetic point is inserted, so after
                            // insertion it points at the second-to-last waypoint.
                            lastJointInFirstDiagramIndex = points.Count - 1;

                            var newStartPoint = containsPointInFirstDiagram ? new DiagramPoint(end.Diagram, firstPoint).TransformTo(start.Diagram) : new DiagramPoint(start.Diagram, firstPoint);
                            points.Insert(0, newStartPoint);

                            //inserts new start point and rethunks intersection
                            return _wiringBehavior.GetStructureIntersection(structure, newStartPoint, firstGuide.TransformTo(end.Diagram));
                           
                        }
                    }
                    // No inside point was found, so the final intersection is measured from the
                    // last waypoint instead of the start point.
                    start  = points.Last();
                }                               
            }
            return _wiringBehavior.GetStructureIntersection(structure, start, end);
        }       

        /// <summary>
        /// A connected terminal yields its existing joint. A free terminal gets a new wire in its
        /// diagram, with one wire terminal and one joint at the terminal's hotspot linking the two.
        /// </summary>
        private WireJoint StartFromTerminalCore(WireableTerminal terminal)
        {
            if (terminal.Connected)
                return terminal.ConnectedWireTerminal.Joint;

            // get wire, add to wires.
            Wire wire = _wiringBehavior.CreateWire();
           
            terminal.Diagram.Wires.Add(wire);

            WireTerminal wireTerminal = wire.WireTerminals.AddNew();            
            WireJoint newJoint = wire.Joints.AddNew(terminal.TransformActualHotspot(terminal.Diagram));                                       
                            
            //connect the terminal with the terminal info and the joint
            wireTerminal.ConnectedWireableTerminal = terminal;
            wireTerminal.Joint = newJoint;                                                  
            
            return newJoint;
        }

        /// <summary>
        /// Attaches the current run to a terminal in the run's own diagram. It uses the waypoints
        /// from lastJointIndex onward when auto-routing and an index are given, and the behavior's
        /// terminal route otherwise. A connected terminal merges the run into the terminal's wire;
        /// a free one gets a new wire terminal on the current wire.
        /// </summary>
        private void EndOnTerminalInSameDiagram(WireRouteHint userHint, WireableTerminal terminal, Stack<WireJoint> joints, List<Mapping<WireJoint>> mapping, int lastJointIndex, IList<DiagramPoint> points)
        {            
            if (terminal.Connected)
            {
                Wire originalWire = joints.Peek().Wire;
                Wire destinationWire = terminal.ConnectedWireTerminal.Wire;

                var lastJoint = joints.Peek();

                var jointsOnCurrentWire = _wiringBehavior.AutoRoutingEnabled && lastJointIndex != -1 ? _wiringBehavior.AddThisDiagramPoints(lastJoint, points, lastJointIndex, terminal.HotspotDiagramPoint) : _wiringBehavior.RouteWireToTerminal(lastJoint, userHint, terminal, IsBranchingOperation, _state == State.PreviewEnd);
                joints.PushRange(jointsOnCurrentWire);
                 
               
                // The drawn run is rebuilt inside the terminal's wire. The properties are copied
                // over and the drawn wire is deleted, and then the terminal's joint is connected
                // to the new top joint.
                CopyPreviousWireJoints(joints, destinationWire, mapping);
                
                destinationWire.CopyPropertiesFrom(originalWire);
                originalWire.Delete();

                var innerHotspotEnd = terminal.ConnectedWireTerminal.Joint;
                innerHotspotEnd.Connect(joints.Peek());

            }
            else
            {                
                var joint = joints.Peek();
                // The wire terminal is added before routing, and its joint is chosen afterwards
                // from what the route produced.
                var wireTerminal = joint.Wire.WireTerminals.AddNew();
                wireTerminal.ConnectedWireableTerminal = terminal;
                var jointsOnCurrentWire = _wiringBehavior.AutoRoutingEnabled && lastJointIndex != -1 ? _wiringBehavior.AddThisDiagramPoints(joint, points, lastJointIndex, terminal.HotspotDiagramPoint) : _wiringBehavior.RouteWireToTerminal(joint, userHint, terminal, IsBranchingOperation, _state == State.PreviewEnd);
                // The last routed joint becomes the terminal's joint. With no route, the current
                // joint already sits at the terminal. It is reused, unless it already serves a
                // connected terminal; then a new joint at the same point is connected to it and
                // pushed.
                if (jointsOnCurrentWire.Any())
                {
                    wireTerminal.Joint = jointsOnCurrentWire.Last();
                    joints.PushRange(jointsOnCurrentWire);
                }
                else
                {
                    if (joint.Terminating && joint.Terminal.Connected)
                    {                        
                        wireTerminal.Joint = joint.Wire.Joints.AddNew(joint.DiagramPoint.Point);
                        wireTerminal.Joint.Connect(joint);

                        joints.Push(wireTerminal.Joint);

                    }
                    else
                    {
                        wireTerminal.Joint = joint;
                    }
                }
            }
        }

        /// <summary>
        /// Routes to a joint on the same wire and closes the loop. The last routed joint is
        /// connected to shortJoint, which is then pushed as the new top. Every caller passes false
        /// for isBranchingOperation.
        /// </summary>
        private void RouteToShortingJoint(Stack<WireJoint> joints, WireJoint shortJoint, WireRouteHint userHint, bool isBranchingOperation)
        {
            var lastJoint = joints.Peek();

            var jointsOnSameWire = _wiringBehavior.RouteWireToJoint(lastJoint, userHint, shortJoint, isBranchingOperation, _state == State.PreviewEnd);

            // if we didn't need to replace a joint, then don't 
            if (jointsOnSameWire.Any())
            {
                joints.PushRange(jointsOnSameWire);
                joints.Peek().Connect(shortJoint);
                joints.Push(shortJoint);
            }
        }

        //supports meeting condition for new wiring -- that only one wire is possibly in flight.
        private WireJoint ShortWire(Stack<WireJoint> joints)
        {
            // Runs cycle removal per wire and rebuilds the stack so each wire's joints are
            // contiguous. Joints without a wire are dropped. A single joint is returned unchanged.
            if (!joints.Any())
                throw new ArgumentException("'joints' cannot be empty. ");

            if (joints.Count == 1)
                return joints.Peek();
            
            var jointsGroupedByWire = from j in joints
                                      where j.Wire != null
                                      group j by j.Wire into g
                                      select new { Joints = g };

            var tempJoints = new List<WireJoint>();
            foreach (var group in jointsGroupedByWire)
            {
                // group.Joints comes top first. Reversing it and pushing into a new stack keeps
                // the original orientation, with the newest joint of that wire on top, for
                // RemoveCyclesForNewJoints.
                var jointStack = new Stack<WireJoint>(group.Joints.Reverse());                               
                
                _wiringBehavior.RemoveCyclesForNewJoints(jointStack.Peek().Wire,jointStack, _danglingEndHandling);
                tempJoints.AddRange(jointStack);

            }

            joints.Clear();
            // tempJoints lists groups newest wire first, each top first. Reversing puts everything
            // bottom first before it is pushed back.
            tempJoints.Reverse();       
            joints.PushRange(tempJoints);
                        
            return joints.Peek();
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), calls to this method are removed unless DEBUG is
        /// defined. It asserts that every joint is still listed by its own wire.
        /// </summary>
        [Conditional("DEBUG")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private void CheckJoints(IEnumerable<WireJoint> joints)
        {
            foreach (var j in joints)
            {
                Debug.Assert(j.Wire.Joints.Contains(j), "wire must have joint");
            }
        }

        /// <summary>
        /// Pops the top run of joints that share one wire and rebuilds that run in destinationWire,
        /// pushing the new joints back. It pops joints, then pushes their copies. A run that covers
        /// the whole previous wire restarts as a fresh joint with a wire terminal on the same
        /// connection. A partial run copies the old wire's joints from the run's first joint
        /// onward, recording mappings and copying terminal connections.
        /// </summary>
        private static void CopyPreviousWireJoints(Stack<WireJoint> previousJoints, Wire destinationWire, List<Mapping<WireJoint>> mapping)
        {
            var previousWire = previousJoints.Peek().Wire;            

            var joints = new List<WireJoint>();
            while (previousJoints.Count > 0 && previousJoints.Peek().Wire == previousWire)            
                joints.Add(previousJoints.Pop());            
            
            joints.Reverse();

            var firstCopyJoint = joints[0];

            //if we had a wire to copy over entirely and we haven't needed to do a joint split,
            // we want to act like a simple connected wire and not unwalk the same wire as we attached to it.
            if (joints.Count == previousWire.Joints.Count)
            {
                var newJoint = destinationWire.Joints.AddNew(firstCopyJoint.Point);
                previousJoints.Push(newJoint);
                var wireTerminal = destinationWire.WireTerminals.AddNew();
                wireTerminal.Joint = newJoint;
                wireTerminal.ConnectedWireableTerminal = firstCopyJoint.Terminal.ConnectedWireableTerminal;
            }
            else
            {
                IEnumerable<AdjacentOrderedPair<WireJoint>> jointsInOldWire;
                // With a second run joint, the walk over the old wire starts from the first joint
                // toward it; otherwise it starts from the first joint alone.
                if (joints.Count > 1)
                    jointsInOldWire = previousWire.WalkJoints(firstCopyJoint, joints[1]);
                else
                    jointsInOldWire = previousWire.WalkJoints(firstCopyJoint);

                var newJoints = destinationWire.CopyJoints(jointsInOldWire);

                mapping.AddRange(newJoints);
                //foreach new joint that is terminating, connect it with
                //the same terminal as the joint it was copied from.
                foreach (var map in newJoints)
                {
                    if (map.To.Terminal != null)
                    {
                        map.To.Terminal.ConnectedTerminal = map.From.Terminal.ConnectedTerminal;
                    }
                }
                // The copy of the run's first joint becomes the anchor that the remaining run
                // joints are chained onto.
                var lastJoint = newJoints.First(m => m.From == firstCopyJoint).To;
                previousJoints.Push(lastJoint);
            }

            // Each remaining run point becomes a new destination joint attached to the previous
            // top, so the drawn part of the path is reproduced in order.
            for (int i = 1; i <= joints.Count - 1; i++)
            {
                var joint = destinationWire.Joints.AddNew(joints[i].Point, previousJoints.Peek());
                previousJoints.Push(joint);
            }
        }

        private Stack<WireJoint> CreatePreviewJointStack()
        {
            // Peek throws InvalidOperationException when wiring never started, because _joints is
            // empty then.
            WireJoint initialJoint = _joints.Peek();
            var previewJoints = new Stack<WireJoint>();
            previewJoints.Push(initialJoint);
            return previewJoints;
        }

        private Stack<Tunnel> CreatePreviewTunnelStack()
        {
            var previewTunnels = new Stack<Tunnel>();
            // Only the newest committed tunnel is carried into a preview; with no tunnels the
            // preview stack is empty.
            if (_tunnels.Count > 0)
            {
                var initialTunnel = _tunnels.Peek();
                previewTunnels.Push(initialTunnel);
            }
            return previewTunnels;
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "TODO")]
        private IList<DiagramPoint> EnsurePoints(IList<DiagramPoint> previewPoints, DiagramPoint start, DiagramPoint end)
        {
            // The list is changed in place and returned. The start is always prepended, and the
            // end is added only when nothing else was there: [] becomes [start, end], while [a]
            // becomes [start, a].
            previewPoints.Insert(0, start);
            if (previewPoints.Count == 1)
                previewPoints.Add(end);
            return previewPoints;
        }

        private void ConfigureTunnels(IEnumerable<Tunnel> tunnels)
        {
            _wiringBehavior.ConfigureTunnels(tunnels);
        }

        private void ConfigureWires(IEnumerable<WireJoint> joints)
        {
            // Joints without a wire are ignored, and each wire is configured once.
            IEnumerable<Wire> wires = joints.Where(j => j.Wire != null).Select(j => j.Wire).Distinct();
            _wiringBehavior.ConfigureWires(wires);
        }

        internal DiagramPoint GetStartDiagramPoint()
        {
            // Returns the point of the top joint, which is the current end of the path, and throws
            // when wiring has not started.
            return _joints.Peek().DiagramPoint;
        }

        #region State enum

        // Possible states of the wiring context
        // Starts in "Start"
        // StartFromJoint / Segment / Terminal puts it into "Wiring" state
        // Ending wiring passes through "PreviewEnd" into "End"
        private enum State
        {
            Start,
            Wiring,
            /// <summary>
            /// Set only for the routing step of a committing end call, so that routing calls
            /// receive true for their final argument. Tack and end calls also accept it.
            /// </summary>
            PreviewEnd,
            End
        }
        #endregion                  
    }
}
