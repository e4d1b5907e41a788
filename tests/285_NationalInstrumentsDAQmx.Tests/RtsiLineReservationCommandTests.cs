/*
 * Builds an RTSI cable with two stored sync reservations and asks CommandContentService for its
 * configuration pane content, with the cable as the only selection. It flattens nested layout
 * groups and keeps the shell commands whose unique id contains ":Line". Each of those commands
 * must offer automatic and static local routing in that order, show its line's stored reservation
 * as chosen, and refuse to execute. Nothing in this model is connected to the cable.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// An RTSI cable's line reservation commands, as its command content service puts them on the configuration pane.
    /// </summary>
    public class RtsiLineReservationCommandTests
    {
        /// <summary>
        /// A minimal selected item: only SystemModelContent is set, and Model returns it, so the
        /// commands can reach the cable through either property.
        /// </summary>
        private sealed class SelectedContent : IViewModel, IProvideSystemDocumentContent
        {
            public SelectedContent(ISystemModelContent content) => SystemModelContent = content;
            public object Model => SystemModelContent;
            public PlatformVisual View => null;
            public IViewModel ParentViewModel => null;
            public ISystemDocumentContent SystemDocumentContent => null;
            public ISystemModelContent SystemModelContent { get; }
        }

        [Fact]
        public void EachLineOffersAutomaticAndStaticRoutingShowsItsReservationAndIsLockedUntilTwoDevicesShareTheCable()
        {
            IFacade facade;
            using (NationalInstruments.FeatureToggles.FeatureToggleSupport.TemporarilyEnableFeature("SystemDesigner.FeatureToggle.ConfigureRtsiCables"))
            {
                facade = DaqDeviceChannelTests.CreateSystemModel();
            }
            IProcess cable;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                cable = facade.Instantiate(RtsiCatalogItem.Name);
                // Two stored entries mean two line commands; the list order gives the order
                // expected for the chosen values.
                facade.SetValue((ISystemModelContent)cable, DAQmxSymbols.StaticSyncReservations,
                    (IReadOnlyList<SyncReservationType>)new[] { SyncReservationType.AutomaticLocalRouting, SyncReservationType.StaticLocalRoute });
                transaction.Commit();
            }
            // The same selection array goes to the builder and later to CanExecute, so both see
            // the cable as selected.
            var selection = new IViewModel[] { new SelectedContent((ISystemModelContent)cable) };
            var pane = new CommandContentBuilder(selection, null);

            CommandContentService.CreateConfigurationPaneCommandContent(pane, (ISystemModelContent)cable);

            // Flatten is needed because line commands may sit inside VisualLayoutCommandContent
            // groups, which a top-level scan would miss.
            var lines = Flatten(pane.CommandContents).Select(content => content.Command).OfType<ShellCommandInstance>()
                .Where(command => command.UniqueId.Contains(":Line")).ToList();
            // One command per stored reservation, here 2.
            Assert.Equal(2, lines.Count);
            var chosen = new List<object>();
            foreach (var line in lines)
            {
                // CanExecute is the only call made with this parameter before its Choices and
                // Chosen are read, so that call is what fills them.
                var parameter = new ChoiceCommandParameter { Parameter = line.CommandParameter };
                Assert.False(((ShellSelectionRelayCommand)line.Command).CanExecute(parameter, selection, null, null));
                // The comparison is ordered, so the automatic choice must come before the static
                // one.
                Assert.Equal(new object[] { SyncReservationType.AutomaticLocalRouting, SyncReservationType.StaticLocalRoute },
                    parameter.Choices.Cast<ChoiceCommandParameterChoice>().Select(choice => choice.Value));
                chosen.Add(parameter.Chosen);
            }
            // The chosen values, taken in command order, must equal the stored list, so line i
            // shows reservation i.
            Assert.Equal(new object[] { SyncReservationType.AutomaticLocalRouting, SyncReservationType.StaticLocalRoute }, chosen);
        }

        /// <summary>
        /// Walks depth first: each content is yielded before its group's contents, recursing into
        /// groups nested to any depth.
        /// </summary>
        private static IEnumerable<CommandContent> Flatten(IEnumerable<CommandContent> contents)
        {
            foreach (var content in contents)
            {
                yield return content;
                if (content is VisualLayoutCommandContent group)
                {
                    foreach (var inner in Flatten(group.Content))
                    {
                        yield return inner;
                    }
                }
            }
        }
    }
}
