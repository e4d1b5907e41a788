using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PackageManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Provides the content for the install required component button on the message pane
    /// </summary>
    [ExportPushCommandContent]
    internal sealed class DriverNotInstalledCommandContentProvider : PushCommandContent
    {
        /// <summary>
        /// Adds items to the specified <see cref="ICommandPresentationContext" /> for the specified target.
        /// </summary>
        /// <param name="context">Context where commands are being added.</param>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            // The two scopes are nested so the install command lands inside the message group, and
            // that group only appears for messages accepted by CanCreateCommandsForMessage.
            using (MessagesPaneContentBuilderHelpers.AddMessagesPaneContent(context))
            using (MessagesPaneContentBuilderHelpers.AddGroupForMessage(context, CanCreateCommandsForMessage))
            {
                context.Add(RequiredSoftwareCommands.InstallDriverMessageCommand);
            }
        }

        /// <summary>
        /// Determines whether the install driver command applies to the specified message, which is
        /// the case for missing or outdated driver messages when the package manager can be run.
        /// </summary>
        /// <param name="message">Message to check</param>
        /// <returns>true to show commands, false otherwise</returns>
        private bool CanCreateCommandsForMessage(IMessage message)
        {
            // Only the missing-driver and below-minimum-version warnings get the install command.
            // Every other message is rejected before the package manager is looked up.
            if (message.Descriptor != SystemDiagramErrorMessage.DriverNotInstalledWarning && message.Descriptor != SystemDiagramErrorMessage.DriverNotMinimumRequiredVersion)
            {
                return false;
            }
            // The package manager UI may not be exported in this host. In that case the command is
            // hidden rather than offered in a state where it cannot run.
            IPackageManagerUserInterface? packageManagerUI = message.ReportingElement.Host.GetSharedExportedValueOrDefault<IPackageManagerUserInterface>();
            return packageManagerUI is null ? false : packageManagerUI.CanRunCommandModeApplication;
        }
    }
}
