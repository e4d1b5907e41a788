/*
 * Builds the configuration pane header for system-model content of the unknown kind. Only when
 * exactly one item is selected, it fills a header group laid out by the configuration pane header
 * grid with an icon, a fixed name caption, an editable label text box, a caption taken from the
 * display type's label title, and the display type as static text. A separator next to the main
 * header group follows the group. With no selection or several selected items, the header scope is
 * opened but nothing is added to it.
 */
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    internal sealed class UnknownContentCommandContentService : CommandContentService
    {
        /// <summary>
        /// The content argument is never read, so every unknown-kind item gets the same header
        /// rows.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                var isSingleSelection = context.Selection.HasExactly(1);
                // This check also covers the separator, so a multi-selection header has no
                // separator either.
                if (isSingleSelection)
                {
                    // Disposing the group at the end of this using block closes it, so the
                    // separator below is added at header level rather than inside the grid.
                    using (context.AddGroup(
                        ConfigurationPaneCommands.HeaderGroupCommand,
                        GridLayoutFactory.ForConfigurationPaneHeader))
                    {
                        context.AddHeaderIconCommand(SystemDocumentCommands.HeaderIcon);
                        // CreateLabel is false on every factory, so the two placeholder texts are
                        // the only captions. The top caption sits before the label box, and the
                        // bottom caption sits before the display type.
                        context.Add(
                            ElementViewModel.TopLabelPlaceholderCommand,
                            new StaticTextFactory
                            {
                                Text = LocalizedStrings.SystemDiagramCommands_Name,
                                CreateLabel = false,
                                TextVerticalAlignment = VerticalAlignment.Center,
                            });
                        context.Add(SystemDocumentCommands.Label, new TextBoxFactory { CreateLabel = false });
                        context.Add(
                            ElementViewModel.BottomLabelPlaceholderCommand,
                            new StaticTextFactory
                            {
                                Text = SystemDocumentCommands.UserDisplayType.LabelTitle,
                                CreateLabel = false,
                                TextVerticalAlignment = VerticalAlignment.Center,
                            });
                        context.Add(
                            SystemDocumentCommands.UserDisplayType,
                            new StaticTextFactory { CreateLabel = false });
                    }

                    context.Add(
                        new ShellCommandInstance(
                            CommandHelpers.CreateAdjacentSeparator(SystemDocumentCommands.MainHeaderGroup)));
                }
            }
        }
    }
}
