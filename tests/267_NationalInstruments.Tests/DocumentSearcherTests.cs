using System.Linq;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.SourceModel;
using QuaneniaSoftware.Text;
using Xunit;

namespace NationalInstruments.TextCode.Tests
{
    /// <summary>
    /// The editor find pane's search over a text-code document: "find all" counts each match that lies in the search range,
    /// overlapping ones too, and "find" reports a match it only reaches by wrapping as wrapped when wrapping is off.
    /// </summary>
    public class DocumentSearcherTests
    {
        private sealed class Token : ICancelToken
        {
            public bool IsCanceled { get; private set; }
            public void Cancel() => IsCanceled = true;
        }

        [Fact]
        public void FindAllCountsOverlappingMatchesInTheRangeAndFindRefusesAWrappedMatch()
        {
            var searcher = new DocumentSearcher(new TextDocument("aaa;aa"));
            var findInfo = new FindInfo { FindText = "aa", SearchRange = new TextRange(0, 3) };

            var all = searcher.FindAll(findInfo, new Token()).ToList();
            Assert.Equal(new[] { 0, 1 }, all.Select(r => r.MatchRange.StartOffset));
            Assert.All(all, r => Assert.Equal(SearchResult.Success, r.Result));

            Assert.Equal(SearchResult.Wrapped, searcher.Find(2, findInfo, new Token()).Result);
            findInfo.CanWrap = true;
            Assert.Equal(0, searcher.Find(2, findInfo, new Token()).MatchRange.StartOffset);
        }

        [Fact]
        public void ReplaceReportsAMalformedRegularExpressionAsInvalid()
        {
            var searcher = new DocumentSearcher(new TextDocument("aaa"));
            var findInfo = new FindInfo { FindText = "a(", SearchRange = new TextRange(0, 3), PatternProvider = new TextCodeRegexSearchPatternProvider() };

            Assert.False(searcher.CanReplaceSelection(findInfo, new TextRange(0, 1), false, TextRange.Deleted, new Token(), out var result));
            Assert.Equal(SearchResult.InvalidRegex, result.Result);
        }
    }
}
