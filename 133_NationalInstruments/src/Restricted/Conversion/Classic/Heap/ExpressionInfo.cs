using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// ExpressionInfo class
    /// This is the structure parsed from the custom parser and is the format
    /// used when serializing an expression.
    /// </summary>
    internal class ExpressionInfo
    {
        /// <summary>
        /// List of TreeObjects.
        /// </summary>
        internal ExpressionInfoTreeObject[] TreeObjects { get; set; }

        /// <summary>
        /// List of TreeTokens.
        /// </summary>
        internal string[] TreeTokens { get; set; }

        /// <summary>
        /// Returns the Root node of the Expression tree.
        /// </summary>
        /// <returns>The Root node of the Expression tree.</returns>
        internal ExpressionNode CreateExpressionTree()
        {
            // An empty tree produces a null root instead of an exception, so callers must handle
            // null.
            if (this.TreeObjects.Length != 0)
            {
                // All nodes are created before any links are set, so a parent or child index can
                // point forward or backward in the array.
                ExpressionNode[] expressionNodes = this.TreeObjects.Select(obj => new ExpressionNode()).ToArray();

                // Create a mapping between all TreeObjects and their respective ExpressionNodes.
                foreach (KeyValuePair<ExpressionInfoTreeObject, ExpressionNode> kvp in EnumerableHelper.Zip(this.TreeObjects, expressionNodes))
                {
                    ExpressionInfoTreeObject obj = kvp.Key;
                    ExpressionNode node = kvp.Value;

                    // A negative index means the branch is absent; a non-negative index outside
                    // the array throws IndexOutOfRangeException.
                    node.Parent = obj.ParentIndex < 0 ? null : expressionNodes[obj.ParentIndex];
                    node.LeftChild = obj.LeftChildIndex < 0 ? null : expressionNodes[obj.LeftChildIndex];
                    node.RightChild = obj.RightChildIndex < 0 ? null : expressionNodes[obj.RightChildIndex];
                    // Non-negative token indexes select a literal from TreeTokens, and negative
                    // ones encode an operator, for example -4 gives "&&".
                    node.Token = obj.TokenIndex >= 0 ? this.TreeTokens[obj.TokenIndex] : this.GetExpressionOperator(obj.TokenIndex);
                }

                // The first node without a parent is taken as the root; if several nodes lack a
                // parent, the others are unreachable from the result, and if none do the result is
                // null.
                return expressionNodes.FirstOrDefault(node => node.Parent == null);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Based on the index returned from the parser, the actual
        /// expression token is returned.
        /// </summary>
        /// <param name="index">The index to retrieve the operator from.</param>
        /// <returns>The expression operator.</returns>
        private string GetExpressionOperator(int index)
        {
            // Only -5 through -2 are mapped; -1 and any value below -5 throw.
            switch (index)
            {
                case (-5):
                    return "||";
                case (-4):
                    return "&&";
                case (-3):
                    return "==";
                case (-2):
                    return "!=";
                default:
                    throw new ArgumentException("Unexpected expression operator index; should be between -5 and -2.", nameof(index));
            }
        }
    }
}
