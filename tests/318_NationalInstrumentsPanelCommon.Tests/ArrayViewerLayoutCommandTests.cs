using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The array's layout commands of the configuration pane: the pane shows the selected array's visible rows, and a
    // value entered there is set on the array's model in one undoable change.
    public class ArrayViewerLayoutCommandTests
    {
        [Fact]
        public void TheVisibleRowsEnteredInThePaneAreSetOnTheArrayAndUndoneAsOneChange()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var array = ArrayViewerModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Array", TransactionPurpose.User, () => definition.AddComponent(array));
            int rowsBefore = array.VisibleRows;
            var selection = new IViewModel[] { new ArrayViewerViewModel(array) };
            var command = (ShellSelectionRelayCommand)ArrayViewerCommands.VisibleRowsCommand;
            var shown = new ValueCommandParameter();

            Assert.True(command.CanExecute(shown, selection, null, null));
            Assert.Equal(rowsBefore, shown.Value);

            command.Execute(new ValueCommandParameter { Value = rowsBefore + 3 }, selection, null, null);

            Assert.Equal(rowsBefore + 3, array.VisibleRows);
            file.TransactionManager.Undo();
            Assert.Equal(rowsBefore, array.VisibleRows);
        }
    }
}
