using NationalInstruments;
using NationalInstruments.Linking;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Collection class to hold source model id's along with the internal nuts and bolts
    /// for managing the hierarchy of dfir node names to sub diagrams to get back to
    /// the top level vi containing the node in question.   The first extended id in
    /// the collection is the essentially top most diagram id (in the top level
    /// structure).   Any remaining ids in the ICollection represents the steps required
    /// from there to get back to this node's original diagram.
    /// </summary>
    public struct SourceModelIdStack : IReadOnlyCollection<ExtendedQualifiedName>,
        IEquatable<SourceModelIdStack>
    {
        /// <summary>
        /// The first extended qualified name in the sequence. Only nodes that are originally
        /// at the root of a VI or happen to be relocated there (i.e. a LabView sequence needed to distribute modal inputs)
        /// can have a single element in their stack.
        /// </summary>
        private ExtendedQualifiedName _firstItemValue;

        /// <summary>
        /// The first item; <see cref="ExtendedQualifiedName"/> is a class, so the field of a default stack is null, which
        /// reads as the empty name.
        /// </summary>
        private ExtendedQualifiedName _firstItem
        {
            get => _firstItemValue ?? ExtendedQualifiedName.Empty;
            set => _firstItemValue = value;
        }

        /// <summary>
        /// The list of extended qualified names after the first item, in the order in which
        /// they were added.
        /// </summary>
        private List<ExtendedQualifiedName> _listAfterFirstItem;

        /// <summary>
        /// Initializes a new instance of the SourceModelIdStack class that contains
        /// the specified element.
        /// </summary>
        /// <param name="id">
        /// The QualifiedName to store in this collection.
        /// </param>
        public SourceModelIdStack(ExtendedQualifiedName id)
        {
            _firstItem = ExtendedQualifiedName.Empty;
            _listAfterFirstItem = null;
            // With an empty first item this becomes the first item; an empty id passed in leaves
            // the stack empty.
            ReplaceWithInlinedNode(id);
        }

        /// <summary>
        /// Initializes a new instance of the SourceModelIdStack class that contains
        /// IDs from the specified collection.
        /// </summary>
        /// <param name="copyFrom">
        /// The ExtendedQualifiedName to store in this collection.
        /// </param>
        public SourceModelIdStack(IEnumerable<ExtendedQualifiedName> copyFrom)
        {
            _firstItem = ExtendedQualifiedName.Empty;
            _listAfterFirstItem = null;
            ReplaceWithInlinedNodes(copyFrom);
        }

        /// <summary>
        /// Is used to display this object's data as a string.  Will loop through the
        /// internal structures of the node ID stack and output the class name property of each
        /// node ID found.
        /// </summary>
        /// <returns>Returns the class name of the id's held by the stack instance.</returns>
        public override string ToString()
        {
            if (_firstItem.IsEmpty)
            {
                return "[No ID Assigned]";
            }

            string nodeStackValue = @"[" + _firstItem + @"]";

            if (_listAfterFirstItem != null)
            {
                foreach (var id in _listAfterFirstItem)
                {
                    nodeStackValue += @" [" + id + @"]";
                }
            }

            return nodeStackValue;
        }

        /// <summary>
        /// Indicates if this instance of SourceModelIdStack contains any ids.
        /// </summary>
        /// <returns>true if there are no ids being held, false if there are.</returns>
        public bool IsEmpty => _firstItem.IsEmpty && _listAfterFirstItem == null;

        internal void ChangeSourceId(ContentId oldSourceId, ContentId newSourceId)
        {
            if (_firstItem.SourceModelId == oldSourceId)
            {
                // Keeps the subpart id, so inlining instances keep their identity when the source
                // id changes.
                var updatedFirstItem = _firstItem.CreateContentName(newSourceId).CreateSubContentName(_firstItem.SubpartId);
                _firstItem = updatedFirstItem;
            }

            if (_listAfterFirstItem != null)
            {
                for (int x = 0; x < _listAfterFirstItem.Count; x++)
                {
                    var nextItem = _listAfterFirstItem[x];
                    if (nextItem.SourceModelId == oldSourceId)
                    {
                        var updatedItem = nextItem.CreateContentName(newSourceId).CreateSubContentName(nextItem.SubpartId);
                        _listAfterFirstItem[x] = updatedItem;
                    }
                }
            }
        }

        internal void ReplaceWithInlinedNode(ExtendedQualifiedName inlinedNode)
        {
            if (_firstItem.IsEmpty)
            {
                // The first id that is not empty becomes the topmost entry; every later one goes
                // to the list in order.
                _firstItem = inlinedNode;
            }
            else
            {
                if (_listAfterFirstItem == null)
                {
                    // The list is allocated only for a second id, so one-id stacks need no list.
                    _listAfterFirstItem = new List<ExtendedQualifiedName>();
                }

                _listAfterFirstItem.Add(inlinedNode);
            }
        }

        internal void ReplaceWithInlinedNodes(IEnumerable<ExtendedQualifiedName> inlinedNodes)
        {
            foreach (var inlinedNode in inlinedNodes)
            {
                ReplaceWithInlinedNode(inlinedNode);
            }
        }

        internal void ReplaceWithInlinedNodes(SourceModelIdStack inlinedNodes)
        {
            // Goes through the enumerator, so an empty first item in inlinedNodes is skipped.
            ReplaceWithInlinedNodes(inlinedNodes.AsEnumerable<ExtendedQualifiedName>());
        }

        #region IEnumerable<ExtendedQualifiedName> Interface Implementation:

        /// <summary>
        /// Method for external assemblies to get the number of SourceModelIdStack contained within this object.
        /// </summary>
        /// <value>The number of SourceModelIdStack contained within this object.</value>
        public int Count
        {
            get
            {
                int count = 0;
                if (!_firstItem.IsEmpty)
                {
                    ++count;
                }

                if (_listAfterFirstItem != null)
                {
                    count += _listAfterFirstItem.Count;
                }

                return count;
            }
        }

        public ExtendedQualifiedName LastName
        {
            get
            {
                if (_listAfterFirstItem != null)
                {
                    // The list, when present, is never empty, because it is allocated only for an
                    // Add.
                    return _listAfterFirstItem[_listAfterFirstItem.Count - 1];
                }
                else
                {
                    return _firstItem;
                }
            }
        }

        /// <summary>
        /// Gets the enumerator for the ids that are held by this collection.
        /// </summary>
        /// <returns>SourceModelIdEnumerator</returns>
        public SourceModelIdEnumerator<ExtendedQualifiedName> GetEnumerator()
        {
            return new SourceModelIdEnumerator<ExtendedQualifiedName>(_firstItem, _listAfterFirstItem);
        }

        IEnumerator<ExtendedQualifiedName> IEnumerable<ExtendedQualifiedName>.GetEnumerator()
        {
            return GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion IEnumerable<ExtendedQualifiedName> Interface Implementation:

        #region IEquatable Interface Implementation:

        /// <summary>
        /// Implements IEquatable.Equals
        /// </summary>
        /// <returns>True if the objects are equal, false if the objects are not equal.</returns>
        public bool Equals(SourceModelIdStack other)
        {
            if (!_firstItem.Equals(other._firstItem))
            {
                return false;
            }

            // A null list and an empty list count as different, since only SequenceEqual is used
            // when both are present.
            if ((_listAfterFirstItem == null)
                && (other._listAfterFirstItem == null))
            {
                return true;
            }

            if ((_listAfterFirstItem != null)
                && (other._listAfterFirstItem != null))
            {
                return _listAfterFirstItem.SequenceEqual(other._listAfterFirstItem);
            }

            return false;
        }

        /// <summary>
        /// Overrides the Object Equals method.
        /// </summary>
        /// <returns>True if the objects are equal, false if the objects are not equal.</returns>
        public override bool Equals(object obj)
        {
            return (obj is SourceModelIdStack) && Equals((SourceModelIdStack)obj);
        }

        /// <summary>
        /// Overrides the Object GetHashCode method.
        /// </summary>
        /// <returns>Hash code for the object.</returns>
        public override int GetHashCode()
        {
            int value = (_firstItem.IsEmpty) ? 0 : _firstItem.GetHashCode();
            value *= 397;
            if (_listAfterFirstItem != null)
            {
                foreach (var id in _listAfterFirstItem)
                {
                    // Multiplying by 397 at each step makes the hash depend on the order of the
                    // ids, which matches SequenceEqual.
                    value = (value * 397) ^ id.GetHashCode();
                }
            }

            return value;
        }

        /// <summary>
        /// Overrides the Object == operator method.
        /// </summary>
        /// <returns>True if the objects are equal, false if the objects are not equal.</returns>
        public static bool operator ==(SourceModelIdStack left, SourceModelIdStack right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Overrides the Object != operator method.
        /// </summary>
        /// <returns>True if the objects are not equal, false if the objects are equal.</returns>
        public static bool operator !=(SourceModelIdStack left, SourceModelIdStack right)
        {
            return !left.Equals(right);
        }

        #endregion IEquatable Interface Implementation:
    } // class SourceModelIdStack
} // namespace NationalInstruments.Dfir
