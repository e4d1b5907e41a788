/*
 * Binds a class ID to a node whose only stored value is its hidden feedback node, read as a scoped
 * object under the HiddenFBNode tag. It also replaces the post-traversal step with one that does
 * nothing.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents Slave Feedback Input Node on While Loop.
    /// </summary>
    [ClassID(ClassID.SlaveFBInputNode)]
    public class SlaveFBInputNode : Node
    {
        #region Properties

        [HeapTagName(HeapTagName.HiddenFBNode)]
        [TagDataType(TagDataType.ScopedObject)]
        public HiddenFBNode HiddenFBNode { get; set; }

        #endregion 

        /// <summary>
        /// Returns an already completed task without calling the base method, so post-traversal
        /// does no work for this node.
        /// </summary>
        internal override Task DoPostTraversalAsync(BasicObjectConversionContext context)
        {
            return Task.CompletedTask;
        }
    }
}
