using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A System Diagram specific wiring context to handle the fun semantics of cabling. Currently
    /// this turns on and off the auto-routing while previewing the end of the wire.
    /// </summary>
    internal sealed class CableWiringContext : WiringContext
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CableWiringContext" /> class.
        /// </summary>
        /// <param name="wiringBehavior">Wiring behavior to wrap.</param>
        /// <param name="scope">Wiring scope of the created wire joints.</param>
        /// <param name="danglingEndHandling">The way WiringContext should handle dangling wire ends.</param>
        public CableWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
            : base(wiringBehavior, scope, danglingEndHandling)
        {
        }

        /// <inheritdoc />
        public override WireJoint PreviewEndOnTerminal(WireRouteHint userHint, WireableTerminal terminal, IList<Mapping<WireJoint>> jointMappings)
        {
            // A nested terminal sits inside a chassis, so the preview is routed to a point outside
            // the chassis first and then ends on the terminal with auto-routing turned off.
            WireJoint result = null;

            // The terminal given here is always the terminal on a specific hardware because NSWire
            // end point hit detection always finds the innermost, closest endpoint (terminal
            // in this case)
            if (terminal.Diagram is NestedDiagram)
            {
                // If we are dealing with a nested terminal, then we need to manually wire from the
                // last joint to a point outside of the chassis. We will create manhattan joints
                // along the way and then call the EndOnTerminalCore overload with the necessary
                // variables to preview the actual end of the wire.
                DiagramPoint closestPoint = SystemDiagramWiringHelper.FindClosestPointOutsideChassis(terminal.HotspotDiagramPoint, terminal.Side);
                // Routing starts from the most recently committed joint, so committed joints must
                // be non-empty here.
                WireJoint currentLastJoint = CommittedJoints.Peek();
                var newJoints = Behavior.RouteWireToPoint(currentLastJoint, userHint, closestPoint, false, false, true);

                // Now we are going to stop auto routing because the real wire end point
                // is inside a chassis and will properly wire outside the chassis.
                bool originalRouting = Behavior.AutoRoutingEnabled;
                // Auto-routing must stay off until the wires are configured, because it would
                // reroute the manual path out of the chassis; the original setting is restored
                // afterwards.
                Behavior.AutoRoutingEnabled = false;

                var preProcessedFullJointWireStack = CreatePreviewFullJointStack();
                // Only the final routed joint is pushed, so the end-on-terminal preview continues
                // from the point outside the chassis.
                preProcessedFullJointWireStack.Push(newJoints.Last());

                var fullWireTunnelStack = CreatePreviewTunnelStack();

                result = EndOnTerminalCore(userHint, terminal, preProcessedFullJointWireStack, fullWireTunnelStack, jointMappings, true);

                ConfigureTunnels(fullWireTunnelStack);
                ConfigureWires(preProcessedFullJointWireStack);

                // This restore is skipped if any call above throws, leaving auto-routing off.
                Behavior.AutoRoutingEnabled = originalRouting;
            }
            else
            {
                result = base.PreviewEndOnTerminal(userHint, terminal, jointMappings);
            }

            return result;
        }

        /// <inheritdoc />
        public override WireJoint StartFromJoint(WireJoint joint)
        {
            WireJoint result = base.StartFromJoint(joint);
            // Cleaning runs after the base start so that StartJoint is already set for this wiring
            // session.
            CleanCableWires();
            return result;
        }

        /// <inheritdoc />
        public override WireJoint StartFromSegment(WireSegment segment, DiagramPoint point)
        {
            WireJoint result = base.StartFromSegment(segment, point);
            CleanCableWires();
            return result;
        }

        /// <summary>
        /// Checks the cable wires currently in play to make sure they are clean. This check
        /// works around a bug with the editor where dangling wires hang around when only
        /// one end point is selected and the user clicks on somewhere not on a terminal.
        /// This method is a noop right now for wires that are not cable wires.
        /// </summary>
        public void CleanCableWires()
        {
            // Only the first wire is examined; a wire that is not a cable wire is left as it is.
            if (Wires.Any())
            {
                var wire = Wires.First() as CableWire;
                if (wire == null)
                {
                    return;
                }

                // Only non-branching cable wires that are broken get clipped; other wires only
                // have their dangling joints preserved below.
                if (!wire.CanBranch && wire.IsBroken)
                {
                    WireJoint farthestDanglingEnd = null;
                    bool needsCleaning = false;
                    var danglingJoints = wire.Joints.Where(x => x.Dangling);

                    // If there are two dangling ends, but one is the stating joint
                    // for this wire wiring session, we still need to clean.
                    if (danglingJoints.Count() > 1)
                    {
                        farthestDanglingEnd = wire.GetClosestOrFarthestDanglingJoint(StartJoint, false, null);
                        needsCleaning = true;
                    }
                    // If there is only one dangling end left, but its not our starting joint,
                    // we need to clean it too.
                    else if (!danglingJoints.Any(j => j == StartJoint))
                    {
                        farthestDanglingEnd = danglingJoints.First(j => j != StartJoint);
                        needsCleaning = true;
                    }

                    if (needsCleaning)
                    {
                        ClipDanglingBranchInWire(farthestDanglingEnd, StartJoint);
                    }
                }

                // Dangling ends other than the start joint are preserved so the base context does
                // not drop them.
                JointsToPreserve.AddRange(wire.Joints.Where(j => j.Dangling && j != StartJoint));
            }
        }

        /// <summary>
        /// Cleans dangling wire ends because the editor doesn't clean the dangling wire ends
        /// in PreviewEndOnTerminal when pressing escape.
        /// </summary>
        private void ClipDanglingBranchInWire(WireJoint danglingJoint, WireJoint startJoint)
        {
            // Can't clip if there are no dangling joints or if the potentially-dangling joint we're
            // considering is the one we started wiring from (and where the user could later
            // select the wire and drag it to another terminal)
            if (danglingJoint == null || danglingJoint == startJoint)
            {
                return;
            }

            WireJoint currentJoint = danglingJoint;
            Wire containingWire = danglingJoint.Wire;

            // Walk the wire to the closest non-dangling joint (where it has branched), deleting
            // all the intermediate joints
            while (currentJoint != startJoint)
            {
                if (currentJoint.AdjacentJoints.Count() > 1)
                {
                    throw new InvalidOperationException("Walking back from a dangling joint to the branch joint shouldn't have other branch joints in between");
                }

                // The neighbour is read before the delete because deleting the joint changes its
                // adjacency.
                WireJoint nextJoint = currentJoint.AdjacentJoints.First();
                containingWire.DeleteJoint(currentJoint);
                currentJoint = nextJoint;
            }
        }
    }
}
