/*
 * Tests the text forms of property node sub-item lists and thrall maps. With
 * MultipleItemsWithRanges, parsing expands each range into its items, and generating merges only
 * ids that follow each other into one range. Thrall map parsing fails when an output is named
 * twice, and in that case it sets its out map to null.
 */
using System.Linq;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// The text forms the compiler reads and writes for property node sub-items (lists with ranges) and thrall maps.
    /// </summary>
    public class SubItemAndThrallMapParsingTests
    {
        [Fact]
        public void ARangeWhoseStartAndEndAreEqualGivesItsSingleItem()
        {
            var items = PropertyNodeDefaultSubItemFormat.ParseSubItemString(
                PropertyNodeDefaultSubItemFormat.FormatOption.MultipleItemsWithRanges, "a3:3, b1:2");

            // a3:3 starts and ends at 3 and gives one item; b1:2 runs from 1 to 2 and gives b1 and
            // b2.
            Assert.Equal(new[] { "a3", "b1", "b2" }, items.ToArray());
        }

        [Fact]
        public void ItemsWhoseIdsAreNotNeighboursAreNotMergedIntoARange()
        {
            var text = PropertyNodeDefaultSubItemFormat.GenerateSubItemString(
                PropertyNodeDefaultSubItemFormat.FormatOption.MultipleItemsWithRanges,
                System.StringComparer.Ordinal,
                new[] { "a1", "a5", "a6" });

            // a1 and a5 are not neighbours, so a1 stays alone, while a5 and a6 merge into a5:6.
            Assert.Equal("a1, a5:6", text);
        }

        [Fact]
        public void AThrallMapNamingAnOutputTwiceDoesNotParse()
        {
            Assert.True(ThrallMapHelper.TryParseThrallMapFromString("out:[in1];other:[in2]", out var map));
            Assert.Equal(2, map.Count);

            // The same text with out repeated is rejected outright rather than keeping one of the
            // two entries.
            Assert.False(ThrallMapHelper.TryParseThrallMapFromString("out:[in1];out:[in2]", out map));
            Assert.Null(map);
        }
    }
}
