using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A logic element which ensures the presence of a single property value regardless of the value itself.
    /// </summary>
    internal class HasElement : PropertyLogicElement
    {
        /// <summary>
        /// Ensures the presence of the property in the bag.
        /// </summary>
        /// <param name="bag">The bag in which to check.</param>
        /// <param name="altTag">A tag to be used in place of the trigger tag.</param>
        /// <returns><c>True</c> if the the property is in the bag, <c>false</c> otherwise.</returns>
        public override bool EvaluateForProperty(PropertyBag bag, AttributeTag altTag)
        {
            AttributeTag toSearch;
            // Only presence matters; the tag that was checked is discarded.
            return this.HasProperty(bag, altTag, out toSearch);
        }
    }
}
