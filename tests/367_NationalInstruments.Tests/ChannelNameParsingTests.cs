/*
 * Checks the two directions of ParseUtilities. One expands comma lists and colon ranges into one
 * name per channel. The other folds consecutive names back into ranges. Malformed ranges fail
 * through the driver's error path.
 */
using System;
using NationalInstruments.DAQmx.Internal;
using Xunit;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>Channel-name lists and ranges, expanded and combined as the channel lookups use them.</summary>
    public class ChannelNameParsingTests
    {
        [Fact]
        public void RangesExpand_WithThePaddingOfTheLeftNumber_InEitherDirection()
        {
            // The width follows the left number, so "8" is not padded and 10 keeps its two digits.
            Assert.Equal(new[] { "Dev1/ai8", "Dev1/ai9", "Dev1/ai10" }, ParseUtilities.ParseColonSyntaxStringToList("Dev1/ai8:10"));
            // The leading zero of "08" pads every name to two digits.
            Assert.Equal(new[] { "Dev1/ai08", "Dev1/ai09", "Dev1/ai10" }, ParseUtilities.ParseColonSyntaxStringToList("Dev1/ai08:10"));
            // A larger left number counts down.
            Assert.Equal(new[] { "Dev1/ai2", "Dev1/ai1", "Dev1/ai0" }, ParseUtilities.ParseColonSyntaxStringToList("Dev1/ai2:0"));
            // The right side may repeat the prefix, in another case.
            Assert.Equal(new[] { "Dev1/ai0", "Dev1/ai1" }, ParseUtilities.ParseColonSyntaxStringToList("Dev1/ai0:DEV1/AI1"));
            // A range of bare numbers has an empty prefix.
            Assert.Equal(new[] { "3", "4", "5" }, ParseUtilities.ParseColonSyntaxStringToList("3:5"));
        }

        [Fact]
        public void ListsAreSplitAndTrimmed_AndDoubleColonsAreNoRange()
        {
            Assert.Equal(new[] { "Dev1/ai0", "Dev1/ai3", "Dev1/ai4", "Temp" },
                ParseUtilities.ParseColonSyntaxStringToList(" Dev1/ai0 , Dev1/ai3:4,Temp "));
            // A double colon is left inside the name and is not treated as a range.
            Assert.Equal(new[] { "Scale::Volts" }, ParseUtilities.ParseColonSyntaxStringToList("Scale::Volts"));
        }

        [Fact]
        public void ConsecutiveNamesCombineIntoRanges()
        {
            Assert.Equal("Dev1/ai0:3", ParseUtilities.CombineStringUsingRangeSyntax("Dev1/ai0, Dev1/ai1, Dev1/ai2, Dev1/ai3"));
            // Only runs of consecutive numbers with the same prefix merge; ai5 stays alone, joined
            // by ", ".
            Assert.Equal("Dev1/ai0:1, Dev1/ai5", ParseUtilities.CombineStringUsingRangeSyntax("Dev1/ai0,Dev1/ai1,Dev1/ai5"));
            // Different device prefixes never merge, even when the numbers are consecutive.
            Assert.Equal("Dev1/ai0, Dev2/ai1", ParseUtilities.CombineStringUsingRangeSyntax("Dev1/ai0,Dev2/ai1"));
        }

        [Fact]
        public void AMalformedRange_IsADriverError()
        {
            // -200498 (no number before the colon) and -200592 (too long a range) are described by
            // the driver, which is not installed here.
            Assert.Throws<DllNotFoundException>(() => ParseUtilities.ParseColonSyntaxStringToList("Dev1/ai:3"));
            Assert.Throws<DllNotFoundException>(() => ParseUtilities.ParseColonSyntaxStringToList("Dev1/ai0:20000"));
        }
    }
}
