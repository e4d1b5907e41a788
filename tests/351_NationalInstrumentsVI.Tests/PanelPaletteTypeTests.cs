/*
 * Builds the add-ons palette content of the VI panel palette type for a palette definition that is
 * outside any component. It checks the category's id, weight and icon, and that the category has
 * no child items. A composition host that knows only the palette controller, the resource loader
 * and the icon panel model backs the palette definition, which is placed in a source file before
 * the content is requested.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.ComponentEditor;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The panel palette type's add-ons category (the async channel's type assets are made over a frozen brush, which
    /// Mono's WindowsBase can't freeze: no test).
    /// </summary>
    public class PanelPaletteTypeTests
    {
        [Fact]
        public void ThePanelPaletteTypeGivesTheAddOnsCategoryWithItsIconAndNoMembersOutsideAComponent()
        {
            // The type catalog limits the host to the exports of these four types.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PaletteController), typeof(PaletteEditorResourcesPaletteLoader), typeof(IconPanelModel)));
            var palette = (PaletteDefinition)PaletteDefinition.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, palette);

            // The async creation is waited on synchronously because the test method is not async.
            var content = new VIPanelPaletteType().CreatePaletteContentForEnvoyAsync(palette).GetAwaiter().GetResult();

            var category = Assert.IsType<PaletteContentCategory>(content);
            Assert.Equal(VIPanelPaletteType.PanelUniqueId, category.UniqueId);
            Assert.Equal(VIPanelPaletteType.PanelWeight, category.Weight);
            Assert.NotNull(category.Icon);
            Assert.Empty(category.ChildPaletteItems);
        }
    }
}
