/*
 * Builds the configuration pane header for a selected accessory. When exactly one item is
 * selected, it opens a header section with a header group inside it. It then adds the header icon
 * and a vertically centred static text holding the localized name string in the top label
 * placeholder. Finally it removes the right-rail label and sub-label commands and drops the
 * documentation group.
 */
using System.Collections.Generic;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Content service for the commands of the accessory element.
    /// </summary>
    internal sealed class AccessoryCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // With zero or several selected items nothing is added to or removed from the pane.
            if (!EnumerableHelper.HasExactly(context.Selection, 1))
            {
                return;
            }

            // The header group scope is nested inside the header content scope, and both close in
            // reverse order when the block ends.
            using (context.AddConfigurationPaneHeaderContent())
            using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
            {
                context.AddHeaderIconCommand(SystemDocumentCommands.HeaderIcon);

                context.Add(
                    ElementViewModel.TopLabelPlaceholderCommand,
                    new StaticTextFactory
                    {
                        Text = LocalizedStrings.SystemDiagramCommands_Name,
                        CreateLabel = false,
                        TextVerticalAlignment = System.Windows.VerticalAlignment.Center,
                    });

                // The header keeps only the icon and the static name text added above, because the
                // right-rail label and sub-label commands are removed here.
                context.RemoveRightRailHeaderLabelAndSubLabelCommands(
                    SystemDocumentCommands.TopLabelPlaceholder,
                    SystemDocumentCommands.Label);

                // Accessories don't have documentation, so remove the block that holds it
                context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);

            }
        }
    }
}
