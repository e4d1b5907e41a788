using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// Describes a range where the data source for the range is a delimited string on the 
    /// property itself.
    /// </summary>
    public class DelimitedListRangeInfo : RangeInfo
    {
        /// <summary>
        /// Gets a value indicating whether the range is discrete.
        /// </summary>
        /// <value><c>true</c> if discrete; otherwise, <c>false</c>.</value>
        public override bool IsDiscrete
        {
            // Always discrete, because the values come from a list split by the separators.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the range's source tag.
        /// </summary>
        public AttributeTag SysAttr { get; set; }

        /// <summary>
        /// Gets or sets the index into multi-dimensional properties.  For properties with
        /// only one dimension, this will automatically be set to 0.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Gets or sets the separators for the property.
        /// </summary>
        /// <value>The separators.</value>
        public string Separators { get; set; }

        /// <summary>
        /// Visitor pattern for this no matter how many possible types of range info in the future.
        /// Compilers enforce checking all corner cases for every new type of range info.
        /// </summary>
        /// <typeparam name="RetType">Anything that comes out of visiting.</typeparam>
        /// <param name="visitor">The visitor.</param>
        /// <returns></returns>
        public override RetType Visit<RetType>(RangeInfoVisitor<RetType> visitor)
        {
            // Sends itself to the visitor case for delimited lists.
            return visitor.OnDelimitedListRangeInfoCase(this);
        }
    }
}
