using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// XNode implemented as a DataNode.
    /// (Convert only when compiling)
    /// </summary>
    [ClassID(ClassID.XNodeDataNode)]
    public class XDataNode : XNode
    {
        /// <summary>
        /// Gets or sets the number of diagram-level datanodes that reference this datanode.
        /// </summary>
        [HeapTagName(HeapTagName.SlaveMods)]
        [TagDataType(TagDataType.Int32)]
        public int Slavemods { get; set; }

        /// <summary>
        /// Gets or sets the container for this data accessor.  This should be the diagram.
        /// </summary>
        [HeapTagName(HeapTagName.SlaveOwner)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject SlaveOwner { get; set; }

        /// <inheritdoc />
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            //// (CR 401247) We support the xnode only when it is used as a data accessor.
            //// The LabVIEW adapter now doesn't pass through this function for data node.
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            //// There's special handling for ConversionPass_Compile for XDataNodes in ClassicLabViewTreeAdapter.
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns a collection of all children in the converted tree.
        /// </summary>
        /// <remarks>The parent is not included in the enumeration of children.</remarks>
        internal override IEnumerable<BasicObject> Children
        {
            // Returns no children, so traversal never descends into anything this node contains.
            get { return System.Linq.Enumerable.Empty<BasicObject>(); }
        }
    }
}
