/*
 * Checks that translating structures from the VI model into a DFIR graph keeps their rules: the
 * kind of each loop condition, the order of flat-sequence frames, the ban on sequence tunnels that
 * skip a frame, case-structure diagram order with its selector ranges and default index, and the
 * connector-pane side of data items. Each test builds model elements inside harness edit
 * transactions and calls Translate, with no analysis step. It then finds each element's DFIR
 * counterpart through the builder's Map, using GetDFIRNode for nodes and diagrams and
 * GetDFIRTerminal for terminals.
 */
using System;
using System.Linq;
using System.Windows;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using Xunit;
using Dfir = NationalInstruments.LabVIEW.DFIR;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation.Tests
{
    /// <summary>
    /// The rules the structures and data items rest on: loop conditions kept, the frames of a sequence run in order and
    /// pass data only to the next frame, a case structure's cases keep their order for its ranges and default, a VI's
    /// call parameters keep their side of the connector pane.
    /// </summary>
    public sealed class StructureTests : IDisposable
    {
        /// <summary>
        /// One harness per test: xUnit builds a new instance of the class for every fact, so no
        /// host, source file or VI is shared between tests.
        /// </summary>
        private readonly VirtualInstrumentHarness _harness = new VirtualInstrumentHarness();

        /// <summary>
        /// Disposes the harness's composition host and deletes its temporary component directory.
        /// </summary>
        public void Dispose() => _harness.Dispose();

        /// <summary>
        /// Parents the structure to the top-level block diagram, sets fixed 200 by 150 bounds at
        /// top 10 and the given left edge, then runs the optional fill. All of this happens in one
        /// transaction, so fill works on a structure that is already on the diagram. Returns the
        /// same instance so the caller keeps a typed reference.
        /// </summary>
        private T Place<T>(T structure, double left, Action<T> fill = null) where T : Structure
        {
            _harness.Edit(() =>
            {
                _harness.VI.BlockDiagram.Children.Add(structure);
                structure.Bounds = new Rect(left, 10, 200, 150);
                // A null fill only places the structure.
                fill?.Invoke(structure);
            });
            return structure;
        }

        [Fact]
        public void AConditionalForLoopKeepsItsConditionAndAWhileLoopItsStopCondition()
        {
            // The three loops sit at left 10, 230 and 450 with width 200, so their bounds do not
            // overlap.
            var continuing = new ForLoop { Bounds = new Rect(10, 10, 200, 150) };
            var stopping = new ForLoop { Bounds = new Rect(230, 10, 200, 150) };
            var whileLoop = new WhileLoop { Bounds = new Rect(450, 10, 200, 150) };
            _harness.Edit(() =>
            {
                foreach (var loop in new Loop[] { continuing, stopping, whileLoop })
                {
                    _harness.VI.BlockDiagram.Children.Add(loop);
                }
                // A for loop gets a condition only through a LoopCondition node in its nested
                // diagram. The one added to stopping keeps its default ContinueIfTrue, which the
                // assertions expect to become StopIfTrue.
                continuing.NestedDiagram.Children.Add(new LoopCondition { ContinueIfTrue = true });
                stopping.NestedDiagram.Children.Add(new LoopCondition());
                // A while loop already owns its Condition, so only the flag is flipped.
                whileLoop.Condition.ContinueIfTrue = true;
            });

            var map = _harness.Translate().Map;

            // Expected mapping: ContinueIfTrue set gives ContinueIfTrue, the default gives
            // StopIfTrue, and the while loop's flipped flag gives ContinueIfTrue.
            Assert.Equal(Dfir.LoopConditionType.ContinueIfTrue, ((Dfir.ForLoop)map.GetDFIRNode(continuing)).LoopCondition.Condition);
            Assert.Equal(Dfir.LoopConditionType.StopIfTrue, ((Dfir.ForLoop)map.GetDFIRNode(stopping)).LoopCondition.Condition);
            Assert.Equal(Dfir.LoopConditionType.ContinueIfTrue, ((Dfir.WhileLoop)map.GetDFIRNode(whileLoop)).LoopCondition.Condition);
        }

        [Fact]
        public void ASequencesFramesRunInOrderAndATunnelMayJoinOnlyAFrameToTheNext()
        {
            // Filled in by the Place callback, which runs inside the edit transaction.
            FlatSequenceDiagram first = null, second = null, third = null;
            FlatSequenceTunnel tunnel = null;
            var sequence = Place(new FlatSequence(), 10, s =>
            {
                first = s.AddFrame(0);
                second = s.AddFrame(1);
                third = s.AddFrame(2);
                // The tunnel first joins frames 0 and 1, which are consecutive.
                tunnel = s.MakeTunnel<FlatSequenceTunnel>(first, second);
            });

            var map = _harness.Translate().Map;

            // Each frame's DFIR diagram belongs to a per-frame parent node; those parent nodes are
            // what the order checks compare.
            var frames = new[] { first, second, third }.Select(d => ((Dfir.Diagram)map.GetDFIRNode(d)).ParentNode).ToArray();
            // Assert.Single makes the order a chain: frame 0 has exactly frame 1 downstream and
            // frame 1 exactly frame 2, never every later frame.
            Assert.Same(frames[1], Assert.Single(frames[0].OrderDownstreamNodes));
            Assert.Same(frames[2], Assert.Single(frames[1].OrderDownstreamNodes));
            // The tunnel becomes a SiblingTunnel whose own end sits in frame 0 and whose sibling
            // end sits in frame 1.
            var sibling = Assert.IsType<Dfir.SiblingTunnel>(map.GetDFIRNode(tunnel));
            Assert.Same(frames[0], sibling.ParentNode);
            Assert.Same(frames[1], sibling.Sibling.ParentNode);

            _harness.Edit(() =>
            {
                tunnel.Remove();
                // The replacement tunnel skips frame 1, joining frame 0 to frame 2.
                sequence.MakeTunnel<FlatSequenceTunnel>(first, third);
            });
            // Translation rejects the skip with a SanityException whose message names consecutive
            // frames, rather than producing a graph.
            var refused = Assert.Throws<Dfir.SanityException>(() => _harness.Translate());
            Assert.Contains("consecutive frames", refused.Message);
        }

        [Fact]
        public void ACaseStructuresRangesAndDefaultFollowItsCasesInOrderAndItsTunnelReachesEveryCase()
        {
            CaseTunnel tunnel = null;
            var structure = Place(new CaseStructure(), 10, s =>
            {
                s.NestedDiagrams.Add(s.CreateNestedDiagram());
                s.NestedDiagrams.Add(s.CreateNestedDiagram());
                ((CaseDiagram)s.NestedDiagrams[0]).AddRange(DataRange.CreateSingleValueRange(1));
                ((CaseDiagram)s.NestedDiagrams[1]).AddRange(DataRange.CreateBoundedRange(2, 5));
                s.DefaultCase = (CaseDiagram)s.NestedDiagrams[1];
                // With the ranges set, the first case selects value 1 and the second selects 2 to
                // 5 and is the default. The tunnel is made on the first case, yet the checks below
                // expect it in every case.
                tunnel = (CaseTunnel)s.MakeDefaultTunnel(_harness.VI.BlockDiagram, s.NestedDiagrams[0], null);
            });
            // Read after the edit instead of assumed to be two, so the loops cover every diagram
            // the structure holds.
            int cases = structure.NestedDiagrams.Count;

            var map = _harness.Translate().Map;

            var dfir = (Dfir.CaseStructure)map.GetDFIRNode(structure);
            Assert.Equal(cases, dfir.Diagrams.Count);
            for (int i = 0; i < cases; i++)
            {
                // Model diagram i maps to DFIR diagram i, so the case order is kept.
                Assert.Same(dfir.Diagrams[i], map.GetDFIRNode(structure.NestedDiagrams[i]));
                // Selector ranges are flat, each tagged with a DiagramIndex. Filtering by i must
                // give case i's ranges in order: for case 0 the single value 1, for case 1 the
                // bounded range 2 to 5.
                Assert.Equal(((CaseDiagram)structure.NestedDiagrams[i]).Ranges, dfir.Selector.Ranges.Where(r => r.DiagramIndex == i).Select(r => r.Range));
            }
            // The default is stored as an index: the default case's position in NestedDiagrams,
            // which is 1 if only the two added diagrams exist.
            Assert.Equal(structure.NestedDiagrams.IndexOf(structure.DefaultCase), dfir.Selector.DefaultDiagramIndex);
            var dfirTunnel = (Dfir.Tunnel)map.GetDFIRNode(tunnel);
            Assert.Same(dfir, dfirTunnel.ParentNode);
            // For every case i, inner terminal (i, 0) of the one DFIR tunnel must be the mapping
            // of the tunnel's primary terminal in diagram i.
            Assert.All(Enumerable.Range(0, cases), i =>
                Assert.Same(dfirTunnel.GetInnerTerminal(i, 0), map.GetDFIRTerminal(tunnel.GetPrimaryTerminal(structure.NestedDiagrams[i]))));
        }

        [Fact]
        public void AVIsCallParametersKeepTheirSideOfTheConnectorPaneAndItsOtherDataItemsStayOffIt()
        {
            var vi = _harness.VI;
            _harness.Edit(() =>
            {
                // x is an input, both is a passthrough at call index 3, y is an output, and local
                // has no call direction set.
                DataItem.Create(vi, "x", BuiltinDataType.Double, true, 0.0, 0.0).CallDirection = ParameterCallDirection.Input;
                var both = DataItem.Create(vi, "both", BuiltinDataType.Int32, true, 0, 0);
                both.CallDirection = ParameterCallDirection.Passthrough;
                both.CallIndex = 3;
                DataItem.Create(vi, "y", BuiltinDataType.Double, false, 0.0, 0.0).CallDirection = ParameterCallDirection.Output;
                DataItem.Create(vi, "local", BuiltinDataType.Boolean, false, false, false);
            });

            // Keyed by name; the four names are distinct, so ToDictionary cannot meet a duplicate.
            var items = _harness.Translate().DFIRVI.DataItems.ToDictionary(d => d.Name);

            Assert.Equal(Dfir.DataItemConnectorPaneConfiguration.Input, items["x"].ConnectorPaneConfiguration);
            // Passthrough becomes InputOutput, and the call index 3 carries over as the
            // connector-pane index.
            Assert.Equal(Dfir.DataItemConnectorPaneConfiguration.InputOutput, items["both"].ConnectorPaneConfiguration);
            Assert.Equal(3, items["both"].ConnectorPaneIndex);
            Assert.Equal(Dfir.DataItemConnectorPaneConfiguration.Output, items["y"].ConnectorPaneConfiguration);
            // A data item with no call direction gets None, so it stays off the connector pane.
            Assert.Equal(Dfir.DataItemConnectorPaneConfiguration.None, items["local"].ConnectorPaneConfiguration);
        }
    }
}
