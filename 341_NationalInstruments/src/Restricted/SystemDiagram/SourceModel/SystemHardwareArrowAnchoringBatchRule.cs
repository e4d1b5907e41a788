/*
 * Keeps system hardware arrows anchored correctly while the nodes and processes they attach to are
 * moved, resized, deleted, re-parented or switched to a new model, and runs on intermediate
 * transactions as well as final ones. Execute reads the filtered transaction cache once for arrow
 * property replacements and collapsed node bounds changes, then runs five handlers in a fixed
 * order: owner changes, arrow moves, facade changes, endpoint bounds changes and process model
 * switches. All handlers look up the injected anchoring map, which yields the arrow and endpoint
 * pairs attached to a node. The field holding the last topmost owner-change transaction survives
 * between runs and links related move and delete items into one continuous operation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SourceModel.SystemDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// A filtered batch rule that handles changes to endpoint objects of system hardware arrows.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(FilteredRule))]
    internal class SystemHardwareArrowAnchoringBatchRule : FilteredRule
    {
        /// <summary>
        /// Looked up by node to find every arrow endpoint anchored to it; each AnchoringInfo pairs
        /// an arrow with the Head or Tail endpoint attached to that node.
        /// </summary>
        private readonly IAnchoringMap _anchoringMap;
        /// <summary>
        /// Topmost transaction of the most recent move of an anchored node onto the root diagram;
        /// IsContinuousTransaction compares against it, and it is cleared once a later move out of
        /// the root ends that sequence, or a delete within the same topmost transaction does.
        /// </summary>
        private TransactionItem _previousOwnerChangeTransaction;

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemHardwareArrowAnchoringBatchRule"/> class.
        /// </summary>
        /// <param name="map">The map that stores endpoints and managed arrows together.</param>
        [ImportingConstructor]
        public SystemHardwareArrowAnchoringBatchRule(IAnchoringMap map)
        {
            _anchoringMap = map;
        }

        /// <summary>
        /// Gets the bucket for grouping rules into a single transaction.
        /// </summary>
        public override Guid Bucket => DataStructureCompletionFilteredRuleBucket.Guid;

        /// <summary>
        /// Children should override to modify the transaction if necessary.
        /// </summary>
        /// <param name="provider">The intermediate transaction cache.</param>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Groups the property replacements by arrow so that IsArrowMove can judge all of one
            // arrow's changes together, for example Left and Top changing in the same drag.
            var arrowTransactionDictionary = new Dictionary<SystemHardwareArrow, List<PropertyExpressionReplaceValueTransactionItem>>();
            // The same cached query is also read by the owner-change and facade handlers, so each
            // handler sees the whole batch rather than only what an earlier handler left.
            var propertyChangeTransactions = provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyExpressionReplaceValueTransactionItem>();
            foreach (var propertyChange in propertyChangeTransactions)
            {
                var arrow = propertyChange.TargetElement as SystemHardwareArrow;
                if (arrow != null)
                {
                    // Don't track unanchored arrows, since we're moving them anyway.
                    if (arrow.HeadAttachedTo == null && arrow.TailAttachedTo == null) continue;

                    // An arrow with several property changes gets one list; each later change is
                    // appended to it.
                    if (!arrowTransactionDictionary.ContainsKey(arrow))
                    {
                        arrowTransactionDictionary.Add(arrow, new List<PropertyExpressionReplaceValueTransactionItem>());
                    }

                    arrowTransactionDictionary[arrow].Add(propertyChange);
                }
            }

            // Create a new list of the bounds changes so that we aren't iterating
            // over something that gets modified.
            var nodeBoundsChangeTransactions =
                provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyTransactionItem>().
                    CollapsedBoundsChanges<Node>().ToList();

            // The bounds list was built before any handler runs, so the arrow and anchoring
            // changes made by the first handlers do not alter which node bounds changes the later
            // handlers see.
            HandleOwnerComponentChangeOperations(provider);
            HandleArrowMoveOperations(arrowTransactionDictionary, nodeBoundsChangeTransactions);
            HandleViewFacadePropertyChangeOperations(provider);
            // The vertical view flag is computed once per batch and applies to every node bounds
            // change in it.
            HandleEndpointObjectBoundsChangeOperations(nodeBoundsChangeTransactions, IsVerticalViewChange(provider));
            HandleOwnerComponentSwitchModel(provider);
        }

        /// <summary>
        /// Deleted arrows lose both anchors; a node with anchored arrows is handled as removed or
        /// moved, and every other change type is ignored here; arrow insertions are handled last.
        /// </summary>
        private void HandleOwnerComponentChangeOperations(IProvideFilteredTransactionCaches provider)
        {
            // Skip this logic if we're deserializing or paste/duplicating. If we are, we don't want to do anything here.
            if (provider.Context.Tags.Any(tag => tag is CollectionOrderingTag))
            {
                // Returning here also skips HandleArrowOwnerComponentInsert, so no arrow
                // insertions are processed in these transactions.
                return;
            }

            var ownerComponentChanges = provider.QueryFilter<TypeFilteredTransactionCache>().OfType<OwnerComponentTransactionItem>();
            foreach (var item in ownerComponentChanges)
            {
                var arrow = item.TargetElement as SystemHardwareArrow;
                if (arrow != null)
                {
                    // Only deletion affects the arrow itself here; a moved or added arrow keeps
                    // its anchors for now.
                    if (item.ChangeType == OwnerComponentChangeType.ChildDeleted)
                    {
                        arrow.Unanchor(EndpointOperation.Head);
                        arrow.Unanchor(EndpointOperation.Tail);
                    }
                }

                var node = item.TargetElement as Node;
                if (node != null && _anchoringMap.TryGetAnchoringInfo(node, out var anchoringInfos))
                {
                    // ChildAdded items for nodes fall through both cases; node additions matter
                    // only through HandleArrowOwnerComponentInsert.
                    switch (item.ChangeType)
                    {
                        case OwnerComponentChangeType.ChildDeleted:
                            HandleOwnerComponentRemove(anchoringInfos, node, item);
                            break;
                        case OwnerComponentChangeType.ChildMoved:
                            HandleOwnerComponentMove(item, anchoringInfos);
                            break;
                    }
                }
            }

            HandleArrowOwnerComponentInsert(provider);
        }

        /// <summary>
        /// For each arrow added in this batch, an anchored endpoint is re-anchored only if the
        /// process it points to was added in the same batch; otherwise it is unanchored. For
        /// example, if an arrow and its tail process are added together but its head process is
        /// not, the tail is re-anchored and the head is unanchored.
        /// </summary>
        private static void HandleArrowOwnerComponentInsert(IProvideFilteredTransactionCaches provider)
        {
            var ownerChangeTransactions = provider.QueryFilter<TypeFilteredTransactionCache>().OfType<OwnerComponentTransactionItem>();
            // Materialized because it is checked with Any and then iterated again.
            var arrowInsertTransactions = ownerChangeTransactions.Where(t =>
                t.ChangeType == OwnerComponentChangeType.ChildAdded &&
                t.TargetElement is SystemHardwareArrow).ToArray();

            // Without any arrow insertions there is nothing to re-anchor, so the process set is
            // never built.
            if(!arrowInsertTransactions.Any())
            {
                return;
            }

            var processInsertTransactions = ownerChangeTransactions.Where(t =>
                t.ChangeType == OwnerComponentChangeType.ChildAdded &&
                t.TargetElement is Restricted.SourceModel.Process);

            // A set makes the Contains test per endpoint a hash lookup rather than a scan of the
            // insert items.
            var processesInserted = new HashSet<Restricted.SourceModel.Process>();
            foreach (var t in processInsertTransactions) processesInserted.Add((Restricted.SourceModel.Process)t.TargetElement);

            foreach (var ownerComponentAdd in arrowInsertTransactions)
            {
                var arrow = (SystemHardwareArrow)ownerComponentAdd.TargetElement;
                HandleArrowEndpointAnchoring(arrow, EndpointOperation.Head, processesInserted);
                HandleArrowEndpointAnchoring(arrow, EndpointOperation.Tail, processesInserted);
            }
        }

        private static void HandleArrowEndpointAnchoring(SystemHardwareArrow arrow, EndpointOperation endpoint, IEnumerable<Restricted.SourceModel.Process> insertedProcesses)
        {
            // Endpoints that were not anchored before the insertion stay unanchored; nothing is
            // computed for them.
            if (!arrow.IsAnchored(endpoint)) return;

            var endpointContent = endpoint == EndpointOperation.Head ? arrow.HeadAttachedTo : arrow.TailAttachedTo;
            // Translates the attached system model content into its document content, which is the
            // node actually anchored to; a failure only raises an assert and the method carries
            // on.
            if (!SystemDocumentContent.TryGetDocumentContentFromSystemModelContent(endpointContent, out ISystemDocumentContent endPointContent))
            {
                Log.Assert(164337017, false, "Unable to obtain document model from system model content.");
            }

            // Membership is checked on the system model content, while anchoring uses the document
            // content node found above.
            if (insertedProcesses.Contains(endpointContent))
            {
                var node = (Node)endPointContent;
                // The vertical view modifiers are computed from the node before anchoring, so the
                // anchor is made with them already in place.
                arrow.ComputeVerticalViewModifiers(node, endpoint);
                arrow.Anchor(node, endpoint);
            }
            else
            {
                arrow.Unanchor(endpoint);
            }
        }

        /// <summary>
        /// Handles the moving of a node from one container to another.
        /// </summary>
        /// <param name="item">The owner change transaction item.</param>
        /// <param name="infos">trackers effected by owner changes.</param>
        private void HandleOwnerComponentMove(OwnerComponentTransactionItem item, IEnumerable<AnchoringInfo> infos)
        {
            // Three cases are handled: from the root diagram into a container registers the new
            // owner's ancestors, into the root diagram unregisters and tracks the old owner's
            // ancestors, and between two hardware diagrams unregisters then registers. Any other
            // pair of owners changes nothing.
            if (item.OldOwner is SystemDiagramRootDiagram)
            {
                // If it's a multiple-move operation, we don't want to increment our deltas in the arrow.
                bool resetDeltasOnRegister = !IsContinuousTransaction(item);
                foreach (var anchoringInfo in infos)
                {
                    anchoringInfo.Arrow.RegisterAncestorsAndResetDeltas(item.NewOwner, anchoringInfo.Endpoint, resetDeltasOnRegister);
                }

                _previousOwnerChangeTransaction = null;
            }
            else if (item.NewOwner is SystemDiagramRootDiagram)
            {
                foreach (var anchoringInfo in infos)
                {
                    anchoringInfo.Arrow.UnregisterAndTrackAncestors(item.OldOwner, anchoringInfo.Endpoint);
                }

                // Remembering the topmost transaction lets a following move out of the root, or a
                // delete, under the same parent be recognised as part of this operation.
                _previousOwnerChangeTransaction = GetTopmostTransactionItem(item);
            }
            else if (item.OldOwner is SystemHardwareDiagram && item.NewOwner is SystemHardwareDiagram)
            {
                // If it's a multiple-move operation, we don't want to increment our deltas in the arrow.
                bool resetDeltasOnRegister = !IsContinuousTransaction(item);
                // Iterates a copy taken before any arrow is changed.
                foreach (var anchoringInfo in infos.ToArray())
                {
                    // The old owner is unregistered before the new one is registered, so the
                    // arrow's ancestors are always those of a single owner.
                    anchoringInfo.Arrow.UnregisterAncestors(item.OldOwner, anchoringInfo.Endpoint);
                    anchoringInfo.Arrow.RegisterAncestorsAndResetDeltas(item.NewOwner, anchoringInfo.Endpoint, resetDeltasOnRegister);
                }
            }
        }

        /// <summary>
        /// Each anchored endpoint is unanchored and both the removed node and its former owner are
        /// unregistered as ancestors of the arrow; a null info set skips straight to the continuity
        /// check.
        /// </summary>
        private void HandleOwnerComponentRemove(IEnumerable<AnchoringInfo> infos, Element node, OwnerComponentTransactionItem item)
        {
            if (infos != null)
            {
                foreach (var anchoringInfo in infos.ToArray())
                {
                    anchoringInfo.Arrow.Unanchor(anchoringInfo.Endpoint);
                    anchoringInfo.Arrow.UnregisterAncestors(node, anchoringInfo.Endpoint);
                    anchoringInfo.Arrow.UnregisterAncestors(item.OldOwner, anchoringInfo.Endpoint);
                }
            }

            // A delete under the same topmost transaction as the last move onto the root ends that
            // sequence, so the remembered transaction is cleared.
            if (IsContinuousTransaction(item))
            {
                _previousOwnerChangeTransaction = null;
            }
        }

        /// <summary>
        /// Handles the scenario where a ring is being switched to a new model.
        /// </summary>
        /// <param name="provider">Current transaction cache.</param>
        private void HandleOwnerComponentSwitchModel(IProvideFilteredTransactionCaches provider)
        {
            // The tag carries the removed and added document contents and the processes involved;
            // a batch without it, or without either content set, is not a model switch.
            var processSelectionTag = provider.Context.GetFirstTag<ProcessSelectAfterCreationTag>();

            // Do nothing if no process switching occurred.
            if (processSelectionTag?.RemovedSystemDocumentContent == null || processSelectionTag.AddedSystemDocumentContent == null)
            {
                return;
            }

            // Picks the removed document content belonging to the removed process; if none matches
            // or it is not a Node, the result is null and the argument check that follows rejects
            // it.
            var removedDocumentContent = processSelectionTag.RemovedSystemDocumentContent
                .FirstOrDefault(sdc => sdc.SystemModelContent == processSelectionTag.RemovedProcess) as Node;

            // Ancestors of the old owner are unregistered and tracked first; the arrows are then
            // anchored to the replacement node while keeping their deltas, so they keep their
            // offsets.
            foreach (var anchoringInfo in GetArrowUnregisterInformation(provider, removedDocumentContent, out var oldOwnerNode))
            {
                anchoringInfo.Arrow.UnregisterAndTrackAncestors(oldOwnerNode, anchoringInfo.Endpoint);
            }

            var reAnchoringInfos = GetArrowReanchoringInformation(removedDocumentContent);

            // The added node is matched to the process being selected in the same way the removed
            // one was matched to the removed process.
            var addedNode =
                processSelectionTag.AddedSystemDocumentContent.FirstOrDefault(sdc => sdc.SystemModelContent == processSelectionTag.ProcessToSelect) as Node;
            foreach (var anchoringInfo in reAnchoringInfos)
            {
                anchoringInfo.Arrow.AnchorAndMaintainDeltas(addedNode, anchoringInfo.Endpoint);
            }
        }

        /// <summary>
        /// Looks up the old owner from the ChildDeleted item for the removed content in the parent
        /// transaction. An empty list comes back when no such item exists, when the owner has no
        /// Node at or above it, or when the map holds nothing for the node; the out value is
        /// assigned on every path.
        /// </summary>
        private IEnumerable<AnchoringInfo> GetArrowUnregisterInformation(IProvideFilteredTransactionCaches provider, Node removedDocumentContent, out Node oldOwnerNode)
        {
            Verifier.VerifyArgumentIsNotNull(provider, nameof(provider));
            Verifier.VerifyArgumentIsNotNull(removedDocumentContent, nameof(removedDocumentContent));

            var oldOwner = provider.Context.ParentTransaction.Transactions
                .OfType<OwnerComponentTransactionItem>()
                .Where(t => t.ChangeType == OwnerComponentChangeType.ChildDeleted && t.TargetElement == removedDocumentContent)
                .Select(t => t.OldOwner).FirstOrDefault();

            if (oldOwner == null)
            {
                oldOwnerNode = null;
                return new List<AnchoringInfo>();
            }

            oldOwnerNode = oldOwner.GetFirstSelfAndAncestorOfType<Node>();
            if (oldOwnerNode == null)
            {
                return new List<AnchoringInfo>();
            }

            if (!_anchoringMap.TryGetAnchoringInfo(removedDocumentContent, out var dependentArrowEndpoints))
            {
                return new List<AnchoringInfo>();
            }

            // Returns a copy so that unregistering arrows while looping cannot change what is
            // being enumerated.
            return dependentArrowEndpoints.ToList();
        }

        /// <summary>
        /// Returns a copy of the arrow endpoints anchored to the removed node, or an empty list
        /// when the map has none.
        /// </summary>
        private IEnumerable<AnchoringInfo> GetArrowReanchoringInformation(Node removedNode)
        {
            Verifier.VerifyArgumentIsNotNull(removedNode, nameof(removedNode));

            if (!_anchoringMap.TryGetAnchoringInfo(removedNode, out var dependentArrowEndpoints))
            {
                return new List<AnchoringInfo>();
            }

            return dependentArrowEndpoints.ToList();
        }

        /// <summary>
        /// For each node with anchored arrows: a plain resize updates the arrow deltas from the new
        /// bounds, a vertical view change recomputes the view modifiers instead, and a pure move
        /// does neither. Every case then redraws the arrows from their deltas.
        /// </summary>
        private void HandleEndpointObjectBoundsChangeOperations(
            IEnumerable<BoundsChange<Node>>nodeBoundsChangeTransactions,
            bool verticalViewChange)
        {
            foreach (var nodeBoundsChangeTransaction in nodeBoundsChangeTransactions)
            {
                if (_anchoringMap.TryGetAnchoringInfo(nodeBoundsChangeTransaction.TargetElement, out var anchoredList))
                {
                    // We could make a copy before enumerating here to avoid the ToList if
                    // anchoredList is enumerating over a live data structure.
                    var boundsChange = nodeBoundsChangeTransaction;
                    anchoredList = anchoredList.ToList();
                    // When a vertical view change happens in the same batch, it takes precedence
                    // over resizing even for nodes whose size changed.
                    if (nodeBoundsChangeTransaction.IsResize && !verticalViewChange)
                    {
                        foreach (var info in anchoredList)
                        {
                            // Compute any resizing changes.
                            info.Arrow.UpdateArrowDeltasOnNodeResize(boundsChange.TargetElement, info.Endpoint, boundsChange.NewBounds);
                        }
                    }
                    else if (verticalViewChange)
                    {
                        foreach (var info in anchoredList)
                        {
                            info.Arrow.ComputeVerticalViewModifiers(boundsChange.TargetElement, info.Endpoint);
                        }
                    }

                    // Runs for every bounds change, including pure moves, so the anchored
                    // endpoints follow the node.
                    foreach (var info in anchoredList)
                    {
                        info.Arrow.UpdateArrowGeometryUsingDeltas(boundsChange.TargetElement, info.Endpoint);
                    }
                }
            }
        }

        /// <summary>
        /// For each finished arrow whose own changes are a move, the move is reverted if a moved
        /// node inhibits it. Otherwise each endpoint stays anchored only if the node it is anchored
        /// to moved in the same batch; for example, dragging an arrow with its head node but not
        /// its tail node unanchors the tail.
        /// </summary>
        private void HandleArrowMoveOperations(
            Dictionary<SystemHardwareArrow, List<PropertyExpressionReplaceValueTransactionItem>> arrowTransactionDictionary,
            IList<BoundsChange<Node>> nodeBoundsChangeTransactions)
        {
            foreach (var item in arrowTransactionDictionary)
            {
                var arrow = item.Key;
                var transactions = item.Value;

                // Handle arrow movements. The logic in this section determines whether endpoints are anchored or not
                // when a movement is made.
                if (arrow.ShapeFinished && IsArrowMove(transactions))
                {
                    // Evaluated lazily; it is enumerated only by the inhibition check.
                    var movedNodes = nodeBoundsChangeTransactions.Select(t => t.TargetElement);

                    if (SystemHardwareArrowHelper.IsArrowMovementInhibitedByAnyOf(arrow, movedNodes))
                    {
                        foreach (var transaction in transactions)
                        {
                            RevertMovementChanges(arrow, transaction);
                        }

                        // A reverted arrow keeps its current anchors, because the anchoring check
                        // below is skipped.
                        continue;
                    }

                    var headIsAnchored = false;
                    var tailIsAnchored = false;

                    // Scans every moved node's anchoring entries for ones that belong to this
                    // arrow and records which endpoints they cover.
                    foreach (var transaction in nodeBoundsChangeTransactions)
                    {
                        if (_anchoringMap.TryGetAnchoringInfo(transaction.TargetElement, out var anchoredEndpoints))
                        {
                            // Copied into a local so that the lambda captures this iteration's
                            // entry.
                            var copyOfItem = item;
                            foreach (var info in anchoredEndpoints.Where(info => info.Arrow.Equals(copyOfItem.Key)))
                            {
                                if (info.Endpoint == EndpointOperation.Head)
                                {
                                    headIsAnchored = true;
                                }
                                else
                                {
                                    tailIsAnchored = true;
                                }
                            }
                        }
                    }

                    if (!headIsAnchored)
                    {
                        arrow.Unanchor(EndpointOperation.Head);
                    }

                    if (!tailIsAnchored)
                    {
                        arrow.Unanchor(EndpointOperation.Tail);
                    }
                }
            }
        }

        /// <summary>
        /// Moves both endpoints back by the change in Left or Top. For example, Left going from 10
        /// to 25 gives a delta of 15, so a head X of 40 becomes 25. Any other property, which an
        /// arrow's list may hold beside Top or Left, is only reported and leaves the coordinates
        /// unchanged.
        /// </summary>
        private static void RevertMovementChanges(SystemHardwareArrow arrow, PropertyExpressionReplaceValueTransactionItem transaction)
        {
            if (transaction.PropertyName.Equals("Left"))
            {
                var delta = (float)transaction.NewValue - (float)transaction.OldValue;
                arrow.HeadCoordinate = new SMPoint(arrow.HeadCoordinate.X - delta, arrow.HeadCoordinate.Y);
                arrow.TailCoordinate = new SMPoint(arrow.TailCoordinate.X - delta, arrow.TailCoordinate.Y);
            }
            else if (transaction.PropertyName.Equals("Top"))
            {
                var delta = (float)transaction.NewValue - (float)transaction.OldValue;
                arrow.HeadCoordinate = new SMPoint(arrow.HeadCoordinate.X, arrow.HeadCoordinate.Y - delta);
                arrow.TailCoordinate = new SMPoint(arrow.TailCoordinate.X, arrow.TailCoordinate.Y - delta);
            }
            else
            {
                Log.ReportErrorInternal(123924482, new ArgumentException("Non-movement transaction passed to movement reset method."));
            }
        }

        /// <summary>
        /// Every node whose Facade property changed tells each arrow anchored to it, passing that
        /// arrow's endpoint, so the arrow can adapt to the new facade.
        /// </summary>
        private void HandleViewFacadePropertyChangeOperations(IProvideFilteredTransactionCaches provider)
        {
            var facadeTransactions = provider.QueryFilter<TypeFilteredTransactionCache>()
                .OfType<PropertyTransactionItem>().Where(t => t.PropertyName == "Facade");

            foreach (var transaction in facadeTransactions)
            {
                if (_anchoringMap.TryGetAnchoringInfo((Node)transaction.TargetElement, out var anchoredList))
                {
                    var copyOfItem = transaction;
                    foreach (var info in anchoredList)
                    {
                        info.Arrow.HandleViewFacadeChanged((Node)copyOfItem.TargetElement, info.Endpoint);
                    }
                }
            }
        }

        /// <inheritdoc />
        public override bool ShouldRunOnIntermediateTransactions => true;

        /// <summary>
        /// True when at least one Top or Left change exists and no Width or Height change does;
        /// Left together with Width counts as a resize, not a move.
        /// </summary>
        private static bool IsArrowMove(List<PropertyExpressionReplaceValueTransactionItem> transactions)
        {
            return
                transactions.Any(
                    t => t.PropertyName.Equals(LocalizationHelpers.NotLocalized("Top")) || t.PropertyName.Equals(LocalizationHelpers.NotLocalized("Left"))) &&
                !transactions.Any(
                    t => t.PropertyName.Equals(LocalizationHelpers.NotLocalized("Width")) || t.PropertyName.Equals(LocalizationHelpers.NotLocalized("Height")));
        }

        /// <summary>
        /// Climbs parent links while the parent is itself a TransactionItem. For item, then A, then
        /// B, where B's parent is not a TransactionItem, it returns B; if the item's own parent is
        /// not a TransactionItem, it returns null.
        /// </summary>
        private static TransactionItem GetTopmostTransactionItem(TransactionItem transactionItem)
        {
            var parentItem = transactionItem.ParentTransaction as TransactionItem;
            while (parentItem != null && parentItem.ParentTransaction is TransactionItem)
            {
                parentItem = parentItem.ParentTransaction as TransactionItem;
            }

            return parentItem;
        }

        /// <summary>
        /// A batch counts as a vertical view change if any dynamic property item in it sets a
        /// PartsViewVerticalSize value.
        /// </summary>
        private static bool IsVerticalViewChange(IProvideFilteredTransactionCaches provider)
        {
            return provider.QueryFilter<TypeFilteredTransactionCache>().OfType<DynamicPropertyTransactionItem>()
                .Any(item => item.NewValue is PartsViewVerticalSize);
        }

        /// <summary>
        /// Also true when the item has no TransactionItem parent and no transaction is remembered,
        /// since both sides are then null.
        /// </summary>
        private bool IsContinuousTransaction(TransactionItem transactionItem)
        {
            return GetTopmostTransactionItem(transactionItem) == _previousOwnerChangeTransaction;
        }
    }
}
