/*
 * Searches a one-leaf palette with no document open, then builds a PaletteHitViewModel with a null
 * second argument and a LocalPaletteActionPlugin given only the host. The test checks that the
 * hit's Icon is null and that PaletteIdentifier is an empty string, with no exception.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Restricted.Search.Plugins.Plugins.Utility;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// Palette hits while no document is open (no edit site to find the palette in): the hit shows no icon and the
    /// palette hit actions name no palette, instead of failing.
    /// </summary>
    public class PaletteHitNoDocumentTests
    {
        private const string Category = "Palette::All";
        private static readonly Guid PaletteClient = new Guid("{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}");

        [Fact]
        public async Task APaletteHitAndThePaletteActionsReadNothingWhileNoDocumentIsOpen()
        {
            var diagram = new Palette("Diagram");
            diagram.TopElement.AddElement(new PaletteElementLeaf("While Loop", null, "WhileLoop", 1));
            // The catalog holds the parts the palette index needs to search; no edit site or
            // document is composed.
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(Session), typeof(PaletteIndexPlugin), typeof(QuickDropModel), typeof(PaletteController)));
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(PaletteClient);
            var query = new Query("while", Category);
            // The palette is handed to the search through the query option, not found through an
            // edit site.
            query.QueryOptions[SearchIndexQueryOptions.PalettesToSearch] = new[] { diagram };
            var hit = (await session.SearchAsync(query, CancellationToken.None)).TryGetHitList(Category).Single();

            // Passes null as the second argument.
            var hitViewModel = new PaletteHitViewModel(hit, null, host);
            Assert.Null(hitViewModel.Icon);
            var actions = new LocalPaletteActionPlugin { Host = host };
            // Expects an empty string, not null.
            Assert.Equal(string.Empty, actions.PaletteIdentifier);
        }
    }
}
