/*
 * Builds the configuration pane header for an accessory selection. When exactly one element is
 * selected, it opens a header scope and adds a header group laid out as a grid. The group holds an
 * icon command and a fixed, vertically centered name text, and then the right-rail header label
 * and sub-label commands are removed.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Windows;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class AccessoryCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Header content is built only for a single selected element; with zero or several
            // selected, nothing is added.
            if (!context.Selection.HasExactly(1))
            {
                return;
            }

            using (ConfigurationPaneExtensions.AddConfigurationPaneHeaderContent(context))
            {
                // The group sits inside the header scope, so commands added here belong to both;
                // the nested using blocks mark where each scope ends.
                using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeader))
                {
                    ConfigurationHeaderHelpers.AddHeaderIconCommand(context, SystemDocumentCommandContentUtilities.IconCommand);
                    // The shown text is one localized string, not the selected element's own name,
                    // and CreateLabel is false so no separate label is made for it.
                    context.Add(
                        ElementViewModel.TopLabelPlaceholderCommand,
                        new StaticTextFactory
                        {
                            Text = LocalizedStrings.SystemDiagramCommands_Name,
                            CreateLabel = false,
                            TextVerticalAlignment = VerticalAlignment.Center,
                        });
                    SystemDocumentCommandContentUtilities.RemoveRightRailHeaderLabelAndSubLabelCommands(
                        context,
                        SystemDocumentCommandContentUtilities.TopLabelPlaceholderCommand,
                        SystemDocumentCommandContentUtilities.LabelCommand);
                }
            }
        }
    }
}
