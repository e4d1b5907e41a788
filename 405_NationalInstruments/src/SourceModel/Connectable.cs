using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that is connected through its terminals: the wireables (nodes, border nodes, diagrams) and the wires.
    /// </summary>
    public abstract class Connectable : Content
    {
        /// <summary>Gets the terminals of the element (the terminals among its components).</summary>
        public IEnumerable<Terminal> Terminals => Components.OfType<Terminal>();

        /// <summary>Gets the terminals data flows in through.</summary>
        public IEnumerable<Terminal> InputTerminals => Terminals.Where(t => t.Direction == Direction.Input);

        /// <summary>Gets the terminals data flows out through.</summary>
        public IEnumerable<Terminal> OutputTerminals => Terminals.Where(t => t.Direction == Direction.Output);

        /// <summary>Gets the nearest diagram that holds the element (a wire's, a node's; 309's docked constants and 341's
        /// hardware read it).</summary>
        public Diagram OwningDiagram => GetFirstAncestorOfType<Diagram>();

        /// <summary>
        /// Gets whether a diagram flag (a probe, a breakpoint) of type <typeparamref name="T"/> can be placed on the
        /// element: by default yes. Moved up from Node: 381's diagram control asks any connectable (a wire too).
        /// </summary>
        /// <typeparam name="T">The flag type.</typeparam>
        /// <returns>Whether it can.</returns>
        public virtual bool SupportsDiagramFlag<T>()
        {
            return true;
        }

        /// <summary>
        /// Unwires the element: the wire ends connected to its terminals are disconnected from them (the wires stay, their
        /// ends loose, as when a node is moved out of its diagram). Moved up from Node: 309's constants unwire any connectable.
        /// </summary>
        public void Disconnect()
        {
            foreach (var terminal in Terminals.OfType<WireableTerminal>().Where(t => t.Connected).ToList())
            {
                var wireEnd = terminal.ConnectedWireTerminal;
                if (wireEnd != null)
                {
                    wireEnd.ConnectedTerminal = null;
                }
                else
                {
                    terminal.ConnectedTerminal = null;
                }
            }
        }
    }
}
