using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): removing a structure while keeping what it holds, as 351's and 381's remove-structure
    // command and 133's conversion of unsupported sequences call it.
    public abstract partial class Structure
    {
        /// <summary>
        /// Removes the structure from its diagram and puts what its nested diagrams hold there instead, where it was shown;
        /// each wire that ran through a border node now runs straight from its source to its sinks. Runs in the caller's
        /// transaction.
        /// </summary>
        public void TransferToParentDiagram()
        {
            var parent = Owner as Diagram;
            if (parent == null)
            {
                return;
            }
            var borderNodes = new HashSet<BorderNode>(BorderNodes);
            var nestedWires = NestedDiagrams.SelectMany(diagram => diagram.Wires).ToList();
            var outerWires = parent.Wires.Where(wire => ConnectedTerminals(wire).Any(t => borderNodes.Contains(t.Owner as BorderNode))).ToList();
            var links = nestedWires.Concat(outerWires).SelectMany(Links).ToList();
            foreach (var borderNode in borderNodes)
            {
                var into = links.Where(link => link.Value.Owner == borderNode).ToList();
                var outOf = links.Where(link => link.Key.Owner == borderNode).ToList();
                links = links.Except(into).Except(outOf)
                    .Concat(into.SelectMany(i => outOf.Select(o => new KeyValuePair<WireableTerminal, WireableTerminal>(i.Key, o.Value))))
                    .ToList();
            }

            var moved = NestedDiagrams
                .SelectMany(diagram => diagram.Components.OfType<IViewElement>().Where(child => !(child is Wire))
                    .Select(child => new { Child = child, Place = new DiagramPoint(diagram, new SMPoint(child.Bounds.X, child.Bounds.Y)).TransformTo(parent).Point }))
                .ToList();

            foreach (var wire in nestedWires.Concat(outerWires))
            {
                wire.OwningDiagram?.RemoveWire(wire);
            }
            foreach (var item in moved)
            {
                parent.AddChild(item.Child);
                var bounds = item.Child.Bounds;
                item.Child.Bounds = new SMRect(item.Place.X, item.Place.Y, bounds.Width, bounds.Height);
            }
            parent.RemoveNode(this);
            foreach (var link in links.Distinct())
            {
                parent.WireBetween(link.Key, link.Value);
            }
        }

        private static IEnumerable<WireableTerminal> ConnectedTerminals(Wire wire)
        {
            return wire.Terminals.Select(end => end.ConnectedTerminal as WireableTerminal).Where(terminal => terminal != null);
        }

        // The wire's source (the terminal data flows from) paired with each of its sinks.
        private static IEnumerable<KeyValuePair<WireableTerminal, WireableTerminal>> Links(Wire wire)
        {
            var terminals = ConnectedTerminals(wire).ToList();
            var source = terminals.FirstOrDefault(terminal => terminal.Direction == Direction.Output);
            return source == null
                ? Enumerable.Empty<KeyValuePair<WireableTerminal, WireableTerminal>>()
                : terminals.Where(terminal => terminal != source).Select(sink => new KeyValuePair<WireableTerminal, WireableTerminal>(source, sink));
        }
    }
}
