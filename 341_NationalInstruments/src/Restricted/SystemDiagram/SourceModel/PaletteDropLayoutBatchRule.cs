/*
 * Arranges items dropped from the palette onto a system diagram. The rule acts only when the
 * transaction context carries both a PaletteDropTag and a PlaceDiscoveredContentsTag. It then
 * gathers the targets of owner changes whose new owner is a system diagram root and passes them to
 * the injected layout provider. It sits in the layout rule bucket and also runs on intermediate
 * transactions.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [RequiredKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    internal class PaletteDropLayoutBatchRule : FilteredRule
    {
        private readonly ISystemDiagramLayoutProvider _layoutProvider;

        [ImportingConstructor]
        public PaletteDropLayoutBatchRule(ISystemDiagramLayoutProvider layoutProvider)
        {
            _layoutProvider = layoutProvider;
        }

        public override System.Guid Bucket
        {
            get { return LayoutFilteredRuleBucket.Guid; }
        }

        public override bool ShouldRunOnIntermediateTransactions
        {
            get { return true; }
        }

        public override void Execute(IProvideFilteredTransactionCaches provider)
        {
            if (GetPlaceDiscoveredContentsTag(provider) == null)
            {
                return;
            }

            var content = GetItemsForLayout(provider).ToList();
            // Layout needs at least two items. A drop that places three items on the diagram gets
            // arranged, while a single dropped item stays where it landed.
            if (content.Count > 1)
            {
                // Grab the first item to get the owner
                var diagram = (RootDiagram)((Element)content[0]).Owner;
                _layoutProvider.LayOutContent(content, diagram, false);
            }
        }

        /// <summary>
        /// A missing PaletteDropTag gives null at once, and Execute treats any null result as
        /// nothing to do. The PlaceDiscoveredContentsTag serves only as a presence check.
        /// </summary>
        private static PlaceDiscoveredContentsTag GetPlaceDiscoveredContentsTag(IProvideFilteredTransactionCaches provider)
        {
            if (!provider.Context.HasTag(typeof(PaletteDropTag)))
            {
                return null;
            }

            return provider.Context.GetFirstTag<PlaceDiscoveredContentsTag>();
        }

        /// <summary>
        /// Only targets that are ISystemDocumentContent pass, so other elements moved onto the root
        /// diagram in the same transaction are ignored.
        /// </summary>
        private IEnumerable<ISystemDocumentContent> GetItemsForLayout(IProvideFilteredTransactionCaches provider)
        {
            return provider.QueryFilter<OwnerChangeFilteredTransactionCache>().Changes
                .Where(c => c.NewOwner is SystemDiagramRootDiagram).Select(c => c.Target).OfType<ISystemDocumentContent>();
        }
    }
}
