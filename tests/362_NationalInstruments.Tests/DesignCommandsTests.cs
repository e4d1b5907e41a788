/*
 * Each test builds its control through Add, with its own definition and file, while the
 * composition host is shared by the class and released in Dispose. The tests then pass the control
 * to a command as a one-element selection of ElementViewModel. The scroll bar test calls
 * CanExecute only for what it writes into the command's parameter: it expects the choice parameter
 * to hold the selection's current setting afterwards. The columns editor test instead edits the
 * grid's model directly and checks what a later added column inherits.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Controls.LabVIEW.Design.Tests
{
    // The design commands of part 362: the content image command queried for a boolean with text content, the
    // string control's two scroll bar lists, and the columns a grid's columns editor adds.
    public sealed class DesignCommandsTests : System.IDisposable
    {
        /// <summary>
        /// The catalog names the control and definition types these tests create. xUnit makes a new
        /// instance of the class for each test, so each test gets its own host and Dispose releases
        /// it.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(
            typeof(CompositionHost), typeof(ControlsTestDefinition), typeof(LVDataGridModel), typeof(LVDataGridColumnModel),
            typeof(StringControlModel), typeof(LVRadioButtonModel)));

        public void Dispose()
        {
            _host.Dispose();
        }

        /// <summary>
        /// A command can arrive wrapped in a ShellCommandInstance; this unwraps it, or else casts
        /// the command itself, and throws InvalidCastException if the result is not a
        /// ShellSelectionCommand.
        /// </summary>
        private static ShellSelectionCommand Of(ICommandEx command) => (ShellSelectionCommand)((command as ShellCommandInstance)?.Command ?? command);

        /// <summary>
        /// Each control gets its own definition and source file, so the control has a transaction
        /// manager for the edits the tests make later; the same control is returned for use by the
        /// test.
        /// </summary>
        private T Add<T>(T control) where T : Element
        {
            var definition = new ControlsTestDefinition();
            SourceFile.Create(_host, definition);
            definition.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(control));
            return control;
        }

        [Fact]
        public void TheContentImageCommandIsOffForABooleanWithTextContent()
        {
            var button = Add(LVRadioButtonModel.Create(ElementCreateInfo.ForNew));
            button.TransactionManager.TransactTopLevel("Text", TransactionPurpose.User, () => button.Content = "Label");

            // The choice parameter is new and empty, so the test reads only the returned value:
            // false for a radio button whose content is text.
            Assert.False(BooleanControlCommands.ContentGlyphCommand.CanExecute(new ChoiceCommandParameter(), new IViewModel[] { new ElementViewModel(button) }, null, null));
        }

        [Fact]
        public void EachScrollBarListShowsItsOwnVisibility()
        {
            var text = Add(StringControlModel.Create(ElementCreateInfo.ForNew));
            text.TransactionManager.TransactTopLevel("Scroll bars", TransactionPurpose.User, () =>
            {
                // The two bars are set differently (hidden and automatic) so that the expected
                // "AllNone" and "AllAutomatic" show each list reporting its own bar.
                text.HorizontalScrollBarVisibility = SMScrollBarVisibility.Hidden;
                text.VerticalScrollBarVisibility = SMScrollBarVisibility.Auto;
            });
            var selection = new IViewModel[] { new ElementViewModel(text) };
            // The casts reach the CommandParameter each wrapped command carries; the same
            // parameter is passed to CanExecute and then read back by the assertions.
            var horizontal = (ShellCommandInstance)StringCommands.HorizontalScrollBarVisibilityCommand;
            var vertical = (ShellCommandInstance)StringCommands.VerticalScrollBarVisibilityCommand;

            // The return values are discarded; the test checks only what these calls leave in each
            // parameter's Chosen.
            Of(horizontal).CanExecute((ICommandParameter)horizontal.CommandParameter, selection, null, null);
            Of(vertical).CanExecute((ICommandParameter)vertical.CommandParameter, selection, null, null);

            // Chosen is compared through ToString, so the assertion is on the choice's name.
            Assert.Equal("AllNone", ((ChoiceCommandParameter)horizontal.CommandParameter).Chosen.ToString());
            Assert.Equal("AllAutomatic", ((ChoiceCommandParameter)vertical.CommandParameter).Chosen.ToString());
        }

        [Fact]
        public void TheColumnsEditorAddsEditableColumnsOnlyToAnInputGrid()
        {
            var grid = Add(LVDataGridModel.Create(ElementCreateInfo.ForNew));
            var editor = new DataGridColumnsEditorDataModel(grid, LVDataGridModelBase.LVDataGridColumnTypes);
            // The first column added to a new grid is expected to be read-only, and the grid is
            // expected not to be an input.
            editor.AddColumnCommand.Execute(null);
            Assert.True(grid.Columns.Single().IsReadOnly);
            Assert.NotEqual(Directionality.Input, grid.Directionality);

            // Making that one column editable is expected to turn the grid into an input, and a
            // column added after that is expected to be editable too.
            grid.TransactionManager.TransactTopLevel("Editable", TransactionPurpose.User, () => grid.Columns.Single().IsReadOnly = false);
            Assert.Equal(Directionality.Input, grid.Directionality);
            editor.AddColumnCommand.Execute(null);

            Assert.False(grid.Columns.Last().IsReadOnly);
        }
    }
}
