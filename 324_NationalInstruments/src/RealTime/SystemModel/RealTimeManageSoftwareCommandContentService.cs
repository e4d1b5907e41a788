using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.Design;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Design;

namespace NationalInstruments.RealTime.SystemModel
{
    /// <summary>
    /// Service for adding a Manage Software button to the context.
    /// </summary>
    internal class RealTimeManageSoftwareCommandContentService : CommandContentService
    {
        /// <summary>
        /// Button label for the Manage Software button.
        /// </summary>
        public const string ManageSoftwareButtonLabel = "Manage Software";

        /// <inheritdoc cref="CommandContentService.CreateConfigurationPaneCommandContent"/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Keeps the base class content before adding the Manage Software button.
            base.CreateConfigurationPaneCommandContentCore(context, content);

            // We only want to show remote software installation UI if we are active.
            if (!content.IsRooted())
            {
                return;
            }

            // The command does not await the dialog flow. The flow runs on after the handler
            // returns.
            var command = new ShellSelectionRelayCommand((_, __, host, ___) => { AsyncHelpers.IgnoreAwait(OpenManageSoftwareDialogAsync(content, host)); })
            {
                LabelTitle = ManageSoftwareButtonLabel,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("ManageSoftware"),
                UIType = "button",
            };

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(AdvancedCommands.Group))
            {
                context.Add(command);
            }
        }

        /// <summary>
        /// Attempts to retrieve the remote system connection properties. It is possible to receive an empty list of URLs.
        /// This indicates that the user doesn't want to inform us of the remote target's URLs.
        /// </summary>
        private async Task<(IEnumerable<string> addressUrls, string username, string password)> TryGetRemoteSystemConnectionPropertiesAsync(ISystemModelContent target)
        {
            var associatedEnvoy = target.GetAssociatedEnvoy();
            var targetInformationService = associatedEnvoy?.QueryService<IRemoteNativeTargetInformationService>().FirstOrDefault();
            if (targetInformationService == null)
            {
                // Without an information service there is no target to reach. The empty address
                // list tells the caller not to open the dialog.
                return (Enumerable.Empty<string>(), String.Empty, String.Empty);
            }

            var targetInformation = targetInformationService.TargetInformation;
            // No known addresses means there is nothing to connect to, so the same empty result is
            // returned.
            if (!targetInformation.Addresses.Any())
            {
                return (Enumerable.Empty<string>(), String.Empty, String.Empty);
            }

            var username = targetInformation.UserName;
            var password = targetInformation.Password;

            // check to see if we need to request password from user
            if (string.IsNullOrEmpty(targetInformation.UserName))
            {
                (username, password) = await PromptForPasswordAsync(target);
                // An empty user name after the prompt is treated like a declined prompt.
                if (string.IsNullOrEmpty(username))
                {
                    return (Enumerable.Empty<string>(), String.Empty, String.Empty); 
                }
            }

            return (targetInformation.Addresses, username, password);
        }

        private Task<(string username, string password)> PromptForPasswordAsync(ISystemModelContent target)
        {
            // Returns the fixed user name "admin" with an empty password and shows no prompt.
            return Task.FromResult(("admin", String.Empty));
        }

        private async Task OpenManageSoftwareDialogAsync(ISystemModelContent target, NationalInstruments.Composition.ICompositionHost host)
        {
            var (addressUrls, username, password) = await TryGetRemoteSystemConnectionPropertiesAsync(target);

            // An empty address list means the dialog is not opened.
            if (!addressUrls.Any())
            {
                return;
            }

            var dialogLauncher = host.GetSharedExportedValue<IRemotePelsaLorDialogLauncher>();
            await dialogLauncher.LaunchSoftwareInstallDialogAsync(addressUrls, username, password);
        }
    }
}
