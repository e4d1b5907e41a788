using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// External node
    /// </summary>
    [ClassID(ClassID.ExternalNode)]
    public class ExternalNode : Sequence
    {
        /// <summary>
        /// VI path.  Need to use LV path here because we need to find out if the VI path is relative.
        /// </summary>
        [ClassicSource("//labview/branches/2013/dev/source/diagram/externalnode.cpp#6", Symbol = "ExternalNode::LoadObjectData")]
        [HeapTagName(HeapTagName.VIPath)]
        [TagDataType(TagDataType.Path)]
        public LVPath VIPath { get; set; }

        /// <summary>
        /// State.
        /// </summary>
        /// <value>The state.</value>
        [HeapTagName(HeapTagName.State)]
        [TagDataType(TagDataType.String)]
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the image.
        /// </summary>
        /// <value>The image.</value>
        [HeapTagName(HeapTagName.Image)]
        [TagDataType(TagDataType.ScopedObjectNoOwner)]
        [PropertyContextHeapClass(600, typeof(ImageProxy))]
        public ImageProxy Image { get; set; }

        /// <summary>
        /// XFlags.
        /// </summary>
        /// <value>The XFlags.</value>
        [HeapTagName(HeapTagName.XFlags)]
        [TagDataType(TagDataType.Int32)]
        public int Xflags { get; set; }

        /// <summary>
        /// Gets or sets the creator.
        /// </summary>
        /// <value>The creator.</value>
        [HeapTagName(HeapTagName.RevisionInfoCreator)]
        [TagDataType(TagDataType.Int32)]
        public int Creator { get; set; }

        /// <summary>
        /// Gets or sets the ID of the tool kit.
        /// </summary>
        /// <value>The ID of the tool kit.</value>
        [HeapTagName(HeapTagName.RevisionInfoTlkitID)]
        [TagDataType(TagDataType.Int32)]
        public int ToolkitID { get; set; }

        /// <summary>
        /// Gets or sets the toolkit version.
        /// </summary>
        /// <value>The toolkit version.</value>
        [HeapTagName(HeapTagName.RevisionInfoTlkitVersion)]
        [TagDataType(TagDataType.Int32)]
        public int ToolkitVersion { get; set; }

        /// <summary>
        /// Does the PreTraversal.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns></returns>
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            // Conversion of this node is reported as not implemented during pre-traversal; the
            // loaded fields above are read but produce no target node here.
            NotImplemented(context);
            return Task.FromResult<object>(null);
        }
    }
}
