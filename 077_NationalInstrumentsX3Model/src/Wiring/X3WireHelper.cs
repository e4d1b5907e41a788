using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.X3.Model.Wiring
{
    /// <summary>
    /// Helper class for finding wires and terminals of different types.
    /// </summary>
    public static class X3WireHelper
    {
        /// <summary>
        /// Padding is never read in the code shown here; it is a fixed 1.0 in diagram units.
        /// </summary>
        private static double Padding
        {
            get { return 1.0; }
        }
        /// <summary>
        /// The gap allowed around a while loop is 3.0, wider than the 1.0 of Padding.
        /// </summary>
        private static double PaddingWhileLoop
        {
            get { return 3.0; }
        }

        /// <summary>
        /// Tries to remove the WireEnds of a wire that are "hanging out" on a PositionedTerminal. 
        /// Should only be used on subtract and or wires. Likely to crash otherwise.
        /// </summary>
        /// <param name="wire">The wire to have its wire ends cleaned up.</param>
        /// <returns>If the wire was modified.</returns>
        public static bool RemoveDanglingWireEnds(Wire wire)
        {
            return ConfigurableMethodTerminal.RemoveDanglingWireEnds(wire);
        }

        /// <summary>
        /// Tells us if the wire is a sequence wire that is currently snapped i.e. it has only 2 wireterminals and each end is attached 
        /// to an appropriate terminal and the hotspot locations are the same.
        /// </summary>
        /// <param name="wire"></param>
        /// <returns></returns>
        public static bool IsWireSnapped(Wire wire)
        {
            // Only wires carrying the sequence data type are accepted; any other wire throws
            // rather than returning false.
            if (wire.DataType != X3SequenceWireDataType.DataType)
                throw new ArgumentException("Only Sequence Wires can be snapped."); 

            // A branched wire has more than one end per direction, so it can never count as
            // snapped.
            if (wire.InputTerminals.Count() == 1 && wire.OutputTerminals.Count() == 1)
            {
                foreach (WireJoint joint in wire.Joints)
                {
                    // A composite branch joint means the wire forks, which rules out a straight
                    // snap even when there is one end on each side.
                    if (joint.IsCompositeBranch)
                        return false;
                }

                // These casts are not null-checked, so both ends must be attached to wireable
                // terminals or the hotspot call below throws.
                WireableTerminal inTerminal = wire.InputTerminals.First().ConnectedTerminal as WireableTerminal;
                WireableTerminal outTerminal = wire.OutputTerminals.First().ConnectedTerminal as WireableTerminal;
                // Snapped means both hotspots share one diagram point, e.g. (120,40) and (120,40),
                // so no wire is visible.
                return WireJoint.ArePointsEqual(inTerminal.DiagramHotspot(), outTerminal.DiagramHotspot());
            }
            return false;
        }

        /// <summary>
        /// Returns the sequence wire terminal for this node. Considered positive 1. Doesn't necessarily have to be connected.
        /// </summary>
        /// <param name="thisNode">The nodes who's terminal we are interested in.</param>
        /// <returns>The WireTerminal for positive 1 terminal.</returns>
        public static WireableTerminal GetNodeSequenceTerminal(SnapperWrapper thisNode, Direction direction)
        {
            // A terminal with zero width or height is skipped, so a node whose sequence terminal
            // is collapsed reports none. Only terminals on the wrapper's TerminalDiagram are
            // considered.
            return thisNode.WireableTerminals.Where(
                t => t.DataType == X3SequenceWireDataType.DataType
                    && t.Direction == direction
                    && t.Diagram == thisNode.TerminalDiagram
                    && t.Bounds.Width != 0
                    && t.Bounds.Height != 0).FirstOrDefault();
        }

        /// <summary>
        /// Wraps the node so both overloads share one filter.
        /// </summary>
        public static WireableTerminal GetNodeSequenceTerminal(Node thisNode, Direction direction)
        {
            return GetNodeSequenceTerminal(new SnapperWrapper(thisNode), direction);
        }

        public static IEnumerable<WireableTerminal> GetNodeTerminals(Node thisNode, Direction direction)
        {
            return thisNode.WireableTerminals.Where(t => t.Direction == direction);
        }

        /// <summary>
        /// Returns every terminal whose direction differs from the one given, which is the inverse
        /// of GetNodeTerminals.
        /// </summary>
        public static IEnumerable<WireableTerminal> GetNodeTerminalsWithoutDirection(Node thisNode, Direction direction)
        {
            return thisNode.WireableTerminals.Where(t => t.Direction != direction);
        }

        /// <summary>
        /// Gets the wire sequence terminal for this wire.
        /// </summary>
        /// <param name="wire">The wire who's terminal we are interested in.</param>
        /// <param name="direction">The direction of the terminal.</param>
        /// <returns>A wire terminal with specified direction.</returns>
        public static WireTerminal GetWireSequenceTerminal(Wire wire, Direction direction)
        {
            return GetWireSequenceTerminals(wire, direction).FirstOrDefault();
        }

        /// <summary>
        /// Gets the wire sequence terminal for this wire.
        /// </summary>
        /// <param name="wire">The wire who's terminal we are interested in.</param>
        /// <param name="direction">The direction of the terminal.</param>
        /// <returns>A wire terminal with specified direction.</returns>
        public static IEnumerable<WireTerminal> GetWireSequenceTerminals(Wire wire, Direction direction)
        {
            // The wire may have several sequence ends in one direction when it branches; callers
            // wanting one use GetWireSequenceTerminal.
            return wire.WireTerminals.Where(t => t.DataType == X3SequenceWireDataType.DataType && t.Direction == direction);
        }

        /// <summary>
        /// Gets the wire sequence terminal for this wire.
        /// </summary>
        /// <param name="wire">The wire who's terminal we are interested in.</param>
        /// <param name="direction">The direction of the terminal.</param>
        /// <returns>A wire terminal with specified direction.</returns>
        public static IEnumerable<WireTerminal> GetWireTerminals(Wire wire, Direction direction)
        {
            return wire.WireTerminals.Where(t => t.Direction == direction);
        }

        public static IEnumerable<WireTerminal> GetWireTerminalsWithoutDirection(Wire wire, Direction direction)
        {
            return wire.WireTerminals.Where(t => t.Direction != direction);
        }

        /// <summary>
        /// Maps the terminal's hotspot into its own diagram's coordinates so hotspots from
        /// different nodes can be compared.
        /// </summary>
        public static Point DiagramHotspot(this WireableTerminal wireableTerminal)
        {
            return wireableTerminal.TransformActualHotspot(wireableTerminal.Diagram);
        }

        /// <summary>
        /// The result is this hotspot minus the other, e.g. (50,30) - (20,10) = (30,20).
        /// </summary>
        public static Point HotspotSubtract(this WireableTerminal thisTerminal, WireableTerminal otherTerminal)
        {
            Point thisHotspot = thisTerminal.DiagramHotspot();
            Point otherHotspot = otherTerminal.DiagramHotspot();

            return new Point(thisHotspot.X - otherHotspot.X, thisHotspot.Y - otherHotspot.Y);
        }

        /// <summary>
        /// Returns null when the terminal has no wire attached.
        /// </summary>
        public static Wire GetWireIfConnected(this WireableTerminal snappableOutputNodeOutSeqTerm)
        {
            if (!snappableOutputNodeOutSeqTerm.Connected)
                return null;

            return snappableOutputNodeOutSeqTerm.ConnectedWireTerminal.Wire;
        }

        /// <summary>
        /// Finds the neighbouring block along the sequence wire, going upstream through input
        /// terminals or downstream through output terminals. Returns null when there is no link or
        /// the neighbour sits on another diagram.
        /// </summary>
        public static Node GetNextNode(Node n, bool upstream)
        {
            Direction direction = upstream ? Direction.Input : Direction.Output;

            // A case structure and its paired method call are linked without a wire, so the
            // pairing is followed directly in each direction.
            if (upstream && n is ConfigurableCaseStructure)
            {
                return ((ConfigurableCaseStructure)n).PairedConfigurableMethodCall;
            }
            else if (!upstream && n is PairedConfigurableMethodCall)
            {
                return ((PairedConfigurableMethodCall)n).PairedStructure;
            }
            else
            {
                WireableTerminal directionTerminal = GetNodeSequenceTerminal(n, direction);

                //If our terminal is not connected, just return null.
                if (directionTerminal != null && directionTerminal.Connected)
                {
                    Wire connectY1Wire = directionTerminal.ConnectedWireTerminal.Wire;
                    WireTerminal connectZero = null;

                    //if we don't have a connectZero we now need to find a next node.
                    if (direction == Direction.Output)
                    {
                        WireTerminal inTerminal = GetWireSequenceTerminal(connectY1Wire, Direction.Input);

                        if (inTerminal != null)
                        {
                            WireableTerminal positioningTerminal = inTerminal.ConnectedWireableTerminal;

                            if (positioningTerminal != null)
                            {
                                // Ordered by absolute Y distance, e.g. with a source at Y=100 and
                                // targets at 90 and 130, the one at 90 wins.
                                WireableTerminal closestTerminal = (from t in
                                                   GetWireSequenceTerminals(connectY1Wire, direction).Select(
                                                       t =>
                                                       t.ConnectedWireableTerminal).Where(t => t != null)
                                               orderby Math.Abs(t.DiagramHotspot().Y - positioningTerminal.DiagramHotspot().Y)
                                               select t).FirstOrDefault();
                                if (closestTerminal != null)
                                {
                                    connectZero = closestTerminal.ConnectedWireTerminal;
                                }
                            }
                        }
                    }

                    //if we don't have a connectZero still, just use whatever terminal is in the right direction.
                    if (connectZero == null)
                    {
                        // This fallback takes the first end in the requested direction and is also
                        // used when going upstream.
                        connectZero = GetWireSequenceTerminal(connectY1Wire, direction);
                    }

                    //if we still don't have a connectZero, then bad things...
                    if (connectZero != null)
                    {
                        Node node = connectZero.ConnectedTerminal.Parent as Node;

                        if (node != null)
                        {
                            // A node on another diagram, such as inside a structure, is not
                            // treated as the next block.
                            if (node.Diagram == n.Diagram)
                            {
                                return node;
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                }

                return null;
            }
        }
    }
}
