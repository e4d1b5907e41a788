using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;
using Xunit;

namespace NationalInstruments.SystemDiagram.Tests
{
    /// <summary>
    /// A driver plug-in's configuration pane gets its IVI configuration button in the advanced group, under the plug-in's
    /// own help id, as the switch, DMM, scope and function generator panes add it.
    /// </summary>
    public class IviConfigurationContentTests
    {
        [Fact]
        public void TheIviConfigurationButtonStandsInTheAdvancedGroupWithThePluginsHelpId()
        {
            var context = new CommandContentBuilder(Enumerable.Empty<IViewModel>(), null);
            using (context.AddConfigurationPaneContent())
            {
                context.AddIviConfigurationContent(null, "Fgen:IviConfiguration");
            }

            var group = context.CommandContents.OfType<RootCommandContent>().Single().Content.OfType<VisualLayoutCommandContent>().Single();
            Assert.Same(AdvancedCommands.Group, group.Command);
            var button = group.Content.Single().Command;
            Assert.Equal("Fgen:IviConfiguration", button.UniqueId);
        }
    }
}
