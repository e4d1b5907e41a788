using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents an Decompose and Recompose  node that is not an interface.
    /// </summary>
    [ClassID(ClassID.DecomposeMatchNode)]
    public class DecomposeMatchNode : Node
    {
        /// <summary>
        /// Gets the poser of the node.
        /// </summary>
        [HeapTagName(HeapTagName.Poser)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject Poser { get; set; }

        /// <summary>
        /// Gets the Controller.
        /// </summary>
        [HeapTagName(HeapTagName.InputDataDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject InputDataDCO { get; set; }

        /// <summary>
        /// Gets ValueDCO of the node.
        /// </summary>
        [HeapTagName(HeapTagName.OutputDataDCO)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject OutputDataDCO { get; set; }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            // Nothing is emitted for this node during post-traversal.
            return Core.AsyncHelpers.CompletedTask;
        }
    }
}
