using System.Collections.Generic;

namespace NationalInstruments.Internal.Uixml
{
    /// <summary>
    /// Represents a constant options range, as defined by the "options" grammar.
    /// </summary>
    public class ConstOptionsRangeInfo : RangeInfo
    {
        public override bool IsDiscrete
        {
            get { return true; }
        }

        /// <summary>
        /// Values are kept in the order they were parsed.
        /// </summary>
        public List<string> Options { get; internal set; }
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            return visitor.OnConstOptionsRangeInfoCase(this);
        }
    }
}
