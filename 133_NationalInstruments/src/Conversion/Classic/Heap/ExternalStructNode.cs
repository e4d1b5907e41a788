/*
 * Extends ExternalNode with an inner sequence object read from the InnerSeq heap tag; its
 * pre-traversal step passes the conversion context to NotImplemented and finishes synchronously.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// External Struct node
    /// </summary>
    [ClassID(ClassID.ExternalStructNode)]
    public class ExternalStructNode : ExternalNode
    {
        /// <summary>
        /// Diagram node
        /// </summary>
        [HeapTagName(HeapTagName.InnerSeq)]
        [TagDataType(TagDataType.ScopedObject)]
        public BasicObject InnerSeq { get; set; }

        /// <summary>
        /// Does the PreTraversal.
        /// </summary>
        /// <param name="context">Context.</param>
        /// <returns></returns>
        internal override Task DoPreTraversalAsync(BasicObjectConversionContext context)
        {
            NotImplemented(context);
            // An already completed task is returned because this override does no asynchronous
            // work, so callers awaiting pre-traversal continue at once.
            return Task.FromResult<object>(null);
        }
    }
}
