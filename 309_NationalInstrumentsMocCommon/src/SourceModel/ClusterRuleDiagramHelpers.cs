using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// This class contains helper methods for <see cref="ClusterRuleDiagram"/>.
    /// </summary>
    public static class ClusterRuleDiagramHelpers
    {
        /// <summary>
        /// Collapses a list of transaction items to those not originating from a cluster rule,
        /// and returns descriptions expressing changes to literal element data type.
        /// </summary>
        /// <param name="allItems">The list of all model transaction items.</param>
        /// <param name="clusterRule">The cluster rule, whose items are omitted.</param>
        /// <returns>An enumeration of descriptions of Literal data type changes.</returns>
        public static IEnumerable<PropertyTransactionItem> FilterClusterTypeChanges(
            IEnumerable<TransactionItem> allItems, ModelBatchRule clusterRule)
        {
            // Get the changes to literal data types, ignoring any changes within cluster rules.
            var dataTypeChanges =
                from change in allItems.OfType<PropertyTransactionItem>()
                where change.TargetElement is ClusterLiteral && change.PropertyName == "DataType" &&
                change.InitiatingRule != clusterRule
                select change;
            // Ignore changes if from Void to anything, but not anything to Void.
            foreach (var propertyItem in dataTypeChanges)
            {
                // The existing comment speaks of Void, but this filter also drops changes whose
                // old or new value is not an ValriTor, and changes where the type did not actually
                // differ.
                var oldValue = propertyItem.OldValue;
                var newValue = propertyItem.NewValue;
                // The check skips a change from Void to a real type. A change from a real type to
                // Void still passes.
                if (oldValue is ValriTor oldType && !oldType.IsVoid() && newValue is ValriTor newType && oldType != newType)
                {
                    yield return propertyItem;
                }
            }
        }

        /// <summary>
        /// Collapses a list of transaction items to those that represent a single literal added or preserved within a cluster.
        /// </summary>
        /// <param name="allItems">The list of all model transaction items.</param>
        /// <param name="clusterRule">The cluster rule.</param>
        /// <returns>An enumeration of simplified owner change items.</returns>
        public static IEnumerable<OwnerComponentChange<Literal, Element>> CollapseAndFilterAddAndMoveChanges(
            IEnumerable<TransactionItem> allItems, ModelBatchRule clusterRule)
        {
            // Collapse the list of transaction items to changes in Literal ownership, ignoring any transaction that originates from a cluster rule.
            var collapsed = allItems
                .Where(t => t.InitiatingRule != clusterRule)
                .CollapseOwnerChanges<Literal, Element>();

            // Check where the change new owner is a Cluster Literal
            foreach (var propertyItem in collapsed)
            {
                // A literal moved from one cluster into another passes here and also passes the
                // remove-and-move filter, because each filter tests only one owner.
                if (propertyItem.NewOwner is ClusterLiteral)
                {
                    yield return propertyItem;
                }
            }
        }

        /// <summary>
        /// Collapses a list of transaction items to those that represent a single literal removed or preserved within a cluster.
        /// </summary>
        /// <param name="allItems">The list of all model transaction items.</param>
        /// <param name="clusterRule">The cluster rule.</param>
        /// <returns>An enumeration of simplified owner change items.</returns>
        public static IEnumerable<OwnerComponentChange<Literal, Element>> CollapseAndFilterRemoveAndMoveChanges(
            IEnumerable<TransactionItem> allItems, ModelBatchRule clusterRule)
        {
            // Collapse the list of transaction items to changes in Literal ownership, ignoring any transaction that originates from a cluster rule.
            var collapsed = allItems
                .Where(t => t.InitiatingRule != clusterRule)
                .CollapseOwnerChanges<Literal, Element>();

            // Check where the change old owner is a Cluster Literal
            foreach (var propertyItem in collapsed)
            {
                // This filter tests only the old owner, so a move between two clusters is reported
                // both here and by the add-and-move filter.
                if (propertyItem.OldOwner is ClusterLiteral)
                {
                    yield return propertyItem;
                }
            }
        }

        /// <summary>
        /// Collapses a list of transaction items to those not originating from a cluster rule.
        /// </summary>
        /// <param name="allItems">The list of all model transaction items.</param>
        /// <param name="clusterRule">The cluster rule, whose items are omitted.</param>
        /// <returns>An enumeration of descriptions of Literal Label text changes.</returns>
        public static IEnumerable<PropertyTransactionItem> FilterRenameChanges(
            IEnumerable<TransactionItem> allItems, ModelBatchRule clusterRule)
        {
            var labelRenames = allItems.OfType<PropertyTransactionItem>()
                .Where(t => t.InitiatingRule != clusterRule &&
                            t.PropertyName == nameof(DiagramText.Text) &&
                            t.TargetElement is DiagramLabel)
                .Select(propertyItem =>
                {
                    // The Where clause above guarantees that the target is a DiagramLabel, so this
                    // cast is never null.
                    var label = propertyItem.TargetElement as DiagramLabel;
                    var literal = label.AttachedTo as Literal;
                    // A label counts only when it is attached to a literal. If that literal
                    // already has a different Label, the label is not its own, so the change is
                    // dropped.
                    if (literal == null || (literal.Label != null && literal.Label != label))
                    {
                        return null;
                    }

                    // Confirm that the label hasn't just been added.
                    var isLiteralInCluster = literal.Owner is ClusterLiteral;
                    // Both values are cast to string, so null and non-null texts compare as
                    // different. Two nulls compare as equal.
                    var isTextChanged = (string)propertyItem.NewValue != (string)propertyItem.OldValue;
                    // Despite the name, this flag is false when the same transaction list holds an
                    // Add of this label. A rename that arrives together with the label's creation
                    // is therefore ignored.
                    var isLiteralNotDeleted = allItems.OfType<OwnerComponentTransactionItem>().
                        FirstOrDefault(t => t.TargetElement == label &&
                        t.ChangeType == OwnerComponentChangeType.Add) == null;
                    return isLiteralInCluster && isTextChanged && isLiteralNotDeleted ? propertyItem : null;
                });

            // The Select above returns null for rejected items, so they must be removed before
            // anything is yielded.
            foreach (var changeItem in labelRenames.Where(t => t != null))
            {
                yield return changeItem;
            }
        }

        /// <summary>
        /// Bin transactions into a dictionary keyed by literal.  Add any data/DataType changes, and
        /// any effected clusters.
        /// </summary>
        /// <param name="transactions">The list of all data and DataType changes.</param>
        /// <returns>The list of clusters effected due to a child literal changing Data/DataType.</returns>
        /// <remarks>
        /// For it to be deemed completed and valid, we need to have a data change, type change, and a cluster change
        /// for the same literal.Ignoring delete changes so far, because if the literal is deleted, the the change is
        /// not necessarily invalid strictly.
        /// The cluster change can only be detected from an add/remove/delete/move change.
        /// If data doesn't change, but structure type does we should still update the data.
        /// </remarks>
        /// <returns>The tuple of literal, its parent cluster, and original data type.</returns>
        public static IEnumerable<Tuple<Literal, ClusterLiteral, ValriTor>> ProcessChildLiteralDataAndTypeChanges(
            IEnumerable<TransactionItem> transactions)
        {
            // Ignore just added literals as we will be initializing them in the ClusterLiteral or other rules, so don't process them here.
            var justAdded =
                new HashSet<Literal>(transactions
                .OwnerChanges<Literal, ClusterLiteral>()
                .Where(t => t.ChangeType == OwnerComponentChangeType.Add ||
                t.ChangeType == OwnerComponentChangeType.DelayAdd)
                .Select(t => t.Component));
            // Only DataType changes produce results. Data changes are applied to the parent
            // cluster straight away inside the loop and return nothing.
            var result = new List<Tuple<Literal, ClusterLiteral, ValriTor>>();
            var changesToClusterChildLiteralDatas = transactions
                .OfType<PropertyTransactionItem>()
                .Where(t => t.TargetElement is Literal && (t.PropertyName == nameof(Literal.Data) || t.PropertyName == nameof(Literal.DataType)) &&
                (((Literal)t.TargetElement).Owner is ClusterLiteral) && !justAdded.Contains((Literal)t.TargetElement));
            // Running the loop forces evaluation of the query. Because of this, the Data side
            // effects happen even if the caller never enumerates the returned list.
            foreach (var clusterLiteralChanges in changesToClusterChildLiteralDatas)
            {
                var targetedLiteral = clusterLiteralChanges.TargetElement as Literal;
                var parentCluster = targetedLiteral.Owner as ClusterLiteral;
                // If Data has been updated, update the parent cluster's data from the child.
                if (clusterLiteralChanges.PropertyName == nameof(Literal.Data))
                {
                    // This runs once for each Data transaction item. If a literal has several Data
                    // changes, the parent is updated several times.
                    parentCluster.UpdateChildLiteralsData(targetedLiteral);
                }
                // If a data type has been updated, then we need to override the Data with the new structure.
                else if (clusterLiteralChanges.PropertyName == nameof(Literal.DataType)
                    && (ValriTor)clusterLiteralChanges.NewValue != (ValriTor)clusterLiteralChanges.OldValue)
                {
                    // This records the parent cluster's DataType as it is now, not the OldValue of
                    // the child, so callers get the cluster's type alongside the child that
                    // changed.
                    ValriTor originalType = parentCluster.DataType;
                    // Store data in tuple
                    result.Add(new Tuple<Literal, ClusterLiteral, ValriTor>(targetedLiteral, parentCluster, originalType));
                }
            }
            // The result is a materialized List, unlike the lazy iterators in the other helpers.
            return result;
        }

        /// <summary>
        /// Resize the cluster to the extents of its children.
        /// </summary>
        /// <param name="clusterWithChildBoundsChanges">The ClusterLiteral with its valid and active children.</param>
        /// <param name="growOnly">If true, make the cluster bigger if necessary without resizing it smaller..  If false, resize normally.</param>
        public static void SizeClusterToFit(KeyValuePair<ClusterLiteral, List<Literal>> clusterWithChildBoundsChanges, bool growOnly)
        {
            bool growRight = false;
            bool growBottom = false;
            // The padding is added to the child's far edge. For example, a child whose Right is 40
            // makes the cluster width 53, and a child whose Bottom is 20 makes the height 23.
            float originalRightPadding = 13;
            float originalBottomPadding = 3;
            float currentRightMostPoint = 0;
            float currentBottomMostPoint = 0;
            var cluster = clusterWithChildBoundsChanges.Key;
            // When the list is null or empty, every literal child is treated as deferred. In that
            // case the first loop visits nothing and every child can set the grow flags.
            var deferredLayoutChildren = clusterWithChildBoundsChanges.Value != null && clusterWithChildBoundsChanges.Value.Any()
                    ? clusterWithChildBoundsChanges.Value
                    : cluster.Components.OfType<Literal>();
            // Only clusters that use the IClusterBehavior facade and have at least one literal
            // child get resized. All other clusters are left untouched.
            if (cluster.Facade == typeof(IClusterBehavior).FullName && deferredLayoutChildren.Any())
            {
                // Children that are not deferred set the baseline extent first, but they never set
                // the grow flags. Shrinking is therefore driven only by deferred children.
                foreach (var child in cluster.Components.OfType<Literal>().Except(deferredLayoutChildren))
                {
                    var childRight = child.Bounds.Right;
                    var childBottom = child.Bounds.Bottom;
                    // The comparison is against the padded running extent, not the raw edge. A
                    // later child that lies within the padding of an earlier one does not move the
                    // extent.
                    if (childRight > currentRightMostPoint)
                    {
                        currentRightMostPoint = childRight + originalRightPadding;
                    }

                    if (childBottom > currentBottomMostPoint)
                    {
                        currentBottomMostPoint = childBottom + originalBottomPadding;
                    }
                }

                foreach (var child in deferredLayoutChildren)
                {
                    var childRight = child.Bounds.Right;
                    var childBottom = child.Bounds.Bottom;
                    if (childRight > currentRightMostPoint)
                    {
                        currentRightMostPoint = childRight + originalRightPadding;
                        growRight = true;
                    }

                    if (childBottom > currentBottomMostPoint)
                    {
                        currentBottomMostPoint = childBottom + originalBottomPadding;
                        growBottom = true;
                    }
                }

                // When growOnly is set, the width changes only if it must increase. Otherwise any
                // grow flag from a deferred child sets the width, which can make the cluster
                // smaller.
                if ((!growOnly && growRight) || currentRightMostPoint > cluster.Width)
                {
                    cluster.Width = currentRightMostPoint;
                }
                if ((!growOnly && growBottom) || currentBottomMostPoint > cluster.Height)
                {
                    cluster.Height = currentBottomMostPoint;
                }
            }
        }
    }
}
