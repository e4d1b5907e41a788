using System.Collections.Generic;
using System.Linq;
using NationalInstruments.AutoLayout;
using NationalInstruments.CommonModel;

// Written new (no part held it; 341's auto-layout facade calls it): small questions the layout of a source-model
// diagram asks of its wiring.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Wiring questions of a diagram's layout.
    /// </summary>
    public static class AutoLayoutHelpers
    {
        /// <summary>Gets the terminals of other wireables that a terminal's wire joins it to.</summary>
        /// <param name="terminal">The terminal.</param>
        public static IEnumerable<WireableTerminal> GetConnectedWireableTerminals(Terminal terminal)
        {
            var wire = (terminal as WireableTerminal)?.ConnectedWire;
            return wire == null ? Enumerable.Empty<WireableTerminal>() : wire.ConnectedWireableTerminals.Where(t => t != terminal);
        }

        /// <summary>Gets the wires whose every end is on one of the given wireables.</summary>
        /// <param name="wireables">The wireables.</param>
        public static IEnumerable<Wire> GetIntraWires<T>(this IEnumerable<T> wireables)
            where T : Wireable
        {
            var set = new HashSet<Wireable>(wireables);
            return set.SelectMany(w => w.Terminals.OfType<WireableTerminal>())
                .Select(t => t.ConnectedWire)
                .Where(w => w != null)
                .Distinct()
                .Where(w => w.ConnectedWireables.All(set.Contains))
                .ToList();
        }

        /// <summary>Lays each wire again by its wiring behavior (the wires of a diagram after a layout or conversion).</summary>
        /// <param name="wires">The wires.</param>
        public static void RerouteWires(IEnumerable<Wire> wires)
        {
            foreach (var wire in wires.ToList())
            {
                wire.GetWiringBehavior().RouteWire(wire);
            }
        }

        /// <summary>Gets whether a terminal sits on its node's left or right side (its wire leaves horizontally).</summary>
        /// <param name="terminal">The terminal.</param>
        public static bool IsHorizontalTerminal(this WireableTerminal terminal)
        {
            var direction = terminal.Side.ToLayoutTerminalDirection();
            return direction == TerminalDirection.Left || direction == TerminalDirection.Right;
        }

        /// <summary>Gets whether a terminal sits on its node's top or bottom side (its wire leaves vertically).</summary>
        /// <param name="terminal">The terminal.</param>
        public static bool IsVerticalTerminal(this WireableTerminal terminal)
        {
            var direction = terminal.Side.ToLayoutTerminalDirection();
            return direction == TerminalDirection.Top || direction == TerminalDirection.Bottom;
        }

        /// <summary>Gets whether two terminals sit on opposite sides of their nodes (left and right, or top and bottom),
        /// so that a straight wire can join them.</summary>
        /// <param name="terminal">The terminal.</param>
        /// <param name="other">The other terminal.</param>
        public static bool IsOppositeTo(this WireableTerminal terminal, WireableTerminal other)
        {
            var one = terminal.Side.ToLayoutTerminalDirection();
            var two = other.Side.ToLayoutTerminalDirection();
            return (one == TerminalDirection.Left && two == TerminalDirection.Right) || (one == TerminalDirection.Right && two == TerminalDirection.Left)
                || (one == TerminalDirection.Top && two == TerminalDirection.Bottom) || (one == TerminalDirection.Bottom && two == TerminalDirection.Top);
        }

        /// <summary>Gets the side of a layout node that a terminal on this side of a model node sits on.</summary>
        /// <param name="side">The terminal's side.</param>
        public static TerminalDirection ToLayoutTerminalDirection(this TerminalSide side)
        {
            switch (side)
            {
                case TerminalSide.Left:
                case TerminalSide.LeftTop:
                    return TerminalDirection.Left;
                case TerminalSide.Right:
                case TerminalSide.RightOrBottom:
                    return TerminalDirection.Right;
                case TerminalSide.Top:
                    return TerminalDirection.Top;
                case TerminalSide.Bottom:
                    return TerminalDirection.Bottom;
                default:
                    return TerminalDirection.None;
            }
        }
    }
}
