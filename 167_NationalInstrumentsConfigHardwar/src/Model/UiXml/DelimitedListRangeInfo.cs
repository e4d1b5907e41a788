using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A range info subclass for delimited lists.
    /// </summary>
    public class DelimitedListRangeInfo : RangeInfo
    {
        public override bool IsDiscrete
        {
            // A delimited list offers a fixed set of choices, so it counts as discrete.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the tag representing the value of the property if it is no index 0.
        /// </summary>
        public AttributeTag SysAttr
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the index in the case that there are multiple properties with the same tag.
        /// </summary>
        /// <value>Index.</value>
        public int Index
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the separators.
        /// </summary>
        public string Separators
        {
            get;
            set;
        }

        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            // Dispatches to the visitor's delimited-list case, so each range kind is handled
            // without type checks.
            return visitor.OnDelimitedListRangeInfoCase(this);
        }
    }
}
