using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Defines VI specific commands for providing user created documentation support for the VI.
    /// </summary>
    public static class VIUserCreatedDocumentationCommands
    {
        /// <summary>
        /// A shell relay command for adding user created description pane specific to VI.
        /// Inserts after the LabVIEW Description command.
        /// </summary>
        public static readonly ICommandEx VIDescriptionGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.ConfigurationPaneCommands:VIDescriptionGroupCommand",
            LabelTitle = LocalizedStrings.ConfigurationPaneCommands_VIDescriptionGroupCommandLabel,

            //Specifying the weight as 0.4 ensures that this command appears after the LabVIEW Description command (weight of  0.3).
            Weight = 0.4f
        };

        /// <summary>
        /// Adds user created description content specific to VI.
        /// </summary>
        public static void AddCommandContent(ICommandPresentationContext context, VirtualInstrument document)
        {
            // The added content is scoped to the configuration pane and closes when the using
            // block ends, so both calls below must stay inside it.
            using (context.AddConfigurationPaneContent())
            {
                // The description content is placed under the group command, whose weight of 0.4
                // sets its position after the LabVIEW Description group.
                context.AddUserCreatedDocumentationCommandContent(VIDescriptionGroupCommand, document);
                // The custom title commands share the same group command, so they appear in the
                // same section as the description.
                context.AddSetCustomTitleCommands(VIDescriptionGroupCommand, document);
            }
        }
    }
}
