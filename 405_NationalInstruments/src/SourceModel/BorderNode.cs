using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node on the border of a structure, with terminals outside and inside: each of its terminals faces one diagram.
    /// </summary>
    public abstract partial class BorderNode : Wireable
    {
        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the terminals of the border node, each wireable (351's sequence rule takes a tunnel's first two so).</summary>
        public new IEnumerable<WireableTerminal> Terminals => base.Terminals.OfType<WireableTerminal>();

        /// <summary>Gets the terminals of the border node.</summary>
        public IEnumerable<BorderNodeTerminal> BorderNodeTerminals => Components.OfType<BorderNodeTerminal>();

        /// <summary>Gets the terminal of the border node that faces a diagram, or null.</summary>
        public BorderNodeTerminal GetAssociatedTerminal(Diagram diagram)
        {
            return BorderNodeTerminals.FirstOrDefault(t => t.Diagram == diagram);
        }
    }
}
