/*
 * Lays out newly discovered hardware and moves it below what is already on the root diagram, but
 * only after a transaction that both carries a PlaceDiscoveredContentsTag and adds or pastes
 * content. Execute checks both conditions. LayoutDiscoveredContents then gathers the root-level
 * document contents for each discovered model content, hands them to the layout provider, and
 * shifts them down. The shift is the lowest bottom edge of the other root contents plus a 10-unit
 * gap.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Super simple layout rule for placing new discovered hardware below the existing contents of the diagram.
    /// </summary>
    internal class DiscoveredHardwareLayoutRule : FilteredRule
    {
        private readonly SystemManagementDefinition _systemManagementDefinition;
        private readonly ISystemDiagramLayoutProvider _layoutProvider;

        /// <summary>
        /// Public constructor
        /// </summary>
        /// <param name="systemManagementDefinition">Current system management definition</param>
        /// <param name="layoutProvider">The <see cref="ISystemDiagramLayoutProvider"/> for the system diagram</param>
        public DiscoveredHardwareLayoutRule(SystemManagementDefinition systemManagementDefinition, ISystemDiagramLayoutProvider layoutProvider)
        {
            _systemManagementDefinition = systemManagementDefinition;
            _layoutProvider = layoutProvider;
        }

        private SystemDiagramRootDiagram RootDiagram => _systemManagementDefinition.RootDiagram;

        /// <inheritdoc/>
        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            var placeDiscoveredContentsTag = provider.Context.GetFirstTag<PlaceDiscoveredContentsTag>();
            // Both conditions are required: without the tag there is nothing discovered to place,
            // and without an add or paste nothing new exists to lay out.
            if (placeDiscoveredContentsTag == null || !HasAddTransaction(provider))
            {
                // Only needs to run if we create new hardware components and have prescribed positions for those hardware components.
                return;
            }

            LayoutDiscoveredContents(placeDiscoveredContentsTag);
        }

        private bool HasAddTransaction(IProvideFilteredTransactionCaches provider)
        {
            return provider.QueryFilter<SuperimpositionOwnerChangeFilteredTransactionCache>().Changes.Any(IsAddTransactionKind);
        }

        private bool IsAddTransactionKind(OwnerChange<ISystemModelContent, ISystemModelContent> change)
        {
            // Paste counts as an add; moves and other change kinds never trigger the layout.
            return change.Kind == OwnerChangeKind.Add || change.Kind == OwnerChangeKind.Paste;
        }

        private void LayoutDiscoveredContents(PlaceDiscoveredContentsTag tag)
        {
            IReadOnlyList<ISystemDocumentContent> rootContentsToLayout = GetRootContentsToLayout(tag);

            // Returning early keeps the layout provider from being called with an empty list.
            if (!rootContentsToLayout.Any())
            {
                return;
            }

            // Layout the new components, then move them down below existing contents.
            _layoutProvider.LayOutContent(rootContentsToLayout, RootDiagram, false);

            // This must follow the layout call, because it adds an offset to the Y positions the
            // layout chose rather than setting absolute positions.
            MoveNewContentsBelowExisting(rootContentsToLayout);
        }

        private IReadOnlyList<ISystemDocumentContent> GetRootContentsToLayout(PlaceDiscoveredContentsTag tag)
        {
            var rootContents = new List<ISystemDocumentContent>();
            foreach (var modelContent in tag.DiscoveredToDiagramContents.Values)
            {
                // Model contents with no document content are skipped. One model content can map
                // to several document contents, and only those owned directly by the root diagram
                // are kept.
                if (_systemManagementDefinition.TryGetSystemDocumentContent(modelContent, out var systemDocumentContents))
                {
                    rootContents.AddRange(systemDocumentContents.Where(IsRootLevel));
                }
            }

            return rootContents;
        }

        private bool IsRootLevel(ISystemDocumentContent content)
        {
            // The cast expects every document content to be an Element and throws
            // InvalidCastException otherwise.
            return ((Element)content).Owner is SystemDiagramRootDiagram;
        }

        private void MoveNewContentsBelowExisting(IReadOnlyList<ISystemDocumentContent> rootContentsToLayout)
        {
            var nextY = GetNextYCoordinate(rootContentsToLayout);

            // Contents that are not IViewElement keep their laid-out position.
            foreach (var rootContent in rootContentsToLayout.OfType<IViewElement>())
            {
                var rect = rootContent.Bounds;
                // Example: if existing content sits at Y=20 with height 50, nextY is 80, so a new
                // item laid out at Y=5 ends up at Y=85.
                rect.Y += nextY;
                rootContent.Bounds = rect;
            }
        }

        private float GetNextYCoordinate(IEnumerable<ISystemDocumentContent> rootContentsToLayout)
        {
            float nextY = 0;
            // Except removes the new contents so their own bounds cannot push them further down.
            foreach (var content in ((Element)RootDiagram).Components.OfType<ISystemDocumentContent>()
                .Except(rootContentsToLayout).OfType<IViewElement>())
            {
                // On a diagram with no other view contents nextY stays 0, and the new contents
                // keep the positions the layout gave them.
                nextY = Math.Max(nextY, content.Bounds.Y + content.Bounds.Height + 10f);
            }
            return nextY;
        }
    }
}
