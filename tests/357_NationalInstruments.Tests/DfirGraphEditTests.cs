using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// Edits of a DFIR graph that later passes rely on: removing a frame takes exactly that frame's inner terminals
    /// off the structure's border nodes, and a debug point keeps the nodes it represents before and after it apart.
    /// </summary>
    public class DfirGraphEditTests
    {
        [Fact]
        public void RemovingAFrameRemovesOnlyThatFramesInnerTerminalsOfABorderNode()
        {
            var root = DfirRoot.Create();
            var structure = DisableStructure.Create(root.BlockDiagram, 3, true);
            // A conditional tunnel has two inner terminals on each diagram: the value and its condition.
            var tunnel = new Tunnel(structure, Direction.Output, TunnelMode.LastValue, true, SolvaNia.Double, SolvaNia.Double);
            var kept = new[] { tunnel.GetInnerTerminal(0, 0), tunnel.GetInnerTerminal(0, 1), tunnel.GetInnerTerminal(2, 0), tunnel.GetInnerTerminal(2, 1) };

            structure.RemoveFrame(1);

            Assert.Equal(2, structure.Diagrams.Count);
            Assert.Equal(kept, new[] { tunnel.GetInnerTerminal(0, 0), tunnel.GetInnerTerminal(0, 1), tunnel.GetInnerTerminal(1, 0), tunnel.GetInnerTerminal(1, 1) });
            Assert.Equal(SolvaNia.Boolean, tunnel.GetInnerTerminal(1, 1).DataType);
        }

        [Fact]
        public void ADebugPointKeepsTheNodesItRepresentsBeforeAndAfterExecutionApart()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var notRun = Constant.Create(diagram, 1, SolvaNia.Int32);
            notRun.SetSourceModelIds(ExtendedQualifiedName.CreateName(new QualifiedName("before.gvi")));
            var run = Constant.Create(diagram, 2, SolvaNia.Int32);
            run.SetSourceModelIds(ExtendedQualifiedName.CreateName(new QualifiedName("after.gvi")));
            var debugPoint = DebugPoint.Create(diagram);

            debugPoint.RepresentNodeBeforeExecution(notRun);
            debugPoint.RepresentNodeAfterExecution(run);

            Assert.Equal(1, debugPoint.AfterNodesCount);
            Assert.Equal(1, debugPoint.BeforeNodesCount);
            Assert.Equal(run.SourceModelIds.Single(), debugPoint.AfterNodesSourceModelIds.Single());
            Assert.Equal(notRun.SourceModelIds.Single(), debugPoint.BeforeNodesSourceModelIds.Single());
        }
    }
}
