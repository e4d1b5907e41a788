using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The VI literal factory makes a color box constant for the color type only (a plain UInt32 is no color), and a file
    /// node inserted into a path wire takes it through its path input and the refnum output across from it.
    /// </summary>
    public class LiteralFactoryAndFileInsertTests
    {
        [Fact]
        public void TheColorTypeMakesAColorBoxConstantAndAPlainUInt32DoesNot()
        {
            var factory = new VILiteralFactory();
            var context = new CreateLiteralContext(VITypes.Color);

            Assert.True(factory.CanCreateLiteral(context));
            var literal = factory.CreateLiteral(context);
            Assert.Equal("ColorBox", literal.Facade);
            Assert.Equal(40, literal.Width);

            Assert.False(factory.CanCreateLiteral(new CreateLiteralContext(SolvaNia.UInt32)));
        }

        [Fact]
        public void AFileNodeIsInsertedIntoAPathWireThroughItsPathInAndRefnumOut()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(OpenOrCreateOrReplaceFile));
            var node = OpenOrCreateOrReplaceFile.Create(new ElementCreateInfo(host));
            node.Template = ViewElementTemplate.Icon;
            node.EnsureView(EnsureViewHints.Template);

            var strategy = new FileStorageNodeTerminalSelectorStrategy();
            Assert.True(strategy.TrySelectInputOutputTerminalPair(node, SolvaNia.Path, out var pair));
            Assert.Equal("file path (use dialog)", ((NodeTerminal)pair.InputTerminal).TerminalIdentifier);
            Assert.Equal("refnum out", ((NodeTerminal)pair.OutputTerminal).TerminalIdentifier);
        }
    }
}
