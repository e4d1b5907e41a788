using System.Collections.Generic;
using System.Linq;

// Written new: a diagram's nodes and wires, and wiring two terminals of its elements (the hierarchy viewer's diagram
// adds, wires and removes its nodes through them).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Diagram
    {
        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the nodes on the diagram.</summary>
        public IEnumerable<Node> Nodes => Components.OfType<Node>();

        /// <summary>Gets the wires of the diagram.</summary>
        public IEnumerable<Wire> Wires => Components.OfType<Wire>();

        /// <summary>Gets the connected elements of the diagram: its nodes and its wires (341's cable wiring reads them).</summary>
        public IEnumerable<Connectable> Connectables => Components.OfType<Connectable>();

        /// <summary>Adds a node to the diagram.</summary>
        public void AddNode(Node node)
        {
            AddComponent(node);
        }

        /// <summary>Removes a node from the diagram.</summary>
        public void RemoveNode(Node node)
        {
            RemoveComponent(node);
        }

        /// <summary>Adds a wire to the diagram.</summary>
        public void AddWire(Wire wire)
        {
            AddComponent(wire);
        }

        /// <summary>Removes a wire from the diagram; its ends are disconnected from the terminals they were wired to.</summary>
        public void RemoveWire(Wire wire)
        {
            foreach (var end in wire.Terminals.ToList())
            {
                end.ConnectedTerminal = null;
            }
            RemoveComponent(wire);
        }

        /// <summary>
        /// Wires a terminal of an element of the diagram to another, through the wiring behavior of the diagram's
        /// definition: the source terminal's wire gets a new branch when it has one.
        /// </summary>
        /// <param name="source">The terminal data flows from.</param>
        /// <param name="destination">The terminal data flows to.</param>
        /// <returns>The wire.</returns>
        public Wire WireBetween(WireableTerminal source, WireableTerminal destination)
        {
            return GetFirstSelfAndAncestorOfType<DiagramDefinition>().WiringBehavior.WireBetween(this, source, destination);
        }

        /// <summary>Wires two terminals that face this diagram (<see cref="WireBetween(WireableTerminal, WireableTerminal)"/>;
        /// moved up from the nested diagram, as callers wire within any diagram).</summary>
        /// <param name="source">The terminal data flows from.</param>
        /// <param name="destination">The terminal data flows to.</param>
        /// <returns>The wire.</returns>
        public Wire WireWithin(WireableTerminal source, WireableTerminal destination)
        {
            return WireBetween(source, destination);
        }

        /// <summary>
        /// Merges copied content (a merge script's text, as a copy of a selection writes it) into this diagram, in the
        /// open transaction.
        /// </summary>
        /// <param name="serialized">The merge script's text.</param>
        /// <param name="host">The composition host the script's elements are parsed with.</param>
        /// <returns>What was merged, or null when the text is empty.</returns>
        public MergeResult Paste(string serialized, NationalInstruments.Composition.ICompositionHost host)
        {
            return string.IsNullOrEmpty(serialized) ? null : new MergeScriptResolver(MergeScript.FromString(serialized, host), host).Merge(this);
        }

        /// <summary>
        /// Wires a start (a terminal, or a joint of a wire) to a terminal: from a terminal as <see cref="WireBetween(WireableTerminal, WireableTerminal)"/>;
        /// from a joint, its wire gets an end at the terminal, joined to the joint.
        /// </summary>
        /// <param name="start">Where the wire starts.</param>
        /// <param name="destination">The terminal it ends at.</param>
        /// <returns>What the wiring did (empty when the start is neither).</returns>
        public WiringResult WireBetween(IWiringStart start, WireableTerminal destination)
        {
            if (start is WireableTerminal source)
            {
                var action = source.ConnectedWire == null ? SingleWireResultAction.Create : SingleWireResultAction.Modify;
                var wire = WireBetween(source, destination);
                return new WiringResult(new[] { new SingleWireResult(wire, wire.Joints.Where(j => j.Terminal?.ConnectedWireableTerminal == destination).ToList(), action) }, null);
            }
            if (start is WireJoint joint && joint.Wire != null)
            {
                return joint.StartWiring(WiringScope.IntraDiagram, WireDanglingEndHandling.None).EndOnTerminal(WireRouteHint.AnyDirection, destination);
            }
            return WiringResult.Empty;
        }

        /// <summary>
        /// Wires a start (a terminal, or a joint of a wire) to an end (a terminal, or a joint): to a terminal as
        /// <see cref="WireBetween(IWiringStart, WireableTerminal)"/>; to another end, a wiring gesture started at the start
        /// (at the terminal's hotspot, or where the joint stands) and ended on the end.
        /// </summary>
        /// <param name="start">Where the wire starts.</param>
        /// <param name="end">Where it ends.</param>
        /// <returns>What the wiring did (empty when the start is neither a terminal nor a joint of a wire).</returns>
        public WiringResult WireBetween(IWiringStart start, IWiringEnd end)
        {
            if (end is WireableTerminal destination)
            {
                return WireBetween(start, destination);
            }
            WiringContext context = null;
            if (start is WireableTerminal source)
            {
                context = source.StartWiring(WiringScope.IntraDiagram, WireDanglingEndHandling.None);
            }
            else if (start is WireJoint joint && joint.Wire != null)
            {
                context = joint.StartWiring(WiringScope.IntraDiagram, WireDanglingEndHandling.None);
            }
            return context == null || end == null ? WiringResult.Empty : end.EndWiring(context, WireRouteHint.AnyDirection);
        }

        /// <summary>Removes the diagram's wires and nodes (with their terminals).</summary>
        public void Clear()
        {
            foreach (var wire in Wires.ToList())
            {
                RemoveWire(wire);
            }
            foreach (var node in Nodes.ToList())
            {
                RemoveNode(node);
            }
        }

        /// <summary>Removes every component of the diagram.</summary>
        public void RemoveAllChildren()
        {
            foreach (var wire in Wires.ToList())
            {
                RemoveWire(wire);
            }
            foreach (var component in Components.ToList())
            {
                RemoveComponent(component);
            }
        }
    }
}
