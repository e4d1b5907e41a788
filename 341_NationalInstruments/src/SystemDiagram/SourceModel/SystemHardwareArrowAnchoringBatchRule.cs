using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Rule for anchoring the arrow endpoints to connected objects as well as updating the arrow geometry using the stored deltas as its objects are moved, resized and reparented.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal sealed class SystemHardwareArrowAnchoringBatchRule : FilteredRule
    {
        #region Constructor

        /// <summary>
        /// Shared map from anchor nodes to the arrow endpoints attached to them; every handler
        /// reads and updates anchoring through it.
        /// </summary>
        private readonly IAnchoringMap _anchoringMap;
        /// <summary>
        /// Top-level transaction of the last child-to-parent move; a later move under the same
        /// top-level transaction counts as part of the same "Move to Parent" sequence and keeps its
        /// deltas.
        /// </summary>
        private TransactionItem _previousOwnerChangeTransaction;

        /// <summary>
        /// Constructor for rule object
        /// </summary>
        /// <param name="map">Injected anchoring map</param>
        [ImportingConstructor]
        public SystemHardwareArrowAnchoringBatchRule(IAnchoringMap map)
        {
            _anchoringMap = map;
        }

        #endregion

        /// <summary>
        /// Gets the filtered rule bucket that this rule should belong to.
        /// Documentation changes to occur in the appropriate time.
        /// </summary>
        public override Guid Bucket => DataStructureCompletionFilteredRuleBucket.Guid;

        /// <summary>
        /// Executes the rule for the specified transaction.
        /// </summary>
        /// <param name="provider">Provides access to the transactions associated with the rule.</param>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Get the Dictionary of Arrows to PropertyChangeTransactions
            var arrowTransactionDictionary = CreateArrowTransactionDictionary(provider);

            // Get the Bounds Change Transactions
            var nodeBoundsChangeTransactions = provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyTransactionItem>().CollapseBoundsChanges<Node>().ToList();

            // Handle Owner Component Switches
            HandleOwnerComponentChangeOperations(provider);

            // Handle Arrow Move Operations
            HandleArrowMoveOperations(arrowTransactionDictionary, nodeBoundsChangeTransactions);

            // Handle View Facade Changed Operations
            HandleViewFacadePropertyChangeOperations(provider);

            // Handle Endpoint Bounds Change
            HandleEndpointObjectBoundsChangeOperations(nodeBoundsChangeTransactions, IsVerticalViewChange(provider));

            // Handle Process Selection
            HandleOwnerComponentSwitchModel(provider);
        }

        #region OwnerComponentChangeProcessing

        /// <summary>
        /// Handles Parenting operations
        /// </summary>
        /// <param name="provider">Provides access to the transactions associated with the rule.</param>
        private void HandleOwnerComponentChangeOperations(IProvideFilteredTransactionCaches provider)
        {
            // Owner change operations for objects that have children shouldn't be handled in this batch rule, but in the processor.
            foreach (ITag tag in provider.Context.Tags)
            {
                // A collection reorder tag means objects with children are being reparented, and
                // that is handled elsewhere, so all owner-change handling, arrow inserts included,
                // is skipped for this batch.
                if (tag is CollectionOrderingTag)
                {
                    return;
                }
            }

            // Handle all other transactions
            foreach (var transaction in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<OwnerComponentTransactionItem>())
            {
                // Handle Arrow Delete - union between transaction type and owner type is Delete and SystemHardwareArrow respectively
                var systemHardwareArrow = transaction.TargetElement as SystemHardwareArrow;
                // A deleted arrow only drops its anchors; its ancestor registrations are not
                // unwound because the arrow itself goes away.
                if (systemHardwareArrow != null && transaction.ChangeType == OwnerComponentChangeType.ChildDeleted)
                {
                    // Since Arrow is being deleted, no need to handle Unregistration for head and tail
                    systemHardwareArrow.Unanchor(EndpointOperation.Head);
                    systemHardwareArrow.Unanchor(EndpointOperation.Tail);
                }

                // Object is Node, which implies that it could become an anchor, check the map to see if it contains an entry
                Node node = transaction.TargetElement as Node;
                IEnumerable<AnchoringInfo> allAnchoringInformation;
                // Only nodes with map entries are anchors; other nodes moving or being removed
                // never affect arrows.
                if (node != null && _anchoringMap.TryGetAnchoringInfo(node, out allAnchoringInformation))
                {
                    // Handle Component Remove
                    switch (transaction.ChangeType)
                    {
                        // Insert is not handled here; inserted arrows are anchored after this
                        // loop, and inserted nodes have no anchoring entries yet.
                        case OwnerComponentChangeType.ChildDeleted:
                            HandleOwnerComponentRemove(allAnchoringInformation, node, transaction);
                            break;
                        case OwnerComponentChangeType.ChildMoved:
                            HandleOwnerComponentMove(transaction, allAnchoringInformation);
                            break;
                    }
                }
            }

            // Handle Arrow Insert
            HandleArrowOwnerComponentInsert(provider);
        }

        /// <summary>
        /// Arrow OwnerComponentTransaction Insert handler
        /// </summary>
        /// <param name="provider">Provider for the transactions associated with the rule.</param>
        private static void HandleArrowOwnerComponentInsert(IProvideFilteredTransactionCaches provider)
        {
            // Handle Arrow Insert
            var arrowInsertTransactions = provider.QueryFilter<TypeFilteredTransactionCache>().OfType<OwnerComponentTransactionItem>().
                Where(t => t.ChangeType == OwnerComponentChangeType.ChildAdded && t.TargetElement is SystemHardwareArrow).ToArray();

            // Nothing to anchor, so the process scan below is skipped.
            if (!arrowInsertTransactions.Any())
            {
                return;
            }

            // Collects processes inserted in the same batch; an arrow endpoint keeps its anchor
            // only if its target is one of these.
            HashSet<Process> insertedProcesses = new HashSet<Process>();

            foreach (var createdProcessTransaction in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<OwnerComponentTransactionItem>().
                Where(t => t.ChangeType == OwnerComponentChangeType.ChildAdded && t.TargetElement is Process))
            {
                insertedProcesses.Add((Process)createdProcessTransaction.TargetElement);
            }

            foreach (var arrowInsertTransaction in arrowInsertTransactions)
            {
                var arrow = (SystemHardwareArrow)arrowInsertTransaction.TargetElement;

                // Anchor the head
                HandleArrowEndpointAnchoring(arrow, EndpointOperation.Head, insertedProcesses);

                // Anchor the tail
                HandleArrowEndpointAnchoring(arrow, EndpointOperation.Tail, insertedProcesses);
            }
        }

        /// <summary>
        /// Arrow Endpoint Anchoring Handling method.
        /// </summary>
        /// <param name="arrow">Selected Arrow</param>
        /// <param name="endpoint">Arrow Endpoint</param>
        /// <param name="insertedProcesses">Processes that were inserted in this transaction</param>
        private static void HandleArrowEndpointAnchoring(SystemHardwareArrow arrow, EndpointOperation endpoint, IEnumerable<Process> insertedProcesses)
        {
            // Endpoints that were free when inserted stay free.
            if (!arrow.IsAnchored(endpoint))
            {
                return;
            }

            // Find the document that is being anchored to
            ISystemModelContent systemModelContent = endpoint == EndpointOperation.Head ? arrow.HeadAttachedTo : arrow.TailAttachedTo;
            ISystemDocumentContent document;
            if (!NationalInstruments.MetaDiagram.SourceModel.SystemDocumentContent.TryGetSystemDocumentContent(systemModelContent, out document))
            {
                // Only asserts; the code goes on with a null document, and the cast below then
                // yields a null node.
                Log.Assert(164337017u, false, "Unable to obtain document model from system model content.");
            }

            // The target was created alongside the arrow, for example in a paste, so the anchor is
            // rebuilt on the new document node; otherwise the endpoint points at something outside
            // this batch and is released.
            if(insertedProcesses.Contains(systemModelContent))
            {
                // Anchor and update deltas using helper
                var node = (Node)document;
                // Modifiers are computed before anchoring so the anchor starts with geometry that
                // matches the current vertical view.
                arrow.ComputeVerticalViewModifiers(node, endpoint);
                arrow.Anchor(node, endpoint);
            }
            else
            {
                arrow.Unanchor(endpoint);
            }
        }

        /// <summary>
        /// Handles Arrow Endpoint OwnerComponentTransaction Move
        /// </summary>
        /// <param name="item">Structure that contains information about component Move</param>
        /// <param name="infos">Enumerable of anchoring information</param>
        private void HandleOwnerComponentMove(OwnerComponentTransactionItem item, IEnumerable<AnchoringInfo> infos)
        {
            // Check if move is a parent -> child operation (Move can only occur in the SymbolModels, HW2 or root diagram, so if the old owner is a diagram, this is a parent -> child operation)
            if (item.OldOwner is SystemDiagramRootDiagram)
            {
                // If this a new move operation, the the distances must be reset. However, if this is a "Move to Parent.." set of operations then
                // in this scenario an additional Move can occur and so the distances must not be reset.
                var resetDeltas = !IsContinuousTransaction(item);

                // Moving from the root diagram into a parent, so the arrow registers with each
                // ancestor of the new owner.
                foreach (var info in infos)
                {
                    // RegisterAncestors will handle the stepping up of the element that does the anchoring, and swaps that information as we step through each level.
                    info.Arrow.RegisterAncestorsAndResetDeltas(item.NewOwner, info.Endpoint, resetDeltas);
                }

                // The top of the continuous operation was found, cleanup to try and allow for the desired continuous computation.
                if (resetDeltas)
                {
                    _previousOwnerChangeTransaction = null;
                }
            }

            // Check if move is a child -> parent operation (Move can only occur in the SymbolModels, HW2 or root diagram, so if the new owner is a diagram, this is a child -> parent operation)
            else if (item.NewOwner is SystemDiagramRootDiagram)
            {
                foreach (var info in infos)
                {
                    // Leaving a parent for the root diagram, so the arrow drops its ancestor chain
                    // but keeps the tracked positions for a Move that may follow.
                    info.Arrow.UnregisterAndTrackAncestors(item.OldOwner, info.Endpoint);
                }
                // Records the top-level transaction so a follow-on Move inside it is treated as
                // continuous and keeps its deltas.
                _previousOwnerChangeTransaction = GetTopmostTransactionItem(item);
            }

            // Check if move is a hardware child -> hardware child operation
            else if (item.OldOwner is SystemHardwareDiagram && item.NewOwner is SystemHardwareDiagram)
            {
                // A move between hardware diagrams both unregisters and re-registers, and deltas
                // are kept when it continues an earlier owner change.
                var resetDeltas = !IsContinuousTransaction(item);
                // Copied because unregistering changes the map entries being iterated.
                foreach (var info in infos.ToArray())
                {
                    // Unregister the Arrow from the parent's of the moved object
                    info.Arrow.UnregisterAncestors(item.OldOwner, info.Endpoint);

                    // Register the anchor and order the ancestors appropriatly for updating the deltas
                    info.Arrow.RegisterAncestorsAndResetDeltas(item.NewOwner, info.Endpoint, resetDeltas);
                }
            }
        }

        /// <summary>
        /// Handles Arrow Endpoint OwnerComponentTransaction Remove
        /// </summary>
        /// <param name="infos">Enumerable of anchoring information</param>
        /// <param name="node">Removed Node</param>
        /// <param name="item">Structure that contains information about removed component</param>
        private void HandleOwnerComponentRemove(IEnumerable<AnchoringInfo> infos, Element node, OwnerComponentTransactionItem item)
        {
            //Get node removal information, unregister from arrow, and unanchor arrow
            if (infos != null)
            {
                // Copied because unregistering removes the entries being iterated.
                foreach (var info in infos.ToArray())
                {
                    info.Arrow.Unanchor(info.Endpoint);

                    // Unregister Arrow from the deleted object, allowing it to clean up maps and anchoring information
                    info.Arrow.UnregisterAncestors(node, info.Endpoint);
                    // The old owner's ancestors are unregistered too, since the node is no longer
                    // beneath them.
                    info.Arrow.UnregisterAncestors(item.OldOwner, info.Endpoint);
                }
            }

            // A remove ends the continuous sequence, so the next move starts fresh and resets its
            // deltas.
            if (IsContinuousTransaction(item))
            {
                _previousOwnerChangeTransaction = null;
            }
        }

        /// <summary>
        /// Handles SystemHardwareArrow Endpoint OwnerComponentTransaction Switch Model
        /// </summary>
        /// <param name="provider">Provides access to the transactions associated with the rule.</param>
        private void HandleOwnerComponentSwitchModel(IProvideFilteredTransactionCaches provider)
        {
            // Get Required Tags, process creation tag bundles required information about the move
            var processSelectionTag = provider.Context.GetFirstTag<ProcessSelectAfterCreationTag>();
            // Runs only when a process has been swapped for a new one and both sides of the swap
            // are known.
            if (processSelectionTag == null || processSelectionTag.RemovedSystemDocumentContent == null || processSelectionTag.AddedSystemDocumentContent == null)
            {
                return;
            }

            // Handle Parent Switching operations
            // The process selection tag is applied at service execution time, and so the anchoring information has not updated yet.
            // Since the removed object is technically what the arrow is behaving as though it is anchored to right now, we need to retrieve the ownerNode from the removed object.
            var removedDocument = processSelectionTag.RemovedSystemDocumentContent.FirstOrDefault(sdc => sdc.SystemModelContent == processSelectionTag.RemovedProcess) as Node;
            Node oldOwnerNode;
            // Unregistration runs before reanchoring so the old ancestor chain is cleared before
            // the arrow attaches to the new document.
            foreach (var info in GetArrowUnregisterInformation(provider, removedDocument, out oldOwnerNode))
            {
                info.Arrow.UnregisterAndTrackAncestors(oldOwnerNode, info.Endpoint);
            }

            var anchoringInformation = GetArrowReanchoringInformation(removedDocument);
            var createdProcessSDC = processSelectionTag.AddedSystemDocumentContent.FirstOrDefault(sdc => sdc.SystemModelContent == processSelectionTag.ProcessToSelect) as Node;
            foreach (var info in anchoringInformation)
            {
                // Keeps the stored deltas so the arrow keeps the same offsets on the replacement
                // process.
                info.Arrow.AnchorAndMaintainDeltas(createdProcessSDC, info.Endpoint);
            }
        }

        /// <summary>
        /// Retrieves the arrow unregister information.
        /// </summary>
        private IEnumerable<AnchoringInfo> GetArrowUnregisterInformation(IProvideFilteredTransactionCaches provider, Node removedDocumentContent, out Node oldOwnerNode)
        {
            Verifier.VerifyArgumentIsNotNull(provider, "provider");
            Verifier.VerifyArgumentIsNotNull(removedDocumentContent, "removedDocumentContent");

            // The old owner comes from the parent transaction, because the remove of the swapped
            // document may not appear in this rule's filtered cache.
            var oldOwner = provider.Context.ParentTransaction.Transactions.OfType<OwnerComponentTransactionItem>()
                            .Where(t => t.ChangeType == OwnerComponentChangeType.ChildDeleted && t.TargetElement == removedDocumentContent)
                            .Select(t => t.OldOwner).FirstOrDefault();

            // No remove of this document found, so there is nothing to unregister.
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

            IEnumerable<AnchoringInfo> infos;
            // The result is copied so later map updates don't change the list while callers
            // iterate it.
            return _anchoringMap.TryGetAnchoringInfo(removedDocumentContent, out infos) ? infos.ToList() : new List<AnchoringInfo>();
        }

        /// <summary>
        /// Retrieves the arrow reanchoring information.
        /// </summary>
        private IEnumerable<AnchoringInfo> GetArrowReanchoringInformation(Node removedNode)
        {
            Verifier.VerifyArgumentIsNotNull(removedNode, "removedNode");

            IEnumerable<AnchoringInfo> infos;
            return _anchoringMap.TryGetAnchoringInfo(removedNode, out infos) ? infos.ToList() : new List<AnchoringInfo>();
        }
        #endregion

        /// <summary>
        /// Handles Bounds Changed Operations
        /// </summary>
        /// <param name="nodeBoundsChangeTransactions">Transactions for all bounds changed operations</param>
        /// <param name="verticalViewChange">If the vertical view has changed</param>
        private void HandleEndpointObjectBoundsChangeOperations(IEnumerable<BoundsChange<Node>> nodeBoundsChangeTransactions, bool verticalViewChange)
        {
            foreach (BoundsChange<Node> transaction in nodeBoundsChangeTransactions)
            {
                IEnumerable<AnchoringInfo> infos;
                // Only nodes with anchored arrows matter; all other bounds changes are skipped.
                if (_anchoringMap.TryGetAnchoringInfo(transaction.TargetElement, out infos))
                {
                    var copyOfTransaction = transaction;
                    // Copied because the arrow updates below may change the map entry.
                    var copyOfInfos = infos.ToList();

                    // During a vertical view change the resize comes from the view itself, so
                    // modifiers are recomputed instead of scaling the deltas.
                    if (transaction.IsResize && !verticalViewChange)
                    {
                        // Update Delta
                        foreach (var info in copyOfInfos)
                        {
                            info.Arrow.UpdateArrowDeltasOnNodeResize(copyOfTransaction.TargetElement, info.Endpoint, copyOfTransaction.NewBounds);
                        }
                    }
                    else if (verticalViewChange)
                    {
                        // Update Modifiers
                        foreach (var info in copyOfInfos)
                        {
                            info.Arrow.ComputeVerticalViewModifiers(copyOfTransaction.TargetElement, info.Endpoint);
                        }
                    }

                    // Update the arrow geometry using the stored deltas
                    foreach (var info in copyOfInfos)
                    {
                        // Runs for every bounds change, moves included, so the endpoints follow
                        // the node with the current deltas.
                        info.Arrow.UpdateArrowGeometryUsingDeltas(copyOfTransaction.TargetElement, info.Endpoint);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a dictionary of arrows to transactions so that arrows may be handled one at a time.
        /// </summary>
        /// <param name="provider">Provide filtered transactions for the change that is occurring in particular time.</param>
        private Dictionary<SystemHardwareArrow, List<PropertyExpressionReplaceValueTransactionItem>> CreateArrowTransactionDictionary(IProvideFilteredTransactionCaches provider)
        {
            var arrowTransactionDictionary = new Dictionary<SystemHardwareArrow, List<PropertyExpressionReplaceValueTransactionItem>>();

            foreach (var transactionItem in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyExpressionReplaceValueTransactionItem>())
            {
                var systemHardwareArrow = transactionItem.TargetElement as SystemHardwareArrow;

                // Method only deals with System Hardware Arrows
                if (systemHardwareArrow == null)
                {
                    continue;
                }

                // End the step if the target is not anchored
                if (systemHardwareArrow.HeadAttachedTo == null && systemHardwareArrow.TailAttachedTo == null)
                {
                    // An arrow with neither end attached needs no anchoring, so its changes are
                    // skipped.
                    continue;
                }

                // Create the bucket/transaction list for new arrows
                List<PropertyExpressionReplaceValueTransactionItem> transactionList;
                if (!arrowTransactionDictionary.TryGetValue(systemHardwareArrow, out transactionList))
                {
                    transactionList = new List<PropertyExpressionReplaceValueTransactionItem>();
                    arrowTransactionDictionary.Add(systemHardwareArrow, transactionList);
                }

                transactionList.Add(transactionItem);
            }

            return arrowTransactionDictionary;
        }

        /// <summary>
        /// Run this rule as the transactions are progressing
        /// </summary>
        public override bool ShouldRunOnIntermediateTransactions => true;

        /// <summary>
        /// Handles Arrow Move Operations
        /// </summary>
        /// <param name="arrowTransactionDictionary">The dictionary from Target Element to Transaction</param>
        /// <param name="nodeBoundsChangeTransactions">Transactions for all bounds changed operations</param>
        private void HandleArrowMoveOperations(Dictionary<SystemHardwareArrow, List<PropertyExpressionReplaceValueTransactionItem>> arrowTransactionDictionary, IList<BoundsChange<Node>> nodeBoundsChangeTransactions)
        {
            // Iterate through every Arrow that was transacted
            foreach (var kvp in arrowTransactionDictionary)
            {
                var arrow = kvp.Key;
                var transactions = kvp.Value;

                // If the two conditions have happened, it implies that this is movement, since the check for "Top" comes first, it means that it is face that
                // moves the x position and screws things up. Checking for "Top" and "Left" were flawed, therefore the actual condition went to comparing "Top" and "Left" with "Width" and "Height"
                if (arrow.ShapeFinished && IsArrowMove(transactions))
                {
                    // Check for endpoints that shouldn't be moved.
                    var resizedTargets = nodeBoundsChangeTransactions.Select(t => t.TargetElement);

                    // An arrow whose anchor target is itself being resized in this batch is held
                    // in place and its Left/Top change is undone.
                    if (SystemHardwareArrowHelper.IsArrowMovementInhibitedByAnyOf(arrow, resizedTargets))
                    {
                        // revert proposed movement
                        foreach (var transaction in transactions)
                        {
                            RevertMovementChanges(arrow, transaction);
                        }
                        continue;
                    }

                    // Check if any of the anchors in the anchoring maps correspond to a Head/Tail on this arrow.
                    // If no anchors are found on the arrow, then unanchor it's endpoints.
                    var hasHeadAnchor = false;
                    var hasTailAnchor = false;

                    // An endpoint stays anchored only if its anchor node moved in this same batch;
                    // an arrow dragged alone detaches both ends.
                    foreach (var transaction in nodeBoundsChangeTransactions)
                    {
                        IEnumerable<AnchoringInfo> infos;
                        if (_anchoringMap.TryGetAnchoringInfo(transaction.TargetElement, out infos))
                        {
                            foreach (var info in infos.Where(info => info.Arrow.Equals(kvp.Key)))
                            {
                                if (info.Endpoint == EndpointOperation.Head)
                                {
                                    hasHeadAnchor = true;
                                }
                                else
                                {
                                    hasTailAnchor = true;
                                }
                            }
                        }
                    }
                    if (!hasHeadAnchor)
                    {
                        arrow.Unanchor(EndpointOperation.Head);
                    }
                    if (!hasTailAnchor)
                    {
                        arrow.Unanchor(EndpointOperation.Tail);
                    }
                }
            }
        }

        /// <summary>
        /// Determines if the transactions for this target element signify a movement operation.
        /// </summary>
        /// <param name="transactions">List of transactions for this target element.</param>
        /// <returns>True if a move, false otherwise.</returns>
        private static bool IsArrowMove(List<PropertyExpressionReplaceValueTransactionItem> transactions)
        {
            var anyTopOrLeft = transactions.Any(t => t.PropertyName.Equals("Top") || t.PropertyName.Equals("Left"));
            var anyWidthOrHeight = transactions.Any(t => t.PropertyName.Equals("Width") || t.PropertyName.Equals("Height"));
            // Left or Top without Width or Height is a move; any size change means a reshape or
            // endpoint drag.
            return anyTopOrLeft && !anyWidthOrHeight;
        }

        /// <summary>
        /// Reverts the proposed movement changes to the model in case we know at the time of notification
        /// that the move should not happen.
        /// </summary>
        /// <param name="arrow">The arrow being moved.</param>
        /// <param name="transaction">The specific transaction for this change notification.  May contain only the X or only the Y property changes.</param>
        private static void RevertMovementChanges(SystemHardwareArrow arrow, PropertyExpressionReplaceValueTransactionItem transaction)
        {
            // using computed delta, apply the reverse of the delta in the transaction.
            if (transaction.PropertyName.Equals("Left"))
            {
                // Example: Left going from 100 to 130 gives 30, so both endpoints shift back by 30
                // on X.
                var xDelta = (float)transaction.NewValue - (float)transaction.OldValue;
                arrow.HeadCoordinate = new SMPoint(arrow.HeadCoordinate.X - xDelta, arrow.HeadCoordinate.Y);
                arrow.TailCoordinate = new SMPoint(arrow.TailCoordinate.X - xDelta, arrow.TailCoordinate.Y);
            }
            else if (transaction.PropertyName.Equals("Top"))
            {
                var yDelta = (float)transaction.NewValue - (float)transaction.OldValue;
                arrow.HeadCoordinate = new SMPoint(arrow.HeadCoordinate.X, arrow.HeadCoordinate.Y - yDelta);
                arrow.TailCoordinate = new SMPoint(arrow.TailCoordinate.X, arrow.TailCoordinate.Y - yDelta);
            }
            else
            {
                // Only Left and Top are expected, since IsArrowMove limits this path to moves.
                Log.ReportErrorInternal(123924482u, new ArgumentException("Non-movement transaction passed to movement reset method."));
            }
        }

        /// <summary>
        /// HandleViewFacadePropertyChangedOperations
        /// </summary>
        /// <param name="provider">Provide filtered transactions for the change that is occurring in particular time.</param>
        private void HandleViewFacadePropertyChangeOperations(IProvideFilteredTransactionCaches provider)
        {
            // Finding the facade property change transactions
            foreach (var transaction in provider.QueryFilter<TypeFilteredTransactionCache>().OfType<PropertyTransactionItem>().
                Where(t => t.PropertyName == "Facade"))
            {
                IEnumerable<AnchoringInfo> infos;
                // The cast assumes facade changes only target nodes; any other target makes it
                // throw.
                if (_anchoringMap.TryGetAnchoringInfo((Node)transaction.TargetElement, out infos))
                {
                    var copyOfTransaction = transaction;
                    foreach (var info in infos)
                    {
                        // Handle to HandleViewFacade change operations from Hardware 1.0 DocumentModel -> HW 2.0 SymbolModel
                        info.Arrow.HandleViewFacadeChanged((Node)copyOfTransaction.TargetElement, info.Endpoint);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the topmost transaction
        /// </summary>
        /// <param name="transactionItem">Selected transaction item</param>
        /// <returns>Topmost transaction</returns>
        private static TransactionItem GetTopmostTransactionItem(TransactionItem transactionItem)
        {
            // Climbs to the outermost TransactionItem; null when the item has no TransactionItem
            // parent.
            var parentTransction = transactionItem.ParentTransaction as TransactionItem;

            // Get the top level transaction
            while (parentTransction != null && parentTransction.ParentTransaction is TransactionItem)
            {
                // Stops at the last ancestor that is still a TransactionItem.
                parentTransction = parentTransction.ParentTransaction as TransactionItem;
            }
            return parentTransction;
        }

        /// <summary>
        /// Determines if the vertical view has changed
        /// </summary>
        /// <param name="provider">Provides access to the transactions associated with the rule.</param>
        /// <returns>If the vertical view changed</returns>
        private static bool IsVerticalViewChange(IProvideFilteredTransactionCaches provider)
        {
            // A vertical view change is detected by a dynamic property update whose new value is a
            // PartsViewVerticalSize.
            return provider.QueryFilter<TypeFilteredTransactionCache>().OfType<DynamicPropertyTransactionItem>()
                            .Any(item => item.SymbolValueUpdate.NewValue is PartsViewVerticalSize);
        }

        /// <summary>
        /// Gets a boolean for if the transactions are an OwnerComponent Change and in the designated continuous operation.
        /// </summary>
        /// <param name="transactionItem">Transaction Item for this action.</param>
        /// <returns>true if the transaction item is considered a continous operation with the previous, false if it is wholly unique and should be handled alone.</returns>
        private bool IsContinuousTransaction(TransactionItem transactionItem)
        {
            // Continuous means this item has the same top-level transaction as the last
            // child-to-parent move; when neither has one, both are null and they also count as
            // equal.
            return GetTopmostTransactionItem(transactionItem) == _previousOwnerChangeTransaction;
        }
    }
}
