#region Using directives

using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

#endregion Using directives

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Collection class to hold DFIR Nodes source model ID's along with internal
    /// information about the node's paths through composite (e.g. Vis) to get
    /// back to the topmost source VI containing structure and finally to the nodes
    /// diagram.   This source model ID is what is used with the ACG's 'implementation
    /// objects' to record from where in the user's source they originated.
    /// </summary>
    /// <remarks>
    /// For the purposes of a source model ID (or 'SMID' for short) a Vi, SubVi, VIM, or other
    /// composite is not a node, it is a stack of a diagram source (which toplevel
    /// diagram in that composite), then a structure in that diagram containing that node,
    /// then finally the node itself.
    ///
    /// The vast majority of nodes that are _not_ inlined will have only a single item
    /// in their SMID's collection given that they only originated from a single replacement
    /// site (diagram in their caller).    Single item SMID collections are also possible
    /// for inlined SubVis (the implementation of which being all assigned their caller's SMID or IDs).
    /// </remarks>
    public struct SourceModelIdCollection : IReadOnlyCollection<SourceModelIdStack>,
        IEquatable<SourceModelIdCollection>
    {
        // Note: the container is a list of lists.
        // This is done for avoid multiple allocation for the usual case where an object has only one source ID.
        private ExtendedQualifiedName _singleElementValue;

        /// <summary>
        /// The single element; <see cref="ExtendedQualifiedName"/> is a class, so the field of a default collection is
        /// null, which reads as the empty name.
        /// </summary>
        private ExtendedQualifiedName _singleElement
        {
            get => _singleElementValue ?? ExtendedQualifiedName.Empty;
            set => _singleElementValue = value;
        }
        /// <summary>
        /// Null together with an empty _singleElement means the collection is empty; a non-empty
        /// _singleElement means exactly one stack holding one id, and then _elements is null.
        /// </summary>
        private List<SourceModelIdStack> _elements;

        // We use a non null default constructed structure to represent empty collections in order to
        // eliminate the potential ambiguity between a value type an reference to null.
        // This also allow for safe further preallocation that keeps lazy evaluation at the first append operation.
        public static readonly SourceModelIdCollection Empty = new SourceModelIdCollection();

        /// <summary>
        /// Initializes a new instance of the SourceModelIdCollection class that contains elements copied from the specified collection.
        /// </summary>
        /// <param name="copyFrom">  Collection to copy from when constructing this new collection instance.</param>
        public SourceModelIdCollection(IEnumerable<SourceModelIdStack> copyFrom) : this()
        {
            // Falls back to the single-field form when the source holds exactly one stack of
            // length one; otherwise it allocates a list.
            Set(copyFrom);
        }

        /// <summary>
        /// Initializes a new instance of the SourceModelIdCollection class that contains elements copied from
        /// the specified collection and with each element having the specified new subpart identifier.  This
        /// constructor should only be used when inlining a SubVI so that unique inlining-generation-specific
        /// subpart identifiers can be created and associated with this inline instance.
        /// </summary>
        /// <param name="copyFrom">  Collection to copy from when constructing this new collection instance.</param>
        /// <param name="newSubpartId"> The unique subpart identifier that should be set on all copies of the
        /// IDs from the input collection.</param>
        public SourceModelIdCollection(IEnumerable<SourceModelIdStack> copyFrom, string newSubpartId) : this()
        {
            Set(copyFrom, newSubpartId);
        }

        /// <summary>
        /// Initializes a new instance of the SourceModelIdCollection class that contains the specified element.
        /// </summary>
        /// <param name="id">  The node ID for the only element in this new collection instance.</param>
        public SourceModelIdCollection(ExtendedQualifiedName id) : this()
        {
            Set(id);
        }

        /// <summary>
        /// Gets a collection of ids, one for each source terminal that began this graph wiring chain.
        /// The id will ascend up the struct stack to the top-most structure.
        /// </summary>
        /// <remarks>
        /// The only time there will only be 1 struct on the stack is for
        /// top-level nodes.</remarks>
        /// <returns>List of ids that ascend up to top-most structure for each stack
        /// that the collection holds.</returns>
        public IEnumerable<ExtendedQualifiedName> IdsForTopmostSourceFile
        {
            get
            {
                // The single-element form holds a stack of length one, so its first id is the
                // element itself.
                if (!_singleElement.IsEmpty)
                {
                    return new[] { _singleElement };
                }

                if (_elements == null)
                {
                    return new ExtendedQualifiedName[0];
                }

                // Each stack's first id is its topmost diagram id; this throws if a stored stack
                // is empty.
                return _elements.Select(stack => stack.First());
            }
        }

        /// <summary>
        /// Is used to display this object's data as a string.  Will loop through the
        /// internal structures of the stacks and output the class name property of each
        /// node ID found.
        /// </summary>
        public override string ToString()
        {
            if (Count == 0)
            {
                return "Zero IDs";
            }

            if (Count == 1)
            {
                return "1 ID: " + ElementsOrEmpty.First();
            }

            // Count is 2 or more here, so the list form is the only one possible and _elements is
            // not null.
            string containerValue = string.Empty +
                                    _elements.Count +
                                    " IDs:";

            foreach (var element in _elements)
            {
                containerValue += "\n   " + element;
            }

            return containerValue;
        }

        internal void Set(IEnumerable<SourceModelIdStack> copyFrom)
        {
            CopyFrom(copyFrom);
        }

        /// <summary>
        /// Sets the collection to be a copy of another collection while updating the subpart identifier
        /// in each copied element.  This is done when inlining, so that each inlined copy of each DFIR
        /// node within the inlined subVI is associated with the proper inlining instance.
        /// </summary>
        internal void Set(IEnumerable<SourceModelIdStack> copyFrom, string newSubpartId)
        {
            // An empty source leaves this collection unchanged instead of clearing it.
            if (copyFrom.Any())
            {
                // Unlike the other overload, an existing list is appended to rather than replaced,
                // so existing stacks are kept ahead of the copies.
                if (_singleElement.IsEmpty)
                {
                    _elements = _elements ?? AllocateForCopy(copyFrom);
                }
                else
                {
                    TransferSingleToElements(copyFrom);
                }

                foreach (var innerStack in copyFrom)
                {
                    // Only the root id is rebuilt with the new subpart id; the ids after it are
                    // copied unchanged. Throws if a source stack is empty.
                    var rootId = innerStack.First();
                    var updatedRootIdForCurrentInliningInstance = ExtendedQualifiedName.CreateName(
                        rootId.Name,
                        rootId.OwningComponentRuntimeName,
                        rootId.ExtraInfo,
                        rootId.SourceModelId,
                        newSubpartId);
                    var newStack = new SourceModelIdStack(updatedRootIdForCurrentInliningInstance);
                    newStack.ReplaceWithInlinedNodes(innerStack.Skip(1));
                    _elements.Add(newStack);
                }
            }
        }

        internal void Set(ExtendedQualifiedName id)
        {
            _singleElement = id;
            _elements = null;
        }

        internal int MergeWithInsertingAfter(SourceModelIdCollection other)
        {
            int changeCount = 0;
            // Either form is moved to the list form first, so _elements is not null in the loop
            // below.
            if (_elements == null)
            {
                if (_singleElement.IsEmpty)
                {
                    return CopyFrom(other);
                }

                TransferSingleToElements(other);
            }

            using (var enumerator = other.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var otherStack = enumerator.Current;
                    // Only the stacks that were present before this call are checked, so
                    // duplicates within other are all added. Example: 3 existing and 1 added gives
                    // Take(3).
                    bool alreadyContainsStackFromOther = _elements
                        .Take(_elements.Count - changeCount)
                        .Any(x => otherStack.SequenceEqual(x));

                    if (!alreadyContainsStackFromOther)
                    {
                        _elements.Add(new SourceModelIdStack(otherStack)); // Allocating just elements, not stack lists
                        changeCount++;
                    }
                }
            }

            return changeCount;
        }

        internal int MergeWithInsertingBefore(SourceModelIdCollection other)
        {
            int changeCount = 0;
            if (_elements == null)
            {
                if (_singleElement.IsEmpty)
                {
                    return CopyFrom(other);
                }

                TransferSingleToElements(other);
            }

            using (var enumerator = other.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    var otherStack = enumerator.Current;
                    // New stacks go in at the front, so the existing ones start at index
                    // changeCount and are the only ones checked.
                    bool alreadyContainsStackFromOther = _elements.Skip(changeCount).Any(x => otherStack.SequenceEqual(x));

                    if (!alreadyContainsStackFromOther)
                    {
                        // Stacks from other end up in reverse order at the front: A then B gives
                        // B, A, existing...
                        _elements.Insert(0, new SourceModelIdStack(otherStack)); // Allocating just elements, not stack lists
                        changeCount++;
                    }
                }
            }

            return changeCount;
        }

        internal void Append(SourceModelIdCollection other)
        {
            if (_elements == null)
            {
                if (_singleElement.IsEmpty)
                {
                    CopyFrom(other);
                    return;
                }

                TransferSingleToElements(other);
            }

            // Unlike the merge methods, duplicates are kept.
            _elements.AddRange(other.Select(e => new SourceModelIdStack(e)));
        }

        internal void UpdateForInlineIntoCaller(SourceModelIdCollection nodeBeingReplaced)
        {
            if (!_singleElement.IsEmpty)
            {
                // A null template gives a starting capacity of 1, just enough for the moved single
                // element.
                TransferSingleToElements(null);
            }

            if (_elements != null)
            {
                var nodes = _elements.ToArray();
                _elements.Clear();
                // Every existing stack is crossed with every caller stack. Example: 2 stacks
                // inlined into a caller with 3 gives 6. If the caller has no stacks, the
                // collection is left empty.
                _elements.Capacity = nodes.Length * nodeBeingReplaced.Count;

                foreach (var node in nodes)
                {
                    foreach (var replacedNode in nodeBeingReplaced)
                    {
                        // The caller's path comes first, then the inlined node's own path, so the
                        // topmost id stays first.
                        var elementToAdd = new SourceModelIdStack(replacedNode);
                        elementToAdd.ReplaceWithInlinedNodes(node);
                        _elements.Add(elementToAdd);
                    }
                }
            }
        }

        private int CopyFrom(IEnumerable<SourceModelIdStack> copyFrom)
        {
            // Checked before any allocation so that the common one-id case keeps the single-field
            // form.
            ExtendedQualifiedName firstSingle = SingleEntry(copyFrom);
            if (!firstSingle.IsEmpty)
            {
                _singleElement = firstSingle;
                _elements = null;
                return 1;
            }

            _singleElement = ExtendedQualifiedName.Empty;
            // Called only on this path, where the single element was just cleared above, so no
            // slot is added for it.
            _elements = AllocateForCopy(copyFrom);
            _elements.AddRange(copyFrom.Select(e => new SourceModelIdStack(e)));
            return _elements.Count;
        }

        private void TransferSingleToElements(IEnumerable<SourceModelIdStack> capacityTemplate)
        {
            _elements = AllocateForCopy(capacityTemplate);
            _elements.Add(new SourceModelIdStack(_singleElement));
            _singleElement = ExtendedQualifiedName.Empty;
        }

        private List<SourceModelIdStack> AllocateForCopy(IEnumerable<SourceModelIdStack> capacityTemplate)
        {
            int capacity = 0;
            // ICollection gives the count without enumerating; any other sequence is enumerated
            // one extra time.
            var capacityPredicate = capacityTemplate as ICollection<SourceModelIdStack>;
            if (capacityPredicate != null)
            {
                capacity = capacityPredicate.Count;
            }
            else if (capacityTemplate != null)
            {
                capacity = capacityTemplate.Count();
            }

            if (!_singleElement.IsEmpty)
            {
                // Reserves room for the single element that TransferSingleToElements adds before
                // clearing it.
                capacity++;
            }

            return new List<SourceModelIdStack>(capacity);
        }

        private static ExtendedQualifiedName SingleEntry(IEnumerable<SourceModelIdStack> instance)
        {
            if (instance is SourceModelIdCollection)
            {
                // Shortcut: another collection in the single form returns its element without
                // enumerating.
                var removeAfterDebugging = ((SourceModelIdCollection)instance)._singleElement;
                if (!removeAfterDebugging.IsEmpty)
                {
                    return removeAfterDebugging;
                }
            }

            var enumerator = instance.GetEnumerator();
            if (enumerator.MoveNext())
            {
                var firstStack = enumerator.Current;
                // Only one stack of exactly one id counts as a single entry; longer stacks need
                // the list form.
                if (!enumerator.MoveNext() && firstStack.Count == 1)
                {
                    return firstStack.First();
                }
            }

            return ExtendedQualifiedName.Empty;
        }

        private IEnumerable<SourceModelIdStack> ElementsOrEmpty
        {
            get
            {
                if (!_singleElement.IsEmpty)
                {
                    return new[] { new SourceModelIdStack(_singleElement) };
                }

                // Never returns null, so callers can enumerate an empty collection.
                return (IEnumerable<SourceModelIdStack>)_elements ?? new SourceModelIdStack[0];
            }
        }

        #region IEnumerable members:

        /// <summary>
        /// Gets the number of id stacks in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                if (!_singleElement.IsEmpty)
                {
                    return 1;
                }

                if (_elements != null)
                {
                    return _elements.Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Gets the enumerator for the ids that are held by this collection.
        /// </summary>
        /// <returns>SourceModelIdEnumerator</returns>
        public SourceModelIdEnumerator<SourceModelIdStack> GetEnumerator()
        {
            // The enumerator treats a default single item as absent, so a null list here
            // enumerates nothing.
            if (_singleElement.IsEmpty)
            {
                return new SourceModelIdEnumerator<SourceModelIdStack>(_elements);
            }
            else
            {
                return new SourceModelIdEnumerator<SourceModelIdStack>(new SourceModelIdStack(_singleElement), _elements);
            }
        }

        IEnumerator<SourceModelIdStack> IEnumerable<SourceModelIdStack>.GetEnumerator()
        {
            return GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion IEnumerable members:

        #region IEquatable and equality operator overrides:

        /// <summary>
        /// Implements IEquatable.Equals
        /// </summary>
        /// <returns>True if the objects are equal, false if the objects are not equal.</returns>
        public bool Equals(SourceModelIdCollection other)
        {
            // Compares the stacks in order, so the same stacks in a different order are not equal.
            return this.SequenceEqual(other);
        }

        /// <summary>
        /// Overrides the Object Equals method.
        /// </summary>
        /// <returns>True if the objects are equal, false if the objects are not equal.</returns>
        public override bool Equals(object obj)
        {
            return obj is SourceModelIdCollection && Equals((SourceModelIdCollection)obj);
        }

        /// <summary>
        /// Overrides the Object GetHashCode method.
        /// </summary>
        /// <returns>Hash code for the object.</returns>
        public override int GetHashCode()
        {
            int hash = 79;
            foreach (var element in ElementsOrEmpty)
            {
                // Addition does not depend on order, so the hash is consistent with Equals.
                hash += element.GetHashCode();
            }

            return hash;
        }

        /// <summary>
        /// Overrides the Object == operator method.
        /// </summary>
        /// <returns>True if the objects are equal, false if the objects are not equal.</returns>
        public static bool operator ==(SourceModelIdCollection left, SourceModelIdCollection right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Overrides the Object != operator method.
        /// </summary>
        /// <returns>True if the objects are not equal, false if the objects are equal.</returns>
        public static bool operator !=(SourceModelIdCollection left, SourceModelIdCollection right)
        {
            return !left.Equals(right);
        }

        #endregion IEquatable and equality operator overrides:
    } // class SourceModelIdCollection
} // namespace NationalInstruments.Dfir
