using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// <see cref="IWiringBehavior"/> implementation for <see cref="CableWire"/> in System Diagram.
	/// </summary>
	public class CableWiringBehavior : ManhattanWiringBehavior
	{
		/// <summary>
		/// The behavior name
		/// </summary>
		public const string BehaviorName = "CableWiringBehavior";

		/// <summary>The router of cable routes (this generation's wiring behavior base has no router of its own to override).</summary>
		public HightowerRouter Router { get; } = new SystemDiagramCableWireRouter();

		/// <summary>
		/// Initializes a new instance of the <see cref="CableWiringBehavior"/> class.
		/// </summary>
		public CableWiringBehavior()
		{
			//With segment branching allowed, the input port with highest priority now depends on the order in which ports are iterated.
			//Cable routing is now implemented as a two step process - first iterate input ports -> output ports,
			//then iterate output ports -> input ports and pick the highest priority routing.
			//This priority algorithm doesn't exist for cable routing, hence we need to remove the iteration algorithm from the output ports.
			SupportedRoutingAlgorithms.Add("CableManhattanRoutingAlgorithm");
		}

		/// <summary>
		/// Creates a new instance of Wire.
		/// </summary>
		public override Wire CreateWire()
		{
			return CableWire.Create(ElementCreateInfo.ForNew);
		}

		/// <inheritdoc/>
		public override bool AvoidShapingSegmentOverlap => true;

		/// <inheritdoc/>
		public override bool SupportsSegmentBranching => true;

		/// <inheritdoc/>
		public override bool AllowsInterDiagramWiring => true;

		/// <inheritdoc/>
		public override bool DeleteUnnecessaryTunnelsWhenReparenting => false;

		/// <inheritdoc/>
		public virtual IWiringEnd GetModifiedWireEndTarget(WireJoint startJoint, Diagram endDiagram, ref DiagramPoint endPoint, IWiringEnd originalWireEndTarget)
		{
			// A cable ending on a nested diagram is attached to its root diagram instead, which
			// lets cables cross diagram levels.
			if (originalWireEndTarget is NestedDiagram)
			{
				return ((NestedDiagram)originalWireEndTarget).GetFirstAncestorOfType<RootDiagram>();
			}

			return originalWireEndTarget;
		}

		/// <inheritdoc/>
		public override void CleanUpWire(Wire wire)
		{
			var cableWire = wire as CableWire;
			var nodes = cableWire != null
				? GetNodesConnectedToWireForCleanup(cableWire)
				: Enumerable.Empty<Node>();

			// Call the base implementation is the cable wire disconnects any InstrumentBlock.
			if (!nodes.Any())
			{
				base.CleanUpWire(wire);
				return;
			}

			//Call the base implementation method DeleteWireIfDisconnected().
			//If the wire is dangling, delete it, which will take care of removing all branch ports
			//from the target terminals.
			if (DeleteWireIfDisconnected(wire))
			{
				return;
			}

			//For connected cable wires, we need check to remove branch ports, but not the entire wire.
			//In this case better wire layouting might be beneficial.
			DeleteNonTerminalJointsAndRemoveBranches(wire);

			//In this branch the cabling wire is here as a result of branching from an existing cabling wire, and has at least two terminals.
			var sourceNode = nodes.First();
			//Find the first wire terminal whose wireable terminal's node is the same as the source node.  That's the source terminal, since the driving wire terminal is the cabling wire we are branching from above.
			//Note: We can use the wire terminal rather than the wireable terminal because the route algorithm ignores the wireable.
			var sourceTerminal = wire.WireTerminals.First(wt => wt.ConnectedWireableTerminal.Wireable == sourceNode);
			// The destinationTerminals are targeted to free output ports. We want to layout the branch destination terminals in the order of
			// instrument blocks, unconnected panel ports and connected panel ports. While panel wires may suffer from collisions, the instrumentblocks
			// collisions will be addresses. In most cases this will result in non-overlapping segments, which is the aim of this exercise.
			var destinationTerminals =
			(
				from wt in wire.WireTerminals
				where wt != sourceTerminal
				orderby GetBranchingPriority(wt, sourceNode)
				select wt
			).ToList();
			LayoutBranches(wire, sourceTerminal, destinationTerminals);
		}

		/// <summary>
		/// Gets the cable wire branching priority of terminals.
		/// </summary>
		private static BranchingPriority GetBranchingPriority(WireTerminal terminal, Node sourceNode)
		{
			// Ordering follows the enum values, so terminals not on placed hardware come first.
			// Terminals on other hardware come next, and terminals back on the source node come
			// last.
			if (terminal?.ConnectedWireableTerminal?.Wireable is SystemHardware hardware && !hardware.InPartsView)
			{
				if (terminal.ConnectedWireableTerminal.Connectable != sourceNode)
				{
					return BranchingPriority.Normal;
				}
				return BranchingPriority.Lowest;
			}

			return BranchingPriority.Highest;
		}

		/// <summary>
		/// Hardware outside the parts view is preferred. Only when every connected block is in
		/// parts view is the full list returned, so the first node is taken from the placed blocks
		/// whenever any exist.
		/// </summary>
		private static IEnumerable<Node> GetNodesConnectedToWireForCleanup(CableWire cableWire)
		{
			var connectedHardware =
				 from wt in cableWire.WireTerminals
				 let hw = wt.ConnectedWireableTerminal?.Wireable as SystemHardware
				 where hw != null
				 select hw;

			var hardwareNotInPartsView =
				from hw in connectedHardware
				where !hw.InPartsView
				select hw;
			if (hardwareNotInPartsView.Any())
			{
				return hardwareNotInPartsView;
			}

			return connectedHardware;
		}

		/// <summary>
		/// Forms connections from the input terminal to each of the specified output terminals.
		/// </summary>
		/// <param name="wire">The wire to have its branches laid out.</param>
		/// <param name="inputTerminal">The wire terminal where the branches will begin at.</param>
		/// <param name="outputTerminals">The wire terminals where the branches will end.</param>
		protected override void LayoutBranches(Wire wire, WireTerminal inputTerminal, IReadOnlyList<WireTerminal> outputTerminals)
		{
			// Only moveable cabling terminals have ports that can be repositioned along the block
			// edge. Every other terminal keeps the base layout.
			if (!(inputTerminal.ConnectedWireableTerminal is MoveableCablingTerminal moveableInputTerminal))
			{
				// we only need to overwrite the locations if we are a cable terminal. For other types we
				// can use the base implementation
				base.LayoutBranches(wire, inputTerminal, outputTerminals);
				return;
			}

			if (inputTerminal.Connected)
			{
				var inputWireableTerminal = inputTerminal.ConnectedWireableTerminal;
				var inputWireable = inputWireableTerminal.Wireable;
				var inputWireableAsHardware = inputWireable as SystemHardware;
				bool createRouteSeeds = false;
				// set the join to have the same diagram point as the source terminal so that the newly created joints
				// properly warp around this terminal.
				WireJoint inputJoint = inputTerminal.Joint;
				// As joint's DiagramPoint about API doc, meaning only snapping to nearest view-space multiple of 25
				// may cause that ends not anchored in terminal hotspots, the DiagramPoint of terminal's joint should
				// be adjusted to be the terminal's hotspot so that drawing wire segments can reach the terminal's
				// terminal port exactly.
				// Note: should not use a terminal DiagramPoint directly to update joint's DiagramPoint because
				// terminal's DiagramPoint is maybe different with its terminal port's DiagramPoint.
				if (inputJoint.DiagramPoint != inputWireableTerminal.HotspotDiagramPoint)
				{
					inputJoint.UpdatePoint(inputWireableTerminal.HotspotDiagramPoint.Point);
				}

				// When wiring ends back to the start we don't want to plot a point but instead connect to terminals.
				bool atFirstLooseEnd = true;

				// These joints are kept through the per-branch simplify so that the terminal
				// joints are not merged away while later branches still need them.
				HashSet<WireJoint> originalJoints = outputTerminals.Select(t => t.Joint).Append(inputTerminal.Joint).ToHashSet();

				// use this list to detect any loops and create joints properly.
				var determinedTerminalLooseEnds = new List<Mapping<WireJoint>>();

				foreach (WireTerminal wireTerminal in outputTerminals)
				{
					var outputWireableTerminal = wireTerminal.ConnectedWireableTerminal;
					var outputWireJoint = wireTerminal.Joint;
					if (outputWireJoint.DiagramPoint != outputWireableTerminal.HotspotDiagramPoint)
					{
						outputWireJoint.UpdatePoint(outputWireableTerminal.HotspotDiagramPoint.Point);
					}

					// After the first routed branch, the router no longer seeds points around the
					// source. The option is set back to true at the end of the method whether or
					// not any branch was routed.
					if (!atFirstLooseEnd)
					{
						SetSeedPointCreateOption(false);
					}
					// The below assumes that when the source is a looseEnd and we are connecting to it we don't need
					// to add any joints but rather form a connection so something like the follows occurs
					// {busy busy} *-------* { free free}
					// becomes    *-------@-* <=== both have to connect to same joint now.
					// before it would be    *-------@---@* <=== @ marks where new ports would be added.
					if (WireJoint.ArePointsEqual(inputJoint.DiagramPoint.Point, outputWireJoint.DiagramPoint.Point))
					{
						inputJoint.Connect(outputWireJoint, determinedTerminalLooseEnds);
					}
					else
					{
						var outputPoints = PreviewRouteBranch(wire, inputWireableTerminal, outputWireableTerminal, createRouteSeeds);

						// Only the first branch is previewed without route seeds. Every later
						// branch asks for them.
						createRouteSeeds = true;

						// if the first needs to move the find its new spot and where we then make our joints from.
						var wireJointToAddTo = inputJoint;
						var sourceWireable = outputWireableTerminal.Wireable;
						var destinationCablingTerminal = wireTerminal.ConnectedWireableTerminal as MoveableCablingTerminal;
						var destinationInstrument = wireTerminal.ConnectedWireableTerminal.Wireable as SystemHardware;

						// Only the first routed branch moves the source port, so later branches
						// start from the side already chosen instead of moving the port again.
						if (atFirstLooseEnd)
						{
							var firstPoint = outputPoints.FirstOrDefault();
							// An empty preview route gives a default point, which would place the
							// port arbitrarily, so the port stays put. Hardware in parts view also
							// keeps its port where it is.
							if (firstPoint != default(DiagramPoint) && !inputWireableAsHardware.InPartsView)
							{
								var terminalSide = TerminalSide.None;
								var hotspotToPlaceTerminal = GetHotspotToPlaceTerminal(moveableInputTerminal, firstPoint.Point,
									inputWireable.Terminals.Where(t => t != moveableInputTerminal), out terminalSide);
								moveableInputTerminal.Hotspot = hotspotToPlaceTerminal;
								inputJoint.Point = moveableInputTerminal.HotspotDiagramPoint.Point;
							}
						}

						if (destinationCablingTerminal != null)
						{
							// The last preview point is the one nearest the destination, so the
							// destination port is moved to face it.
							var firstPoint = outputPoints.LastOrDefault();
							if (firstPoint != default(DiagramPoint) && !destinationInstrument.InPartsView)
							{
								TerminalSide terminalSide = TerminalSide.None;
								var hotspotToPlaceTerminal = GetHotspotToPlaceTerminal(destinationCablingTerminal, firstPoint.Point,
									sourceWireable.Terminals.Where(t => t != destinationCablingTerminal), out terminalSide);
								destinationCablingTerminal.Hotspot = hotspotToPlaceTerminal;
								outputWireJoint.Point = destinationCablingTerminal.HotspotDiagramPoint.Point;
							}
						}

						// Starting from an existing joint at the first preview point avoids
						// stacking a duplicate joint at the same location.
						if (outputPoints.Count > 0)
						{
							//if a joint of the wire is already at the first preview point, remove that point and start from that joint
							foreach (var joint in wire.Joints)
							{
								if (joint.DiagramPoint == outputPoints[0])
								{
									wireJointToAddTo = joint;
									outputPoints.RemoveAt(0);
									break;
								}
							}
						}

						// It's possible that the joint location is already part of the route in which case we
						// should already be connected to it. So see if we can use the existing joint and continue on.
						var existingJoint = wireJointToAddTo;
						bool continueFindingAdjacent;
						// This walks along joints that already follow the route and drops each
						// matched point. It stops at the first preview point that has no adjacent
						// joint, and the remaining points become new joints.
						do
						{
							continueFindingAdjacent = false;
							foreach (var joint in existingJoint.AdjacentJoints)
							{
								if (outputPoints.Count > 0 && joint.DiagramPoint == outputPoints[0])
								{
									existingJoint = joint;
									outputPoints.RemoveAt(0);
									continueFindingAdjacent = true;
									break;
								}
							}

						} while (continueFindingAdjacent);
						wireJointToAddTo = existingJoint;

						foreach (var diagramPoint in outputPoints)
						{
							// Points equal to the current joint are skipped so that no zero-length
							// segments are created.
							if (wireJointToAddTo.DiagramPoint != diagramPoint)
							{
								wireJointToAddTo = wire.AddNew(diagramPoint.Point, wireJointToAddTo);
							}
						}
						wireJointToAddTo.Connect(wireTerminal.Joint, determinedTerminalLooseEnds);
						// Connecting may collapse the terminal joint into another joint, so the
						// terminal is re-pointed to a joint that still exists before the wire is
						// simplified.
						wireTerminal.Joint = WireJoint.GetValidJointIfCollapsed(wireTerminal.Joint, determinedTerminalLooseEnds);
						// Simplifying after each branch lets the next branch find and reuse the
						// joints this one left. Dangling ends are kept here so that terminals not
						// yet routed stay attached.
						SimplifyWire(wire, originalJoints, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.None);
						atFirstLooseEnd = false;
					}
				}

				// This happens when we an existing joint in a loose end, which means the connections are already established.
				// so simplify will remove all these joints.
				SimplifyWire(wire, null, WireOverlapHandling.PruneOverlaps, WireDanglingEndHandling.RemoveDanglingEnds);
			}

			// This resets the seed option for the next layout, since the branch loop may have
			// turned it off.
			SetSeedPointCreateOption(true);
		}

		private void SetSeedPointCreateOption(bool shouldCreateSeedPoint)
		{
			var systemDiagramCableWireRouter = Router as SystemDiagramCableWireRouter;
			if (systemDiagramCableWireRouter != null)
			{
				var options = systemDiagramCableWireRouter.Options as CableHightowerRoutingOptions;
				if (options != null)
				{
					options.CreateSourceSeedPointsAroundSource = shouldCreateSeedPoint;
				}
			}
		}

		private SMPoint GetHotspotToPlaceTerminal(MoveableCablingTerminal inputTerminal, SMPoint point, IEnumerable<Terminal> terminals, out TerminalSide terminalSide)
		{
			var rect = inputTerminal.Node.Bounds;
			var side = TerminalSide.None;
			var availablepoint = SystemDiagramWiringHelper.GetAvailableTerminalPosition(rect, terminals, point, out side);
			terminalSide = side;
			// Hotspots are relative to the node, so the absolute position is offset by the bounds'
			// top left. For example, a point at (130, 40) on a node at (100, 20) gives (30, 20).
			return availablepoint - rect.TopLeft();
		}

		private enum BranchingPriority
		{
			Highest, Normal, Lowest
		}
	}
}
