using System.Linq;
using System.Threading;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.Search;
using Xunit;

namespace NationalInstruments.TextCode.Tests
{
    /// <summary>
    /// "Find all" in text code: the search plug-in reads the attached text into a private document and makes one hit of each
    /// match, at its line and column, with its offsets.
    /// </summary>
    public class TextCodeSearchTests
    {
        [Fact]
        public void FindAllMakesAHitOfEachLiteralMatchAtItsPosition()
        {
            var plugin = new TextCodeSearchPlugin { Content = "a+b = c\nx = a+b\naab" };

            // The query's "+" is matched as itself (a simple text search), so "aab" is no match.
            var holder = plugin.SearchAsync(new Query("a+b", TextCodeSearchPlugin.Category), null, CancellationToken.None).Result;

            var hits = holder.Single();
            Assert.Equal(2, hits.TotalNumber);
            Assert.Equal(new TextPosition(1, 4), (TextPosition)hits.TryGetHit(1).Target);
            Assert.Equal(new TextOffsetRange(12, 15), (TextOffsetRange)hits.TryGetHit(1).Properties[FieldName.TextLocation]);
        }
    }
}
