using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// The <see cref="HardwareAliasCommandContentService"/> is responsible for populating the
    /// commands for creating or editing hardware alias properties.
    /// </summary>
    public sealed class HardwareAliasCommandContentService : CommandContentService
    {
        /// <summary>
        /// Creates the command context for a leaf.
        /// </summary>
        /// <param name="context"> Presentation context used to add commands.</param>
        /// <param name="content">The element for which to add content.</param>
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            // Both scopes are disposed in reverse order, closing the group before the
            // configuration pane content.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(IdentityCommands.Group))
            {
                CreateDeviceNameCommandContent(context, content);
            }
        }

        private static void CreateDeviceNameCommandContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            var label = HardwareAliasDisplayService.GetHardwareAliasLabel(content);
            // An empty label means no alias service wants a name shown here, as for a system
            // controller by default, so no command is added.
            if (string.IsNullOrEmpty(label)) { return; }
            
            HardwareAliasDisplayService.GetHardwareAliasDisplaySettings(content, out var displayType, out var choiceCommandParameter);
            // A choice parameter is only meaningful for a combo box; any other display type must
            // come with a null parameter.
            Log.Assert(2044035104, displayType == SystemDocumentCommandHardwareNameDisplayType.ComboBox || choiceCommandParameter == null, "You passed combo box options, but did not request a combo box control.");

            var command = IdentityCommands.DeviceName.SetLabelTitle(label);
            if (displayType == SystemDocumentCommandHardwareNameDisplayType.WritableTextBox)
            {
                context.Add(command, TextBoxFactory.ForConfigurationPane);
            }
            // We still have to push a command that can handle setting choice parameters in the combo box
            // even if we are in read only mode, since forcing display purposes results from the renameBox
            // can still invoke the setting of those commands.
            else if (displayType == SystemDocumentCommandHardwareNameDisplayType.ComboBox)
            {
                context.Add(command.SetParameter(choiceCommandParameter), ChoiceComboBoxFactory.ForConfigurationPane);
            }
            else
            {
                // Read-only and any unrecognized display types fall through to static text.
                context.Add(command, StaticTextFactory.ForConfigurationPane);
            }
        }
    }
}
