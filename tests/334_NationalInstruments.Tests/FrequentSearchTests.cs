/*
 * Tests the local palette's frequent-search records. Each test composes a new host to get a shared
 * FrequentSearchManager, whose GetFrequentSearchItems returns one FrequentSearchItems per palette
 * id. A fresh palette id per test keeps picks stored in preferences by other runs out of the
 * results. PaletteHit builds hits carrying an element id, a palette id and an optional leaf flag,
 * and Ids reads back the ranked element ids. The tests cover ranking by count with ties going to
 * the latest pick, the limit of eight shown items, saving on Dispose and loading again, and stored
 * lines that can't be read.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Search.Plugins.UI.LocalPalette;
using NationalInstruments.Search;
using Xunit;

namespace NationalInstruments.Search.Plugins.Tests
{
    /// <summary>
    /// The local palette's frequent searches: the hits picked in a palette, ranked by how often they were picked, kept in
    /// the user's preferences by the shared <see cref="FrequentSearchManager"/> the composition hands out.
    /// </summary>
    public class FrequentSearchTests
    {
        private static FrequentSearchManager NewManager()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(FrequentSearchManager)));
            return host.GetSharedExportedValue<FrequentSearchManager>();
        }

        private static string NewPalette() => "palette-" + Guid.NewGuid().ToString("N");

        private static IHit PaletteHit(string elementId, string palette, bool? isLeaf = null)
        {
            // Title and Target are derived from the element id, so hits loaded back can be checked
            // against it.
            var hit = new Hit { Title = elementId, Target = "target-" + elementId };
            hit.Properties[FieldName.ElementId] = elementId;
            hit.Properties[FieldName.PaletteIdentifier] = palette;
            // The leaf flag is set only when given, so a test can check that it stays absent after
            // loading.
            if (isLeaf.HasValue)
            {
                hit.Properties[FieldName.IsPaletteLeaf] = isLeaf.Value;
            }
            return hit;
        }

        private static string[] Ids(FrequentSearchItems items) =>
            items.SortedHitsByFrequency.Select(hit => (string)hit.Properties[FieldName.ElementId]).ToArray();

        [Fact]
        public void PicksAreRankedByCountAndTheLatestPickWinsATie()
        {
            var palette = NewPalette();
            var items = NewManager().GetFrequentSearchItems(palette);

            items.RecordSearchedItem(PaletteHit("add", palette));
            items.RecordSearchedItem(PaletteHit("subtract", palette));
            // One pick each: the tie goes to the latest pick, subtract.
            Assert.Equal(new[] { "subtract", "add" }, Ids(items));

            items.RecordSearchedItem(PaletteHit("add", palette));
            // add now has 2 picks against subtract's 1 and leads.
            Assert.Equal(new[] { "add", "subtract" }, Ids(items));

            // Another hit object for the same element counts for the same item.
            items.RecordSearchedItem(PaletteHit("subtract", palette));
            // Now 2 against 2, and subtract, picked last, moves ahead.
            Assert.Equal(new[] { "subtract", "add" }, Ids(items));
        }

        [Fact]
        public void OnlyTheEightMostFrequentAreShownAndHitsWithoutAnElementAreNotRecorded()
        {
            var palette = NewPalette();
            var manager = NewManager();
            var items = manager.GetFrequentSearchItems(palette);
            // Asking again for the same palette id returns the same items object.
            Assert.Same(items, manager.GetFrequentSearchItems(palette));

            // Ten elements with one pick each: the latest ranks highest, so element9 down to
            // element2 are shown, and element0 and element1 drop out.
            for (int i = 0; i < 10; i++)
            {
                items.RecordSearchedItem(PaletteHit("element" + i, palette));
            }
            // A hit without an element id and a null hit add nothing.
            items.RecordSearchedItem(new Hit { Title = "no element id", Target = "x" });
            items.RecordSearchedItem(null);

            // Range(2, 8) gives 2 to 9, and reversing it gives element9 first.
            Assert.Equal(Enumerable.Range(2, 8).Reverse().Select(i => "element" + i), Ids(items));
        }

        [Fact]
        public void DisposingTheManagerSavesThePicksAndTheyAreLoadedInRankOrder()
        {
            var palette = NewPalette();
            var manager = NewManager();
            var items = manager.GetFrequentSearchItems(palette);
            items.RecordSearchedItem(PaletteHit("while", palette, isLeaf: true));
            items.RecordSearchedItem(PaletteHit("for", palette));
            items.RecordSearchedItem(PaletteHit("for", palette));
            // Dispose writes the picks to the user's preferences; a new FrequentSearchItems for
            // the same palette reads them back.
            manager.Dispose();

            var loaded = new FrequentSearchItems(palette);
            // for has 2 picks and while has 1.
            Assert.Equal(new[] { "for", "while" }, Ids(loaded));
            var whileHit = loaded.SortedHitsByFrequency.Last();
            Assert.Equal("target-while", whileHit.Target);
            Assert.Equal(palette, whileHit.Properties[FieldName.PaletteIdentifier]);
            // The leaf flag comes back as the string "True", not as a bool.
            Assert.Equal("True", whileHit.Properties[FieldName.IsPaletteLeaf]);
            // for was recorded without a leaf flag and loads without one.
            Assert.False(loaded.SortedHitsByFrequency.First().Properties.ContainsKey(FieldName.IsPaletteLeaf));

            // The loaded counts go on: one more pick of the second (count 1 -> 2) ties the first and moves ahead.
            loaded.RecordSearchedItem(PaletteHit("while", palette));
            Assert.Equal(new[] { "while", "for" }, Ids(loaded));
        }

        [Fact]
        public void StoredPicksThatCannotBeReadAreDropped()
        {
            var palette = NewPalette();
            // The preference key is the palette id plus ".V2"; its value holds one line per pick
            // of four tab-separated fields, the last being the count.
            var key = palette + ".V2";

            // A line with fewer than four fields is skipped; the others load.
            PreferencesHelper.SetPreference(typeof(FrequentSearchItems), key, "t1\tok\t" + palette + "\t3" + Environment.NewLine + "short\tline");
            Assert.Equal(new[] { "ok" }, Ids(new FrequentSearchItems(palette)));

            // A count that is not a number drops every stored pick.
            PreferencesHelper.SetPreference(typeof(FrequentSearchItems), key, "t1\tok\t" + palette + "\t3" + Environment.NewLine + "t2\tbad\t" + palette + "\tmany");
            // The second line has four fields, but its count "many" is not a number, and that
            // drops the readable first line as well.
            Assert.Empty(Ids(new FrequentSearchItems(palette)));
        }
    }
}
