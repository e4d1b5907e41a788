/*
 * Describes a discrete range tied to two attribute tags, SysAttr and Count. It sends visitors to
 * their attribute-list handler.
 */
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    public class AttributeListRangeInfo : RangeInfo
    {
        public override bool IsDiscrete
        {
            get { return true; }
        }

        public AttributeTag SysAttr { get; set; }
        public AttributeTag Count { get; set; }
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            return visitor.OnAttributeListRangeInfoCase(this);
        }
    }
}
