using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using SMDiagramPoint = NationalInstruments.SourceModel.DiagramPoint;

namespace NationalInstruments.SystemDiagram.SourceModel
{
	/// <summary>
	/// A joint used to connect a cable wire.
	/// </summary>
	internal sealed class CableWireJoint : ManhattanWireJoint
	{
		private const string ElementName = "CableWireJoint";

		/// <summary>
		/// Creates a new CableWireJoint instance
		/// </summary>
		/// <param name="elementCreateInfo">Create info that initializes the new instance</param>
		/// <returns>The new CableWireJoint instance</returns>
		[XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
		public static CableWireJoint Create(IElementCreateInfo elementCreateInfo)
		{
			var element = new CableWireJoint();
			element.Initialize(elementCreateInfo);
			return element;
		}
		/// <summary>
		/// Ends the wiring process by either terminally connecting an wire exit to an entry or auto-placing an entry at a certain location.
		/// </summary>
		/// <param name="context">The WiringContext that you want to use which denotes the scope and behavior for which pair of entries should be connected.</param>
		/// <param name="userHint">WireRouteHint for routing strategy used in diagram source model</param>
		/// <returns>WiringResult containing the Connectables that were impacted</returns>
		public override WiringResult EndWiring(WiringContext context, WireRouteHint userHint)
		{
			// Captured before base.EndWiring runs, because the base call can connect this joint
			// and change whether it is dangling.
			bool isDangling = Dangling;
			var result = base.EndWiring(context, userHint);
			// Only the first single result is examined; when it carries no wire, nothing is
			// simplified and the base result is returned unchanged.
			if (result.SingleResults.First().Wire is not null)
			{
				var jointsToPreserve = new HashSet<WireJoint>();
				foreach (var joint in context.JointsToPreserve)
				{
					// A joint that still belongs to this wire is kept as is; the null check stops
					// two unowned joints from matching each other.
					if (joint.Wire is not null && joint.Wire == Wire)
					{
						jointsToPreserve.Add(joint);
					}
					else if (result.Mappings.Any(m => m.From == joint))
					{
						// A joint that was moved to another wire during the base call is kept
						// through its mapped counterpart, using the first mapping when several
						// exist.
						jointsToPreserve.Add(result.Mappings.Where(m => m.From == joint).Select(m => m.To).First());
					}
				}
				// If this joint was dangling when wiring began, one remaining unprotected dangling
				// joint is kept, so the loose end the user drew from survives simplification.
				if (isDangling && result.SingleResults.First().Wire.Joints.Any(j => j.Dangling && !jointsToPreserve.Contains(j)))
				{
					jointsToPreserve.Add(result.SingleResults.First().Wire.Joints.First(j => j.Dangling && !jointsToPreserve.Contains(j)));
				}
				else if (result.SingleResults.First().Wire.Joints.Count(j => j.Dangling && !jointsToPreserve.Contains(j)) > 1)
				{
					// Otherwise, when more than one unprotected loose end remains, only the one
					// that GetClosestOrFarthestDanglingJoint picks relative to the first result
					// joint is kept; the others may be removed.
					jointsToPreserve.Add(((CableWire)result.SingleResults.First().Wire).GetClosestOrFarthestDanglingJoint(result.Joints.First(), true, jointsToPreserve));
				}
				// Overlapping runs are erased, while every joint gathered above keeps its loose
				// end.
				result.SingleResults.First().Wire.GetWiringBehavior().SimplifyWire(result.SingleResults.First().Wire, jointsToPreserve, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.None);
			}
			return result;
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
			// The point is ignored, since a joint already has a fixed position to finish at.
			return EndWiring(context, userHint);
		}
		/// <summary>
		/// Used to serialize this element using XName defining namespace prefix and name
		/// You must override/implement this. It is required by SourceModelXmlHelpers.GetElementXName.
		/// </summary>
		/// <returns>XName composed of element prefix and name.</returns>
		public override System.Xml.Linq.XName XmlElementName
		{
			get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram"); }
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
			// The wiringBehavior argument is ignored and the instance's own WiringBehavior is used
			// instead.
			return new CableWiringContext(WiringBehavior, scope, danglingEndHandling);
		}
	}
}
