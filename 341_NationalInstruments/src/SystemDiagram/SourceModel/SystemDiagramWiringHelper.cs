using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A helper class for supporting wiring functionality on the system diagram.
    /// </summary>
    internal static class SystemDiagramWiringHelper
    {
        private const int GridSize = 5;
        private const int Pitch = 10;
        private const float FloatPrecisionTolerance = 0.001f;

        /// <summary>
        /// The percentage of the icon's bounds that indicates the boundary area.
        /// </summary>
        public const double IconViewEdgeBuffer = 0.2;

        /// <summary>
        /// The penalty cost for routing a cable too close to an edge of an icon.
        /// </summary>
        public const int IconViewCloseToEdgePenalty = 100;

        /// <summary>
        /// The penalty cost for routing a cable through the central portion of an icon.
        /// </summary>
        public const int IconViewCentralPartPenalty = 100;

        /// <summary>
        /// The name of the routing algorithm to use for CableViewRegions showing cables.
        /// </summary>
        public const string CableRoutingAlgorithmName = "CableManhattanRoutingAlgorithm";

        /// <summary>
        /// Finds a new position for MousePoint based on what point is closest outside of the chassis.
        /// </summary>
        /// <param name="mousePoint"> The Diagram Point representing the desired position of the terminal.</param>
        /// <param name="side">The side of the enclosure the terminal is to be placed on.</param>
        public static DiagramPoint FindClosestPointOutsideChassis(DiagramPoint mousePoint, TerminalSide side)
        {
            // Climbs owner structures until the root diagram is reached; structure ends as the
            // outermost structure, or stays null when the point is already on the root diagram.
            // Each owner is assumed to be a Structure, since a non-structure owner would make
            // structure null and the next step throw.
            var diagram = mousePoint.Diagram;
            var structure = (Structure)null;
            while (!(diagram is RootDiagram))
            {
                structure = diagram.Owner as Structure;
                diagram = structure.OwningDiagram;
            }

            var rootDiagram = diagram;
            // Coordinates are converted to the root diagram because the outermost structure's
            // bounds are expressed there.
            mousePoint = mousePoint.TransformTo(rootDiagram);
            if (structure != null)
            {
                // The point is pushed one grid step (5 units) beyond the chosen edge so it sits
                // just outside the enclosure; the coordinate along the edge is kept from the
                // mouse.
                var wirePadding = GridSize;
                switch (side)
                {
                    case TerminalSide.South:
                        mousePoint = new DiagramPoint(rootDiagram, new SMPoint(mousePoint.Point.X, structure.Bounds.Bottom + wirePadding));
                        break;
                    case TerminalSide.North:
                        mousePoint = new DiagramPoint(rootDiagram, new SMPoint(mousePoint.Point.X, structure.Bounds.Top - wirePadding));
                        break;
                    case TerminalSide.West:
                        mousePoint = new DiagramPoint(rootDiagram, new SMPoint(structure.Bounds.Left - wirePadding, mousePoint.Point.Y));
                        break;
                    case TerminalSide.East:
                        mousePoint = new DiagramPoint(rootDiagram, new SMPoint(structure.Bounds.Right + wirePadding, mousePoint.Point.Y));
                        break;
                }
            }

            // With no enclosing structure, or with an Unknown side, the point is returned only
            // transformed, not moved.
            return mousePoint;
        }

        /// <summary>
        /// Tolerance of 0.001 absorbs float rounding when comparing coordinates that should
        /// coincide, such as hotspots and edges.
        /// </summary>
        private static bool ApproximatelyEqual(float value1, float value2) => Math.Abs(value1 - value2) < FloatPrecisionTolerance;

        /// <summary>
        /// Determines if hardware can ever be wired. If there is a WiringContext, then it uses that to determine wireability.
        /// If no wiring context is active, then it will return true if there are still terminals remaining that aren't wired.
        /// </summary>
        /// <param name="hardware">The hardware (enclosure, chassis, cRIO, etc.) system hardware object.</param>
        /// <param name="wiringContext">The current wiring context.</param>
        public static bool IsHardwareWireable(SystemHardware hardware, WiringContext wiringContext)
        {
            var rootLevelHardware = hardware != null ? SystemHardwareUtilities.FindRootLevelHardware(hardware) : null;
            if (rootLevelHardware == null)
            {
                return false;
            }

            if (wiringContext == null)
            {
                // Without an active wiring context, hardware counts as wireable while any terminal
                // of its root-level hardware is still free.
                return rootLevelHardware.Terminals.Any(terminal => !terminal.Connected);
            }

            return WiringCanEndOnAnyTerminal(rootLevelHardware.Terminals, wiringContext);
        }

        /// <summary>
        /// Determines if the current wire can end on a terminal.
        /// </summary>
        /// <param name="terminal">The terminal to check against.</param>
        /// <param name="wiringContext">The wiring context.</param>
        public static bool WiringCanEndOnTerminal(Terminal terminal, WiringContext wiringContext)
        {
            var source = terminal.ToEnumerable();
            return WiringCanEndOnAnyTerminal(source, wiringContext);
        }

        private static bool WiringCanEndOnAnyTerminal(IEnumerable<Terminal> terminals, WiringContext wiringContext)
        {
            if (wiringContext == null)
            {
                return false;
            }

            // The current preview end stays a candidate even though it is connected, so the
            // terminal being hovered is not rejected by its own preview wire.
            var filteredTargetTerminals = terminals.OfType<MoveableTerminal>().Where(t => t.Visible).Where(t => !t.Connected || t == wiringContext.PreviewWiringEnd);
            return CalculateCompatibleTargetTerminals(wiringContext, filteredTargetTerminals).Any();
        }

        /// <summary>
        /// Gets the available line wire connection ports for the target <see cref="SystemHardware"/>.
        /// </summary>
        /// <param name="systemHardware">The hardware owner that has the terminals to check.</param>
        /// <param name="wiringContext">The current wiring context, or null if no wiring is active.</param>
        public static IEnumerable<MoveableTerminal> GetCompatibleTerminals(SystemHardware systemHardware, WiringContext wiringContext)
        {
            if (systemHardware == null || wiringContext == null)
            {
                return Enumerable.Empty<MoveableTerminal>();
            }

            var potentialTargetTerminals = systemHardware.MyCableTerminals.Where(terminal => !terminal.Connected && terminal.Visible);
            if (!potentialTargetTerminals.Any())
            {
                return Enumerable.Empty<MoveableTerminal>();
            }

            return CalculateCompatibleTargetTerminals(wiringContext, potentialTargetTerminals);
        }

        private static IEnumerable<MoveableTerminal> CalculateCompatibleTargetTerminals(WiringContext wiringContext, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            return CalculateCompatibleTargetTerminals(GetCableTerminalsFromWiringContext(wiringContext, potentialTargetTerminals), potentialTargetTerminals);
        }

        /// <summary>
        /// Terminals already among the targets are excluded so a terminal is never tested as a
        /// source against itself.
        /// </summary>
        private static IEnumerable<MoveableTerminal> GetCableTerminalsFromWiringContext(WiringContext wiringContext, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            return wiringContext.Wires
                                .SelectMany(wire => wire.ConnectedWireableTerminals)
                                .OfType<MoveableTerminal>()
                                .Distinct()
                                .Where(terminal => !potentialTargetTerminals.Contains(terminal));
        }

        /// <summary>
        /// Given a set of ConnectionFacilitator objects in wiringContext and a set of potential target
        /// ConnectionFacilitator objects, returns only those ConnectionFacilitator objects that can be validly connected.
        /// </summary>
        /// <param name="sourceCableTerminals">The current set of cable ends available for wiring</param>
        /// <param name="potentialTargetTerminals">Set of potential target <see cref="MoveableTerminal"/> objects to check compatibility.</param>
        /// <returns>Terminals that are valid targets in the current wiring context.</returns>
        public static IEnumerable<MoveableTerminal> CalculateCompatibleTargetTerminals(IEnumerable<MoveableTerminal> sourceCableTerminals, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            var connectionFacilitatorsInWiringContext = sourceCableTerminals.Select(t => t.ConnectionFacilitator);
            var potentialTargetConnectionFacilitators = potentialTargetTerminals.Select(t => t.ConnectionFacilitator);
            // Facilitators are mapped back to the terminals that own them; an owner that is not a
            // MoveableTerminal throws on Cast.
            return ConnectionFacilitator.CalculateCompatibleTargets(connectionFacilitatorsInWiringContext, potentialTargetConnectionFacilitators).Select(x => (object)x.Owner).Cast<MoveableTerminal>();
        }

        /// <summary>
        /// Given a set of ConnectionFacilitator objects in wiringContext and a set of potential target
        /// ConnectionFacilitator objects, returns a list of valid connections between source and target terminals.
        /// </summary>
        /// <param name="wiringContext">The context containing the source wire being wired</param>
        /// <param name="potentialTargetTerminals">Set of potential target <see cref="MoveableTerminal"/> objects to check compatibility.</param>
        /// <returns>The list of valid connections.</returns>
        public static IEnumerable<PotentialConnectionInfo> CalculateValidConnectionsToEachTarget(WiringContext wiringContext, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            var connectionFacilitatorsInWiringContext = GetCableTerminalsFromWiringContext(wiringContext, potentialTargetTerminals).Select(t => t.ConnectionFacilitator);
            var potentialTargetConnectionFacilitators = potentialTargetTerminals.Select(t => t.ConnectionFacilitator);
            return ConnectionFacilitator.CalculateValidConnectionsToEachTarget(connectionFacilitatorsInWiringContext, potentialTargetConnectionFacilitators);
        }

        /// <summary>
        /// Determines whether a given point crosses a specified boundary on either the x or y track, and does so at a position which is aligned to the system-diagram grid.
        /// </summary>
        /// <param name="point">The point to test against the alignment.</param>
        /// <param name="bounds">The bounds to alignment to.</param>
        /// <returns>True if the point crosses the bounds on a valid, alignment position.</returns>
        public static bool IsOnBoundaryAndAligned(this SMPoint point, SMRect bounds)
        {
            var x = point.X;
            var y = point.Y;

            // handle point overlapping left or right bounds
            var isOnVerticalBounds = y > bounds.Top && y < bounds.Bottom && (ApproximatelyEqual(x, bounds.Left) || ApproximatelyEqual(x, bounds.Right));

            // Corners are excluded by the strict comparisons, so a point exactly at a corner is
            // never on the boundary.
            var isOnBoundary =
                isOnVerticalBounds // handles point overlapping left or right bounds
                || (x > bounds.Left && x < bounds.Right && (ApproximatelyEqual(y, bounds.Top) || ApproximatelyEqual(y, bounds.Bottom))); // handles point overlapping top or bottom bounds

            // handle left/right vs top/bottom axis specific alignment
            var orthogonalValue = isOnVerticalBounds ? y : x;
            // Alignment is checked on the axis running along the edge: y for left/right edges, x
            // for top/bottom. With a grid of 5, y = 35 passes and y = 37 fails.
            var isCloseToOrthogonalGrid = ApproximatelyEqual(Math.Abs(orthogonalValue % GridSize), 0);

            return isOnBoundary && isCloseToOrthogonalGrid;
        }

        /// <summary>
        /// Gets the point to place the terminals based off of the left and right sides of the bounds, stepping in
        /// increments until an empty spot is found. Returns an invalid SMPoint if no spot found (terminals too large).
        /// </summary>
        /// <param name="bounds">Bounds of the chassis.</param>
        /// <param name="terminals">Set of terminals find the next available location.</param>
        /// <param name="desiredPoint">The point as close to the given point as possible.</param>
        /// <param name="foundSide">The open side that was found. This is returned even if the position is invalid (can happen if the chassis can fit one too many terminal).</param>
        /// <returns>The next available terminal position. <see cref="SMPoint.InvalidSMPoint"/> if ran out of space and could not put on any side.</returns>
        public static SMPoint GetAvailableTerminalPosition(SMRect bounds, IEnumerable<Terminal> terminals, SMPoint desiredPoint, out TerminalSide foundSide)
        {
            // Sides are tried in order of preference; the first side with a free slot wins.
            foundSide = TerminalSide.Unknown;

            // Used in case no spot is found. We want to track the *furthest* point.
            var biggestTerminalSide = TerminalSide.Unknown;
            var biggestSizedTerminalPosition = SMPoint.InvalidSMPoint;

            foreach (var potentialSide in GetPreferredSides(bounds, desiredPoint))
            {
                var x = desiredPoint.X;
                var y = desiredPoint.Y;
                var terminalPosition = SMPoint.InvalidSMPoint;

                switch (potentialSide)
                {
                    case TerminalSide.West:
                        x = bounds.Left;
                        y = CoerceToGridAndLimits(y, GridSize, bounds.Top, bounds.Bottom);
                        terminalPosition = GetAvailableTerminalPositionOnVertical(bounds, terminals, x, y);
                        break;

                    case TerminalSide.East:
                        x = bounds.Right;
                        y = CoerceToGridAndLimits(y, GridSize, bounds.Top, bounds.Bottom);
                        terminalPosition = GetAvailableTerminalPositionOnVertical(bounds, terminals, x, y);
                        break;

                    case TerminalSide.North:
                        y = bounds.Top;
                        x = CoerceToGridAndLimits(x, GridSize, bounds.Left, bounds.Right);
                        terminalPosition = GetAvailableTerminalPositionOnHorizontal(bounds, terminals, x, y);
                        break;

                    case TerminalSide.South:
                        y = bounds.Bottom;
                        x = CoerceToGridAndLimits(x, GridSize, bounds.Left, bounds.Right);
                        terminalPosition = GetAvailableTerminalPositionOnHorizontal(bounds, terminals, x, y);
                        break;
                }

                // Only the first failed side is remembered, which is the most preferred one, and
                // its coerced point is reported as the fallback position.
                if(terminalPosition != SMPoint.InvalidSMPoint)
                {
                    foundSide = potentialSide;
                    return terminalPosition;
                }
                else if(biggestTerminalSide == TerminalSide.Unknown)
                {
                    biggestTerminalSide = potentialSide;
                    biggestSizedTerminalPosition.X = x;
                    biggestSizedTerminalPosition.Y = y;
                }
            }

            foundSide = biggestTerminalSide;
            // When every side is full, foundSide names a side even though the returned point is
            // InvalidSMPoint unless a fallback point was recorded.
            return biggestSizedTerminalPosition;
        }

        /// <summary>
        /// Gets the preferred sides of the chassis to wire up from, given a desired point.
        /// </summary>
        /// <param name="bounds">Bounds of the chassis.</param>
        /// <param name="desiredPoint">The desired point.</param>
        /// <returns>The preferred sides from a point.</returns>
        private static IEnumerable<TerminalSide> GetPreferredSides(SMRect bounds, SMPoint desiredPoint)
        {
            var distanceToLeft = Math.Abs(desiredPoint.X - bounds.Left);
            var distanceToRight = Math.Abs(desiredPoint.X - bounds.Right);
            var distanceToTop = Math.Abs(desiredPoint.Y - bounds.Top);
            var distanceToBottom = Math.Abs(desiredPoint.Y - bounds.Bottom);
            // isOnXEdge means the point lies on the top or bottom edge; isOnYEdge means it lies on
            // the left or right edge.
            var isOnXEdge = distanceToTop < FloatPrecisionTolerance || distanceToBottom < FloatPrecisionTolerance;
            var isOnYEdge = distanceToLeft < FloatPrecisionTolerance || distanceToRight < FloatPrecisionTolerance;

            // Place priority on whether the terminal should go on a Y or X side. If the terminal is X positioned to the left of the side, then it should always choose the y side (and vice versa).
            if (!isOnXEdge && desiredPoint.X < bounds.Left)
            {
                distanceToLeft = 0;
            }
            else if (!isOnXEdge && desiredPoint.X > bounds.Right)
            {
                distanceToRight = 0;
            }
            else if (!isOnYEdge && desiredPoint.Y < bounds.Top)
            {
                distanceToTop = 0;
            }
            else if (!isOnYEdge && desiredPoint.Y > bounds.Bottom)
            {
                distanceToBottom = 0;
            }

            var pairs = new List<Tuple<TerminalSide, float>> { Tuple.Create(TerminalSide.West, distanceToLeft), Tuple.Create(TerminalSide.East, distanceToRight), Tuple.Create(TerminalSide.North, distanceToTop), Tuple.Create(TerminalSide.South, distanceToBottom), };
            // List.Sort is not stable, so ties between equal distances may come back in any order.
            pairs.Sort((pair1, pair2) => pair1.Item2.CompareTo(pair2.Item2));

            return pairs.Select(t => t.Item1);
        }

        /// <summary>
        /// Sets the value to a multiple of <paramref name="gridSize"/> and then coerces within <paramref name="lowerLimit"/> and <paramref name="upperLimit"/> to the nearest increment.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="gridSize">Size of the grid.</param>
        /// <param name="lowerLimit">The minimum tolerance.</param>
        /// <param name="upperLimit">The maximum tolerance.</param>
        /// <returns>The value to a multiple of <paramref name="gridSize"/> and then coerced within <paramref name="lowerLimit"/> and <paramref name="upperLimit"/> to the nearest increment</returns>
        private static float CoerceToGridAndLimits(float value, int gridSize, float lowerLimit, float upperLimit)
        {
            // Values at or past a limit are moved one grid step inside, so a terminal is never
            // placed on a corner. For example, with Top = 0 and value 2, the value rounds to 0 and
            // then becomes 5.
            value = value.ToNearestMultiple(gridSize);
            if (value <= lowerLimit)
            {
                value = (lowerLimit + gridSize).ToNearestMultiple(gridSize, NearestMultiple.Next);
            }
            else if (value >= upperLimit)
            {
                value = (upperLimit - gridSize).ToNearestMultiple(gridSize, NearestMultiple.Previous);
            }

            return value;
        }

        /// <summary>
        /// Gets the available terminal position on a vertical edge.
        /// </summary>
        /// <param name="bounds">Bounds of the enclosure.</param>
        /// <param name="terminals">Collection of terminals.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>Gets the available position when along a vertical edge.</returns>
        private static SMPoint GetAvailableTerminalPositionOnVertical(SMRect bounds, IEnumerable<Terminal> terminals, float x, float y)
        {

            // Searches outward from y, alternately upward and downward in steps of 10, returning
            // the first position with no connected terminal's hotspot on it.
            const int verticalSidePitch = 10;
            var upPos = y;
            var downPos = y;
            var leftOffsetAmount = x - bounds.Left;

            while (upPos > bounds.Top || downPos < bounds.Bottom)
            {
                if (upPos > bounds.Top)
                {
                    // Hotspots are relative to the enclosure, so the offsets are taken from the
                    // left and top of the bounds.
                    if (!IsTerminalPresentAtPoint(terminals, leftOffsetAmount, upPos - bounds.Top))
                    {
                        return new SMPoint(x, upPos);
                    }
                    else
                    {
                        upPos -= verticalSidePitch;
                    }
                }

                if (downPos < bounds.Bottom)
                {
                    if (!IsTerminalPresentAtPoint(terminals, leftOffsetAmount, downPos - bounds.Top))
                    {
                        return new SMPoint(x, downPos);
                    }
                    else
                    {
                        downPos += verticalSidePitch;
                    }
                }
            }

            // Reached only when both directions have passed the edges with every tried slot
            // occupied.
            return SMPoint.InvalidSMPoint;
        }

        /// <summary>
        /// Gets the available terminal position on a horizontal edge.
        /// </summary>
        /// <param name="bounds">The bounds of the enclosure.</param>
        /// <param name="terminals">The collection of terminals.</param>
        /// <param name="x">The x.</param>
        /// <param name="y">The y.</param>
        /// <returns>The available terminal position.</returns>
        private static SMPoint GetAvailableTerminalPositionOnHorizontal(SMRect bounds, IEnumerable<Terminal> terminals, float x, float y)
        {
            // Same alternating outward search as the vertical case, along the top or bottom edge,
            // using Pitch.
            var leftPos = x;
            var rightPos = x;
            var topOffsetAmount = y - bounds.Top;

            while (leftPos > bounds.Left || rightPos < bounds.Right)
            {
                if (leftPos > bounds.Left)
                {
                    if (!IsTerminalPresentAtPoint(terminals, leftPos - bounds.Left, topOffsetAmount))
                    {
                        return new SMPoint(leftPos, y);
                    }
                    else
                    {
                        leftPos -= Pitch;
                    }
                }

                if (rightPos < bounds.Right)
                {
                    if (!IsTerminalPresentAtPoint(terminals, rightPos - bounds.Left, topOffsetAmount))
                    {
                        return new SMPoint(rightPos, y);
                    }
                    else
                    {
                        rightPos += Pitch;
                    }
                }
            }

            return SMPoint.InvalidSMPoint;
        }

        private static bool IsTerminalPresentAtPoint(IEnumerable<Terminal> terminals, float x, float y)
        {
            // Only connected terminals occupy a slot; unconnected ones can be overlapped or moved.
            var connectedTerminals = terminals.Where(t => t.Connected);
            var hotspots = connectedTerminals.Select(t => t.Hotspot);
            var isOverlappingHotspot = hotspots.Any(h => ApproximatelyEqual(x, h.X) && ApproximatelyEqual(y, h.Y));
            return isOverlappingHotspot;
        }

        /// <summary>
        /// Determines if a terminal overlaps with any other terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="terminals">The collection of terminals.</param>
        public static bool IsOverlappingWithAnyOtherTerminal(this Terminal terminal, IEnumerable<Terminal> terminals)
        {
            var x = terminal.Hotspot.X;
            var y = terminal.Hotspot.Y;
            return IsTerminalPresentAtPoint(terminals.Where(t => t != terminal), x, y);
        }

        /// <summary>
        /// Determines whether two <see cref="CableWire"/> objects are compatible by checking their underlying ports are compatible.
        /// </summary>
        /// <param name="firstCable">The first cable.</param>
        /// <param name="secondCable">The second cable.</param>
        public static bool AreWiresCompatible(CableWire firstCable, CableWire secondCable)
        {
            var sourceCableTerminal = firstCable.ConnectedWireableTerminals.FirstOrDefault() as MoveableTerminal;
            // Cast throws if the second cable has a terminal that is not a MoveableTerminal.
            var targetCableTerminals = secondCable.ConnectedWireableTerminals.Cast<MoveableTerminal>();

            if (sourceCableTerminal == null || !targetCableTerminals.Any())
            {
                /*
                 * Somehow the cable is in a strange state (i.e. it is connected only on one side, inverse of normal).
                 *
                 * Don't crash if it isn't handled in here. This could also be called by MoveableWire::TriggerLineWiringStarting
                 * which assumes that the target terminals could contain nulls, so it can't throw
                 */
                return true;
            }

            // The direction is reversed here: the second cable's ends act as sources and the first
            // cable's end is the single target.
            return CalculateCompatibleTargetTerminals(targetCableTerminals, sourceCableTerminal.ToEnumerable()).Any();
        }

        /// <summary>
        /// Determines if the terminal placement should be on right/left hand side of the "IconView" parts view shape.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="dockOnLeft">if set to <c>true</c> [dock on left].</param>
        public static SMPoint GetPartsViewTerminalHotspot(WireableTerminal terminal, bool dockOnLeft)
        {
            // The view element is assumed non-null; a Connectable that is not an IViewElement
            // would throw here.
            var portsElement = terminal.Connectable as IViewElement;
            // x is 0 on the left edge or the element width on the right edge; y keeps the
            // terminal's own hotspot.
            return new SMPoint((dockOnLeft ? 0.0f : portsElement.Width), terminal.Hotspot.Y);
        }

        /// <summary>
        /// Given a wire, calculates the terminal that is the ideal "anchor" terminal for routing from. For example,
        /// if the wire is connected to a downstream terminal, that should be the anchor because all upstream routing goes from downstream.
        /// The remaining cases are a fallback. There may be more than one terminal that satisfies each case, at which point the search continues.
        /// In addition, some terminals may not satisfy the first case, but could satisfy the second case.
        /// 1) Any downstream connector (this is the very common case when dragging cables from an adapter that is controlled by a backplane into the rest of the diagram.
        /// 2) Any upstream connector. This is the second most common case when dragging from non-downstream connectors of adapters which
        ///    are in backplanes since the "wiring" is happening under a dotted rectangle.
        /// 3) Any connector under the same controller as this one. Another common case is a connector of a naked adapter connected to the system.
        /// 4) Any connector.
        /// </summary>
        /// <param name="wire">The wire.</param>
        public static WireableTerminal GetAnchorTerminal(Wire wire)
        {
            var potentialAnchors = FindPotentialAnchorsByDirection(wire);
            // Each filter step returns early once the candidate set is down to one terminal, or to
            // none.
            if (potentialAnchors.Count <= 1)
            {
                return potentialAnchors.FirstOrDefault();
            }
            potentialAnchors = FindPotentialAnchorsByController(potentialAnchors);
            if (potentialAnchors.Count <= 1)
            {
                return potentialAnchors.FirstOrDefault();
            }
            return FindTerminalWithLargestWireable(potentialAnchors);
        }

        private static IReadOnlyList<WireableTerminal> FindPotentialAnchorsByDirection(Wire wire)
        {
            var potentialAnchors = wire.ConnectedWireableTerminals.ToList();
            var downstreamPotentialAnchors = new List<WireableTerminal>();
            // Only rooted hardware ports take part; any other terminal is dropped from this
            // filtered list.
            foreach (var movableConnector in potentialAnchors.OfType<SystemHardwareMoveableTerminal>().Where(t => t.BackingPort.IsRooted()))
            {
                var port = movableConnector.BackingPort;
                // The first downstream port found replaces all neutral candidates found so far and
                // ends the search.
                if (port.IsConnectorDownstream())
                {
                    // Downstream wins. Exclude other results. If more than one downstream result,
                    // it will get caught by the loop controller and then the draw2D area.
                    downstreamPotentialAnchors.Clear();
                    downstreamPotentialAnchors.Add(movableConnector);
                    break;
                }
                // Upstream ports are never added; neutral ports are collected as candidates.
                if (!port.IsConnectorUpstream())
                {
                    // We are not downstream nor upstream, so we can be used as an anchor.
                    downstreamPotentialAnchors.Add(movableConnector);
                }
            }
            if (!downstreamPotentialAnchors.Any())
            {
                // Do not return empty set, fallback to the original list.
                return potentialAnchors;
            }
            return downstreamPotentialAnchors;
        }

        private static IReadOnlyList<WireableTerminal> FindPotentialAnchorsByController(IReadOnlyList<WireableTerminal> originalPotentialAnchors)
        {
            var filteredPotentialAnchors = originalPotentialAnchors.Where(TerminalBelongsToSystemController).ToList();
            if (!filteredPotentialAnchors.Any())
            {
                // Do not return empty set, fallback to the original list.
                return originalPotentialAnchors;
            }
            return filteredPotentialAnchors;
        }

        private static bool TerminalBelongsToSystemController(WireableTerminal terminal)
        {
            var systemModelContent = (terminal.Wireable as SystemHardware)?.SystemModelContent;
            if (systemModelContent == null)
            {
                return false;
            }
            // True when the hardware or any of its descendants is a system controller process.
            return systemModelContent.SelfAndDescendantContent
                                     .OfType<IProcess>().OfKind<HardwareKind>()
                                     .Where(t => t.IsSystemController()).Any();
        }

        /// <summary>
        /// Picks the terminal whose node has the largest area; the earliest terminal wins ties.
        /// Returns null if every area is zero or if the terminals have no valid bounds.
        /// </summary>
        private static WireableTerminal FindTerminalWithLargestWireable(IReadOnlyList<WireableTerminal> potentialAnchors)
        {
            var maxBounds = SMSize.Empty;
            WireableTerminal foundTerminal = null;
            foreach (var candidateTerminal in potentialAnchors)
            {
                var candidateSize = GetNodeBounds(candidateTerminal.Wireable).Size();
                if (candidateSize.Width * candidateSize.Height > maxBounds.Width * maxBounds.Height)
                {
                    maxBounds = candidateSize;
                    foundTerminal = candidateTerminal;
                }
            }
            return foundTerminal;
        }

        private static SMRect GetNodeBounds(Wireable wireable)
        {
            if (wireable is Node)
            {
                return ((Node)wireable).Bounds;
            }
            if (wireable is BorderNode)
            {
                return ((BorderNode)wireable).Bounds;
            }

            return SMRect.InvalidSMRect;
        }
    }
}
