using System.Linq;
using NationalInstruments.Skyline.SkylineUtilities.DotSeparatedNameCache;
using Xunit;

namespace NationalInstruments.Skyline.SkylineUtilities.Tests
{
    /// <summary>
    /// Wildcard queries of the dot-separated name cache.
    /// </summary>
    public class DsnCacheTests
    {
        private static DsnCache<int> MakeCache()
        {
            var cache = new DsnCache<int>();
            cache.StoreNames(new[] { "a", "a.b", "a.c.d", "x.y" });
            return cache;
        }

        [Fact]
        public void NameQueriesMatchTheDocumentedWildcardsDepthsAndPages()
        {
            var cache = MakeCache();

            // One filter given as an array is cached under the same key as the single query.
            Assert.Equal(new[] { "a.b" }, cache.QueryNames(new[] { "a.*" }).Data);
            // '*' is any number of characters within one segment.
            Assert.Equal(new[] { "a" }, cache.QueryNames("a*").Data);
            // Depth 0 keeps the names at the filter's own level.
            Assert.Equal(new[] { "a.b", "x.y" }, cache.QueryNames("*.*", 0).Data.OrderBy(n => n));
            // The root's empty name takes no place in a page.
            Assert.Equal(2, cache.QueryNames("=", DsnCache.AllChildren, DsnCache.SkipNone, 2).Data.Count);
        }

        [Fact]
        public void AllNodesReturnsTheStoredTree()
        {
            var names = MakeCache().AllNodes().Data.Names;

            Assert.Contains("a.c.d", names);
            Assert.Contains("x.y", names);
        }
    }
}
