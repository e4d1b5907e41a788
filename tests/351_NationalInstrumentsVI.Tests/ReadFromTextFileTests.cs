using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>The read from text file node's count terminal: one line in read-lines mode, else the whole file (-1).</summary>
    public class ReadFromTextFileTests
    {
        [Fact]
        public void TheCountDefaultsToTheWholeFileAndToOneLineInReadLinesMode()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(ReadFromTextFile));
            var node = ReadFromTextFile.Create(new ElementCreateInfo(host));
            Assert.Equal(-1, node.GetDefaultValueForTerminal(node.CountTerminal));
            node.ReadLines = true;
            Assert.Equal(1, node.GetDefaultValueForTerminal(node.CountTerminal));
        }
    }
}
