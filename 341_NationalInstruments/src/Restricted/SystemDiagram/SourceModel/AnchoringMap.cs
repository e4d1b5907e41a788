/*
 * Keeps, for each diagram node, a list of arrow-and-endpoint records and keeps that list in step
 * with the node's transactions. InsertAnchoringInfo and RemoveAnchoringInfo change the dictionary
 * at once. They then enlist a transaction item on the node whose callback undoes the change on
 * rejection and applies it again on commit. The private Internal methods do the list work for both
 * the public calls and those callbacks. Clear and lookups enlist nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [Export(typeof(IAnchoringMap))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class AnchoringMap : IAnchoringMap
    {
        /// <summary>
        /// Every key maps to a non-empty list. Insertion creates the list on first use, and removal
        /// drops the key as soon as its last record goes.
        /// </summary>
        private readonly Dictionary<Node, IList<AnchoringInfo>> _dictionary;

        internal AnchoringMap()
        {
            _dictionary = new Dictionary<Node, IList<AnchoringInfo>>();
        }

        /// <summary>
        /// Hands back the stored list itself rather than a copy, so later inserts or removals on
        /// the same node show through it. A node with no records yields false and null.
        /// </summary>
        public bool TryGetAnchoringInfo(Node node, out IEnumerable<AnchoringInfo> elements)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));

            IList<AnchoringInfo> list;
            if (_dictionary.TryGetValue(node, out list))
            {
                elements = list;
                return true;
            }

            elements = null;
            return false;
        }

        /// <summary>
        /// Empties the map without enlisting a transaction item, so this change is outside any
        /// undo.
        /// </summary>
        internal void Clear()
        {
            _dictionary.Clear();
        }

        internal int NumberOfEntries => _dictionary.Count;

        /// <summary>
        /// The new list is added before the duplicate check, which cannot throw for it because a
        /// brand-new list holds nothing.
        /// </summary>
        private void InsertAnchoringInfoInternal(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));

            IList<AnchoringInfo> list;
            if (!_dictionary.TryGetValue(node, out list))
            {
                list = new List<AnchoringInfo>();
                _dictionary.Add(node, list);
            }

            // we must not tolerate repeated elements...
            if (list.Contains(info))
            {
                // AnchoringInfo does not override Equals, so Contains compares references. Only
                // the very same instance is refused, and a new instance with equal arrow and
                // endpoint is accepted.
                throw new InvalidOperationException("Unable to insert the same element twice in the anchoring dictionary");
            }

            list.Add(info);
        }

        private void HandleInsertAnchoringInfoInTransaction(Node node, AnchoringInfo info, TransactionItemCallbackReason reason)
        {
            if (reason == TransactionItemCallbackReason.PreTransactionRejection)
            {
                RemoveAnchoringInfoInternal(node, info);
            }

            // On commit the record is inserted again unless the same instance is still in the list.
            if (reason == TransactionItemCallbackReason.PreTransactionCommit)
            {
                IEnumerable<AnchoringInfo> existing;
                // Reinserting only when the instance is absent avoids the duplicate exception when
                // the record added at call time is still there, and restores it if it is gone.
                if (!TryGetAnchoringInfo(node, out existing) || !existing.Contains(info))
                {
                    InsertAnchoringInfoInternal(node, info);
                }
            }
        }

        public void InsertAnchoringInfo(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            Verifier.VerifyArgumentIsNotNull(info, "anchoringInfo");

            InsertAnchoringInfoInternal(node, info);

            // The lambda captures node and info, so the transaction replays exactly this pair and
            // ignores its value argument.
            node.TransactionRecruiter.EnlistPropertyItem<Node>(node,
                "Insert anchoring information",
                null,
                null,
                (val, reason) => HandleInsertAnchoringInfoInTransaction(node, info, reason));
        }

        private bool RemoveAnchoringInfoInternal(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            Verifier.VerifyArgumentIsNotNull(info, "anchoringInfo");

            IList<AnchoringInfo> list;
            if (!_dictionary.TryGetValue(node, out list))
            {
                return false;
            }

            // Records are matched on Arrow and Endpoint with ==, not by instance, so a different
            // instance with the same pair is removed too.
            var removed = list.RemoveWhere(el => el.Arrow == info.Arrow && el.Endpoint == info.Endpoint);

            // Dropping the emptied key keeps lookups and NumberOfEntries from seeing empty lists.
            if (!list.Any())
            {
                _dictionary.Remove(node);
            }

            return removed;
        }

        /// <summary>
        /// Mirrors the insert handler: rejection puts the record back and commit removes it again.
        /// The repeated remove finds nothing and returns false if the record is already gone.
        /// </summary>
        private void HandleRemoveAnchoringInfoInTransaction(Node node, AnchoringInfo info, TransactionItemCallbackReason reason)
        {
            if (reason == TransactionItemCallbackReason.PreTransactionRejection)
            {
                InsertAnchoringInfoInternal(node, info);
            }

            if (reason == TransactionItemCallbackReason.PreTransactionCommit)
            {
                RemoveAnchoringInfoInternal(node, info);
            }
        }

        public bool RemoveAnchoringInfo(Node node, AnchoringInfo info)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));
            Verifier.VerifyArgumentIsNotNull(info, "anchoringInfo");

            var removed = RemoveAnchoringInfoInternal(node, info);

            // A callback is enlisted only when something matched, so a miss returns false and
            // leaves the transaction untouched.
            if (removed)
            {
                node.TransactionRecruiter.EnlistPropertyItem<Node>(node,
                "Remove anchoring information",
                null,
                null,
                (val, reason) => HandleRemoveAnchoringInfoInTransaction(node, info, reason));
            }

            return removed;
        }
    }

    #region AnchoringInfo class

    /// <summary>
    /// Both values are set only by the constructor, and without an Equals override instances
    /// compare by reference.
    /// </summary>
    public class AnchoringInfo
    {
        public AnchoringInfo(SystemHardwareArrow arrow, EndpointOperation endpoint)
        {
            Arrow = arrow;
            Endpoint = endpoint;
        }

        public SystemHardwareArrow Arrow { get; private set; }
        public EndpointOperation Endpoint { get; private set; }
    }

    #endregion
}
