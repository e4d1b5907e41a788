/*
 * Checks which commands the configuration pane offers for a picture control on a front panel, and
 * that the left guideline command attaches the control. PaneIds builds a fresh visual view model
 * and command content builder for a control, lets the front panel control view model fill the
 * builder, and uses Flatten to turn the nested layout groups into the unique ids of the leaf
 * commands. The test reads the pane on a fixed-size panel, reads it again after a transaction
 * makes the panel resizable, then runs the left guideline command and undoes it.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    /// <summary>
    /// The configuration pane of a control on a VI's front panel, as the front panel control view model (the service the
    /// panel's view model provider attaches) builds it through the panel selection helper.
    /// </summary>
    public class FrontPanelControlContentTests
    {
        /// <summary>
        /// Walks a content tree recursively: a VisualLayoutCommandContent is a group whose children
        /// are flattened in order, and any other content is a leaf that yields its single command.
        /// For example, a group holding two leaves and a nested group of one leaf yields three
        /// commands.
        /// </summary>
        internal static IEnumerable<ICommandEx> Flatten(CommandContent content)
        {
            var group = content as VisualLayoutCommandContent;
            return group == null ? new[] { content.Command } : group.Content.SelectMany(Flatten);
        }

        private static IEnumerable<string> PaneIds(Element control)
        {
            var primary = new VisualViewModel(control);
            // The builder takes the primary view model as its only selected item, and its second
            // argument is left null.
            var pane = new CommandContentBuilder(new IViewModel[] { primary }, null);
            new FrontPanelControlViewModel(control, primary).CreateCommandContent(pane);
            // ToList runs the lazy SelectMany and Select once, so the caller's assertions check a
            // fixed list of ids.
            return pane.CommandContents.SelectMany(Flatten).Select(command => command.UniqueId).ToList();
        }

        [Fact]
        public void APictureOnAResizablePanelGetsStateAndGuidelinesButNoContentFontAndItsLeftSideAttaches()
        {
            // The host is created with the native front panel, guideline and panel property
            // binding info service factory types that the panel and guideline below need.
            var vi = VirtualInstrument.Create(new ElementCreateInfo(VirtualInstrumentPersistenceTests.CreateHost(typeof(NativeFrontPanel), typeof(GuidelineModel), typeof(NationalInstruments.PanelCommon.SourceModel.PanelPropertyBindingInfoServiceFactory))));
            var file = SourceFile.Create(vi.Host, vi);
            var panel = vi.FrontPanel;
            var picture = PictureControlModel.Create(ElementCreateInfo.ForNew);
            var guideline = GuidelineModel.Create(ElementCreateInfo.ForNew);
            // The guideline gets the id g1 before it is added, because that id is what the left
            // guideline command later offers and stores.
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                guideline.Id = "g1";
                panel.AddHorizontalGuideline(guideline);
                panel.AddComponent(picture);
            });

            // A fixed-size panel offers no guideline attachment.
            Assert.DoesNotContain(GuidelineLayoutCommands.LeftGuidelineCommand.UniqueId, PaneIds(picture));

            // Making the panel resizable is its own transaction, and PaneIds builds the pane again
            // from scratch so the change shows up.
            file.TransactionManager.TransactTopLevel("Resizable", TransactionPurpose.User, () => panel.ResizablePanel = true);
            var ids = PaneIds(picture);
            Assert.Contains(VisualViewModel.ControlStateCommand.UniqueId, ids);
            Assert.Contains(GuidelineLayoutCommands.LeftGuidelineCommand.UniqueId, ids);
            Assert.Contains(GuidelineLayoutCommands.BottomGuidelineCommand.UniqueId, ids);
            // A picture shows no text, so the helper adds no content font subgroup.
            Assert.DoesNotContain(ContentFontSettingCommand.FontFamilyCommand.UniqueId, ids);

            // The command runs against a selection that holds a new view model of the picture, not
            // the one PaneIds built.
            var selection = new IViewModel[] { new VisualViewModel(picture) };
            var left = (ShellSelectionCommand)GuidelineLayoutCommands.LeftGuidelineCommand;
            var parameter = new ChoiceCommandParameter();
            // CanExecute fills the choice parameter: the empty string comes first, then the
            // guideline id g1.
            Assert.True(left.CanExecute(parameter, selection, null, null));
            Assert.Equal(new object[] { string.Empty, "g1" }, parameter.Choices.Select(choice => choice.Value));
            parameter.Chosen = "g1";
            // Running the command with g1 chosen stores g1 as the picture's left guideline and
            // adds the picture to the guideline's attached controls.
            left.Execute(parameter, selection, null, null);

            Assert.Equal("g1", VisualModel.GetLeftGuideline(picture));
            Assert.Equal(new VisualModel[] { picture }, guideline.AttachedControls);
            // Undo reverts the change the command made, so the left guideline reads back as the
            // empty string rather than g1.
            Assert.True(file.TransactionManager.Undo());
            Assert.Equal(string.Empty, VisualModel.GetLeftGuideline(picture));
        }
    }
}
