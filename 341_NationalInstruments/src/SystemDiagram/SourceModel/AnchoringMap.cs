using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// MEF exportable implementation of IAnchoringMap.
    /// Stores anchoring information for nodes.
    /// </summary>
    [Export(typeof(IAnchoringMap))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class AnchoringMap : IAnchoringMap
    {
        /// <summary>
        /// Holds only nodes with at least one entry, because removal deletes a node's key once its
        /// list empties.
        /// </summary>
        private readonly Dictionary<Node, IList<AnchoringInfo>> _dictionary;

        /// <summary>
        /// Initializes a new instance of the <see cref="AnchoringMap"/> class.
        /// </summary>
        internal AnchoringMap()
        {
            // Keys use the node's own equality, so entries follow node identity rather than
            // position or name.
            _dictionary = new Dictionary<Node, IList<AnchoringInfo>>();
        }

        /// <summary>
        /// Tries to get the anchoring information for the given node. If the node is anchored, then AnchoringInfo instances are associated to it.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="elements">The elements.</param>
        /// <returns>True if the node is anchored, false otherwise</returns>
        public bool TryGetAnchoringInfo(Node node, out IEnumerable<AnchoringInfo> elements)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            IList<AnchoringInfo> result;
            // Returns the live list, not a copy, so callers see later insertions and removals.
            if (_dictionary.TryGetValue(node, out result))
            {
                elements = result;
                return true;
            }

            elements = null;
            return false;
        }

        internal void Clear()
        {
            _dictionary.Clear();
        }

        internal int NumberOfEntries => _dictionary.Count;

        private void InsertAnchoringInfoInternal(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            IList<AnchoringInfo> wires;
            if (!_dictionary.TryGetValue(node, out wires))
            {
                wires = new List<AnchoringInfo>();
                _dictionary.Add(node, wires);
            }

            // Contains uses reference equality here, so the same instance twice throws, but an
            // equal-valued new instance is accepted.
            if (wires.Contains(info))
            {
                throw new InvalidOperationException("Unable to insert the same element twice in the anchoring dictionary");
            }

            wires.Add(info);
        }

        private void HandleInsertAnchoringInfoInTransaction(Node node, AnchoringInfo info, TransactionItemCallbackReason reason)
        {
            // Invoking undo on an InsertAnchoringInfo operation means removing the entry from the map.
            if (reason == TransactionItemCallbackReason.Undo)
            {
                RemoveAnchoringInfoInternal(node, info);
            }

            // Invoking redo on an InsertAnchoringInfo operation means inserting the entry in the map again.
            if (reason == TransactionItemCallbackReason.Redo)
            {
                InsertAnchoringInfoInternal(node, info);
            }
        }

        /// <summary>
        /// Inserts the specified anchoring information in the dictionary.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="info">The anchoring information.</param>
        public void InsertAnchoringInfo(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNull(info, "info");

            // The map is updated before enlisting, so the transaction records an insert that has
            // already happened and undo can reverse it.
            InsertAnchoringInfoInternal(node, info);
            // The null old and new values are placeholders; the callback, not a property value,
            // restores state.
            node.TransactionRecruiter.EnlistPropertyItem(node, "Insert anchoring information", (Node)null, (Node)null, (val, reason) =>
            {
                HandleInsertAnchoringInfoInTransaction(node, info, reason);
            }, FlagsObject<TransactionHints>.None);
        }

        private bool RemoveAnchoringInfoInternal(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNull(info, "info");

            IList<AnchoringInfo> anchoringInfoList;
            if (!_dictionary.TryGetValue(node, out anchoringInfoList))
            {
                return false;
            }

            // Matches by arrow reference and endpoint rather than by the info instance, so an
            // equal-valued copy removes the stored entry.
            bool removed = anchoringInfoList.RemoveWhere(el => ReferenceEquals(el.Arrow, info.Arrow) && el.Endpoint == info.Endpoint) > 0;
            // Dropping the empty list keeps TryGetAnchoringInfo returning false for nodes that no
            // longer have anchors.
            if (!anchoringInfoList.Any())
            {
                _dictionary.Remove(node);
            }

            return removed;
        }

        private void HandleRemoveAnchoringInfoInTransaction(Node node, AnchoringInfo info, TransactionItemCallbackReason reason)
        {
            // Invoking undo on a RemoveAnchoringInfo operation means inserting the entry in the map again.
            if (reason == TransactionItemCallbackReason.Undo)
            {
                InsertAnchoringInfoInternal(node, info);
            }

            // Invoking redo on a RemoveAnchoringInfo operation means removing the entry from the map.
            if (reason == TransactionItemCallbackReason.Redo)
            {
                RemoveAnchoringInfoInternal(node, info);
            }
        }

        /// <summary>
        /// Removes the specified anchoring information from the dictionary.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <param name="info">The anchoring information.</param>
        /// <returns>Returns true if the anchoring information was removed, false otherwise</returns>
        public bool RemoveAnchoringInfo(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");
            Verifier.VerifyArgumentIsNotNull(info, "info");

            bool removed = RemoveAnchoringInfoInternal(node, info);
            // Enlists only when something was removed, so undo never re-inserts an entry that was
            // absent.
            if (removed)
            {
                node.TransactionRecruiter.EnlistPropertyItem(node, "Remove anchoring information", (Node)null, (Node)null, (val, reason) =>
                {
                    HandleRemoveAnchoringInfoInTransaction(node, info, reason);
                }, FlagsObject<TransactionHints>.None);
            }

            return removed;
        }
    }
}
