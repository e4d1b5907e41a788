using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (the graph, numeric and data grid models of 362 and the front panel helpers of 351/381 call it; the
    /// older generation's XAML element, 094's, holds it as a member): queries on a generated XAML element.
    /// </summary>
    public static class TypelessXamlElementExtensions
    {
        /// <summary>
        /// Gets whether the element has an attribute of the given local name (in any namespace).
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="name">The attribute's local name.</param>
        /// <returns>Whether the attribute is there.</returns>
        public static bool HasNamedAttribute(this TypelessXamlElement element, string name)
        {
            return element.AttributePropertyValues.Keys.Any(key => key.Name == name);
        }
    }
}
