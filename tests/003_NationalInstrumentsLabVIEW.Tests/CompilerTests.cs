using System.Collections.Generic;
using System.Linq;
using NationalInstruments.LabVIEW.Compiler;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.DFIR.Transforms.Compiler;
using NationalInstruments.SourceModel.DataTypes;
using Xunit;

namespace NationalInstruments.LabVIEW.Tests
{
    /// <summary>
    /// The last passes of the schedules: the clumper splits each diagram into clumps that may run in parallel,
    /// the globber groups the clumps for code generation.
    /// </summary>
    public class CompilerTests
    {
        /// <summary>Marks the given nodes as starting a clump (048's visitor marks loops, calls and yielding nodes).</summary>
        private sealed class StartAt : ISetNodeClumpStart
        {
            private readonly Node[] _starts;
            public StartAt(params Node[] starts) { _starts = starts; }

            public AttributeToken<bool> SetNodeClumpStartAttributes(VirtualInstrument vi)
            {
                var token = vi.CreateAttributeToken<bool>();
                foreach (var node in _starts)
                {
                    node.SetAttribute(token, true);
                }

                return token;
            }
        }

        [Fact]
        public void TwoYieldingBranchesBecomeParallelClumpsThatTheJoinWaitsForAndEveryClumpIsGlobbedOnce()
        {
            var vi = VirtualInstrument.Create();
            IncrementPrimitive a = IncrementPrimitive.Create(vi.BlockDiagram), b = IncrementPrimitive.Create(vi.BlockDiagram);
            Constant.Create(vi.BlockDiagram, 1.0, BuiltinDataType.Double).OutputTerminal.WireTo(a.Terminals.Single(Terminal.IsInput));
            Constant.Create(vi.BlockDiagram, 2.0, BuiltinDataType.Double).OutputTerminal.WireTo(b.Terminals.Single(Terminal.IsInput));
            var join = AddPrimitive.Create(vi.BlockDiagram);
            a.Terminals.Single(Terminal.IsOutput).WireTo(join.XTerminal);
            b.Terminals.Single(Terminal.IsOutput).WireTo(join.YTerminal);
            var clumper = new ClumperTransform(new StartAt(a, b));
            var globber = new GlobberTransform(Globber.DefaultAssignClumpsToGlobs) { ClumperTransform = clumper };

            clumper.Execute(vi);
            globber.Execute(vi);

            var clumps = clumper.Clumper;
            Clump ofA = a.GetAttribute(clumps.ClumpAttribute), ofB = b.GetAttribute(clumps.ClumpAttribute), ofJoin = join.GetAttribute(clumps.ClumpAttribute);
            Assert.True(clumps.AreClumpsParallel(ofA, ofB));
            Assert.False(clumps.AreClumpsParallel(ofA, ofJoin));
            // The join is the diagram's tail: it stays in the diagram clump, whose start waits for both branches' ends.
            Assert.True(ofJoin.IsDiagramClump);
            Assert.Equal(new[] { ofA, ofB }.Select(c => c.ClumpEnd).OrderBy(e => e.UniqueId), ofJoin.ClumpStart.OrderUpstreamNodes.OrderBy(e => e.UniqueId));
            Assert.Contains(a, ofA.ClumpStart.OrderDownstreamNodes);
            var globs = vi.GetAttribute(vi.GetNamedSparseAttributeToken<List<Glob>>(Globber.ListOfGlobsAttributeName));
            var all = new[] { clumps.RootClump, ofA, ofB, ofJoin };
            Assert.All(all, c => Assert.Single(globs, g => g.Contains(c)));
            Assert.Same(vi.GetAttribute(vi.GetNamedSparseAttributeToken<List<Clump>>(Clumper.DiagramClumpsAttributeName)), clumps.DiagramClumps);
        }
    }
}
