/*
 * Base for logic elements that test whether one attribute is present in a property bag.
 */
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    internal abstract class PropertyLogicElement : LogicElement
    {
        public AttributeTag SysAttr { get; set; }
        public int Index { get; set; }

        public bool HasProperty(PropertyBag bag, AttributeTag altTag, out AttributeTag tagToUse)
        {
            // AttributeTag.None means use SysAttr offset by Index; any other altTag is used
            // unchanged.
            tagToUse = altTag == AttributeTag.None ? SysAttr + Index : altTag;
            return bag.ContainsProperty(tagToUse);
        }
    }
}
