using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel element that lays out child elements (a panel, a canvas): it owns its children as components.
    /// </summary>
    public abstract class LayoutControlModel : VisualModel
    {
        private OwnerComponentCollection _components;

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components ?? (_components = new OwnerComponentCollection(this));

        /// <summary>Gets the child elements it lays out.</summary>
        public virtual IEnumerable<Element> Children => Components;
    }
}
