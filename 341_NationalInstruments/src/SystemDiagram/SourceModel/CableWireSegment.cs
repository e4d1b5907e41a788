using System;
using System.Linq;
using SMPoint = NationalInstruments.Core.SMPoint;
using NationalInstruments.SourceModel;
using SMDiagramPoint = NationalInstruments.SourceModel.DiagramPoint;
using System.Collections.Generic;

namespace NationalInstruments.SystemDiagram.SourceModel
{
	/// <summary>
	/// A wire segment which carries signal
	/// </summary>
	internal sealed class CableWireSegment : WireSegment
	{
		/// <summary>
		/// Public Constructor of CableWireSegment
		/// </summary>
		/// <param name="firstJoint">the first joint of this wire</param>
		/// <param name="secondJoint">the second joint of this wire</param>
		public CableWireSegment(WireJoint firstJoint, WireJoint secondJoint)
			: base(firstJoint, secondJoint)
		{
		}
		/// <summary>
		/// Ends the wiring process by either terminally connecting an wire exit to an entry or auto-placing an entry at a certain location.
		/// </summary>
		/// <param name="context">The WiringContext that you want to use which denotes the scope and behavior for which pair of entries should be connected.</param>
		/// <param name="userHint">WireRouteHint for routing strategy used in diagram source model</param>
		/// <param name="p">The location that the wire exit will be automatically placed</param>
		/// <returns>WiringResult containing the Connectables that were impacted</returns>
		public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint, SMDiagramPoint p)
		{
			var result = base.EndWiring(context, userHint, p);
			Wire wire = null;
			// Only a wire that lies on the root diagram is tidied; results that land on other
			// diagrams are left as the base call returned them.
			if (result.SingleResults.Any(x => x.Wire is not null && x.Wire.OwningDiagram is RootDiagram))
			{
				wire = result.SingleResults.First(x => x.Wire is not null && x.Wire.OwningDiagram is RootDiagram).Wire;
			}

			if (wire is not null)
			{
				var jointsToPreserve = new HashSet<WireJoint>();
				foreach (var joint in context.JointsToPreserve)
				{
					// Joints still owned by the resulting wire are kept directly; joints that
					// moved are resolved through the first matching mapping below.
					if (joint.Wire is not null && joint.Wire == wire)
					{
						jointsToPreserve.Add(joint);
					}
					else if (result.Mappings.Any(m => m.From == joint))
					{
						jointsToPreserve.Add(result.Mappings.Where(m => m.From == joint).Select(m => m.To).First());
					}
				}
				// Unlike the joint version, there is no dangling start end to protect here; a
				// loose end is added only when two or more unprotected ones compete.
				if (wire.Joints.Count(j => j.Dangling && !jointsToPreserve.Contains(j)) > 1)
				{
					jointsToPreserve.Add(((CableWire)wire).GetClosestOrFarthestDanglingJoint(result.Joints.First(), true, jointsToPreserve));
				}
				// Overlaps are erased and the protected dangling joints are kept.
				wire.GetWiringBehavior().SimplifyWire(wire, jointsToPreserve, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.None);
			}
			return result;
		}
		/// <summary>
		/// Ends the wiring process by either terminally connecting an wire exit to an entry or auto-placing an entry at a certain location.
		/// </summary>
		/// <param name="context">The WiringContext that you want to use which denotes the scope and behavior for which pair of entries should be connected.</param>
		/// <param name="userHint">WireRouteHint for routing strategy used in diagram source model</param>
		/// <returns>WiringResult containing the Connectables that were impacted</returns>
		public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
		{
			// Integer halving of the two joint coordinates, for example (10, 4) and (31, 8) give
			// (20, 6), so a segment is finished at its midpoint.
			var middlePoint = new SMPoint((FirstJoint.Point.X + SecondJoint.Point.X) / 2, (FirstJoint.Point.Y + SecondJoint.Point.Y) / 2);
			var diagramPoint = new SMDiagramPoint(Wire.OwningDiagram, middlePoint);
			return EndWiring(context, userHint, diagramPoint);
		}
		/// <summary>
		/// Overrides CreateWiringContext
		/// </summary>
		/// <param name="wiringBehavior">the oot wiring behavior</param>
		/// <param name="scope">wiring scope</param>
		/// <param name="danglingEndHandling">wire dangling handling</param>
		/// <returns>WiringContext</returns>
		public override WiringContext CreateWiringContext(IWiringBehavior wiringBehavior, WiringScope scope, WireDanglingEndHandling danglingEndHandling)
		{
			// The wiringBehavior argument is ignored and the segment's own WiringBehavior is used.
			return new CableWiringContext(WiringBehavior, scope, danglingEndHandling);
		}
	}
}
