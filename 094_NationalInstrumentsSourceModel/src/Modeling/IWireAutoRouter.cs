/*
 * Computes a list of Point positions for a wire between a start and an end. The route comes from
 * data the router holds, not from arguments to RouteWire.
 */
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
	public interface IWireAutoRouter
	{
		/// <summary>
		/// This takes no arguments, so the points it returns rest on state the implementation
		/// already holds, such as the values InitializeRouter passes in.
		/// </summary>
		IList<Point> RouteWire();
		
		/// <summary>
		/// This supplies the start and end point, terminal, diagram and direction for both sides,
		/// plus the wiring behavior and routing flags.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Behaviour", Justification = "TODO")]
		void InitializeRouter(Wire wire, WireSegment endingWireSegment, Point startPoint, Terminal startTerminal,
												   Diagram startDiagram, WireRouteDirections startDirection, Point endPoint, Terminal endTerminal,
												   Diagram endDiagram, WireRouteDirections wireOrientation, 
			IWiringBehavior wiringBehaviour, bool forceRoute, WireRoutingPurpose purpose, WireRouteDirections userDirections, bool isBranchingOperation);
		
		void BeginWiring();
	}
}
