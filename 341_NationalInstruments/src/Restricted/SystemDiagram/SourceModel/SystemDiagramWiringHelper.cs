using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.CommonModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// SysCfg specific helper class for calculations related to cable wiring in system diagram
    /// </summary>
    internal static class SystemDiagramWiringHelper
    {
        /// <summary>
        /// The maximum grid size for placing terminals along the Node's boundary
        /// Since the endpoints are required to be on multiples of 5, the max grid is also 5
        /// </summary>
        private const int GridSize = 5;

        /// <summary>
        /// We want the terminal to be at least a certain pitch apart
        /// </summary>
        private const int Pitch = 10;

        /// <summary>
        /// The tolerance to be used for float precision comparison
        /// </summary>
        private const float FloatPrecisionTol = 0.001f;

        /// <summary>
        /// The icon view edge buffer constant
        /// </summary>
        public const double IconViewEdgeBuffer = 0.2;

        /// <summary>
        /// The constant for penalty given for the points close to edges of chassis
        /// </summary>
        public const int IconViewCloseToEdgePenalty = 100;

        /// <summary>
        /// The constant for penalty given for the points in central part of chassis
        /// </summary>
        public const int IconViewCentralPartPenalty = 100;

        /// <summary>
        /// The routing algorithm used for cable wires.
        /// </summary>
        public const string CableRoutingAlgorithmName = "CableManhattanRoutingAlgorithm";

        /// <summary>
        /// Finds the closest point outside the chassis if the diagram point is inside the chassis node outline
        /// </summary>
        /// <param name="mousePoint">The diagram point given by mouse position</param>
        /// <param name="side">The side of the chassis on which the closest point had to be calculated</param>
        /// <returns>Returns closest diagram point outside chassis</returns>
        public static DiagramPoint FindClosestPointOutsideChassis(DiagramPoint mousePoint, TerminalSide side)
        {
            // Climbs from the point's diagram up to the root diagram. When the loop stops,
            // diagramOwnerStructure is the outermost structure, the one drawn directly on the root
            // diagram. If the point is already on the root diagram, it stays null.
            var currentDiagram = mousePoint.Diagram;
            var diagramOwnerStructure = (Structure)null;
            while (!(currentDiagram is RootDiagram))
            {
                diagramOwnerStructure = currentDiagram.Owner as Structure;
                currentDiagram = diagramOwnerStructure.Diagram;
            }

            // The root diagram is the level where the cable is drawn, so all the coordinates below
            // are in its space.
            var diagram = currentDiagram;

            // Transform the given diagram point to the hierarchy level where we are drawing the WireElement
            mousePoint = mousePoint.TransformTo(diagram);

            // A point that is already on the root diagram has no enclosing structure, so it is
            // returned after the transform alone, unchanged.
            if (diagramOwnerStructure != null)
            {
                //// Using this offset to also keep the cable outside the bounds in addition to keeping it outside the terminal itself
                const int Offset = GridSize;

                // Only the coordinate across the chosen side is replaced; the coordinate along
                // that side is kept from the mouse. For example, with Bottom and bounds whose
                // bottom is 100, the point becomes (mouse X, 105). Any other side value leaves the
                // point as transformed.
                switch (side)
                {
                    case TerminalSide.Bottom:
                        mousePoint = new DiagramPoint(diagram, new SMPoint(mousePoint.Point.X, diagramOwnerStructure.Bounds.Bottom + Offset));
                        break;
                    case TerminalSide.Top:
                        mousePoint = new DiagramPoint(diagram, new SMPoint(mousePoint.Point.X, diagramOwnerStructure.Bounds.Top - Offset));
                        break;
                    case TerminalSide.Left:
                        mousePoint = new DiagramPoint(diagram, new SMPoint(diagramOwnerStructure.Bounds.Left - Offset, mousePoint.Point.Y));
                        break;
                    case TerminalSide.Right:
                        mousePoint = new DiagramPoint(diagram, new SMPoint(diagramOwnerStructure.Bounds.Right + Offset, mousePoint.Point.Y));
                        break;
                }
            }

            return mousePoint;
        }

        /// <summary>
        /// Helper method to check if the float value is equal within the predefined precision tolerance constant
        /// </summary>
        /// <param name="value1">The first value to be compared</param>
        /// <param name="value2">The second value against which to be compared</param>
        /// <returns>True if two values are equal within the precision tolerance</returns>
        private static bool ApproximatelyEqual(float value1, float value2)
        {
            // Strict comparison, so values exactly FloatPrecisionTol apart count as different.
            return Math.Abs(value1 - value2) < FloatPrecisionTol;
        }

        /// <summary>
        /// Checks if wiring can end on the given system hardware
        /// </summary>
        /// <param name="hardware">Given system hardware instance</param>
        /// <param name="wiringContext">Wiring context instance</param>
        /// <returns>True if wiring context is available and the given system hardware is non-null and has at least one available terminal</returns>
        public static bool IsHardwareWireable(SystemHardware hardware, WiringContext wiringContext)
        {
            // The wiring mapper finds hardware items and the coordinates of that hardware.
            // We want to determine which node the mouse is hovering over.
            // Find the node that is a child of the given chassis that contains the given coordinates, relative to the hardware diagram we are in.
            // It is possible to do a wire preview move to hardware that isn't on the canvas (eg hardware on NERS palette) where the hierarchy does not lead to a root level item.
            // This is a special case and is not handled here.
            var rootLevelHardware = hardware != null ? SystemHardwareUtilities.FindRootLevelHardware(hardware) : null;

            // Hardware whose hierarchy does not lead to a root-level item cannot be wired here,
            // and neither can null hardware.
            if (rootLevelHardware == null)
            {
                return false;
            }

            if (wiringContext == null)
            {
                // With no wiring context there is nothing to match against, so any unconnected
                // terminal counts. Visibility and compatibility are not checked in this branch.
                return rootLevelHardware.Terminals.Any(terminal => !terminal.Connected);
            }

            return WiringCanEndOnAnyTerminal(rootLevelHardware.Terminals, wiringContext);
        }

        /// <summary>
        /// Checks if wiring can end on the given terminal
        /// </summary>
        /// <param name="terminal">Terminal instance</param>
        /// <param name="wiringContext">Wiring context instance</param>
        /// <returns>True if wiring context and terminal are available and the given terminal is unconnected or is the preview wiring end terminal referred in the wiring context</returns>
        public static bool WiringCanEndOnTerminal(Terminal terminal, WiringContext wiringContext)
        {
            return WiringCanEndOnAnyTerminal(terminal.ToEnumerable(), wiringContext);
        }

        /// <summary>
        /// Verifies if the wiring can end on any terminals in piven set of terminals
        /// </summary>
        /// <param name="terminals">Terminals among which calculation of connection has to be made</param>
        /// <param name="wiringContext">Wiring context instance</param>
        /// <returns>True if wiring context and terminals are available and the given terminals are validate to have connection </returns>
        private static bool WiringCanEndOnAnyTerminal(IEnumerable<Terminal> terminals, WiringContext wiringContext)
        {
            if (wiringContext == null)
            {
                return false;
            }

            // The preview end terminal is connected to the preview wire itself. It is let through
            // here so the wire being dragged can stay on the terminal it is already hovering over.
            var unconnectedPotentialTargetTerminals = terminals.OfType<MoveableTerminal>().Where(t => t.Visible).Where(t => !t.Connected || t == wiringContext.PreviewWiringEnd);
            return CalculateCompatibleTargetTerminals(wiringContext, unconnectedPotentialTargetTerminals).Any();
        }

        /// <summary>
        /// Gets the compatible terminals from the given piven systehardware instance
        /// </summary>
        /// <param name="systemHardware">Given systemhardware instance</param>
        /// <param name="wiringContext">Wiring context instance</param>
        /// <returns>Collection of the compatible terminals</returns>
        public static IEnumerable<MoveableTerminal> GetCompatibleTerminals(SystemHardware systemHardware, WiringContext wiringContext)
        {
            // A null input gives an empty sequence rather than an exception, so callers can
            // enumerate the result directly.
            if (systemHardware == null || wiringContext == null)
            {
                return Enumerable.Empty<MoveableTerminal>();
            }

            // Unlike WiringCanEndOnAnyTerminal, this does not let the preview end terminal
            // through, so it counts only terminals that are actually unconnected.
            var unconnectedPotentialTargetTerminals = systemHardware.MyCableTerminals.Where(terminal => !terminal.Connected && terminal.Visible);
            // Short-circuits so the wiring context's wires are not walked when there are no
            // candidates.
            if (!unconnectedPotentialTargetTerminals.Any())
            {
                return Enumerable.Empty<MoveableTerminal>();
            }

            return CalculateCompatibleTargetTerminals(wiringContext, unconnectedPotentialTargetTerminals);
        }

        /// <summary>
        /// Method to calculate all the wireable terminal compatible from the wiring context.
        /// </summary>
        /// <param name="wiringContext">Wiring context instance</param>
        /// <param name="potentialTargetTerminals">Potential target terminals from which compatible terminals need to be calculated</param>
        /// <returns>Collection of compatible terminals</returns>
        private static IEnumerable<MoveableTerminal> CalculateCompatibleTargetTerminals(WiringContext wiringContext, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            var cableTerminalsInWiringContext = GetCableTerminalsFromWiringContext(wiringContext, potentialTargetTerminals);

            return CalculateCompatibleTargetTerminals(cableTerminalsInWiringContext, potentialTargetTerminals);
        }

        /// <summary>
        /// Method to get moveable terminals from wiring context and filters the ones which are part of potential target terminals
        /// </summary>
        /// <param name="wiringContext">Wiring context instance</param>
        /// <param name="potentialTargetTerminals">Potential target terminals</param>
        /// <returns>Returns the collection of moveable terminals from wiring context</returns>
        private static IEnumerable<MoveableTerminal> GetCableTerminalsFromWiringContext(WiringContext wiringContext, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            // The result is built from the terminals on the wires being drawn, with duplicates
            // removed. Terminals that are also potential targets are dropped, so a terminal is
            // never compared against itself as both source and target. The query is lazy, so it
            // re-enumerates potentialTargetTerminals on each evaluation.
            return wiringContext.Wires
                                .SelectMany(wire => wire.ConnectedWireableTerminals)
                                .OfType<MoveableTerminal>()
                                .Distinct()
                                .Where(terminal => !potentialTargetTerminals.Contains(terminal));
        }

        /// <summary>
        /// Defines a gather-only wire compatibility calculation based on potential target terminals and source cable terminals.
        /// It exposes the algorithm used in <see cref="CalculateValidConnectionsToEachTarget"/> in a way that WireEnvoy can use to calculate wire compatibility with DiagramTargets (i.e. before a Wire is added to the diagram).
        /// </summary>
        public static IEnumerable<MoveableTerminal> CalculateCompatibleTargetTerminals(IEnumerable<MoveableTerminal> sourceCableTerminals, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            // The compatibility rules live on the terminals' connection facilitators. The results
            // are mapped back to their owning terminals, so each owner must be a MoveableTerminal
            // or the Cast throws when the result is enumerated.
            var cableFacilitatorsInSourceWire = sourceCableTerminals.Select(t => t.ConnectionFacilitator);
            var potentialTargetTerminalFacilitators = potentialTargetTerminals.Select(t => t.ConnectionFacilitator);

            return ConnectionFacilitator.CalculateCompatibleTargets(cableFacilitatorsInSourceWire, potentialTargetTerminalFacilitators)
                                        .Select(x => x.Owner)
                                        .Cast<MoveableTerminal>();
        }

        /// <summary>
        /// Calculates connection information which contains a description for the valid connection made to each compatible target.
        /// </summary>
        /// <param name="wiringContext">The wiring context containing source wires and source wireable terminals</param>
        /// <param name="potentialTargetTerminals">The potential target terminals</param>
        /// <returns>Returns the enumerable of connection information</returns>
        public static IEnumerable<PotentialConnectionInfo> CalculateValidConnectionsToEachTarget(WiringContext wiringContext, IEnumerable<MoveableTerminal> potentialTargetTerminals)
        {
            var cableTerminalsInWiringContext = GetCableTerminalsFromWiringContext(wiringContext, potentialTargetTerminals);

            var sourceConnectionFacilitators = cableTerminalsInWiringContext.Select(t => t.ConnectionFacilitator);
            var potentialTargetConnectionFacilitators = potentialTargetTerminals.Select(t => t.ConnectionFacilitator);

            return ConnectionFacilitator.CalculateValidConnectionsToEachTarget(sourceConnectionFacilitators, potentialTargetConnectionFacilitators);
        }

        /// <summary>
        /// Checks if the given point lies on any of the predefined boundary points
        /// </summary>
        /// <param name="point">Given floating point</param>
        /// <param name="bounds">Given boundaries against which to be verified</param>
        /// <returns>Returns true if the point lies on any of the defined boundary points obtained from given boundary</returns>
        public static bool IsOnBoundaryAndAligned(this SMPoint point, SMRect bounds)
        {
            var x = point.X;
            var y = point.Y;

            // Strict inequalities exclude the corners. A point exactly at a corner is on neither a
            // vertical nor a horizontal side and returns false.
            var onVerticalBoundary = (y > bounds.Top) && (y < bounds.Bottom) && (ApproximatelyEqual(x, bounds.Left) || ApproximatelyEqual(x, bounds.Right));

            var onBoundary = onVerticalBoundary || ((x > bounds.Left) && (x < bounds.Right) && (ApproximatelyEqual(y, bounds.Top) || ApproximatelyEqual(y, bounds.Bottom)));

            // The alignment check uses the coordinate that runs along the side. That is Y on the
            // left and right sides and X on the top and bottom sides.
            var validCoordinate = onVerticalBoundary ? y : x;

            // Math.Abs handles the negative remainder that C# gives for negative coordinates. For
            // example, -15 % 5 is 0, so it is aligned, while 12.5 % 5 is 2.5, so it is not.
            return onBoundary && ApproximatelyEqual(Math.Abs(validCoordinate % GridSize), 0);
        }

        /// <summary>
        /// Gets the available terminal position which ensures that it is not overlapping with existing terminals
        /// </summary>
        /// <param name="bounds">Bounds of the cfp node</param>
        /// <param name="terminals">Enumerable of terminals</param>
        /// <param name="desiredPoint">Desired point to find available position</param>
        /// <param name="foundSide">Found side on which available terminal position is found</param>
        /// <returns>Returns found point which doesn't have overlapping terminals</returns>
        public static SMPoint GetAvailableTerminalPosition(SMRect bounds, IEnumerable<Terminal> terminals, SMPoint desiredPoint, out TerminalSide foundSide)
        {
            // A value of -1 is outside the defined sides and is used as a "no side yet" marker.
            foundSide = (TerminalSide)(-1);
            var firstValidSide = (TerminalSide)(-1);
            var firstValidPoint = SMPoint.InvalidSMPoint;

            var preferredSides = GetPreferredSides(bounds, desiredPoint);

            // Sides are tried nearest first. The first side with a free grid spot wins.
            foreach (var tryingSide in preferredSides)
            {
                float x = desiredPoint.X;
                float y = desiredPoint.Y;
                SMPoint availableTerminalPosition = SMPoint.InvalidSMPoint;
                switch (tryingSide)
                {
                    case TerminalSide.Left:
                        x = bounds.Left;
                        y = CoerceToGridAndLimits(y, GridSize, bounds.Top, bounds.Bottom);
                        availableTerminalPosition = GetAvailableTerminalPositionOnVertical(bounds, terminals, x, y);
                        break;
                    case TerminalSide.Right:
                        x = bounds.Right;
                        y = CoerceToGridAndLimits(y, GridSize, bounds.Top, bounds.Bottom);
                        availableTerminalPosition = GetAvailableTerminalPositionOnVertical(bounds, terminals, x, y);
                        break;
                    case TerminalSide.Top:
                        y = bounds.Top;
                        x = CoerceToGridAndLimits(x, GridSize, bounds.Left, bounds.Right);
                        availableTerminalPosition = GetAvailableTerminalPositionOnHorizontal(bounds, terminals, x, y);
                        break;
                    case TerminalSide.Bottom:
                        y = bounds.Bottom;
                        x = CoerceToGridAndLimits(x, GridSize, bounds.Left, bounds.Right);
                        availableTerminalPosition =  GetAvailableTerminalPositionOnHorizontal(bounds, terminals, x, y);
                        break;
                }

                if (availableTerminalPosition != SMPoint.InvalidSMPoint)
                {
                    foundSide = tryingSide;
                    return availableTerminalPosition;
                }

                // Keeps the coerced point on the most preferred side, even though it is occupied.
                // If no side has a free spot, the terminal is still placed, overlapping, on the
                // nearest side.
                if (firstValidSide == (TerminalSide)(-1))
                {
                    firstValidSide = tryingSide;
                    firstValidPoint.X = x;
                    firstValidPoint.Y = y;
                }
            }
            
            // Four sides are always tried, so the fallback side is always set by this point.
            foundSide = firstValidSide;
            return firstValidPoint;
        }

        /// <summary>
        /// Gets the preferred sides based on the distance of the desired point from the sides of given bounds
        /// </summary>
        /// <param name="bounds">Given bounds of node</param>
        /// <param name="desiredPoint">Desired point</param>
        /// <returns>Returns sides in the priority order based on the distance of the desired point from the bounds</returns>
        private static IEnumerable<TerminalSide> GetPreferredSides(SMRect bounds, SMPoint desiredPoint)
        {
            var leftDistance = Math.Abs(desiredPoint.X - bounds.Left);
            var rightDistance = Math.Abs(desiredPoint.X - bounds.Right);
            var topDistance = Math.Abs(desiredPoint.Y - bounds.Top);
            var bottomDistance = Math.Abs(desiredPoint.Y - bounds.Bottom);

            // A point that already lies on the top or bottom edge (or on the left or right edge,
            // for onHorizontal) must not have its side overridden by the outside-of-bounds rules
            // below.
            var onVertical = topDistance < FloatPrecisionTol || bottomDistance < FloatPrecisionTol;
            var onHorizontal = leftDistance < FloatPrecisionTol || rightDistance < FloatPrecisionTol;

            // A point outside the bounds makes the side it lies beyond the first choice. Only the
            // first matching branch applies, so a point beyond a corner favours left or right over
            // top or bottom. For example, with bounds 0..100 by 0..50 and the point (120, 20), the
            // order is Right (0), Top (20), Bottom (30), Left (120).
            if (!onVertical && desiredPoint.X < bounds.Left)
            {
                leftDistance = 0f;
            }
            else if (!onVertical && desiredPoint.X > bounds.Right)
            {
                rightDistance = 0f;
            }
            else if (!onHorizontal && desiredPoint.Y < bounds.Top)
            {
                topDistance = 0f;
            }
            else if (!onHorizontal && desiredPoint.Y > bounds.Bottom)
            {
                bottomDistance = 0f;
            }

            var array = new List<Tuple<TerminalSide, float>>
            {
                Tuple.Create<TerminalSide, float>(TerminalSide.Left, leftDistance),
                Tuple.Create<TerminalSide, float>(TerminalSide.Right, rightDistance),
                Tuple.Create<TerminalSide, float>(TerminalSide.Top, topDistance),
                Tuple.Create<TerminalSide, float>(TerminalSide.Bottom, bottomDistance)
            };
            // List.Sort is not stable, so the order of sides at equal distance is not guaranteed.
            array.Sort((pair1, pair2) => pair1.Item2.CompareTo(pair2.Item2));

            return array.Select(t => t.Item1);
        }

        /// <summary>
        /// Snaps the value to the grid, then pulls it at least one grid step inside the limits so a
        /// terminal never sits on a corner. For example, with limits 0..50 and a grid of 5, the
        /// value 2 snaps to 0 and becomes 5, and the value 49 snaps to 50 and becomes 45.
        /// </summary>
        private static float CoerceToGridAndLimits(float value, int gridSize, float lowerLimit, float upperLimit)
        {
            value = value.ToNearestMultiple(gridSize);
            if (value <= lowerLimit)
            {
                value = (lowerLimit + gridSize).ToNearestMultiple(gridSize, NearestMultiple.Bottom);
            }
            else if (value >= upperLimit)
            {
                value = (upperLimit - gridSize).ToNearestMultiple(gridSize, NearestMultiple.Top);
            }

            return value;
        }

        /// <summary>
        /// Calculates the probable point where terminal can fit in given bounds of the node from the vertical side sweeping from given explicit x point
        /// </summary>
        /// <param name="bounds">The bounds of the node</param>
        /// <param name="terminals">The enumerable of terminals on the node</param>
        /// <param name="x">The explicit x point from which sweeping is done on vertical sides</param>
        /// <param name="y">The value of the y coordinate point</param>
        private static SMPoint GetAvailableTerminalPositionOnVertical(SMRect bounds, IEnumerable<Terminal> terminals, float x, float y)
        {
            // Searches outward from the coerced Y in steps of Pitch (10). It alternates upward
            // first and then downward, so on a tie the spot closer to the top is taken. The first
            // pass tests the start point twice.
            var forwardY = y;
            var backwardY = y;
            // Terminal hotspots are relative to the node's top-left corner, so the coordinates are
            // converted before the comparison.
            var leftConverted = x - bounds.Left;
            // The search continues while either direction is still strictly inside the side's
            // extent. When both run past the corners, the side counts as full.
            while (forwardY > bounds.Top || backwardY < bounds.Bottom)
            {
                if (forwardY > bounds.Top)
                {
                    if (!IsTerminalPresentAtPoint(terminals, leftConverted, forwardY - bounds.Top))
                    {
                        return new SMPoint(x, forwardY);
                    }
                }

                if (backwardY < bounds.Bottom)
                {
                    if (!IsTerminalPresentAtPoint(terminals, leftConverted, backwardY - bounds.Top))
                    {
                        return new SMPoint(x, backwardY);
                    }
                }

                // Pitch is twice GridSize, so starting from a grid-aligned value every probe stays
                // on the grid. It also checks only every other grid slot.
                forwardY -= Pitch;
                backwardY += Pitch;
            }

            return SMPoint.InvalidSMPoint;
        }

        /// <summary>
        /// Calculates the probable point where terminal can fit in given bounds of the node from the horizontal side sweeping from given explicit y point
        /// </summary>
        /// <param name="bounds">The bounds of the node</param>
        /// <param name="terminals">The enumerable of terminals on the node</param>
        /// <param name="x">The value of the x coordinate point</param>
        /// <param name="y">The explicit y point from which sweeping is done on horizontal sides</param>
        private static SMPoint GetAvailableTerminalPositionOnHorizontal(SMRect bounds, IEnumerable<Terminal> terminals, float x, float y)
        {
            // Same outward search as the vertical case, along X. It tries the leftward direction
            // first, and hotspots are relative to the node's top-left corner.
            var forwardX = x;
            var backwardX = x;
            var topConverted = y - bounds.Top;
            while (forwardX > bounds.Left || backwardX < bounds.Right)
            {
                if (forwardX > bounds.Left)
                {
                    if (!IsTerminalPresentAtPoint(terminals, forwardX - bounds.Left, topConverted))
                    {
                        return new SMPoint(forwardX, y);
                    }
                }

                if (backwardX < bounds.Right)
                {
                    if (!IsTerminalPresentAtPoint(terminals, backwardX - bounds.Left, topConverted))
                    {
                        return new SMPoint(backwardX, y);
                    }
                }

                forwardX -= Pitch;
                backwardX += Pitch;
            }

            return SMPoint.InvalidSMPoint;
        }

        /// <summary>
        /// Checks if the terminal is present at a given point
        /// </summary>
        /// <param name="terminals">Collection of terminals</param>
        /// <param name="x">The x coordinate point</param>
        /// <param name="y">The y coordinate point</param>
        /// <returns>Returns true if the terminal is present at given point</returns>
        private static bool IsTerminalPresentAtPoint(IEnumerable<Terminal> terminals, float x, float y)
        {
            // Only connected terminals occupy a spot. An unconnected terminal at the same hotspot
            // does not block placement.
            return terminals.Where(t => t.Connected).Select(t => t.Hotspot).Any(h => ApproximatelyEqual(x, h.X) && ApproximatelyEqual(y, h.Y));
        }

        /// <summary>
        /// Checks if the terminal is overlapping with any other terminals from the given set of terminals
        /// </summary>
        /// <param name="terminal">The terminal to be validated</param>
        /// <param name="terminals">Set of all terminals</param>
        /// <returns>Returns true if the given terminal is overlapping with any of the other terminals</returns>
        public static bool IsOverlappingWithAnyOtherTerminal(this Terminal terminal, IEnumerable<Terminal> terminals)
        {
            float x = terminal.Hotspot.X;
            float y = terminal.Hotspot.Y;

            // The terminal is excluded by reference so it does not match its own hotspot. As in
            // IsTerminalPresentAtPoint, only connected terminals count as overlapping.
            return IsTerminalPresentAtPoint(terminals.Where(t => t !=  terminal), x, y);
        }

        /// <summary>
        /// Checks if both the cable wires are compatible among each other
        /// </summary>
        /// <param name="firstCable">The first cable wire instance</param>
        /// <param name="secondCable">The second cable wire instance</param>
        /// <returns>Returns true if both the cables are compatible among each other</returns>
        public static bool AreWiresCompatible(CableWire firstCable, CableWire secondCable)
        {
            // The first terminal of the first cable stands for that cable. The second cable's
            // terminals act as the sources checked against it.
            var anchorTerminal = firstCable.ConnectedWireableTerminals.FirstOrDefault() as MoveableTerminal;

            // Cast throws when the query is enumerated if the second cable has a terminal that is
            // not a MoveableTerminal.
            var terminals = secondCable.ConnectedWireableTerminals.Cast<MoveableTerminal>();

            // A cable with no connections has no rule to break, so it is treated as compatible.
            if (anchorTerminal == null || !terminals.Any())
            {
                return true;
            }

            var compatibleTargets = CalculateCompatibleTargetTerminals(terminals, anchorTerminal.ToEnumerable());
            return compatibleTargets.Any();
        }
        
        /// <summary>
        /// Finds the terminal hotspot depending on the terminal dock position
        /// </summary>
        /// <param name="terminal">Terminal whose hotspot needs to be confirmed</param>
        /// <param name="dockOnLeft">Flag for terminal dock position</param>
        /// <returns>Returns terminal hotspot</returns>
        public static SMPoint GetPartsViewTerminalHotspot(WireableTerminal terminal, bool dockOnLeft)
        {
            var viewable = terminal.Connectable as IViewElement;
            // In the parts view, terminals are drawn at the left or right edge of the
            // connectable's view. Only the Y of the hotspot is kept. For example, with a width of
            // 80 and dockOnLeft false, the hotspot Y of 30 gives (80, 30).
            return new SMPoint(dockOnLeft ? 0 : viewable.Width, terminal.Hotspot.Y);
        }

        /// <summary>
        /// Gets the anchor wireable terminal from the provided wire
        /// </summary>
        /// <param name="wire">The wire instance containing at least one connection</param>
        /// <returns>Returns anchor wireable terminal</returns>
        public static WireableTerminal GetAnchorTerminal(Wire wire)
        {
            // Narrows the candidates in stages: first by port direction, then by system controller
            // ownership, then by largest node. It stops as soon as one candidate or none is left.
            // A wire with no terminals yields null.
            var potentialAnchors = FindPotentialAnchorsByDirection(wire);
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

        /// <summary>
        /// Gets the anchor terminal by their direction indicator on wire i.e. downstream or upstream
        /// </summary>
        /// <param name="wire">Given wire from which anchor terminal has to be found</param>
        /// <returns>Returns the preferred anchor terminal from the given wire by finding based on the connection direction indicator</returns>
        private static IReadOnlyList<WireableTerminal> FindPotentialAnchorsByDirection(Wire wire)
        {
            // Materialized so that the fallback below returns the same list that was filtered.
            var allTerminals = wire.ConnectedWireableTerminals.ToList();
            var anchorByDirection = new List<WireableTerminal>();
            // Only hardware terminals whose backing port is rooted take part in the direction
            // check.
            foreach (var terminal in allTerminals.OfType<SystemHardwareMoveableTerminal>().Where(t => t.BackingPort.IsRooted()))
            {
                var backingPort = terminal.BackingPort;
                // A downstream connector decides the anchor at once. Candidates collected before
                // it are discarded, and the rest are not examined.
                if (backingPort.IsConnectorDownstream())
                {
                    anchorByDirection.Clear();
                    anchorByDirection.Add(terminal);
                    break;
                }

                // Upstream ports are never anchors. Ports with no direction are kept as
                // candidates.
                if (!backingPort.IsConnectorUpstream())
                {
                    anchorByDirection.Add(terminal);
                }
            }

            // If no terminal qualifies by direction, every terminal on the wire stays a candidate,
            // including terminals that are not hardware terminals.
            return anchorByDirection.Any() ? anchorByDirection : allTerminals;
        }

        private static IReadOnlyList<WireableTerminal> FindPotentialAnchorsByController(IReadOnlyList<WireableTerminal> originalPotentialAnchors)
        {
            // Prefers terminals on hardware that contains a system controller. If none do, the
            // candidate list is left unchanged.
            var potentialAnchorsOwnedBySystemController = originalPotentialAnchors.Where(TerminalBelongsToSystemController).ToList();
            if (!potentialAnchorsOwnedBySystemController.Any())
            {
                return originalPotentialAnchors;
            }

            IReadOnlyList<WireableTerminal> newPotentialAnchors = potentialAnchorsOwnedBySystemController;
            return newPotentialAnchors;
        }

        private static bool TerminalBelongsToSystemController(WireableTerminal terminal)
        {
            // Terminals whose wireable is not SystemHardware, or that have no system model
            // content, are never treated as belonging to a controller.
            var systemElement = (terminal.Wireable as SystemHardware)?.SystemModelContent;
            if (systemElement == null)
            {
                return false;
            }

            // Searches the element and all its descendants, so a controller nested anywhere under
            // the hardware counts.
            return systemElement.SelfAndDescendantContent.OfType<IProcess>().OfKind<HardwareKind>().Where(p => p.IsSystemController()).Any();
        }

        /// <summary>
        /// Finds the terminal which has largest bounds for a wireable node
        /// </summary>
        /// <param name="potentialAnchors">Array of the potential anchor terminals</param>
        /// <returns>Returns the terminal containing wireable node having largest bounds</returns>
        private static WireableTerminal FindTerminalWithLargestWireable(IReadOnlyList<WireableTerminal> potentialAnchors)
        {
            // Area is compared with a strict greater-than, so the first candidate wins a tie. If
            // no candidate's area is larger than that of the starting SMSize.Empty, null is
            // returned.
            var sizeOfBiggestNode = SMSize.Empty;
            WireableTerminal potentialAnchor = null;
            foreach (var terminal in potentialAnchors)
            {
                // Wireables that are neither a Node nor a BorderNode get InvalidSMRect, and their
                // area takes part in the comparison as is.
                var wireableBounds = GetNodeBounds(terminal.Wireable);
                var curSize = wireableBounds.Size();
                if (curSize.Width * curSize.Height > sizeOfBiggestNode.Width * sizeOfBiggestNode.Height)
                {
                    sizeOfBiggestNode = curSize;
                    potentialAnchor = terminal;
                }
            }

            return potentialAnchor;
        }

        /// <summary>
        /// The instance of wireable containing the bounds information for it
        /// </summary>
        /// <param name="wireable">Wireable instance from which bounds information needs to be gathered</param>
        /// <returns>Returns bounds of the given instance of wireable</returns>
        private static SMRect GetNodeBounds(Wireable wireable)
        {
            // Node is checked before BorderNode, so a wireable that is both uses the Node bounds.
            var node = wireable as Node;
            if (node != null)
            {
                return node.Bounds;
            }

            var borderNode = wireable as BorderNode;
            if (borderNode != null)
            {
                return borderNode.Bounds;
            }

            return SMRect.InvalidSMRect;
        }
    } //// class SystemDiagramWiringHelper
} //// namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
