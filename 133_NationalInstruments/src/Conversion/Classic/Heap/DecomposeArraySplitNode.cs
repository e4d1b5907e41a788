/*
 * Adds a split dimension, stored as a 32-bit integer under its own heap tag, to a Decompose Array
 * node. It also replaces the post-traversal step with one that does nothing.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Converters;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents the split node of a Decompose Array structure.
    /// </summary>
    [ClassID(ClassID.DecomposeArraySplitNode)]
    [ClassicSource("//labview/branches/2013/dev/source/heapobjs/DecomposeArraySplitNode.cpp#1", Symbol = "DecomposeArraySplitNode")]
    public class DecomposeArraySplitNode : DecomposeArrayNode
    {
        #region Properties

        [TagDataType(TagDataType.Int32)]
        [HeapTagName(HeapTagName.DecomposeArraySplitNodeSplitDimension)]
        public Int32 SplitDimension { get; set; }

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
