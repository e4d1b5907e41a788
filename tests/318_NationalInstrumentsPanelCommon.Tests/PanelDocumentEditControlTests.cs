using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The panel's edit control: the weights it gives the configuration pane's groups, and how it merges the command
    // content of a selection (only the commands shared when the selection spans several definitions).
    public class PanelDocumentEditControlTests
    {
        private sealed class TestPanelEditControl : PanelDocumentEditControl
        {
        }

        private static IViewModel NewControlViewModel(PanelTestDefinition definition)
        {
            var control = new PanelTestControl();
            definition.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(control));
            return new VisualViewModel(control);
        }

        private static PanelTestDefinition NewDefinition()
        {
            var definition = new PanelTestDefinition();
            SourceFile.Create(null, definition);
            return definition;
        }

        [Fact]
        public void TheConfigurationPaneGroupsTakeThePanelsWeightsAndOtherCommandsKeepTheirOwn()
        {
            var editControl = new TestPanelEditControl();

            // The label group sits between Format and Visual Style, Description near the end.
            Assert.True(editControl.TryGetCommandWeight(LabelCommands.LabelGroupCommand, out var labelWeight));
            Assert.True(editControl.TryGetCommandWeight(ConfigurationPaneCommands.FormatGroupCommand, out var formatWeight));
            Assert.True(editControl.TryGetCommandWeight(ConfigurationPaneCommands.VisualStyleGroupCommand, out var visualStyleWeight));
            Assert.True(editControl.TryGetCommandWeight(ConfigurationPaneCommands.DescriptionGroupCommand, out var descriptionWeight));
            Assert.Equal(0.185, labelWeight);
            Assert.True(formatWeight < labelWeight && labelWeight < visualStyleWeight);
            Assert.Equal(0.9, descriptionWeight);

            // A command the panel doesn't weigh (or one with no id) gets no weight of the panel's: its own is given.
            Assert.False(editControl.TryGetCommandWeight(new ShellRelayCommand { UniqueId = "Test.Other", Weight = 0.5 }, out var otherWeight));
            Assert.Equal(0.5, otherWeight);
            Assert.False(editControl.TryGetCommandWeight(new ShellRelayCommand { Weight = 0.3 }, out var noIdWeight));
            Assert.Equal(0.3, noIdWeight);
        }

        [Fact]
        public void ASelectionAcrossDefinitionsShowsOnlyTheCommandsItShares()
        {
            var editControl = new TestPanelEditControl();
            var first = NewDefinition();
            var second = NewDefinition();
            var oneDefinition = new[] { NewControlViewModel(first), NewControlViewModel(first) };
            var twoDefinitions = new[] { NewControlViewModel(first), NewControlViewModel(second) };

            Assert.Equal(CommandContentMergeStrategy.Union, editControl.GetMergeStrategy(oneDefinition, null));
            Assert.Equal(CommandContentMergeStrategy.Intersection, editControl.GetMergeStrategy(twoDefinitions, null));

            // Content of a named type is always merged whole.
            Assert.Equal(CommandContentMergeStrategy.Union, editControl.GetMergeStrategy(twoDefinitions, "ConfigurationPane"));
            Assert.Same(first, twoDefinitions.First().GetEditingContext());
        }
    }
}
