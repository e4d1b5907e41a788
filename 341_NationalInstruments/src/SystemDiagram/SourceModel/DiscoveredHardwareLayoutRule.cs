/*
 * A transaction rule that starts diagram layout in response to edits, in one of two modes. If the
 * root diagram uses stacked-tree layout, it starts one asynchronous refresh of the whole diagram
 * per parent transaction. The trigger is a changed hardware alias on a process, an owner change,
 * or a change in a Bounds height. The parent transaction is then tagged so nested runs of the rule
 * do nothing. Otherwise, newly added or pasted discovered contents listed in a
 * PlaceDiscoveredContentsTag are laid out by the layout provider and then shifted below the
 * existing root-level elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

using ISystemDocumentContent = NationalInstruments.MetaDiagram.SourceModel.ISystemDocumentContent;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class DiscoveredHardwareLayoutRule : FilteredRule
    {
        /// <summary>
        /// Supplies the root diagram and the lookup from system model content to its diagram
        /// content.
        /// </summary>
        private readonly LiveSystemDefinition _liveSystemDefinition;
        private readonly ISystemDiagramLayoutProvider _layoutProvider;

        public DiscoveredHardwareLayoutRule(
            LiveSystemDefinition liveSystemDefinition,
            ISystemDiagramLayoutProvider layoutProvider)
        {
            _liveSystemDefinition = liveSystemDefinition;
            _layoutProvider = layoutProvider;
        }

        /// <summary>
        /// Read from the live definition on every access rather than cached.
        /// </summary>
        private SystemDiagramRootDiagram RootDiagram => _liveSystemDefinition.RootDiagram;

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            if (SystemDiagramToAutoLayoutMapperVisitor.IsDiagramUsingStackedTreeLayout(RootDiagram))
            {
                var parentTransaction = provider.Context.ParentTransaction;
                // The tag is added below whenever a layout is started, so a second run of this
                // rule inside the same parent transaction returns here.
                if (parentTransaction.HasTag(typeof(PerformedStackTreeLayoutTag)))
                {
                    // contained rule in a transaction that already
                    // included a layout. Avoid recursively calling
                    // layout within this same transaction.
                    return;
                }

                // Computed once and used both for the trigger test and for the tag.
                var renamedProcesses = GetRenamedProcesses(provider);
                if (renamedProcesses.Any() || HasChangeTransaction(provider) || HasBoundsHeightChanges(provider))
                {
                    if (renamedProcesses.Any())
                    {
                        parentTransaction.AddTag(new RenamedProcessesTag(renamedProcesses));
                    }

                    // The layout task is stored in the tag and is not awaited, so Execute returns
                    // before the layout finishes.
                    var performLayoutTask = RootDiagram.RefreshDiagramLayoutAsync();
                    parentTransaction.AddTag(new PerformedStackTreeLayoutTag(performLayoutTask));
                    performLayoutTask.IgnoreAwait();
                }
            }
            else
            {
                // The tag alone is not enough: placement happens only if the transaction also
                // holds an Add or Paste owner change.
                var tag = provider.Context.GetFirstTag<PlaceDiscoveredContentsTag>();
                if (tag != null && HasAddTransaction(provider))
                {
                    LayoutDiscoveredContents(tag);
                }
            }
        }

        /// <summary>
        /// Collects processes whose dynamic HardwareAlias property changed in this transaction; a
        /// process changed twice appears twice.
        /// </summary>
        private static IReadOnlyCollection<IProcess> GetRenamedProcesses(
            IProvideFilteredTransactionCaches provider)
        {
            return provider.QueryFilter<TargetTypeFilteredTransactionCache>()
                .WhereTargetIsType<IProcess>()
                .OfType<DynamicPropertyTransactionItem>()
                .Where(item => item.PropertyName == DiscoverySymbols.HardwareAlias.Name)
                .Select(item => (IProcess)item.TargetElement)
                .ToList();
        }

        private static bool HasBoundsHeightChanges(IProvideFilteredTransactionCaches provider)
        {
            return provider
                .QueryFilter<TypeFilteredTransactionCache>()
                .OfType<TypedPropertyTransactionItem<SMRect>>()
                .Any(IsBoundsHeightChange);
        }

        /// <summary>
        /// Only a property named "Bounds" counts, and only if its height differs; moves and width
        /// changes do not. Example: old (0, 0, 80, 40), new (30, 50, 120, 40) gives false.
        /// </summary>
        private static bool IsBoundsHeightChange(TypedPropertyTransactionItem<SMRect> item)
        {
            var oldHeight = item.OldValueAsType.Height;
            var newHeight = item.NewValueAsType.Height;
            return !oldHeight.Equals(newHeight)
                && item.PropertyName == "Bounds";
        }

        /// <summary>
        /// Any owner change counts here, unlike HasAddTransaction, which accepts only Add or Paste.
        /// </summary>
        private static bool HasChangeTransaction(IProvideFilteredTransactionCaches provider)
        {
            return provider
                .QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>()
                .Changes
                .Any();
        }

        private static bool HasAddTransaction(IProvideFilteredTransactionCaches provider)
        {
            return provider
                .QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>()
                .Changes
                .Any(IsAddTransactionKind);
        }

        private static bool IsAddTransactionKind(OwnerChange<ISystemModelContent, ISystemModelContent> change)
        {
            return change.Kind == OwnerChangeKind.Add || change.Kind == OwnerChangeKind.Paste;
        }

        /// <summary>
        /// The new contents are first arranged among themselves, then shifted as one block, so
        /// their relative layout is kept.
        /// </summary>
        private void LayoutDiscoveredContents(PlaceDiscoveredContentsTag tag)
        {
            var rootContentsToLayout = GetRootContentsToLayout(tag);
            if (!rootContentsToLayout.Any())
            {
                return;
            }

            _layoutProvider.LayOutContent(rootContentsToLayout, RootDiagram, false);
            MoveNewContentsBelowExisting(rootContentsToLayout);
        }

        /// <summary>
        /// Discovered items that have no diagram content add nothing, and nested content is
        /// skipped; only items owned directly by the root diagram are collected.
        /// </summary>
        private IReadOnlyList<ISystemDocumentContent> GetRootContentsToLayout(PlaceDiscoveredContentsTag tag)
        {
            var rootContentsToLayout = new List<ISystemDocumentContent>();
            foreach (var systemModelContent in tag.DiscoveredToDiagramContents.Values)
            {
                if (_liveSystemDefinition.TryGetSystemDocumentContent(systemModelContent, out var contents))
                {
                    rootContentsToLayout.AddRange(contents.Where(IsRootLevel));
                }
            }

            return rootContentsToLayout;
        }

        private static bool IsRootLevel(ISystemDocumentContent content)
        {
            return content.Owner is SystemDiagramRootDiagram;
        }

        /// <summary>
        /// Adds the same offset to each element's Y. Example: offset 210 and an element at Y 30
        /// gives Y 240.
        /// </summary>
        private void MoveNewContentsBelowExisting(IReadOnlyList<ISystemDocumentContent> rootContentsToLayout)
        {
            var nextYCoordinate = GetNextYCoordinate(rootContentsToLayout);
            foreach (var newElement in rootContentsToLayout.OfType<IViewElement>())
            {
                var bounds = newElement.Bounds;
                bounds.Y += nextYCoordinate;
                newElement.Bounds = bounds;
            }
        }

        /// <summary>
        /// Finds the lowest bottom among root components other than the new ones, plus a gap of 10.
        /// Example: existing bottoms 100 and 200 give 210. With no other elements the result is 0,
        /// so the new contents stay where they were laid out.
        /// </summary>
        private float GetNextYCoordinate(IEnumerable<ISystemDocumentContent> rootContentsToLayout)
        {
            var maxBottom = 0F;
            foreach (var viewElement in RootDiagram.Components
                .OfType<ISystemDocumentContent>()
                .Except(rootContentsToLayout)
                .OfType<IViewElement>())
            {
                maxBottom = Math.Max(maxBottom, viewElement.Bounds.Bottom + 10F);
            }

            return maxBottom;
        }
    }
}
