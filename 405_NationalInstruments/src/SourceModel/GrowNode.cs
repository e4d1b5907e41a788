using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    // Written new: the base of the VI model's nodes that grow in their list view (Feedback Node, Array Subset, Delete
    // From Array, and through VerticalGrowNode the chunked grow nodes): the node owns its terminals as components, and
    // its list view has a title row above the terminal rows and a space below them.
    public abstract class GrowNode : Node
    {
        private OwnerComponentCollection _components;

        /// <summary>Gets the node's components: its terminals and its label.</summary>
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the height of the node's title row in the list view.</summary>
        public virtual float ListViewHeaderHeight => 15;

        /// <summary>Gets the height of the space under the last row in the list view.</summary>
        public virtual float ListViewFooterHeight => 5;
    }
}
