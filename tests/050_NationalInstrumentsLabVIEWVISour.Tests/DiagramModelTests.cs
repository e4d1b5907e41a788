/*
 * Builds loops, case structures, flat sequences, primitives and data items on a VI's block diagram
 * and checks the terminals, placement, values and undo that the model gives them. The constructor
 * composes a host over a fresh temporary directory, creates a source file from that host and puts
 * the VI in a namespace of the file. Dispose disposes the host and tries to delete the directory.
 * Each change goes through Edit as one committed transaction, and the undo checks roll back one
 * committed user transaction per call.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Naming;
using Xunit;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Tests
{
    // A VI's block diagram: its structures, their tunnels and where those stand, the primitives, in
    // the transactions of the source file the VI is in.
    public sealed class DiagramModelTests : IDisposable
    {
        /// <summary>
        /// A new GUID in "N" form gives each test its own directory, since xUnit makes a new
        /// instance of the class for every test.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), "vidiagram" + Guid.NewGuid().ToString("N"));
        private readonly ICompositionHost _host;
        private readonly SourceFile _file;
        /// <summary>
        /// The VI is made with new rather than through the host, and it belongs to the file only
        /// once the constructor puts it in a namespace.
        /// </summary>
        private readonly VirtualInstrument _vi = new VirtualInstrument();

        public DiagramModelTests()
        {
            Directory.CreateDirectory(_directory);
            // The only component location is the directory created just above.
            _host = CompositionHost.InitializeNewHost(null, new[] { new ComponentLocation(new ComponentLocationSettings(_directory, true, false)) });
            // Registering SourceFile and its parser lets the host compose the file on the next
            // line.
            _host.AddToComposition(new TypeCatalog(typeof(SourceFile), typeof(SourceFileParser)));
            _file = _host.CreateInstance<SourceFile>();
            // This runs as NonUser, so the setup stays apart from the User transactions that the
            // tests roll back.
            Edit(TransactionPurpose.NonUser, () =>
            {
                var ns = new Namespace { Name = new QualifiedName("VIs") };
                ns.Definitions.Add(_vi);
                _file.Namespaces.Add(ns);
            });
        }

        public void Dispose()
        {
            // The host is disposed first. An IOException from deleting the directory is swallowed,
            // so leftover files don't fail the test.
            _host.Dispose();
            try
            {
                Directory.Delete(_directory, true);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// If change throws, Commit is skipped and the using block disposes the transaction
        /// uncommitted; otherwise the edit is one committed transaction.
        /// </summary>
        private void Edit(TransactionPurpose purpose, Action change)
        {
            using (var transaction = _file.TransactionManager.BeginTransaction("edit", purpose))
            {
                change();
                transaction.Commit();
            }
        }

        [Fact]
        public void AWhileLoopKeepsItsBuiltInsOnItsDiagramAndATunnelJoinsTheLoopToThatDiagramUntilUndone()
        {
            // These are declared outside the lambda so the edit can set them and the asserts can
            // read them after the commit.
            WhileLoop loop = null;
            LoopTunnel tunnel = null;
            Edit(TransactionPurpose.User, () =>
            {
                loop = new WhileLoop();
                _vi.BlockDiagram.Children.Add(loop);
                loop.Bounds = new Rect(10, 10, 120, 100);
                tunnel = loop.MakeSimpleTunnel<LoopTunnel>();
            });

            // The loop's iteration and condition terminals both sit on its nested diagram.
            Assert.Same(loop.NestedDiagram, loop.Iteration.Diagram);
            Assert.Same(loop.NestedDiagram, loop.Condition.Diagram);
            // It keeps the size it was given: its built-ins don't make it grow.
            Assert.Equal(new Rect(10, 10, 120, 100), loop.Bounds);
            // The tunnel spans the border: its outer terminal is among the loop's terminals and
            // its inner one is among the nested diagram's.
            Assert.Same(loop, tunnel.Structure);
            Assert.Contains(tunnel.PrimaryOuterTerminal, loop.Terminals);
            Assert.Contains(tunnel.InnerTerminal, loop.NestedDiagram.Terminals);
            Assert.True(_file.TransactionManager.IsDirty);

            // One rollback takes back the whole edit, so the loop that the edit added is gone.
            _file.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Empty(_vi.BlockDiagram.Children.OfType<WhileLoop>());
        }

        [Fact]
        public void ALoopTunnelOnASideKeepsItsPlaceOnTheDiagramWhenTheLoopsTopEdgeIsDragged()
        {
            var loop = new WhileLoop();
            LoopTunnel tunnel = null;
            Edit(TransactionPurpose.User, () =>
            {
                _vi.BlockDiagram.Children.Add(loop);
                loop.Bounds = new Rect(10, 10, 120, 100);
                tunnel = loop.MakeSimpleTunnel<LoopTunnel>();
                // At x 0, left of the loop's left edge at 10, the tunnel goes on the loop's left
                // side.
                tunnel.Bounds = new Rect(0, 40, 14, 14);
            });
            double top = tunnel.Top;

            // The top edge goes up 10: the tunnel, docked on the left side, stands 10 lower in the loop.
            Edit(TransactionPurpose.User, () => loop.Bounds = new Rect(10, 0, 120, 110));

            // The new bounds keep the bottom at 110 (10 + 100 before, 0 + 110 after), so only the
            // top edge moved, and the tunnel is still docked on the left.
            Assert.Equal(BorderNodeDocking.Left, tunnel.Docking);
            Assert.Equal(top + 10, tunnel.Top);
        }

        [Fact]
        public void DeletingALoopsConditionAloneIsRefusedWithAnError()
        {
            var loop = new WhileLoop();
            Edit(TransactionPurpose.User, () =>
            {
                _vi.BlockDiagram.Children.Add(loop);
                loop.Bounds = new Rect(10, 10, 120, 100);
            });
            LoopCondition condition = loop.Condition;

            Edit(TransactionPurpose.User, () => loop.NestedDiagram.Children.Remove(condition));

            // The removal does not take: the condition keeps its parent and carries an error
            // message.
            Assert.Same(loop.NestedDiagram, condition.Parent);
            Assert.Contains(condition.Messages, m => m.Severity == MessageSeverity.Error);
        }

        [Fact]
        public void AGrowNodesHeightFollowsItsChunkCount()
        {
            var buildArray = new BuildArray();
            Edit(TransactionPurpose.User, () => _vi.BlockDiagram.Children.Add(buildArray));

            Edit(TransactionPurpose.User, () => buildArray.SetVerticalChunkCount(4, GrowNodeResizeDirection.Bottom));

            Assert.Equal(4, buildArray.VerticalChunkCount);
            // The height is a whole number of chunks, so 4 chunks make it four times
            // VerticalChunkHeight.
            Assert.Equal(4 * buildArray.VerticalChunkHeight, buildArray.Height);
        }

        [Fact]
        public void ADataItemsValuesFollowItsTypeAndOnesThatDontConvertTakeTheTypesDefault()
        {
            DataItem item = null;
            // The item is made as a Double with default 3.7 and with its current value given as
            // the text "12".
            Edit(TransactionPurpose.User, () => item = DataItem.Create(_vi, "x", BuiltinDataType.Double, true, 3.7, "12"));
            // The text is converted to the item's type, so the current value is the double 12.0.
            Assert.Equal(12.0, item.CurrentValue);

            Edit(TransactionPurpose.User, () => item.DataType = BuiltinDataType.Int32);
            // Converting to Int32 rounds the 3.7 default to 4 rather than truncating it to 3, and
            // 12.0 becomes 12.
            Assert.Equal(4, item.DefaultValue);
            Assert.Equal(12, item.CurrentValue);

            // The type goes through String before Boolean, and the default that reaches Boolean
            // ends as false, Boolean's default.
            Edit(TransactionPurpose.User, () => item.DataType = BuiltinDataType.String);
            Edit(TransactionPurpose.User, () => item.DataType = BuiltinDataType.Boolean);
            Assert.Equal(false, item.DefaultValue);
        }

        [Fact]
        public void ACaseTunnelReachesEveryCaseFromOutsideAndTheNextCaseOfTheLastIsTheFirst()
        {
            var structure = new CaseStructure();
            CaseTunnel tunnel = null;
            Edit(TransactionPurpose.User, () =>
            {
                _vi.BlockDiagram.Children.Add(structure);
                structure.Bounds = new Rect(0, 0, 200, 100);
                // Two cases are added, and the tunnel below is made between the outer block
                // diagram and the first of them.
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                tunnel = (CaseTunnel)structure.MakeDefaultTunnel(_vi.BlockDiagram, structure.NestedDiagrams[0], null);
            });

            Assert.Equal(BorderNodeMultiplicity.OneToMany, tunnel.Multiplicity);
            Assert.Contains(tunnel.PrimaryOuterTerminal, structure.Terminals);
            // There is one inner terminal per case, in the same order as the cases.
            Assert.Equal(structure.NestedDiagrams.ToArray(), tunnel.PrimaryInnerTerminals.Select(t => t.Diagram).ToArray());
            // With the second case selected, the next case wraps round to the first, and the
            // previous case, stepping back, is the first as well.
            structure.SelectedCase = (CaseDiagram)structure.NestedDiagrams[1];
            Assert.Same(structure.NestedDiagrams[0], structure.NextCase);
            Assert.Same(structure.NestedDiagrams[0], structure.PreviousCase);
        }

        [Fact]
        public void ATunnelBetweenTwoFramesOfAFlatSequenceStandsInTheMiddleOfTheGapBetweenThem()
        {
            var sequence = new FlatSequence();
            FlatSequenceTunnel tunnel = null;
            FlatSequenceDiagram first = null, second = null;
            Edit(TransactionPurpose.User, () =>
            {
                _vi.BlockDiagram.Children.Add(sequence);
                sequence.Bounds = new Rect(0, 0, 300, 100);
                first = sequence.AddFrame(0);
                second = sequence.AddFrame(1);
                first.Bounds = new Rect(4, 4, 96, 92);
                second.Bounds = new Rect(110, 4, 96, 92);
                tunnel = sequence.MakeTunnel<FlatSequenceTunnel>(first, second);
                // The tunnel is six wide and asked for at x 0; the guide below chooses where it
                // goes.
                tunnel.Bounds = new Rect(0, 30, 6, 14);
            });

            Assert.Equal(BorderNodeRelationship.SiblingToSibling, tunnel.Relationship);
            Assert.Equal(2, tunnel.PrimarySiblingTerminals.Count());

            // The request carries no docking, so the guide picks both the place and the docking.
            BorderNodeGeometry placed = sequence.GetGuide(tunnel).ConstrainBounds(new BorderNodeGeometry(tunnel.Bounds, BorderNodeDocking.None));
            // The sequence's rule lays the frames out side by side, one inner border apart; a node 6 wide stands in the
            // middle of that gap.
            Assert.Equal(first.Bounds.Right + (second.Bounds.Left - first.Bounds.Right) / 2 - 3, placed.Bounds.X);
            // Worked: X is the first frame's right edge plus half the gap, minus 3 (half the
            // tunnel's width), so the tunnel's centre sits on the gap's centre; Y keeps the
            // requested 30.
            Assert.Equal(30, placed.Bounds.Y);
            Assert.Equal(BorderNodeDocking.VerticalSplitter, placed.Docking);
        }

        [Fact]
        public void ACaseStructuresTunnelDocksOnTheNearestSideAndStepsAsideFromAnotherTunnel()
        {
            var structure = new CaseStructure();
            CaseTunnel first = null, second = null;
            Edit(TransactionPurpose.User, () =>
            {
                _vi.BlockDiagram.Children.Add(structure);
                structure.Bounds = new Rect(0, 0, 200, 100);
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                first = (CaseTunnel)structure.MakeDefaultTunnel(_vi.BlockDiagram, structure.NestedDiagrams[0], null);
                second = (CaseTunnel)structure.MakeDefaultTunnel(_vi.BlockDiagram, structure.NestedDiagrams[0], null);
                // Spanning 196 to 210, the first tunnel straddles the right edge at 200 and covers
                // y 40 to 54.
                first.Bounds = new Rect(196, 40, 14, 14);
            });

            // Asked for just inside the right side, over the first tunnel: docked on the right edge, straddling the
            // border, and moved one node height off the first tunnel (up overlaps it still, so down).
            BorderNodeGeometry placed = structure.GetGuide(second).ConstrainBounds(new BorderNodeGeometry(new Rect(190, 42, 14, 14), BorderNodeDocking.None));
            // Worked: the request covers y 42 to 56. One height up, 28 to 42, still meets 40 to
            // 54, so the tunnel goes 14 down to 56. X is 200 less the right outer border
            // thickness.
            Assert.Equal(BorderNodeDocking.Right, placed.Docking);
            Assert.Equal(new Rect(200 - structure.OuterBorderThickness.Right, 56, 14, 14), placed.Bounds);
        }

        [Fact]
        public void APrimitiveTakesTheTerminalsAndSizeOfItsKindsGeometry()
        {
            var primitive = new Primitive();
            Edit(TransactionPurpose.User, () =>
            {
                _vi.BlockDiagram.Children.Add(primitive);
                primitive.Kind = PrimitiveKind.SortArrayOfString;
            });

            // SortArrayOfString's geometry is OneLeftOneRight directed input, output: a terminal each where the geometry
            // stands them, the input attached on its top, the output on its bottom.
            ParameterGeometry geometry = ParameterGeometry.GetBuiltin("OneLeftOneRight");
            Assert.Equal(new[] { Direction.Input, Direction.Output }, primitive.NodeTerminals.Select(t => t.Direction).ToArray());
            // Each terminal takes the bounds of the geometry's terminal at the same position.
            Assert.Equal(geometry.TerminalGeometries.Select(t => t.Bounds), primitive.NodeTerminals.Select(t => t.Bounds));
            Assert.Equal(new Size(geometry.Width, geometry.Height), new Size(primitive.Width, primitive.Height));
        }

        [Fact]
        public void UndoingAnEditBringsBackTheCaseSelectedBeforeAndTheArrayConstantsCellAsItWas()
        {
            var structure = new CaseStructure();
            var literal = new Literal();
            Edit(TransactionPurpose.User, () =>
            {
                _vi.BlockDiagram.Children.Add(structure);
                structure.Bounds = new Rect(0, 0, 200, 100);
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                structure.NestedDiagrams.Add(structure.CreateNestedDiagram());
                structure.SelectedCase = (CaseDiagram)structure.NestedDiagrams[0];
                _vi.BlockDiagram.Children.Add(literal);
                literal.Data = new[] { 1.0, 2.0 };
            });
            // Each of these two edits is its own user transaction, so each can be rolled back
            // alone.
            Edit(TransactionPurpose.User, () => structure.SelectedCase = (CaseDiagram)structure.NestedDiagrams[1]);
            Edit(TransactionPurpose.User, () => Assert.True(literal.SetArrayDataFromUserText("5", 0)));
            Assert.Equal(new[] { 5.0, 2.0 }, (double[])literal.Data);

            // The first rollback takes back only the latest edit, the cell. The second takes back
            // the case selection, which leaves the first case selected from the first edit.
            _file.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Equal(new[] { 1.0, 2.0 }, (double[])literal.Data);
            _file.TransactionManager.RollbackLastCommittedUserTransaction();
            Assert.Same(structure.NestedDiagrams[0], structure.SelectedCase);
        }
    }
}
