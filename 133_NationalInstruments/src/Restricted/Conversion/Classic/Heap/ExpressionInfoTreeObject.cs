using System;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Represents a node in the tree (from depth first search)
    /// If ParentIndex, LeftChildIndex or RightChildIndex is negative,
    /// then this tree object doesn't have the specified branch.
    /// </summary>
    internal class ExpressionInfoTreeObject
    {
        /// <summary>
        /// Index of the parent node in the array of TreeObjects.
        /// </summary>
        internal int ParentIndex;

        /// <summary>
        /// Index of the left node in the array of TreeObjects.
        /// </summary>
        internal int LeftChildIndex;

        /// <summary>
        /// Index of the right node in the array of TreeObjects.
        /// </summary>
        internal int RightChildIndex;

        /// <summary>
        /// Index of the token expression in the array of TreeTokens.
        /// </summary>
        internal int TokenIndex;
    }
}
