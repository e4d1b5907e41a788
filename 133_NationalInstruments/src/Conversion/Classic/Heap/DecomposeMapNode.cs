using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Node used to decompose maps.
    /// </summary>
    /// <remarks>
    /// [ClassicSource("//labview/branches/2013/dev/source/heaputil/decomposemap.cpp", Symbol = "DecomposeMapNode")]
    /// </remarks>
    [ClassID(ClassID.DecomposeMapNode)]
    public class DecomposeMapNode : GrowNode
    {
        /// <summary>
        /// Gets or sets the poser interface for this node.
        /// </summary>
        [HeapTagName(HeapTagName.Poser)]
        [TagDataType(TagDataType.ScopedObject)]
        public PoserInterface Poser
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Map Value diagram controller of this node.
        /// </summary>
        [HeapTagName(HeapTagName.DecomposeMapValueMapDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BlockDiagramController MapValueDCO
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the number of available chunks to which additional nodes can attach.
        /// </summary>
        public override int ChunkCount
        {
            get
            {
                int count = this.Terminals.Count();
                // One terminal is outside the chunks, and each chunk has four. For example, 9
                // terminals give 2 chunks, and 0 terminals give 0.
                return (count - 1) / 4;
            }
        }

        /// <summary>
        /// Performs no post-traversal work for this node.
        /// </summary>
        /// <param name="context">The context of the conversion operation.</param>
        internal override Task DoPostTraversalAsync(NationalInstruments.Conversion.Classic.Converters.BasicObjectConversionContext context)
        {
            // No post-traversal work is done. Returning a completed task keeps the async pipeline
            // moving.
            return AsyncHelpers.CompletedTask;
        }
    }
}
