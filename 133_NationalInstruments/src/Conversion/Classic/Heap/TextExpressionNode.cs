using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Text expression node.
    /// </summary>
    [ClassID(ClassID.ExpressionNode)]
    public class TextExpressionNode : TextNode
    {
        /// <summary>
        /// Gets or sets the error offset.
        /// </summary>
        /// <value>The error offset.</value>
        [HeapTagName(HeapTagName.ErrOfst)]
        [TagDataType(TagDataType.Int16)]
        public short ErrorOffset { get; set; }

        /// <summary>
        /// Gets or sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        [HeapTagName(HeapTagName.ErrCode)]
        [TagDataType(TagDataType.Int16)]
        public short ErrorCode { get; set; }

        /// <summary>
        /// Gets a value indicating whether to use MScript to replace the node.
        /// </summary>
        public bool ConvertToMScriptNode
        {
            get
            {
                // Always false, so callers never take the MScript replacement path for this node.
                return false;
            }
        }
    }
}
