using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Design;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The local palette search's hits: a search finds only the palettes of the editor it is made for (the query's
    /// groups), a search that finds nothing suggests the names of those palettes spelled most like it, and a hit the
    /// user drags or opens reaches the palette hit actions, which place the palette item it stands for. (Selecting a hit
    /// finds its item in the docked palette of the window's active editor, a WPF window these tests can't make.)
    /// </summary>
    public sealed class PaletteHitTests
    {
        private const string Category = "Palette::All";
        private static readonly Guid PaletteClient = new Guid("{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}");

        private static ISession CreateSession(params Type[] parts)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[]
            {
                typeof(CompositionHost), typeof(Session), typeof(PaletteIndexPlugin), typeof(QuickDropModel), typeof(PaletteController),
            }.Concat(parts)));
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(PaletteClient);
            return session;
        }

        private static async Task<IList<IHit>> SearchAsync(ISession session, string text, Palette editorsPalette)
        {
            // As the palette search asks: the editor's palettes are indexed and are the query's groups.
            var query = new Query(text, Category) { Groups = new[] { editorsPalette.Identifier.ToString() } };
            query.QueryOptions[SearchIndexQueryOptions.PalettesToSearch] = new[] { editorsPalette };
            return (await session.SearchAsync(query, CancellationToken.None)).TryGetHitList(Category).ToList();
        }

        [Fact]
        public async Task APaletteSearchFindsAndSuggestsOnlyTheNamesOfTheEditorsPalettes()
        {
            var diagram = new Palette("Diagram");
            var loops = new PaletteElementCategory("Loop structures", null, "Structures", 1);
            diagram.TopElement.AddElement(loops);
            loops.AddElement(new PaletteElementLeaf("While Loop", null, "WhileLoop", 1));
            loops.AddElement(new PaletteElementLeaf("For Loop", null, "ForLoop", 2));
            var panel = new Palette("Panel");
            panel.TopElement.AddElement(new PaletteElementLeaf("Loop Indicator", null, "LoopIndicator", 1));
            var session = CreateSession();

            // The panel editor's search indexes its palette; the diagram editor's search then finds only its own.
            Assert.Equal(new[] { "Loop Indicator" }, (await SearchAsync(session, "loop", panel)).Select(hit => hit.Title).ToArray());
            var diagramHits = (await SearchAsync(session, "loop", diagram)).Select(hit => hit.Title).ToList();
            Assert.Contains("While Loop", diagramHits);
            Assert.DoesNotContain("Loop Indicator", diagramHits);

            // A misspelling finds nothing; the closest names of the editor's palettes are suggested.
            Assert.Empty(await SearchAsync(session, "whle lop", diagram));
            var diagramGroups = new[] { diagram.Identifier.ToString() };
            Assert.Equal(new[] { "while loop" }, session.GetSimilarSuggestion(new SpellcheckQuery("whle lop", Category, diagramGroups, 3)));
            Assert.Equal(new[] { "for loop" }, session.GetSimilarSuggestion(new SpellcheckQuery("For Lop", Category, diagramGroups, 3)));
            Assert.Empty(session.GetSimilarSuggestion(new SpellcheckQuery("lop indicator", Category, diagramGroups, 3)));
            Assert.Equal(new[] { "loop indicator" }, session.GetSimilarSuggestion(new SpellcheckQuery("lop indicator", Category, new[] { panel.Identifier.ToString() }, 3)));
            // Nothing far from every name is suggested.
            Assert.Empty(session.GetSimilarSuggestion(new SpellcheckQuery("xyz", Category, diagramGroups, 3)));
        }

        [Fact]
        public async Task ADraggedOrOpenedPaletteHitPlacesItsItemThroughThePaletteHitActions()
        {
            var diagram = new Palette("Diagram");
            diagram.TopElement.AddElement(new PaletteElementLeaf("While Loop", null, "WhileLoop", 1));
            var session = CreateSession(typeof(LocalPaletteActionPlugin));
            var hit = (await SearchAsync(session, "while", diagram)).Single();
            var item = new PlacedItem();
            var options = new OpenHitOptions();
            options.AttachService(item);

            // Dragging the hit drags the item (no click placement); opening it places it by click.
            session.DragHit(Category, hit, default(PlatformVisual), options);
            await session.OpenHitAsync(Category, hit, options);
            Assert.Equal(new[] { false, true }, item.Placements);

            // A category without hit actions can't select its hits.
            Assert.Throws<SearchException>(() => session.SelectHit("Unknown", hit));
        }

        /// <summary>A palette item that records how it is placed.</summary>
        private sealed class PlacedItem : IPaletteItemViewModel
        {
            public List<bool> Placements { get; } = new List<bool>();

            public Task StartDraggingAsync(bool clickPlacement)
            {
                Placements.Add(clickPlacement);
                return Task.CompletedTask;
            }

            public Task StartDraggingAsync(bool clickPlacement, UIPosition position) => StartDraggingAsync(clickPlacement);

            public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }
            public ObservableCollection<IPaletteItemViewModel> Children { get; } = new ObservableCollection<IPaletteItemViewModel>();
            public ImageSource Image => null;
            public bool IsBranch => false;
            public bool IsLeaf => true;
            public bool IsSelected { get; set; }
            public string Name => "While Loop";
            public IPaletteItemViewModel Parent => null;
            public string ShortName => null;
            public string Target => "WhileLoop";
            public string UniqueId => "WhileLoop";
            public string ElementId => null;
            public bool CanBeAFavorite => false;
            public IViewModel MocHostViewModel => null;
            public bool ParticipatesInMultiSelection => false;
            public bool ShowOverlay => false;
            public int NumberOfItemsToDisplay => 0;
            public bool ShowInTopShelf => false;
            public bool HandleDragging => true;
        }
    }
}
