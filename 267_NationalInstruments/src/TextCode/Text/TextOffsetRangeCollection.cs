/*
 * Keeps ranges in a red-black tree ordered by StartOffset, where each node also records the
 * largest EndOffset found in its subtree so interval queries can skip whole subtrees. Add walks
 * down from the root, attaches a red leaf, then recolors and rotates through FixupColors, passing
 * the collection's root field by reference so a rotation at the top can replace it. Enumeration
 * walks the tree in order, so items come out sorted by start offset. IntersectingRanges and
 * ContainedRanges share one pruned walk and collect matches into a fresh list in that same order.
 */
using NationalInstruments.Core;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// Maintains a sorted collection of zero or more text offset ranges that can be enumerated in an efficient manner.
    /// </summary>
    /// <typeparam name="T">Range type that supports <see cref="ITextOffsetRange"/> interface.</typeparam>
    [DebuggerDisplay("Root = {_tree}")]
    public class TextOffsetRangeCollection<T> : IEnumerable<T> where T : ITextOffsetRange
    {
        /// <summary>
        /// Root of the tree, or null while the collection is empty; rotations during Add can
        /// replace it with another node.
        /// </summary>
        private TreeNode _tree;

        #region Helper classes and code

        [DebuggerDisplay("[{_range.StartOffset},{_range.EndOffset}] L:{_left==null?\"0\":\"+\"} R:{_right==null?\"0\":\"+\"}")]
        internal class TreeNode : IEnumerable<T>
        {
            /// <summary>
            /// The stored item; its StartOffset is the key that orders the tree.
            /// </summary>
            private readonly T _range;

            /// <summary>
            /// Red-black color; the constructor makes nodes black, which suits a new root, while
            /// Insert marks new child nodes red before repairing.
            /// </summary>
            private bool _black;
            /// <summary>
            /// Largest EndOffset among this node and all its descendants; queries compare it with
            /// the query start to skip subtrees, and Insert and both rotations keep it current.
            /// </summary>
            private int _maxEndOffset;
            private TreeNode _left;
            private TreeNode _right;
            /// <summary>
            /// Lets FixupColors climb toward the root and lets rotations rewire the parent's child
            /// pointer; null only at the root.
            /// </summary>
            private TreeNode _parent;

            public TreeNode(T data)
            {
                _range = data;
                _black = true;
                _maxEndOffset = data.EndOffset;
            }

            #region IEnumerable Members

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            /// <summary>
            /// In-order traversal with nested iterators: left subtree, this node, then right
            /// subtree, so items come out by ascending StartOffset. Each level of nesting adds an
            /// iterator, so cost per item grows with tree depth, which balancing keeps logarithmic.
            /// </summary>
            public IEnumerator<T> GetEnumerator()
            {
                if (_left != null)
                {
                    foreach (var item in _left)
                    {
                        yield return item;
                    }
                }

                yield return _range;

                if (_right != null)
                {
                    foreach (var item in _right)
                    {
                        yield return item;
                    }
                }
            }
            #endregion

            public void GetIntersectingRanges(int start, int end, List<T> ranges)
            {
                GetIntersectingRanges(start, end, ranges, false);
            }

            public void GetContainedRanges(int start, int end, List<T> ranges)
            {
                GetIntersectingRanges(start, end, ranges, true);
            }

            /// <summary>
            /// Shared walk for both queries, with containedOnly selecting the match test; matches
            /// are appended left subtree first, then this node, then the right subtree.
            /// </summary>
            private void GetIntersectingRanges(int start, int end, List<T> ranges, bool containedOnly)
            {
                // No range in this subtree ends at or after start, so none can match. The test is
                // strict so that a zero-width range ending exactly at start, such as [5,5) with
                // start 5, is still reached.
                if (start > _maxEndOffset)
                    return;

                // In contained mode a node starting before start fails, and so does its left
                // subtree, whose starts are no larger; in intersect mode both are always examined.
                if (!containedOnly || (start <= _range.StartOffset))
                {
                    if (_left != null)
                        _left.GetIntersectingRanges(start, end, ranges, containedOnly);

                    // Example with ranges [2,5), [4,4) and [7,9), start 4, end 6: [2,5) matches
                    // because 4 < 5 and 6 > 2, [4,4) matches only through its equal start, and
                    // [7,9) fails because 6 is not greater than 7.
                    if ((containedOnly && (end >= _range.EndOffset)) ||
                        (!containedOnly && (((start < _range.EndOffset) && end > _range.StartOffset)
                        || (start == _range.StartOffset)))) // handle nuances for zero width ranges
                        ranges.Add(_range);
                }

                // Right-subtree ranges start at or after this node, since rotations can move an
                // equal start there. When end is before this node's start, they can neither
                // intersect nor be contained.
                if ((end >= _range.StartOffset) && _right != null)
                    _right.GetIntersectingRanges(start, end, ranges, containedOnly);
            }

            /// <summary>
            /// Recursive descent where a start equal to this node's goes left and a larger one goes
            /// right. The new node is attached red, and FixupColors restores the red-black rules,
            /// possibly rotating and reassigning root. On the way back up, each visited node raises
            /// _maxEndOffset if the new range ends later. Returns the newly created node.
            /// </summary>
            public TreeNode Insert(T range, ref TreeNode root)
            {
                TreeNode node;
                if (range.StartOffset <= _range.StartOffset)
                {
                    if (_left != null)
                    {
                        node = _left.Insert(range, ref root);
                    }
                    else
                    {
                        // The parent link must be set before FixupColors, which reads it to find
                        // the parent and grandparent.
                        node = _left = new TreeNode(range) { _black = false, _parent = this };
                        _left.FixupColors(ref root);
                    }
                }
                else
                {
                    if (_right != null)
                    {
                        node = _right.Insert(range, ref root);
                    }
                    else
                    {
                        node = _right = new TreeNode(range) { _black = false, _parent = this };
                        _right.FixupColors(ref root);
                    }
                }

                if (range.EndOffset > _maxEndOffset)
                {
                    _maxEndOffset = range.EndOffset;
                }

                return node;
            }

            /// <summary>
            /// Red-black insertion repair starting at a red node. While the parent is red, a red
            /// uncle means parent and uncle turn black and the grandparent red, and the check
            /// repeats from the grandparent. Otherwise the node is first rotated to the outer side
            /// if needed, and one rotation at the grandparent with a recolor leaves a black parent,
            /// ending the loop.
            /// </summary>
            private void FixupColors(ref TreeNode root)
            {
                TreeNode node = this;
                while (node._parent != null && !node._parent._black)
                {
                    TreeNode grandParent = node._parent._parent;
                    if (node._parent == grandParent._left)
                    {
                        TreeNode uncle = grandParent._right;
                        if (uncle != null && !uncle._black)
                        {
                            node._parent._black = true;
                            uncle._black = true;
                            grandParent._black = false;
                            node = grandParent;
                        }
                        else
                        {
                            // Inner child: rotate it to the outer side first so the single
                            // rotation at the grandparent below restores order.
                            if (node == node._parent._right)
                            {
                                node = node._parent;
                                node.RotateLeft(ref root);
                            }
                            node._parent._black = true;
                            grandParent._black = false;
                            grandParent.RotateRight(ref root);
                        }
                    }
                    else
                    {
                        TreeNode uncle = grandParent._left;
                        if (uncle != null && !uncle._black)
                        {
                            node._parent._black = true;
                            uncle._black = true;
                            grandParent._black = false;
                            node = grandParent;
                        }
                        else
                        {
                            if (node == node._parent._left)
                            {
                                node = node._parent;
                                node.RotateRight(ref root);
                            }
                            node._parent._black = true;
                            grandParent = node._parent._parent;
                            grandParent._black = false;
                            grandParent.RotateLeft(ref root);
                        }
                    }
                }
                // Walk to the top and blacken the root, since recoloring in the loop may have
                // turned it red.
                while (node._parent != null)
                {
                    node = node._parent;
                }
                node._black = true;
            }

            /// <summary>
            /// Lifts the right child into this node's place. The child takes over this node's old
            /// _maxEndOffset because it now heads the same set of ranges. This node then recomputes
            /// its own value from its range and its new children. Example: node [0,3) with max 9
            /// and right child [5,6) whose left child is [4,9); afterwards [5,6) holds 9, and [0,3)
            /// recomputes 9 from its new right child [4,9).
            /// </summary>
            private void RotateLeft(ref TreeNode root)
            {
                Log.Assert(1520301712, _right != null, "TextCodeSemanticRangeCollection assertion failed");

                TreeNode newParent = _right;
                if (newParent._maxEndOffset < _maxEndOffset)
                    newParent._maxEndOffset = _maxEndOffset;

                _right = newParent._left;
                if (newParent._left != null)
                    newParent._left._parent = this;

                newParent._left = this;
                newParent._parent = _parent;
                if (_parent != null)
                {
                    if (_parent._left == this)
                        _parent._left = newParent;
                    else
                        _parent._right = newParent;
                }
                else
                {
                    // With no parent this node must be the root, so the caller's root reference
                    // moves to the new parent.
                    Log.Assert(3510683108, this == root, "TextCodeSemanticRangeCollection assertion failed");

                    root = newParent;
                }
                _parent = newParent;
                _maxEndOffset = _range.EndOffset;
                if (_left != null && _left._maxEndOffset > _maxEndOffset)
                    _maxEndOffset = _left._maxEndOffset;
                if (_right != null && _right._maxEndOffset > _maxEndOffset)
                    _maxEndOffset = _right._maxEndOffset;
            }

            /// <summary>
            /// Mirror of RotateLeft: lifts the left child and repairs _maxEndOffset the same way.
            /// </summary>
            private void RotateRight(ref TreeNode root)
            {
                Log.Assert(583674041, _left != null, "TextCodeSemanticRangeCollection assertion failed");

                TreeNode newParent = _left;
                if (newParent._maxEndOffset < _maxEndOffset)
                    newParent._maxEndOffset = _maxEndOffset;

                _left = newParent._right;
                if (newParent._right != null)
                    newParent._right._parent = this;

                newParent._right = this;
                newParent._parent = _parent;

                if (_parent != null)
                {
                    if (_parent._left == this)
                        _parent._left = newParent;
                    else
                        _parent._right = newParent;
                }
                else
                {
                    Log.Assert(394167928, this == root, "TextCodeSemanticRangeCollection assertion failed");

                    root = newParent;
                }
                _parent = newParent;
                _maxEndOffset = _range.EndOffset;
                if (_left != null && _left._maxEndOffset > _maxEndOffset)
                    _maxEndOffset = _left._maxEndOffset;
                if (_right != null && _right._maxEndOffset > _maxEndOffset)
                    _maxEndOffset = _right._maxEndOffset;
            }
        }
        #endregion Helper classes and code

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>Enumerator that iterates through the collection.</returns>
        public IEnumerator<T> GetEnumerator()
        {
            if (_tree != null)
            {
                foreach (var item in _tree)
                {
                    yield return item;
                }
            }
        }
        #endregion

        /// <summary>
        /// Adds a range to the collection.
        /// </summary>
        /// <param name="range">The range defined in <see cref="ITextOffsetRange"/>.</param>
        public void Add(T range)
        {
            // Ranges with a negative StartOffset are dropped without notice and never appear in
            // enumeration or queries.
            if (range.StartOffset >= 0)
            {
                // The first range becomes a black root directly; later ones go through Insert,
                // which may rotate and replace _tree through the ref argument.
                if (_tree == null)
                    _tree = new TreeNode(range);
                else
                    _tree.Insert(range, ref _tree);
            }
        }

        /// <summary>
        /// Returns sequence of all offset ranges in the specified offset range.
        /// </summary>
        /// <param name="startOffset">Zero based start offset.</param>
        /// <param name="endOffset">Zero based end offset.</param>
        public IEnumerable<T> IntersectingRanges(int startOffset, int endOffset)
        {
            // Matches are copied into a new list, so later Adds do not change a returned sequence,
            // and an empty collection yields an empty list.
            List<T> result = new List<T>();

            if (_tree != null)
                _tree.GetIntersectingRanges(startOffset, endOffset, result);

            return result;
        }

        /// <summary>
        /// Returns sequence of all of the fully contained offset ranges in the specified offset range.
        /// </summary>
        /// <param name="startOffset">Start offset, zero based.</param>
        /// <param name="endOffset">End offset, zero based.</param>
        public IEnumerable<T> ContainedRanges(int startOffset, int endOffset)
        {
            // A range matches only if start <= its StartOffset and its EndOffset <= end, so a
            // query from 3 to 8 keeps [4,4) and [5,8) but not [2,5) or [7,9).
            List<T> result = new List<T>();

            if (_tree != null)
                _tree.GetContainedRanges(startOffset, endOffset, result);

            return result;
        }
    }
}
