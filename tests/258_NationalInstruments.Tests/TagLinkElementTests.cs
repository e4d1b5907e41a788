using System.Linq;
using NationalInstruments.DataComms.VI.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.DataComms.Tests
{
    /// <summary>
    /// The tag link node placed on a diagram: its scope input is offered only past the release readiness, and an unwired
    /// timeout waits 10 seconds.
    /// </summary>
    public class TagLinkElementTests
    {
        [Fact]
        public void ANewTagLinkHasNoScopeInputAndItsTimeoutDefaultsToTenSeconds()
        {
            var link = TagLink.Create(ElementCreateInfo.ForNew);
            var terminals = link.Components.OfType<NodeTerminal>().ToList();

            Assert.DoesNotContain(terminals, t => t.TerminalIdentifier == "scope");
            Assert.Equal(8, terminals.Count);
            Assert.Equal(10000, link.GetDefaultValueForTerminal(terminals.Single(t => t.TerminalIdentifier == "timeout")));
            Assert.NotEqual(10000, link.GetDefaultValueForTerminal(link.RefInTerminal));
        }
    }
}
