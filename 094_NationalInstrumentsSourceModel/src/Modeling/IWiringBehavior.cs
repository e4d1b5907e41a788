using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A wiring behavior is a set of policies to 
    /// control the maintenance of the behavior of wires and WireSegments.
	/// </summary>
    /// <remarks>This is a non-serialized object which contains policies which
    /// operate on four types of wire elements: WireSegment,
    /// WireJoint, WireTee and Terminal.  Wiring behaviors are used when attempting
    /// to wire objects together as well as when changing the geometry of a
    /// wire.</remarks>
	public interface IWiringBehavior
	{
		/// <summary>
		/// Set or gets a value indicating whether [auto routing enabled].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [auto routing enabled]; otherwise, <c>false</c>.
		/// </value>
		bool AutoRoutingEnabled { get; set; }

        /// <summary>
        /// Gets or sets the size of the grid.
        /// </summary>
        Size SnapToGridSize { get; set; }

        /// <summary>
        /// Gets or sets whether or not to snap to grid lines.
        /// </summary>
        bool SnapToGridLine { get; set; }

        /// <summary>
        /// Gets or sets whether or not this behavior supports tacking.
        /// </summary>
        bool SupportsTacking { get; set; }
		
		/// <summary>
		/// Indicates whether this wiring behavior allows tunnels to be created.
		/// </summary>
		bool NoTunnelsToBeCreated { get; }
		
		/// <summary>
		/// Indicates whether this wiring behavior allows a wire to jump from one diagram to another
		/// </summary>
		bool AllowsInterDiagramWiring { get; }

		/// <summary>
		/// Indicates whether there is a requirement to wire until minimum wire length
		/// to continue wiring in the next diagram.
		/// </summary>
		bool RequireMinimumWireLengthToContinueInNextDiagram { get; }

		/// <summary>
		/// Gets the additional wiring transaction tags for this wiring behavior.
		/// </summary>
		/// <value>The additional wiring transaction tags.</value>
		IEnumerable<WiringTransaction> AdditionalWiringTransactionTagsForBehavior { get; }
		
		/// <summary>
		/// Gets a value indicating whether [supports segment branching].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [supports segment branching]; otherwise, <c>false</c>.
		/// </value>
		bool SupportsSegmentBranching { get; }
		
		/// <summary>
		/// Creates the wire.
		/// </summary>
		Wire CreateWire();
        
		/// <summary>
		/// Gets the near wire children.
		/// </summary>
		/// <param name="wire">The wire.</param>
		/// <param name="p">The point.</param>
		/// <param name="threshold">The threshold.</param>
		/// <returns>An enumeration of nearby objects.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
		IEnumerable<NearWireChild> GetNearWireChildren(Wire wire, DiagramPoint p, double threshold);
        
		/// <summary>
		/// Gets the nearest point on this segment (as well as whether or not it
		/// is an end point).
		/// </summary>
		/// <param name="segment">The segment.</param>
		/// <param name="p">The point.</param>
		/// <returns>The data.</returns>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
		DiagramPoint GetNearestPointOnSegment(WireSegment segment, DiagramPoint p);

		/// <summary>
		/// Gets the intersection of the given line segment with the structure.
        /// </summary>
		/// <param name="structure">The structure.</param>
		/// <param name="start">Start of the line segment.</param>
		/// <param name="end">The other end.</param>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "End", Justification = "TODO")]
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Structure", Justification = "TODO")]
		StructureIntersection GetStructureIntersection(Structure structure, DiagramPoint start, DiagramPoint end);
        
		/// <summary>
		/// Returns true if an intersection point exists for this segment and
		/// the given line segment.  If returning true, the intersection point
		/// is passed through via the intersection parameter.
		/// </summary>
		/// <param name="segment">The segment.</param>
		/// <param name="p1">The start of the line segment.</param>
		/// <param name="p2">The end of the line segment.</param>
		/// <param name="intersection">The intersection.</param>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "p", Justification = "TODO")]
		bool TryGetWireSegmentIntersection(WireSegment segment, DiagramPoint p1, DiagramPoint p2, out DiagramPoint intersection);
		
		/// <summary>
		/// Gets the wire route hint from points.
		/// </summary>
		/// <param name="startPoint">The start point.</param>
		/// <param name="endPoint">The end point.</param>
		WireRouteHint GetWireRouteHintFromPoints(DiagramPoint startPoint, DiagramPoint endPoint);
        
		/// <summary>
		/// Gets the wire route hint from terminal.
		/// </summary>
		/// <param name="terminal">The terminal.</param>
		WireRouteHint GetWireRouteHintFromTerminal(WireableTerminal terminal);
        
		/// <summary>
		/// Gets the wire route hint from joint.
		/// </summary>
		/// <param name="joint">The joint.</param>
		WireRouteHint GetWireRouteHintFromJoint(WireJoint joint);
        
		/// <summary>
		/// Gets the wire route hint from segment.
		/// </summary>
		/// <param name="segment">The segment.</param>
		WireRouteHint GetWireRouteHintFromSegment(WireSegment segment);
        
		/// <summary>
		/// Previews the route wire to point.
		/// </summary>
		/// <param name="joint">The joint.</param>
		/// <param name="userHint">The user hint.</param>
		/// <param name="point">The point.</param>
		IList<DiagramPoint> PreviewRouteWireToPoint(WireJoint joint, WireRouteHint userHint, DiagramPoint point, bool isBranchingOperation,
			bool retainPreviousRoute);
        
		/// <summary>
		/// Previews the route wire to terminal.
		/// </summary>
		/// <param name="joint">The joint.</param>
		/// <param name="userHint">The user hint.</param>
		/// <param name="terminal">The terminal.</param>
		IList<DiagramPoint> PreviewRouteWireToTerminal(WireJoint joint, WireRouteHint userHint, WireableTerminal terminal,
			bool isBranchingOperation, bool retainPreviousRoute);

		/// <summary>
		/// Previews the route wire to joint.
		/// </summary>
		/// <param name="joint">The joint.</param>
		/// <param name="userHint">The user hint.</param>
		/// <param name="existingJoint">The existing joint.</param>
		IList<DiagramPoint> PreviewRouteWireToJoint(WireJoint joint, WireRouteHint userHint, WireJoint existingJoint,
			bool isBranchingOperation, bool retainPreviousRoute);

		/// <summary>
		/// Previews the route wire to segment.
		/// </summary>
		/// <param name="joint">The joint.</param>
		/// <param name="userHint">The user hint.</param>
		/// <param name="segment">The segment.</param>
		/// <param name="point">The point.</param>
		IList<DiagramPoint> PreviewRouteWireToSegment(WireJoint joint, WireRouteHint userHint, WireSegment segment, DiagramPoint point,
			bool isBranchingOperation, bool retainPreviousRoute);

		/// <summary>
		/// Gets the initial user hint.
		/// </summary>
		/// <param name="startPoint">The start point.</param>
		/// <param name="endPoint">The end point.</param>
		/// <param name="previousHint">The previous hint.</param>
		WireRouteHint GetInitialUserHint(DiagramPoint startPoint, DiagramPoint endPoint, WireRouteHint previousHint);
        
		/// <summary>
		/// Toggles the user route hint.
		/// </summary>
		/// <param name="currentUserHint">The current user hint.</param>
		WireRouteHint ToggleUserRouteHint(WireRouteHint currentUserHint);
		
		/// <summary>
		/// Previews the route wire.
		/// </summary>
		/// <param name="wire">The wire.</param>
		/// <param name="startDiagramPoint">The start point.</param>
		/// <param name="endDiagramPoint">The end point.</param>
		/// <param name="startDirections">The start directions.</param>
		/// <param name="endDirections">The end directions.</param>
		/// <param name="startTerminal">The start terminal.</param>
		/// <param name="endTerminal">The end terminal.</param>
		/// <param name="purpose">The purpose.</param>
		/// <param name="userHint">The user hint.</param>
		/// <param name="endingWireSegment">The ending wire segment.</param>
		IList<DiagramPoint> PreviewRouteWire(Wire wire,
			DiagramPoint startDiagramPoint, DiagramPoint endDiagramPoint,
			WireRouteDirections startDirections, WireRouteDirections endDirections,
			Terminal startTerminal, Terminal endTerminal,
			WireRoutingPurpose purpose, WireRouteDirections userHint, WireSegment endingWireSegment, bool isBranchingOperation);
        
		/// <summary>
		/// Shapes the wire.
		/// </summary>
		/// <param name="wire">The wire.</param>
		/// <param name="changedShapingElements">The changed shaping elements.</param>
        /// <param name="simplifyResult">if set to <c>true</c> [simplify result].</param>
		void ShapeWire(Wire wire, IEnumerable<IWireShapingElement> changedShapingElements, bool simplifyResult);

        /// <summary>
        /// Simplifies the wire.
        /// </summary>
        /// <param name="wire">The wire.</param>
        /// <param name="jointsToPreserve">The joints to preserve.</param>
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
        List<SimplifyJointChange> SimplifyWire(Wire wire, HashSet<WireJoint> jointsToPreserve, WireOverlapHandling overlapHandling, WireDanglingEndHandling danglingEndHandling );

        /// <summary>
        /// Validates the segment points.
        /// </summary>
        /// <param name="point1">The point1.</param>
        /// <param name="point2">The point2.</param>
		bool ValidateSegmentPoints(DiagramPoint point1, DiagramPoint point2);

		/// <summary>
		/// Removes the cycles.
		/// </summary>
        /// <param name="wire">The wire.</param>
		void RemoveCycles(Wire wire, WireDanglingEndHandling danglingEndHandling);
		
		/// <summary>
		/// Removes the cycles for new joints.
		/// </summary>
		/// <param name="wire">The wire.</param>
		/// <param name="newJoints">The new joints.</param>
		void RemoveCyclesForNewJoints(Wire wire, Stack<WireJoint> newJoints, WireDanglingEndHandling danglingEndHandling);

		/// <summary>
		/// Checks to see if a diagram will end up in the middle of a wire
		/// following simplify.
		/// </summary>
		/// <param name="diagram">The diagram.</param>
        /// <param name="sibling1">The sibling.</param>
        /// <param name="sibling2">The sibling.</param>
        /// <returns>True if the diagram passes through, false otherwise.</returns>
		bool PassesThroughDiagram(Diagram diagram, DiagramPoint sibling1, DiagramPoint sibling2);	

		/// <summary>
		/// This method cleans up all branches making sure that no feeds
		/// overlap their parents directly (creating overlapping segments).  Call
		/// this before simplify to so that cycle cleanup will work.
		/// </summary>
		/// <param name="wire">The wire.</param>
		void CleanUpWire(Wire wire);
		
		/// <summary>
		/// Cleans up the branch.  Should be called on the first branch before clean up wire
		/// is called.
		/// </summary>
		/// <param name="terminal">The terminal.</param>
		/// <param name="wire">The wire.</param>
		void CleanUpBranch(WireTerminal terminal, Wire wire);
		
		/// <summary>
		/// Cleans up the branch.  Should be called on the first branch before clean up wire
		/// is called.
		/// </summary>
		/// <param name="segment">The segment.</param>
		/// <param name="wire">The wire.</param>
		void CleanUpBranch(WireSegment segment, Wire wire);
	
		/// <summary>
		/// True if the key point lies between the other two points.
		/// </summary>
		bool IsKeyDiagramPointInBetween(DiagramPoint keyDiagramPoint, DiagramPoint diagramPoint1, DiagramPoint diagramPoint2);
		
		/// <summary>
		/// Called when a wiring operation starts, before any preview or end of wiring.
		/// </summary>
		void BeginWiring();
		
		/// <summary>
		/// Applies this behavior's settings to the given tunnels.
		/// </summary>
		void ConfigureTunnels(IEnumerable<Tunnel> tunnels);

		/// <summary>
		/// Retargets which structure the tunnel should be created around.
		/// </summary>
		/// <param name="startJoint">This should always be the joint under the cursor, or <c>null</c>
		/// if the wire is branching from some other terminal.</param>
		/// <param name="structure">The new structure.</param>
		/// <param name="originalPoint">The original point.</param>
		/// <returns>
		/// The updated <see cref="DiagramPoint"/>
		/// </returns>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Structure", Justification = "TODO")]
		DiagramPoint GetAdjustedTunnelPosition(WireJoint startJoint, Structure structure, DiagramPoint originalPoint);

		/// <summary>
		/// Gets the new wire target if the wiring end target should be modified.
		/// </summary>
		/// <param name="startJoint">This should always be the joint under the cursor, or <c>null</c>
		/// if the wire is branching from some other terminal.</param>
		/// <param name="endDiagram">Diagram prospective target is in.</param>
		/// <param name="endPoint"> Location of endpoints wiring end target.</param>
		/// <param name="originalWireEndTarget">Prospective wire-end target.</param>
		/// <returns>
		/// The modified <see cref="IWiringEnd"/>
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#", Justification = "TODO")]
		IWiringEnd GetModifiedWireEndTarget(WireJoint startJoint, Diagram endDiagram, ref DiagramPoint endPoint, IWiringEnd originalWireEndTarget);

		/// <summary>
		/// Applies this behavior's settings to the given wires.
		/// </summary>
		void ConfigureWires(IEnumerable<Wire> wires);
	}
}
