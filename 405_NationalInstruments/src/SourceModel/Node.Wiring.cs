using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new: the members the model's node classes (309's literals, data accessors, control proxy methods and
    // placeholder nodes; the nodes of 238, 258, 351 and 381) call on their base: the property their terminals are
    // written through, their wiring, their label and their list view.
    public abstract partial class Node
    {
        /// <summary>
        /// The XML name of the property a node's terminals are written through: "Terminals", as the nodes that write their
        /// terminals themselves name it (351's NativeMethodCall and array posers) and as the compare engine's node wrappers
        /// leave it out of a node's compared properties (terminals are compared as the node's followers).
        /// </summary>
        public const string NodeTerminalsPropertyName = "Terminals";

        /// <summary>
        /// Gets the node's shown wireable terminal whose hotspot area holds a point (341's system diagram wiring tool finds
        /// the terminal under the pointer so): the area is a small terminal row's size (<see cref="TerminalHotspots.SmallTerminalSize"/>)
        /// centred on the hotspot; of several, the one whose hotspot is nearest.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <returns>The terminal, or null when no hotspot area holds the point.</returns>
        public WireableTerminal GetTerminalWithHotspotContainingDiagramPoint(DiagramPoint point)
        {
            const float halfSize = TerminalHotspots.SmallTerminalSize / 2;
            return Terminals.OfType<WireableTerminal>()
                .Where(terminal => terminal.Visible && terminal.Diagram != null && point.Diagram != null)
                .Select(terminal => new { Terminal = terminal, Offset = Subtract(terminal.ActualHotspot, point.TransformTo(terminal.Diagram).Point) })
                .Where(candidate => System.Math.Abs(candidate.Offset.X) <= halfSize && System.Math.Abs(candidate.Offset.Y) <= halfSize)
                .OrderBy(candidate => (candidate.Offset.X * candidate.Offset.X) + (candidate.Offset.Y * candidate.Offset.Y))
                .Select(candidate => candidate.Terminal)
                .FirstOrDefault();
        }

        private static SMPoint Subtract(SMPoint first, SMPoint second)
        {
            return new SMPoint(first.X - second.X, first.Y - second.Y);
        }

        /// <summary>The height of a row of a node drawn as the list of its terminals (two grid units).</summary>
        public const float ListViewRowHeight = 14f;

        /// <summary>
        /// Exposes the terminals of a node type that makes a fixed set of terminals itself: the property writes them
        /// with the wire ends they are wired to (read-only: a read wires the node's own terminals again).
        /// </summary>
        /// <typeparam name="T">The node type.</typeparam>
        /// <param name="serializer">The serializer (<see cref="PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer"/>).</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeFixedNodeTerminalsProperty<T>(IElementPropertySerializer serializer) where T : Node
        {
            return ExposeStaticProperty<T>(NodeTerminalsPropertyName, node => node.NodeTerminals.ToList(), KeepOwnTerminals, serializer);
        }

        /// <summary>
        /// Exposes the terminals of a node type whose terminals vary (the node makes them from its own settings): the
        /// property writes them with the wire ends they are wired to, and is read-only as for fixed terminals.
        /// </summary>
        /// <typeparam name="T">The node type.</typeparam>
        /// <param name="serializer">The serializer (<see cref="PropertySerializers.NodeTerminalsAllVariableReferenceSerializer"/>).</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeReadOnlyVariableNodeTerminalsProperty<T>(IElementPropertySerializer serializer) where T : Node
        {
            return ExposeStaticProperty<T>(NodeTerminalsPropertyName, node => node.NodeTerminals.ToList(), KeepOwnTerminals, serializer);
        }

        /// <summary>
        /// The terminals property's setter: the value read back is the node's own terminals (the serializer wires them
        /// again after the parse), so there is nothing to set; a setter is needed because the parser sets each property it reads.
        /// </summary>
        private static void KeepOwnTerminals<T>(T node, object terminals) where T : Node
        {
        }

        /// <summary>Gets the node's size (its width and height).</summary>
        /// <returns>The size.</returns>
        public SMSize GetSize()
        {
            return new SMSize(Width, Height);
        }

        /// <summary>Gets whether any of the node's terminals is wired.</summary>
        public bool Connected => Terminals.OfType<WireableTerminal>().Any(terminal => terminal.Connected);

        /// <summary>
        /// Moves the wires of the node's terminals to the terminals of a node that replaces it: each wired terminal's
        /// wire goes to the replacement's terminal of the same identifier, else to its terminal of the same direction
        /// at the same place among the terminals of that direction; a terminal with no counterpart keeps its wire.
        /// </summary>
        /// <param name="replacement">The node that replaces this one.</param>
        public void ConnectWiresToReplacement(Node replacement)
        {
            if (replacement == null || replacement == this)
            {
                return;
            }
            var targets = replacement.Terminals.OfType<WireableTerminal>().ToList();
            foreach (var terminal in Terminals.OfType<WireableTerminal>().Where(t => t.ConnectedWireTerminal != null).ToList())
            {
                var sameDirection = Terminals.OfType<WireableTerminal>().Where(t => t.Direction == terminal.Direction).ToList();
                var target = targets.FirstOrDefault(t => t.TerminalIdentifier == terminal.TerminalIdentifier && t.Direction == terminal.Direction)
                    ?? targets.Where(t => t.Direction == terminal.Direction).ElementAtOrDefault(sameDirection.IndexOf(terminal));
                if (target == null || target.Connected)
                {
                    continue;
                }
                var wireEnd = terminal.ConnectedWireTerminal;
                wireEnd.ConnectedTerminal = null;
                wireEnd.ConnectedWireableTerminal = target;
            }
        }

        /// <summary>Gives the node a label (shown), or returns the one it has.</summary>
        /// <returns>The label.</returns>
        public DiagramLabel CreateLabel()
        {
            var label = Label;
            if (label == null)
            {
                label = new DiagramLabel { ViewAlignment = DefaultLabelAlignment };
                AddComponent(label);
            }
            return label;
        }

        /// <summary>
        /// Takes the text of the node's label into its documentation: the label names the instance (the documentation
        /// is returned as it is when the node has no label or an empty one).
        /// </summary>
        /// <param name="documentation">The documentation of the node.</param>
        /// <returns>The documentation with the label's text as its instance name.</returns>
        public IDocumentation AugmentFromLabel(IDocumentation documentation)
        {
            var text = Label?.Text;
            if (string.IsNullOrEmpty(text))
            {
                return documentation;
            }
            return new Documentation(documentation) { InstanceName = text };
        }

        /// <summary>
        /// Lays the node out as the list of its terminals: a header row, then one row for each shown terminal in order;
        /// inputs are wired on the left edge, outputs on the right; the node's height takes in its rows.
        /// </summary>
        public void ArrangeListView()
        {
            var rows = VisibleTerminals.ToList();
            var row = 1;
            foreach (var terminal in rows)
            {
                var y = (row * ListViewRowHeight) + (ListViewRowHeight / 2);
                terminal.Hotspot = new SMPoint(terminal.Direction == Direction.Output ? Width : 0f, y);
                row++;
            }
            var height = (rows.Count + 1) * ListViewRowHeight;
            if (Height != height)
            {
                Height = height;
            }
        }

        /// <summary>Puts the hotspots of the node's shown outputs back on its right edge (after the node was resized).</summary>
        public void ArrangeListViewOutputs()
        {
            foreach (var terminal in VisibleTerminals.Where(t => t.Direction == Direction.Output))
            {
                if (terminal.Hotspot.X != Width)
                {
                    terminal.Hotspot = new SMPoint(Width, terminal.Hotspot.Y);
                }
            }
        }
    }
}
