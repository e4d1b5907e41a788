using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an Decompose and Recompose node that is not an interface.
    /// </summary>
    [ClassID(ClassID.DecomposeDataValRefNode)]
    public class DecomposeDataValRefNode : Node
    {
        /// <summary>
        /// Gets the poser of the node.
        /// </summary>
        [HeapTagName(HeapTagName.Poser)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject Poser { get; set; }

        /// <summary>
        /// Gets DataValRefDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.DataValRefDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BlockDiagramController DataValRefDCO { get; set; }

        /// <summary>
        /// Gets ValueDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.ValueDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BlockDiagramController ValueDCO { get; set; }

        /// <summary>
        /// Gets ErrorDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.ErrOut)]
        [TagDataType(TagDataType.ScopedObject)]
        public BlockDiagramController ErrorDCO { get; set; }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Nothing is emitted here; the enclosing structure maps this node's terminals onto the
            // data value reference read poser.
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
