/*
 * Checks edge cases of several core value types. These include a null among six items,
 * int.MinValue, an empty serialized dictionary, a contained range, blank range text, a rect of
 * negative size and a non-command parameter.
 */
using System.Linq;
using Xunit;

namespace NationalInstruments.Core.Tests
{
    /// <summary>
    /// Query results from a long list, number writing, empty dictionary text, text ranges, rect text and
    /// commands run with a plain parameter.
    /// </summary>
    public class CoreValueTests
    {
        [Fact]
        public void AQueryResultFromALongListYieldsEveryItemAndSkipsNulls()
        {
            // The null at index 4 is dropped, and the five items around it keep their order.
            var result = new QueryResult<string>(new[] { "a", "b", "c", "d", null, "e" });

            Assert.Equal(new[] { "a", "b", "c", "d", "e" }, result.ToArray());
        }

        [Fact]
        public void TheBuilderWritesTheMinimumIntAndLongsBeyondTheIntRange()
        {
            using (var builder = new Utf8StringBuilder())
            {
                // int.MinValue has no positive int counterpart, and 10000000000 needs more than 32
                // bits.
                builder.Append(int.MinValue).Append(" ").Append(10000000000L);

                Assert.Equal("-2147483648 10000000000", builder.DebugString);
            }
        }

        [Fact]
        public void AnEmptyDictionaryReadsBackFromItsText()
        {
            // An empty dictionary writes text that FromString reads back as empty.
            var text = new SerializableDictionary<string, int>().ToString();

            Assert.Empty(SerializableDictionary<string, int>.FromString(text));
        }

        [Fact]
        public void ARangeOverlapsOneThatCoversItAndBlankTextDoesNotParse()
        {
            // Range 2–4 lies wholly inside 0–9.
            Assert.True(new TextOffsetRange(2, 4).Overlaps(new TextOffsetRange(0, 9)));
            Assert.False(TextOffsetRange.TryParse("  ", out _));
        }

        [Fact]
        public void TryParseOfARectWithANegativeSizeGivesTheInvalidRect()
        {
            // The width of -1 makes the text parse to InvalidSMRect instead of failing.
            Assert.Equal(SMRect.InvalidSMRect, SMRect.TryParse("0,0,-1,2"));
        }

        [Fact]
        public void ACommandRunsWithAParameterThatIsNoCommandParameter()
        {
            var ran = false;
            // The int 5 is passed straight through to the delegate.
            new RelayCommandEx(parameter => ran = true).Execute(5);

            Assert.True(ran);
        }
    }
}
