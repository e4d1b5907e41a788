using System.Collections.Generic;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Contains range information for options which are usually represented as a combo box.
    /// </summary>
    public class ConstOptionsRangeInfo : RangeInfo
    {
        public override bool IsDiscrete
        {
            // Constant options form a fixed list, so they count as discrete.
            get { return true; }
        }

        /// <summary>
        /// Gets the options.
        /// </summary>
        public List<string> Options
        {
            get;
            internal set;
        }

        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            return visitor.OnConstOptionsRangeInfoCase(this);
        }
    }
}
