/*
 * Supplies DMM command content for the configuration pane of the system diagram: a command that
 * launches the Soft Front Panel, a status button and an IVI configuration entry. The launcher is
 * built once as a static command from a domain-scoped unique id, a registry path and an executable
 * name, and it requires the Windows keyword. Its command-line arguments come from
 * GetSoftFrontPanelArguments, which is passed as the argument selector.
 * CreateConfigurationPaneCommandContentCore adds the launcher only for content that is not in a
 * remote system, then adds the status and IVI entries inside one configuration pane scope.
 */
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using static NationalInstruments.SystemModel.MonitorDataTypes;

namespace NationalInstruments.DMM.SystemDesign.SystemDiagram
{
    class DMMCommandContentService : CommandContentService
    {
        private const string DomainId = "DMM";

        /// <summary>
        /// The help id is scoped to the DMM domain and is passed as the unique id of the IVI
        /// configuration content.
        /// </summary>
        internal static readonly string IviConfigurationUniqueId = ContextHelpHelper.CreateCommandHelpId(DomainId, "IviConfiguration");

        internal const string SoftFrontPanelKey = @"SOFTWARE\National Instruments\SELBEDOR\SFP";
        internal const string SoftFrontPanelExecutable = @"SELBEDOR Soft Front Panel.exe";

        /// <summary>
        /// Built once and shared by every instance, so changes to the builder chain affect each
        /// place this command appears.
        /// </summary>
        internal static readonly ICommandEx SoftFrontPanel =
            new UtilityLauncherCommandBuilder()
            .WithUniqueId(DomainId, "LaunchLaunchSoftFrontPanelCommand")
            .WithNotInstalledHelpId(DomainId, "SELBEDORSoftFrontPanelNotInstalled")
            .WithLabelTitle(LocalizedStrings.SoftFrontPanel)
            .WithRequiredKeywords(OSInformation.WindowsKeyword)
            .WithRegistryPath(SoftFrontPanelKey)
            .WithWindowsExecutableName(SoftFrontPanelExecutable)
            .WithArgumentSelector(GetSoftFrontPanelArguments)
            .ToCommand();

        /// <summary>
        /// Called when a configuration pane command content object has to be created.
        /// </summary>
        /// <param name="context">The command presentation context in which the command content to be created.</param>
        /// <param name="content">The system model content for the selected item.</param>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Remote content gets no Soft Front Panel command, but the status and IVI entries
            // below are added either way.
            if (!DiscoveryUtilities.IsContentInRemoteSystem(content))
            {
                // Add the Soft Front Panel command.
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new[] { SoftFrontPanel });
            }

            // Both entries are added before the scope is disposed, so they belong to the same
            // configuration pane content.
            using (context.AddConfigurationPaneContent())
            {
                // The two flags are combined with a bitwise OR.
                SystemDocumentCommands.AddStatusButtonContent(context, content, Inventory | IviInstance);
                AdvancedCommands.AddIviConfigurationContent(context, content, IviConfigurationUniqueId);
            }
        }

        /// <summary>
        /// Returns an empty string when the content has no hardware alias; an alias of "Dev1" gives
        /// "/device:Dev1".
        /// </summary>
        private static string GetSoftFrontPanelArguments(ISystemModelContent discoveryContent)
        {
            string args = string.Empty;

            if (discoveryContent.TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias))
            {
                args = $"/device:{hardwareAlias}";
            }

            return args;
        }
    }
}
