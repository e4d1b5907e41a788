using System;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap.Interfaces;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using IRankAdaptiveNode = NationalInstruments.Conversion.Classic.Heap.Interfaces.IRankAdaptiveNode;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an Decompose and Recompose node that is not an interface.
    /// </summary>
    [ClassID(ClassID.DecomposeArrayNode)]
    public class DecomposeArrayNode : GrowNode, IRankAdaptiveNode
    {
        /// <summary>
        /// Gets the poser of the node.
        /// </summary>
        [HeapTagName(HeapTagName.Poser)]
        [TagDataType(TagDataType.ScopedObject)]
        public PoserInterface Poser { get; set; }

        /// <summary>
        /// Gets ArrayDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.ArrayDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BlockDiagramController ArrayDCO { get; set; }

        /// <summary>
        /// The rank (number of dimensions) of the decomposed array.
        /// </summary>
        public int Rank
        {
            get
            {
                // A missing or void controller type counts as a one-dimensional array, which keeps
                // ChunkCount defined before the type is known.
                if (ArrayDCO == null || ArrayDCO.Type is VoidType) { return 1; }
                // Any other non-array type is rejected here rather than yielding a rank.
                if (!(ArrayDCO.Type is ArrayType)) { throw new NotSupportedException("Expected an array."); }
                return (ArrayDCO.Type as ArrayType).Dimensions.Count;
            }
        }

        /// <inheritdoc />
        public override int ChunkCount { get { return (this.Controllers.Count + 1) / (this.Rank + 1); } }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Nothing is emitted for this node itself; the enclosing structure reads its Rank and
            // ChunkCount while converting the array poser.
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
