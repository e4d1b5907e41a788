using NationalInstruments.Core;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework
{
    /// <summary>
    /// The next free number of a name.
    /// </summary>
    public class UniqueNameTests
    {
        [Fact]
        public void TheNextUniqueNumberCountsNamesThatDifferOnlyInCase()
        {
            Assert.Equal(4, UniqueNameHelpers.GetNextUniqueValue(new[] { "Node", "node_3", "Other_7" }, "Node"));
        }
    }
}
