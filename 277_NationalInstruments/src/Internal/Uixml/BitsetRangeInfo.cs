/*
 * Describes a discrete range tied to one attribute tag and an integer Index. It sends visitors to
 * their bitset handler.
 */
using System;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Internal.Uixml
{
    public class BitsetRangeInfo : RangeInfo
    {
        public override bool IsDiscrete
        {
            get { return true; }
        }

        public AttributeTag SysAttr { get; set; }
        public int Index { get; set; }
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            return visitor.OnBitsetRangeInfoCase(this);
        }
    }
}
