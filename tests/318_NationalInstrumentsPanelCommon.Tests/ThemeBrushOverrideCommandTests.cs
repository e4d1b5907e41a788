/*
 * Adds two plain controls to a panel and runs the border and background colour commands of
 * OverridableColorCommands with them as the selection. Execute writes the brush onto each selected
 * control. CanExecute fills the parameter's Value with the brush the selected controls share, or
 * null when they differ.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The border and background colour commands of the panel's controls: a chosen brush overrides the theme's brush
    // on every selected control, and the palette shows the brush the selection overrides its theme with.
    public class ThemeBrushOverrideCommandTests
    {
        private static (SourceFile file, PanelTestControl first, PanelTestControl second) CreateControls()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var first = new PanelTestControl();
            var second = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Controls", TransactionPurpose.User, () =>
            {
                definition.AddComponent(first);
                definition.AddComponent(second);
            });
            return (file, first, second);
        }

        /// <summary>
        /// Wraps each model in an ElementViewModel, the form in which the commands take the
        /// selection.
        /// </summary>
        private static IViewModel[] Select(params Element[] models) => models.Select(model => (IViewModel)new ElementViewModel(model)).ToArray();

        [Fact]
        public void TheChosenBrushIsSetOnEverySelectedControlInOneUndoableChange()
        {
            var (file, first, second) = CreateControls();
            var red = new SMSolidColorBrush(SMColors.Red);

            // The brush travels in the parameter's Parameter property; the last two arguments are
            // passed null.
            OverridableColorCommands.BorderThemeBrushCommand.Execute(new ColorCommandParameter { Parameter = red }, Select(first, second), null, null);

            Assert.Same(red, first.BorderBrush);
            Assert.Same(red, second.BorderBrush);
            // Only the border changes; the background has its own command and stays null.
            Assert.Null(first.Background);
            // A single undo clears both borders, so both writes went into one transaction.
            file.TransactionManager.Undo();
            Assert.Null(first.BorderBrush);
            Assert.Null(second.BorderBrush);
        }

        [Fact]
        public void ThePaletteShowsTheOverridingBrushOnlyWhenTheSelectionSharesIt()
        {
            var (file, first, second) = CreateControls();
            var red = new SMSolidColorBrush(SMColors.Red);
            file.TransactionManager.TransactTopLevel("Brushes", TransactionPurpose.User, () =>
            {
                first.Background = red;
                second.Background = red;
            });
            var parameter = new ColorCommandParameter();

            // Besides returning true, CanExecute writes the shared brush into parameter.Value,
            // which is what the palette shows.
            Assert.True(OverridableColorCommands.BackgroundThemeBrushCommand.CanExecute(parameter, Select(first, second), null, null));
            Assert.Same(red, parameter.Value);

            // The second control now overrides with blue, so the selection no longer shares a
            // brush.
            file.TransactionManager.TransactTopLevel("Brush", TransactionPurpose.User, () => second.Background = new SMSolidColorBrush(SMColors.Blue));
            OverridableColorCommands.BackgroundThemeBrushCommand.CanExecute(parameter, Select(first, second), null, null);
            // Differing brushes give null rather than either brush.
            Assert.Null(parameter.Value);
        }
    }
}
