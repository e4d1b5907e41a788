using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new: the members of a node that the model's node classes (literals, data accessors, property
    // nodes, the VI's nodes) override for their terminals, labels and editing: the base gives the plain behavior.
    public abstract partial class Node
    {
        /// <summary>
        /// Gets the terminals shown on the node: by default all its node terminals.
        /// </summary>
        public virtual IEnumerable<NodeTerminal> VisibleTerminals => Terminals.OfType<NodeTerminal>();

        /// <summary>
        /// Inserts a terminal into the node's terminals at an index among them (after the last for an index past their
        /// end); the node's other components keep their places (351's growable array nodes add index terminals so).
        /// </summary>
        /// <param name="index">The index among the node's terminals.</param>
        /// <param name="terminal">The terminal.</param>
        public void InsertTerminal(int index, NodeTerminal terminal)
        {
            InsertComponentOfType<Terminal>(index, terminal);
        }

        /// <summary>
        /// Gets the node's wireable terminal of an identifier (351's type reflection finds a plug-in node's input by the
        /// identifier its associator names).
        /// </summary>
        /// <param name="terminalIdentifier">The terminal identifier.</param>
        /// <param name="terminal">The terminal, or null.</param>
        /// <returns>Whether the node has such a terminal.</returns>
        public bool TryGetTerminal(string terminalIdentifier, out WireableTerminal terminal)
        {
            terminal = Terminals.OfType<WireableTerminal>().FirstOrDefault(t => t.TerminalIdentifier == terminalIdentifier);
            return terminal != null;
        }

        /// <summary>Gets the node's wireable terminals (258's converters find a terminal among them by its name).</summary>
        public IEnumerable<WireableTerminal> WireableTerminals => Terminals.OfType<WireableTerminal>();

        /// <summary>Gets the node's wireable terminal of an identifier (<see cref="TryGetTerminal"/>), or null (258's static
        /// variable converter maps the old node's terminals to it).</summary>
        /// <param name="terminalIdentifier">The terminal identifier.</param>
        /// <returns>The terminal, or null.</returns>
        public WireableTerminal GetTerminal(string terminalIdentifier)
        {
            TryGetTerminal(terminalIdentifier, out var terminal);
            return terminal;
        }

        /// <summary>
        /// Gets the terminal a wire started at <paramref name="currentPoint"/> connects to: by default the node's
        /// wireable terminal whose hotspot is nearest to the point; null when the node has none.
        /// </summary>
        /// <param name="currentPoint">The point.</param>
        /// <returns>The terminal, or null.</returns>
        public virtual WireableTerminal GetTerminalToWire(DiagramPoint currentPoint)
        {
            var terminals = Terminals.OfType<WireableTerminal>().ToList();
            if (terminals.Count == 0)
            {
                return null;
            }
            var point = currentPoint.Diagram == null || currentPoint.Diagram == Diagram ? currentPoint.Point : currentPoint.TransformTo(Diagram).Point;
            return terminals.OrderBy(terminal =>
            {
                var hotspot = terminal.ActualHotspot;
                return Math.Pow(hotspot.X - point.X, 2) + Math.Pow(hotspot.Y - point.Y, 2);
            }).First();
        }

        /// <summary>
        /// Gets the documentation of one of the node's terminals (a terminal's <see cref="Terminal.Documentation"/>
        /// asks its node): by default the node type's resources for the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The documentation.</returns>
        public virtual IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return StaticDocumentation.RetrieveForTerminal(this, terminal);
        }

        /// <summary>
        /// Gets the description of one of the node's terminals, shown in its documentation: by default the one the node
        /// type's resources give for the terminal (as <see cref="CreateDocumentationForTerminal"/>); a node whose terminals
        /// describe themselves otherwise overrides it (351's method calls, 381's interop node).
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The description.</returns>
        public virtual string GetTerminalDescription(Terminal terminal)
        {
            return StaticDocumentation.RetrieveForTerminal(this, terminal).Description;
        }

        /// <summary>
        /// Gets the value a terminal has when nothing is wired to it: by default none (null).
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The value, or null.</returns>
        public virtual object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            return null;
        }

        /// <summary>
        /// Gets the value a terminal has now: by default its default value.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The value, or null.</returns>
        public virtual object GetCurrentValueForTerminal(WireableTerminal terminal)
        {
            return GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Gets the text shown for a terminal's default value: by default the node type's resource for it.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The text.</returns>
        public virtual string GetDefaultValueTextForTerminal(WireableTerminal terminal)
        {
            return DocumentationResourceHelpers.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Gets the kind that identifies a terminal of this node (its help and visual behavior are looked up by it):
        /// by default the node's kind and the terminal's identifier.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The kind.</returns>
        public virtual string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + "." + terminal.TerminalIdentifier;
        }

        /// <summary>
        /// Configures the label of the node (read-only or editable, its text) when it is made; by default nothing.
        /// </summary>
        /// <param name="label">The label.</param>
        public virtual void InitializeLabel(DiagramLabel label)
        {
        }

        /// <summary>
        /// Gets where the node's view is aligned: unspecified by default.
        /// </summary>
        public virtual ViewAlignment ViewAlignment => ViewAlignment.Unspecified;

        /// <summary>
        /// Gets how the text of a label made for the node is aligned (<see cref="CreateLabel"/>): unspecified by default;
        /// a node whose label reads better otherwise (351/381's event filter node) says so.
        /// </summary>
        public virtual ViewAlignment DefaultLabelAlignment => ViewAlignment.Unspecified;

        /// <summary>
        /// Gets whether deleting the node with rewiring may also delete what only it fed: not by default.
        /// </summary>
        public virtual bool SupportsDeleteRewireCascadeDelete => false;
    }
}
