/*
 * The three graph scale commands run in turn on one vertical axis, and each is expected to be its
 * own undoable change. The test first checks the axis's label presenter and asks the display
 * format command which format it shows. It then undoes once per command in reverse order: first
 * the digit count, then the digit type, then SI notation. The source file has no composition host.
 */
using System.Linq;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // A graph axis's display format and digits set through the graph scale commands: SI notation keeps the axis's digits,
    // the digit type and count rewrite its label format, the format list shows the axis's format, and
    // each is one undoable change.
    public class GraphAxisFormatCommandTests
    {
        /// <summary>
        /// A command can be wrapped in a ShellCommandInstance; this unwraps it, or else casts the
        /// command itself to ShellSelectionCommand.
        /// </summary>
        private static ShellSelectionCommand Of(ICommandEx command) => (ShellSelectionCommand)((command as ShellCommandInstance)?.Command ?? command);

        [Fact]
        public void AnAxisShownInSINotationTakesItsDigitTypeAndCountAndUndoRestoresThem()
        {
            var definition = new ControlsTestDefinition();
            // A null host is passed, since this test uses nothing from composition.
            var file = SourceFile.Create(null, definition);
            var graph = CartesianGraphModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Graph", TransactionPurpose.User, () => definition.AddComponent(graph));
            // First throws if the new graph has no vertical axis.
            var axis = graph.Axes.OfType<CartesianAxisModel>().First(a => a.Orientation == SMOrientation.Vertical);
            var selection = new IViewModel[] { new ElementViewModel(axis) };

            Of(GraphScaleCommands.SetDisplayTypeSINotationCommand).Execute(null, selection, null, null);
            var digitType = new ChoiceCommandParameter();
            ChoiceCommandParameter.SetChosen(digitType, DigitDisplayType.DigitsOfPrecision);
            // The digit type is chosen through ChoiceCommandParameter.SetChosen, and the count
            // through a ValueCommandParameter. Digits of precision with a count of 3 lead to the
            // "F3" format checked below.
            Of(GraphScaleCommands.SetAxisDigitTypeCommand).Execute(digitType, selection, null, null);
            Of(GraphScaleCommands.SetAxisDigitCountCommand).Execute(new ValueCommandParameter { Value = 3 }, selection, null, null);

            var presenter = axis.MajorDivisions.LabelPresenter;
            Assert.True(GraphScaleCommands.IsSIFormatter(presenter));
            Assert.Equal("F3", presenter.Format);
            // CanExecute fills this empty parameter with the format the axis shows, so the test
            // can read it back.
            var shown = new ChoiceCommandParameter();
            Assert.True(Of(GraphScaleCommands.SetDisplayFormatCommand).CanExecute(shown, selection, null, null));
            Assert.Equal(GraphDisplayFormat.SystemInternational, ChoiceCommandParameter.GetChosen(shown));

            // The first Undo reverts only the digit count: the format is still an "F" format, but
            // not "F3".
            file.TransactionManager.Undo();
            Assert.StartsWith("F", axis.MajorDivisions.LabelPresenter.Format);
            Assert.NotEqual("F3", axis.MajorDivisions.LabelPresenter.Format);
            // The next two Undo calls revert the digit type and then SI notation, so the presenter
            // is no longer an SI formatter.
            file.TransactionManager.Undo();
            file.TransactionManager.Undo();
            Assert.False(GraphScaleCommands.IsSIFormatter(axis.MajorDivisions.LabelPresenter));
        }
    }
}
