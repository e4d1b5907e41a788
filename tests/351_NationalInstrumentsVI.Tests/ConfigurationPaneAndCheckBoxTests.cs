/*
 * Three tests drive Design view models directly, with no editor open. One builds the command pane
 * of a loop condition that sits in no loop and collects the ids of its commands. One runs the
 * concatenate check command over two build array nodes, of which only one already concatenates.
 * One flips the select-all flag of a newly constructed fixed-point profiling dialog. Only the
 * concatenate test builds a host, VI and file; the other two use objects made without a file.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// 351's Design commands and dialogs: the configuration pane of a loop's condition terminal, the concatenate check
    /// box over several build array nodes and the select-all box of the fixed-point profiling dialog.
    /// </summary>
    public class ConfigurationPaneAndCheckBoxTests
    {
        /// <summary>
        /// Fills a pane the way the view model does for a selection holding only this condition,
        /// flattens the nested command contents and collects each command's UniqueId; a null
        /// command gives a null id rather than throwing.
        /// </summary>
        private static List<string> PaneIds(LoopCondition condition)
        {
            var viewModel = new LoopConditionViewModel(condition);
            var pane = new CommandContentBuilder(new IViewModel[] { viewModel }, null);
            viewModel.CreateCommandContent(pane);
            return pane.CommandContents.SelectMany(FrontPanelControlContentTests.Flatten).Select(command => command?.UniqueId).ToList();
        }

        [Fact]
        public void AConditionTerminalOutsideAnyLoopGetsAPaneWithoutModeCommands()
        {
            // The condition is created with ElementCreateInfo.ForNew and never placed in a loop.
            var ids = PaneIds(LoopCondition.Create(ElementCreateInfo.ForNew));

            Assert.DoesNotContain(LoopEditor.LoopStopIfTrueCommand.UniqueId, ids);
            Assert.DoesNotContain(LoopEditor.LoopRunInfinitelyCommand.UniqueId, ids);
        }

        [Fact]
        public void ClickingConcatenateOverAMixedSelectionSetsEveryNodeToConcatenate()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(BuildArray));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var concatenating = BuildArray.Create(ElementCreateInfo.ForNew);
            var building = BuildArray.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(concatenating);
                vi.BlockDiagram.AddNode(building);
                // Only the first node is asked to concatenate, so the selection is mixed: one on,
                // one off.
                concatenating.ConcatenateInputsIsRequested = true;
            });
            var selection = new[] { new BuildArrayViewModel(concatenating), new BuildArrayViewModel(building) };

            ((ShellSelectionRelayCommand)BuildArrayViewModel.ConcatenateInputsCommand).Execute(new CheckableCommandParameter(), selection, host, null);

            // Both nodes end up concatenating; had each node been toggled on its own, the first
            // would have turned off.
            Assert.True(concatenating.ActualConcatenateInputs);
            Assert.True(building.ActualConcatenateInputs);
        }

        [Fact]
        public void TogglingSelectAllBeforeTheHierarchyIsLoadedDoesNotThrow()
        {
            var dialog = new FixedPointSelectDiagramsToProfileViewModel();

            // Record.Exception returns null when nothing is thrown; no diagram hierarchy is ever
            // given to the dialog.
            Assert.Null(Record.Exception(() => dialog.SelectAll = false));
        }
    }
}
