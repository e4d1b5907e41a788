/*
 * Builds the "SystemDiagram" palette for the shell as a shared MEF part. Each request parses
 * palette XML embedded in this assembly, lets a CatalogPaletteItemsBuilder made from the imported
 * curator and metadata registry add catalog items to the parsed elements, and then switches every
 * element and its descendants to the list view style. A DiscoveredHardwarePaletteHelper is created
 * at construction from the discovery imports and released in Dispose, which also drops the curator
 * and registry references.
 */
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.SystemManagement;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using SD = NationalInstruments.SystemDiagram;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Naming",
        "CA1709:IdentifiersShouldBeCasedCorrectly",
        MessageId = "MEF",
        Justification = "We follow Microsoft's naming convention with this loader."
    )]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("ExportIdentifier", "{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}")]
    [ExportPaletteLoader("SystemDiagram")]
	[PartMetadata("ExportIdentifier", "ProductLevel:Base")]
    [ExcludedIfKeyword("Modes")]
    [ExcludedIfKeyword("Replace")]
    public sealed class SystemDiagramPaletteLoader : StaticPaletteLoader, IDisposable
    {
        /// <summary>
        /// Must match the embedded XML's full manifest resource name exactly, since the lookup is
        /// by this string.
        /// </summary>
        private const string ResourcePath = "NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramPalette.xml";
        private DiscoveredHardwarePaletteHelper _discoverHardwareHelper;
        private ICurator _curator;
        private IMetadataRegistry _metadataRegistry;

        /// <summary>
        /// Constructor that imports the discovery catalog, an ICurator, the metadata registry and the discovery palette.
        /// </summary>
        [ImportingConstructor]
        internal SystemDiagramPaletteLoader(IDiscoveryCatalog discoveryCatalog, ICurator curator, IMetadataRegistry metadataRegistry, IDiscoveryPalette discoveryPalette)
            : base()
        {
            // The helper gets the same metadata registry that is kept for palette building; this
            // loader owns the helper and disposes it.
            _discoverHardwareHelper = new DiscoveredHardwarePaletteHelper(discoveryCatalog, metadataRegistry, discoveryPalette);
            _curator = curator;
            _metadataRegistry = metadataRegistry;
        }

        /// <summary>
        /// Controls whether all item categories are shown or only those that are supported in the current environment.
        /// </summary>
        public static bool ShowAllPaletteCategories { get; set; }

        /// <inheritdoc />
        public override Task<IEnumerable<PaletteElement>> GetPaletteElementsAsync(Palette palette)
        {
            // The stream is open only inside this block, so all parsing has to finish before it
            // ends.
            using (var resourceStream = GetType().Assembly.GetManifestResourceStream(ResourcePath))
            {
                // ShowAllPaletteCategories is static and read on each call, so a change affects
                // every loader at its next palette request.
                var paletteItemsBuilder = new CatalogPaletteItemsBuilder(_curator, _metadataRegistry, ShowAllPaletteCategories);
                // ToList yields one concrete list that the next two steps modify in place and that
                // is then returned.
                var paletteElements = PaletteParser.Parse(resourceStream).PaletteElements.ToList();
                paletteItemsBuilder.AddCatalogItems(paletteElements, null);
                SetAllItemsToListView(paletteElements);
                // All work runs synchronously, so the returned task is already complete.
                return Task.FromResult((IEnumerable<PaletteElement>)paletteElements);
            }
        }
        
        private void SetAllItemsToListView(IList<PaletteElement> paletteItems)
        {
            foreach (var item in paletteItems)
            {
                // Called only for top-level elements; the call itself reaches their descendants.
                item.SetCurrentAndDescendantsDefaultView(PaletteViewStyle.List);
            }
        }

        /// <summary>
        /// Disposes of resources held by a SystemDiagramPaletteLoader.
        /// </summary>
        public void Dispose()
        {
            // The null-conditional call, together with nulling the field next, keeps a second
            // Dispose from disposing the helper twice.
            _discoverHardwareHelper?.Dispose();
            _discoverHardwareHelper = null;
            _curator = null;
            _metadataRegistry = null;
        }
    }
}
