/*
 * Lays out system-diagram content after a palette drop. When the transaction carries both a
 * palette-drop tag and a place-discovered-contents tag, the rule gathers every element whose owner
 * changed to a system diagram root diagram and passes them to the injected layout provider in one
 * batch. A drop that adds only one such element is left as placed, because layout requires at
 * least two items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A new instance is created for each import, and the rule applies only to definitions carrying
    /// the system diagram keyword.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal sealed class PaletteDropLayoutBatchRule : FilteredRule
    {
        private readonly ISystemDiagramLayoutProvider _layoutProvider;

        [ImportingConstructor]
        public PaletteDropLayoutBatchRule(ISystemDiagramLayoutProvider layoutProvider)
        {
            _layoutProvider = layoutProvider;
        }

        public override Guid Bucket => LayoutFilteredRuleBucket.Guid;

        /// <summary>
        /// Runs for intermediate transactions as well, not only for final ones.
        /// </summary>
        public override bool ShouldRunOnIntermediateTransactions => true;

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            // Layout is only performed for palette drops that place discovered contents.
            if (GetPlaceDiscoveredContentsTag(provider) == null)
            {
                return;
            }

            // Materialized once so that the count check and the first item both come from the same
            // set of changes.
            var items = GetItemsForLayout(provider).ToList();

            if (items.Count > 1)
            {
                // Assuming that all items were added into the same diagram, that diagram will be the owner of the first item
                var rootDiagram = (RootDiagram)((Element)items[0]).Owner;
                _layoutProvider.LayOutContent(items, rootDiagram, false);
            }
        }

        private static PlaceDiscoveredContentsTag GetPlaceDiscoveredContentsTag(IProvideFilteredTransactionCaches provider)
        {
            // Returns null unless a palette-drop tag is present, so a place-discovered-contents
            // tag left by some other operation does not trigger layout.
            return provider.Context.HasTag(typeof(PaletteDropTag))
                ? provider.Context.GetFirstTag<PlaceDiscoveredContentsTag>()
                : null;
        }

        private IEnumerable<ISystemDocumentContent> GetItemsForLayout(IProvideFilteredTransactionCaches provider)
        {
            return provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes
                .Where(c => c.NewOwner is SystemDiagramRootDiagram)
                .Select(c => c.Target)
                .OfType<ISystemDocumentContent>();
        }
    }
}
