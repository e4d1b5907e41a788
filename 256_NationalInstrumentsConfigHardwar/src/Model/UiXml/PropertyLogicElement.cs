using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Base class for logic elements that test a property located in the property bag.
    /// </summary>
    internal abstract class PropertyLogicElement : LogicElement
    {
        /// <summary>
        /// Gets or sets the tag of the property being tested.
        /// </summary>
        public AttributeTag SysAttr { get; set; }

        /// <summary>
        /// Gets or sets the index into multi-dimensional properties.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Determines whether the bag contains the property to test.  The alternate tag
        /// is used in place of the element's own tag when it is set.
        /// </summary>
        /// <param name="bag">The bag.</param>
        /// <param name="altTag">The alternate tag.</param>
        /// <param name="tagToUse">The tag that was looked up.</param>
        /// <returns>True if the bag contains the property.  Otherwise, false.</returns>
        public bool HasProperty(PropertyBag bag, AttributeTag altTag, out AttributeTag tagToUse)
        {
            // Without an alternate tag, the element tests SysAttr offset by Index. With one, the
            // alternate is used as is and Index is ignored.
            tagToUse = altTag == AttributeTag.None ? SysAttr + Index : altTag;
            return bag.ContainsProperty(tagToUse);
        }
    }
}
