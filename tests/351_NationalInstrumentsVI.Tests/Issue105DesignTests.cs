using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>The configuration pane of a loop's condition terminal.</summary>
    public class Issue105DesignTests
    {
        private static IEnumerable<ICommandEx> Flatten(CommandContent content)
        {
            var group = content as VisualLayoutCommandContent;
            return group == null ? new[] { content.Command } : group.Content.SelectMany(Flatten);
        }

        private static List<string> PaneIds(LoopCondition condition)
        {
            var viewModel = new LoopConditionViewModel(condition);
            var pane = new CommandContentBuilder(new IViewModel[] { viewModel }, null);
            viewModel.CreateCommandContent(pane);
            return pane.CommandContents.SelectMany(Flatten).Select(command => command?.UniqueId).ToList();
        }

        [Fact]
        public void AConditionTerminalOutsideAnyLoopGetsAPaneWithoutModeCommands()
        {
            var ids = PaneIds(LoopCondition.Create(ElementCreateInfo.ForNew));

            Assert.DoesNotContain(LoopEditor.LoopStopIfTrueCommand.UniqueId, ids);
            Assert.DoesNotContain(LoopEditor.LoopRunInfinitelyCommand.UniqueId, ids);
        }
    }
}
