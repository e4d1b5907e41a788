using NationalInstruments.DynamicProperties;

// Written new: the documentation of one of an element's properties (its shown name and description), which the
// comparison's difference descriptions name a changed property by.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Element
    {
        /// <summary>Gets the documentation of a property of the element: its resources, found through the element's host.</summary>
        /// <param name="propertySymbol">The property.</param>
        /// <returns>The documentation (the property's own name when there is no host to find resources through).</returns>
        public virtual IDocumentation GetPropertyDocumentation(PropertySymbol propertySymbol)
        {
            return StaticDocumentation.RetrieveForProperty(Host, propertySymbol);
        }
    }
}
