using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// This class is used to handle cable wire specific scenarios when using the interactive tooling
	/// </summary>
	internal class CableWiringContext : WiringContext
	{
		/// <summary>
		/// Creates a CableWiringContext
		/// </summary>
		/// <param name="wiringBehavior">wiring behavior</param>
		/// <param name="scope">wiring scope</param>
		/// <param name="danglingEndHandling">dangling end handling</param>
		public CableWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
			: base(wiringBehavior, scope, danglingEndHandling) { }

		/// <inheritdoc />
		public override WireJoint PreviewEndOnTerminal(WireRouteHint userHint, WireableTerminal terminal, IList<Mapping<WireJoint>> jointMappings)
		{
			WireJoint finalJoint = null;

			// Ending on a terminal inside a nested diagram first routes to the closest point
			// outside the chassis, then finishes the route there.
			if (terminal.Diagram is NestedDiagram)
			{
				var pointOutsideChassis = SystemDiagramWiringHelper.FindClosestPointOutsideChassis(terminal.HotspotDiagramPoint, terminal.Side);
				var start = CommittedJoints.Peek();
				var nextJoints = Behavior.RouteWireToPoint(start, userHint, pointOutsideChassis, false, false, true);

				// Auto-routing is off only while building the final joint and configuring tunnels
				// and wires, then restored; an exception in between leaves it disabled.
				bool oldAutoRoutingState = Behavior.AutoRoutingEnabled;
				Behavior.AutoRoutingEnabled = false;

				var fullJointStack = CreatePreviewFullJointStack();
				fullJointStack.Push(nextJoints.Last());
				var borderTunnelStack = CreatePreviewTunnelStack();
				finalJoint = EndOnTerminalCore(userHint, terminal, fullJointStack, borderTunnelStack, jointMappings, true);

				ConfigureTunnels(borderTunnelStack);
				ConfigureWires(fullJointStack);

				Behavior.AutoRoutingEnabled = oldAutoRoutingState;
			}
			else { finalJoint = base.PreviewEndOnTerminal(userHint, terminal, jointMappings); }

			return finalJoint;
		}

		public override WireJoint StartFromJoint(WireJoint joint)
		{
			var wireJoint = base.StartFromJoint(joint);

			// Make a wire clean *before* the start joint so that a cable does not make a branch on the start joint since we
			// do not allow cable branching.
			CleanCableWires();

			return wireJoint;
		}

		public override WireJoint StartFromSegment(WireSegment segment, DiagramPoint point)
		{
			var wireJoint = base.StartFromSegment(segment, point);

			// Make a wire clean *before* the start joint so that a cable does not make a branch on the start joint since we
			// do not allow cable branching.
			CleanCableWires();

			return wireJoint;
		}

		/// <summary>
		/// Clean up the route to remove dangling branches.
		/// </summary>
		public void CleanCableWires()
		{
			// Only a non-branching broken cable is clipped; dangling joints are recorded in every
			// case so they survive the edit.
			if (Wires.Any() && Wires.First() is CableWire wire)
			{
				if (!wire.CanBranch && wire.IsBroken)
				{
					WireJoint danglingJoint = null;
					var doClipping = false;
					var manhattanDanglingJoints = wire.Joints.Where(x => x.Dangling);
					var dangleCount = manhattanDanglingJoints.Count(j => j != StartJoint);
					// With more than one dangling end besides the start, the farthest one from the
					// start is clipped back.
					if (dangleCount > 1)
					{
						doClipping = true;
						danglingJoint = wire.GetClosestOrFarthestDanglingEnd(StartJoint, false);
					}
					else if (!manhattanDanglingJoints.Any(j => j == StartJoint))
					{
						doClipping = true;
						danglingJoint = manhattanDanglingJoints.First(j => j != StartJoint);
					}

					if (doClipping) { ClipDanglingBranchInWire(danglingJoint, StartJoint); }
				}

				JointsToPreserve.AddRange(wire.Joints.Where(j => j.Dangling && j != StartJoint));
			}
		}

		/// <summary>
		/// Make sure that the route does not go beyond the branch point.
		/// </summary>
		private void ClipDanglingBranchInWire(WireJoint danglingJoint, WireJoint startJoint)
		{
			// Joints are deleted walking from the dangling end toward the start joint, which is
			// kept.
			if (danglingJoint == null || danglingJoint == startJoint) { return; }

			var nextJoint = danglingJoint;
			var wire = danglingJoint.Wire;
			while (nextJoint != startJoint)
			{
				// Any joint with more than one neighbour on this walk means another branch, and
				// the walk stops with an exception instead of deleting part of it.
				if (nextJoint.AdjacentJoints.Count() > 1) { throw new System.InvalidOperationException("Walking back from a dangling joint to the branch joint shouldn't have other branch joints in between"); }

				var next = nextJoint.AdjacentJoints.First();
				wire.DeleteJoint(nextJoint);

				nextJoint = next;
			}
		}
	}
}
