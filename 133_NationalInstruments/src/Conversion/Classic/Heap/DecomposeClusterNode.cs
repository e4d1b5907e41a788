using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an Decompose and Recompose node that is not an interface.
    /// </summary>
    [ClassID(ClassID.DecomposeClusterNode)]
    public class DecomposeClusterNode : GrowNode
    {
        /// <summary>
        /// Gets the poser of the node.
        /// </summary>
        [HeapTagName(HeapTagName.Poser)]
        [TagDataType(TagDataType.ScopedObject)]
        public PoserInterface Poser { get; set; }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Nothing is emitted here; the enclosing structure reads this node's controllers and
            // chunk count to build the unbundle/bundle pair.
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
