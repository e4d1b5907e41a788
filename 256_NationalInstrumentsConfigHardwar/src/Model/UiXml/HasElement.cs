using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// This class handles the <hasElement> UI xml tag.
    /// </summary>
    internal class HasElement : PropertyLogicElement
    {
        /// <summary>
        /// Determines whether [the specified bag] has the specified property set, used internally.
        /// </summary>
        /// <param name="bag">The bag.</param>
        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag altTag)
        {
            AttributeTag unused;
            // True just when the property, or its alternate, exists, whatever its value.
            return HasProperty(bag, altTag, out unused);
        }
    }
}
