/*
 * Holds a classic expression tree stored flat, as a token string array and an array of tree
 * objects whose parent, child and token fields are array indexes. CreateExpressionTree builds one
 * ExpressionNode per tree object, links the nodes through those indexes, and returns the node
 * without a parent as the root.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Conversion.Classic.Heap;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Conversion.Classic.Heap
{
    public class ExpressionInfo : BasicObject
    {
        private const int ExpressionInfoTreeObjectHeapClass = 913;

        [HeapTagName(HeapTagName.Zero)]
        [TagDataType(TagDataType.U16Str | TagDataType.Array)]
        public string[] TreeTokens { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.Object | TagDataType.Array)]
        [PropertyContextHeapClass(ExpressionInfoTreeObjectHeapClass, typeof(ExpressionInfoTreeObject))]
        public ExpressionInfoTreeObject[] TreeObjects { get; set; }

        /// <returns>The root ExpressionNode</returns>
        internal ExpressionNode CreateExpressionTree()
        {
            // An empty tree yields null rather than a root.
            if (TreeObjects.Length == 0)
            {
                return null;
            }

            // Every node is created first so the links below can point forward or backward in the
            // array.
            var nodes = TreeObjects.Select(obj => new ExpressionNode()).ToArray();

            foreach(var pair in TreeObjects.Zip(nodes))
            {
                var treeObject = pair.Key;
                var node = pair.Value;

                // A negative index means no link; a non-negative one must lie inside the nodes
                // array.
                node.Parent = treeObject.ParentIndex >= 0
                                  ? nodes[treeObject.ParentIndex]
                                  : null;

                node.LeftChild = treeObject.LeftChildIndex >= 0
                                  ? nodes[treeObject.LeftChildIndex]
                                  : null;

                node.RightChild = treeObject.RightChildIndex >= 0
                                  ? nodes[treeObject.RightChildIndex]
                                  : null;

                // A non-negative token index selects a text token, while -2 to -5 encode
                // operators, e.g. a root with token index -3 over children with tokens a and b
                // forms a == b.
                node.Token = treeObject.TokenIndex >= 0
                                  ? TreeTokens[treeObject.TokenIndex]
                                  : GetExpressionOperator(treeObject.TokenIndex);
            }

            // The first node with no parent is the root; any later parentless nodes are not
            // returned.
            return nodes.FirstOrDefault(node => node.Parent == null);
        }

        /// <summary>
        /// Any index outside -5 to -2, including -1, throws ArgumentException.
        /// </summary>
        private string GetExpressionOperator(int index)
        {
            switch(index)
            {
                case -5: return "||";
                case -4: return "&&";
                case -3: return "==";
                case -2: return "!=";
                default: throw new ArgumentException("Unexpected expression operator index; should be between -5 and -2.", "index");
            }
        }
    }

    /// <summary>
    /// One flattened tree entry read from four Int32 heap tags; the three links and the token are
    /// positions in the owning ExpressionInfo arrays.
    /// </summary>
    public class ExpressionInfoTreeObject
    {
        [HeapTagName(HeapTagName.Zero)]
        [TagDataType(TagDataType.Int32)]
        public int ParentIndex { get; set; }

        [HeapTagName(HeapTagName.ActiveDiagram)]
        [TagDataType(TagDataType.Int32)]
        public int LeftChildIndex { get; set; }

        [HeapTagName(HeapTagName.ActiveMarker)]
        [TagDataType(TagDataType.Int32)]
        public int RightChildIndex { get; set; }

        [HeapTagName(HeapTagName.ActivePlot)]
        [TagDataType(TagDataType.Int32)]
        public int TokenIndex { get; set; }
    }
}
