using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// The system diagram's palette, as its loader fills it: the elements of its embedded palette description (the tree
    /// holds none, so none) and the catalog's published items, each under the categories its display info names (an item
    /// without display info under the prototypes category, with that category's display name); an item that is not
    /// published stays out.
    /// </summary>
    public class SystemDiagramPaletteTests
    {
        [Fact]
        public void ThePaletteListsThePublishedCatalogItemsUnderTheirCategories()
        {
            var host = CompositionHost.InitializeNew(new AggregateCatalog(
                new TypeCatalog(SystemDiagramPersistenceTests.LoadableTypes(typeof(SystemDesignDefinition).Assembly)),
                new TypeCatalog(typeof(CompositionHost), typeof(SystemDiagramPaletteLoader), typeof(DiscoveryPaletteHelper),
                    typeof(TestPublishedDeviceCatalogItem), typeof(TestDeviceCatalogItem))));
            var loader = host.GetSharedExportedValues<IPaletteLoader>().OfType<SystemDiagramPaletteLoader>().Single();

            var elements = loader.GetPaletteElementsAsync(new Palette("SystemDiagram")).Result.ToList();

            var prototypes = elements.OfType<PaletteElementCategory>().Single(e => e.UniqueId == PrototypesPaletteCategory.Name.ToString());
            Assert.Equal("Prototypes", prototypes.Display);
            Assert.Equal(TestPublishedDeviceCatalogItem.Name.ToString(), Assert.Single(prototypes.Elements).UniqueId);
            Assert.DoesNotContain(elements.OfType<PaletteElementCategory>().SelectMany(e => e.Elements), e => e.UniqueId == TestDeviceCatalogItem.Name.ToString());
        }
    }

    /// <summary>A published device with no display info of its own.</summary>
    [ExportItemToCatalog(typeof(TestPublishedDeviceCatalogItem), AccessModifier = CatalogAccessModifier.Published)]
    public class TestPublishedDeviceCatalogItem : ICatalogItemExport<DeviceKind>
    {
        public static readonly XName Name = XName.Get("PublishedDevice", "urn:tests:SystemModel");

        public void Build(ICatalogItemBuilder builder)
        {
            builder.CreateRootProcess<DeviceKind>(builder.CreateCatalogItem(Name.LocalName), Name.LocalName);
        }
    }
}
