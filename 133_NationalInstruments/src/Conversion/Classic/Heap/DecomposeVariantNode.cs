using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an Variant to Data node that is not an interface.
    /// </summary>
    [ClassID(ClassID.DecomposeVariantNode)]
    public class DecomposeVariantNode : Node
    {
        /// <summary>
        /// Gets the poser of the node.
        /// </summary>
        [HeapTagName(HeapTagName.Poser)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject Poser { get; set; }

        /// <summary>
        /// Gets block diagram controller for the Variant.
        /// </summary>
        [HeapTagName(HeapTagName.VariantDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject VariantDCO { get; set; }

        /// <summary>
        /// Gets ValueDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.ValueDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject ValueDCO { get; set; }

        /// <summary>
        /// Gets TypeDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.TypeDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject TypeDCO { get; set; }

        /// <summary>
        /// Gets ErrorDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.ErrOut)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject ErrorDCO { get; set; }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Nothing is emitted for this node during post-traversal.
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
