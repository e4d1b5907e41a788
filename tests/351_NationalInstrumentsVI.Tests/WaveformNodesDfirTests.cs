/*
 * BuildToDfir makes a host holding the given nodes' types and puts every node on a new VI's block
 * diagram in one transaction. It then visits the VI with a fresh VIDfirBuilder and returns the
 * builder, so callers can read its graph root and map; the server node tests use it too. The tests
 * here check that each waveform model node maps to its DFIR waveform node, with matching terminals
 * and overload group names. They also check that type propagation of an unwired array subset node
 * gives a double waveform with Int32 index and length.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;
using DfirDiagram = NationalInstruments.Dfir.Diagram;
using WaveformArraySubsetNode = NationalInstruments.VI.Dfir.WaveformArraySubsetNode;
using WaveformDivideNode = NationalInstruments.VI.Dfir.WaveformDivideNode;
using WaveformIncrementNode = NationalInstruments.VI.Dfir.WaveformIncrementNode;
using WaveformIndexArrayNode = NationalInstruments.VI.Dfir.WaveformIndexArrayNode;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// Waveform nodes on a VI's block diagram (divide, increment, index array) are built to DFIR as their compiler nodes (through the nodes' own
    /// BuildDfirNode), and the array subset node types an unwired waveform input as a double waveform.
    /// </summary>
    public class WaveformNodesDfirTests
    {
        internal static VIDfirBuilder BuildToDfir(params Node[] nodes)
        {
            // The node instances already exist; only their runtime types go into the catalog,
            // alongside the persistence tests' base VI parts.
            var host = VirtualInstrumentPersistenceTests.CreateHost(nodes.Select(n => n.GetType()).ToArray());
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            // The nodes are added in the order they were passed, all in one top-level user
            // transaction.
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                foreach (var node in nodes)
                {
                    vi.BlockDiagram.AddNode(node);
                }
            });
            // The root-creation hook gives the graph root a fixed qualified name with no
            // component.
            var builder = new VIDfirBuilder(
                CompileCancellationToken.NonCancellableToken,
                (_, root) => root.Name = new CompilableDefinitionName(new QualifiedName("Waveforms.gvi"), CompilableDefinitionName.NoComponent),
                null);
            // Visiting builds the whole diagram at once, so the returned builder already holds the
            // mapping for every passed node.
            builder.VisitVirtualInstrument(vi);
            return builder;
        }

        [Fact]
        public void WaveformDivideIncrementAndIndexArrayAreBuiltToDfirAsTheirWaveformNodes()
        {
            var divide = WaveformDivide.Create(ElementCreateInfo.ForNew);
            var increment = WaveformIncrement.Create(ElementCreateInfo.ForNew);
            var indexArray = WaveformIndexArray.Create(ElementCreateInfo.ForNew);
            var builder = BuildToDfir(divide, increment, indexArray);

            var dfirDivide = Assert.IsType<WaveformDivideNode>(builder.Map.GetDfirNode(divide));
            // The divide and increment DFIR nodes carry overload group names, asserted here as
            // NI:Divide and NI:Increment.
            Assert.Equal("NI:Divide", dfirDivide.OverloadGroup);
            Assert.Same(builder.GraphRoot.BlockDiagram, dfirDivide.ParentDiagram);
            Assert.Same(dfirDivide.XTerminal, builder.Map.GetDfirTerminal(divide.XTerminal));
            Assert.Same(dfirDivide.YTerminal, builder.Map.GetDfirTerminal(divide.YTerminal));
            Assert.Same(dfirDivide.OutputTerminal, builder.Map.GetDfirTerminal(divide.OutputTerminal));
            var dfirIncrement = Assert.IsType<WaveformIncrementNode>(builder.Map.GetDfirNode(increment));
            Assert.Equal("NI:Increment", dfirIncrement.OverloadGroup);
            Assert.Same(dfirIncrement.InputTerminal, builder.Map.GetDfirTerminal(increment.InputTerminal));
            Assert.Same(dfirIncrement.OutputTerminal, builder.Map.GetDfirTerminal(increment.OutputTerminal));
            var dfirIndexArray = Assert.IsType<WaveformIndexArrayNode>(builder.Map.GetDfirNode(indexArray));
            Assert.Same(dfirIndexArray.WaveformInTerminal, builder.Map.GetDfirTerminal(indexArray.WaveformInTerminal));
            Assert.Same(dfirIndexArray.IndexInTerminal, builder.Map.GetDfirTerminal(indexArray.IndexInTerminal));
            // The model's value out terminal maps to the DFIR node's element out terminal, so the
            // two sides name this terminal differently.
            Assert.Same(dfirIndexArray.ElementOutTerminal, builder.Map.GetDfirTerminal(indexArray.ValueOutTerminal));
        }

        [Fact]
        public void AnArraySubsetOfAnUnwiredWaveformIsTypedAsADoubleWaveformWithInt32IndexAndLength()
        {
            var subset = WaveformArraySubset.Create(ElementCreateInfo.ForNew);
            var builder = BuildToDfir(subset);
            var node = Assert.IsType<WaveformArraySubsetNode>(builder.Map.GetDfirNode(subset));

            // Type propagation runs with nothing wired, so the types asserted below are the ones
            // the node gives unwired inputs.
            node.DoTypePropagationAsync(null, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.True(node.WaveformInTerminal.DataType.IsAnalogWaveform());
            Assert.Equal(SolvaNia.DoubleAnalogWaveform, node.WaveformInTerminal.DataType);
            // The waveform out takes the same type as the waveform in.
            Assert.Equal(node.WaveformInTerminal.DataType, node.WaveformOutTerminal.DataType);
            Assert.Equal(SolvaNia.Int32, node.IndexInTerminal.DataType);
            Assert.Equal(SolvaNia.Int32, node.LengthTerminal.DataType);
        }
    }
}
