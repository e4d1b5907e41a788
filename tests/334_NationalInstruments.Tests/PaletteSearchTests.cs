/*
 * Builds small palette trees, composes a session with the palette index plug-in, QuickDropModel
 * and PaletteController, and searches them through local functions that place the palettes in the
 * PalettesToSearch query option. Shortcuts are written through QuickDropModel before the session
 * is made, and the searches then find them. Dispose clears the "Shortcuts" preference so one
 * test's shortcut does not reach the other. The second test indexes two palettes in every search
 * and sets the query's Groups to one palette's identifier to pick whose hits come back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Search.Plugins.SearchSettings;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The palette search: the palette index holds the elements of the palettes a search names (their names, short
    /// names, synonyms and their own quick-drop shortcuts), follows the palettes' changes, and ranks shortcuts first and category
    /// headers below elements.
    /// </summary>
    public sealed class PaletteSearchTests : IDisposable
    {
        private const string Category = "Palette::All";
        private static readonly Guid PaletteClient = new Guid("{CF9EEAA2-1FB2-4820-9443-BB07522AD13E}");

        public void Dispose()
        {
            // Shortcuts are saved as a preference that outlives the test instance.
            PreferencesHelper.ClearPreference(typeof(QuickDropModel), "Shortcuts");
        }

        [Fact]
        public async Task APalettesElementsAreFoundByNameSynonymAndShortcutAndFollowItsChanges()
        {
            // The user gave While Loop the shortcut "wl" earlier.
            Assert.True(new QuickDropModel().AddNodeShortcutToPersistence("Diagram", "wl", "WhileLoop"));
            // The palette name "Diagram" and the leaf target "WhileLoop" built next match the
            // shortcut saved above, and the search finds it through that match.
            var palette = new Palette("Diagram");
            var structures = new PaletteElementCategory("Loop structures", null, "Structures", 1);
            palette.TopElement.AddElement(structures);
            // ElementId "While" differs from target "WhileLoop", so the assertions below can tell
            // the two properties apart.
            var whileLoop = new PaletteElementLeaf("While Loop", null, "WhileLoop", 1) { ElementId = "While" };
            // "repeat" is not in the title, so finding it shows that synonyms are indexed.
            whileLoop.Synonyms.Add("repeat");
            structures.AddElement(whileLoop);
            structures.AddElement(new PaletteElementLeaf("For Loop", null, "ForLoop", 2));
            // All three leaves and the category header contain "loop", which gives the ranking
            // assertion four titles to order.
            structures.AddElement(new PaletteElementLeaf("Loop Timer", null, "LoopTimer", 3));

            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(Session), typeof(PaletteIndexPlugin), typeof(QuickDropModel), typeof(PaletteController)));
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(PaletteClient);

            async Task<IList<IHit>> SearchAsync(string text)
            {
                var query = new Query(text, Category);
                query.QueryOptions[SearchIndexQueryOptions.PalettesToSearch] = new[] { palette };
                return (await session.SearchAsync(query, CancellationToken.None)).TryGetHitList(Category).ToList();
            }

            // Titles that start with the query first; among them elements before category headers.
            Assert.Equal(new[] { "Loop Timer", "Loop structures", "For Loop", "While Loop" }, (await SearchAsync("loop")).Select(h => h.Title).ToArray());
            // Found through the synonym alone.
            var hit = (await SearchAsync("repeat")).Single();
            Assert.Equal("WhileLoop", hit.Target);
            Assert.Equal("While", hit.Properties[FieldName.ElementId]);
            // The PaletteIdentifier property holds the palette's name as passed to the
            // constructor.
            Assert.Equal("Diagram", hit.Properties[FieldName.PaletteIdentifier]);
            // Leaves carry the IsPaletteLeaf key; the category header checked next does not.
            Assert.True(hit.Properties.ContainsKey(FieldName.IsPaletteLeaf));
            Assert.False((await SearchAsync("structures")).Single().Properties.ContainsKey(FieldName.IsPaletteLeaf));

            // A shortcut ranks its element above every title match.
            var shortcut = await SearchAsync("wl");
            // Ranked first even though "wl" is not part of any title.
            Assert.Equal("While Loop", shortcut.First().Title);
            Assert.Equal("wl", shortcut.First().Properties[FieldName.Shortcut]);

            // Elements added, renamed or removed later are found as they are now.
            structures.AddElement(new PaletteElementLeaf("Do Loop", null, "DoLoop", 4));
            // Renaming through Display is picked up by the next search without rebuilding the
            // session.
            whileLoop.Display = "Repeat Loop";
            Assert.Equal(new[] { "Do Loop" }, (await SearchAsync("do")).Select(h => h.Title).ToArray());
            // The old synonym "repeat" stays on the element, so a search for "repeat loop" matches
            // only the renamed leaf.
            Assert.Equal(new[] { "Repeat Loop" }, (await SearchAsync("repeat loop")).Select(h => h.Title).ToArray());
            structures.RemoveElement(whileLoop, true);
            // Removal takes the synonym with it, so "repeat" now finds nothing.
            Assert.Empty(await SearchAsync("repeat"));
        }

        [Fact]
        public async Task AShortcutOfOnePaletteIsNotFoundInAnotherPaletteWithAnElementOfTheSameId()
        {
            // The shortcut "dl" is saved under the palette "Diagram"; both palettes below hold a
            // leaf with the same target "Loop".
            Assert.True(new QuickDropModel().AddNodeShortcutToPersistence("Diagram", "dl", "Loop"));
            var diagram = new Palette("Diagram");
            diagram.TopElement.AddElement(new PaletteElementLeaf("Loop", null, "Loop", 1));
            var panel = new Palette("Panel");
            panel.TopElement.AddElement(new PaletteElementLeaf("Loop", null, "Loop", 1));
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(Session), typeof(PaletteIndexPlugin), typeof(QuickDropModel), typeof(PaletteController)));
            var session = host.GetNonSharedExportedValue<ISession>();
            session.Initialize(PaletteClient);

            async Task<IList<IHit>> SearchAsync(string text, Palette editorsPalette)
            {
                var query = new Query(text, Category) { Groups = new[] { editorsPalette.Identifier.ToString() } };
                // Both palettes are indexed on every search; only Groups decides which palette's
                // hits are returned.
                query.QueryOptions[SearchIndexQueryOptions.PalettesToSearch] = new[] { diagram, panel };
                return (await session.SearchAsync(query, CancellationToken.None)).TryGetHitList(Category).ToList();
            }

            var diagramHit = (await SearchAsync("dl", diagram)).Single();
            Assert.Equal("dl", diagramHit.Properties[FieldName.Shortcut]);
            // The panel's identical leaf does not inherit the diagram's shortcut.
            Assert.Empty(await SearchAsync("dl", panel));
        }
    }
}
