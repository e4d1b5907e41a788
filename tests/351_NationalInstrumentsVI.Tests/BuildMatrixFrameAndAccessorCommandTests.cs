/*
 * Runs Design commands and editors on VIs built through the model API. Each test creates a host
 * for the node types involved, a VI and its source file, and builds the nodes inside a top-level
 * transaction. It then acts through a view model, editor or command helper and checks the model.
 * The cases are a build matrix mode command applied to a selection, deleting the selected frame of
 * a flat sequence, and changing the element class of a fixed-size array accessor.
 */
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Dfir;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's Design commands and editors over a VI made through 351's model: the build matrix mode choices, deleting a
    /// selected flat sequence frame and changing the class of an array data accessor.
    /// </summary>
    public class BuildMatrixFrameAndAccessorCommandTests
    {
        [Fact]
        public void PickingABuildMatrixModeSetsThatModeOnEverySelectedNode()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(BuildMatrix));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var byRows = BuildMatrix.Create(ElementCreateInfo.ForNew);
            var byColumns = BuildMatrix.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(byRows);
                vi.BlockDiagram.AddNode(byColumns);
                // The two nodes start in different modes, so one command must set both to the same
                // mode.
                byRows.AppendMode = BuildMatrixMode.AppendByRows;
                byColumns.AppendMode = BuildMatrixMode.AppendByColumns;
            });
            // The selection holds view models, not nodes, and the command reaches the nodes
            // through them.
            var selection = new[] { new BuildMatrixViewModel(byRows), new BuildMatrixViewModel(byColumns) };

            ((ShellSelectionRelayCommand)BuildMatrixViewModel.AppendByRowsCommand).Execute(null, selection, host, null);

            Assert.Equal(BuildMatrixMode.AppendByRows, byRows.AppendMode);
            // The node that was appending by columns is switched as well, so the command acts on
            // every selected node.
            Assert.Equal(BuildMatrixMode.AppendByRows, byColumns.AppendMode);
        }

        [Fact]
        public void DeletingTheSelectedMiddleFrameSelectsTheFrameNowInItsPlace()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(FlatSequence), typeof(FlatSequenceDiagram));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var sequence = FlatSequence.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(sequence);
                // Frames are added until there are three, whatever number the new sequence starts
                // with.
                while (sequence.NestedDiagrams.Count() < 3)
                {
                    sequence.AddFrame(FlatSequenceDiagram.Create(ElementCreateInfo.ForNew));
                }
            });
            var frames = sequence.NestedDiagrams.OfType<FlatSequenceDiagram>().ToList();
            // The editor is made by the VI view model provider and cast to the flat sequence
            // editor, which the rest of the test uses.
            var editor = (FlatSequenceEditor)new VIViewModelProvider().CreateViewModel(sequence);
            // What the diagram does once the editor is given its parent view model.
            sequence.AddObserver(editor);
            // The middle frame is selected, so the deletion has to choose a new selection.
            editor.SelectedDiagram = frames[1];

            editor.DeleteFrame(frames[1]);

            // After the middle frame goes, the old third frame moves into its place and becomes
            // the selected frame.
            Assert.Same(frames[2], editor.SelectedDiagram);
        }

        [Fact]
        public void ChangingTheClassOfAFixedSizeArrayAccessorKeepsItsSizes()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(DataAccessor), typeof(DataItem));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            DataAccessor accessor = null;
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(accessor = DataAccessor.Create(ElementCreateInfo.ForNew));
                // The item is a fixed-size 2 by 3 Int32 array, with 2 by 3 values for the value
                // and default arguments.
                accessor.DataItem = DataItem.CreateDataItemForType(vi, SolvaNia.Int32.MakeFixedSizeArray(2, 3), "Controls", new int[2, 3], new int[2, 3]);
            });

            // The class change runs in its own transaction, separate from the one that built the
            // accessor.
            file.TransactionManager.TransactTopLevel("Change class", TransactionPurpose.User,
                () => ControlClassSelectionCommands.UpdateControlClassForControlReferenceDataAccessor(accessor, SolvaNia.Double));

            var type = accessor.DataItem.DataType;
            Assert.True(type.IsFixedSizeArray());
            // The sizes 2 and 3 are kept after the change, rank by rank.
            Assert.Equal(new long[] { 2, 3 }, type.GetRankSizes());
            // Only the element type changes, from Int32 to Double.
            Assert.Equal(SolvaNia.Double, type.GetElementType());
        }
    }
}
