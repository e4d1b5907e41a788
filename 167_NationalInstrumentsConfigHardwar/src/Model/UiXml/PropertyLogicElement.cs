using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Logic constructs which operate on a property.
    /// </summary>
    internal abstract class PropertyLogicElement : LogicElement
    {
        /// <summary>
        /// Gets or sets the main sys attr which reflects the property.
        /// </summary>
        public AttributeTag SysAttr
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index value associated with the property.
        /// </summary>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Determines if the bag has the property.
        /// </summary>
        /// <param name="bag">The bag in which to check.</param>
        /// <param name="altTag">The alt tag to override the existing sys attr.</param>
        /// <param name="tagToUse">The tag that was applied to generate the response.</param>
        /// <returns><c>True</c> if the bag contains the property, <c>false</c> otherwise.</returns>
        public bool HasProperty(PropertyBag bag, AttributeTag altTag, out AttributeTag tagToUse)
        {
            // With no alternate tag, the element's own SysAttr offset by Index is checked; the
            // chosen tag is handed back so callers read the same property.
            tagToUse = altTag == AttributeTag.None ? this.SysAttr + this.Index : altTag;
            return bag.ContainsProperty(tagToUse);
        }
    }
}
