using NationalInstruments.Compiler.Database;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// The cache of the code cache database's intersection tables: the table ignores a pair saved again, and so does the cache.
    /// </summary>
    public class IntersectionCacheTests
    {
        [Fact]
        public void APairSavedTwiceIsCachedOnce()
        {
            var cache = new IntersectionCache();
            cache.InsertAndSort(1, 7);
            cache.InsertAndSort(1, 5);
            cache.InsertAndSort(1, 7);

            Assert.Equal(new long[] { 5, 7 }, cache.GetOrAdd(1, () => new System.Collections.Generic.List<long>()));
        }
    }
}
