using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents a collection of commands for management of the required software of a system device.
    /// </summary>
    public static class RequiredSoftwareCommands
    {
        /// <summary>
        /// The command is built once per type, so every caller shares the same command instance.
        /// </summary>
        static RequiredSoftwareCommands()
        {
            InstallDriverMessageCommand = new ShellRelayCommand(OnInstallDriver)
            {
                UniqueId = "NI.InstallDriverMessageCommands:InstallDriver",
                LabelTitle = LocalizedStrings.InstallDriverCommandLabel_InstallDriver,
                SmallImageSource = (ImageSource)ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), "Shell/Resources/FixIt_16x16.png")
            };
        }

        /// <summary>
        /// Gets a <see cref="ICommandEx"/> that calls <see cref="PackageManagementUtilities.InstallRequiredSoftwareAsync(ISystemModelContent, IStorePackageManagementErrorMessageProvider)"/>  for a system device associated with the given command parameter.
        /// </summary>
        /// <remarks>
        /// The command parameter must implement <see cref="IQueryService"/> and provide desired <see cref="IMessage"/> as a service.
        /// The <seealso cref="SystemModelContentMessageExtensions.GetRequiredSoftwareInformationAnnotation"/> message described by the command parameter
        /// must be a message attached to a system device.
        /// </remarks>
        public static readonly ICommandEx InstallDriverMessageCommand;

        private static void OnInstallDriver(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter must be an IQueryService that offers at least one IMessage, or the
            // cast or First() throws. Only the first message is used.
            var systemModelContent = ((IQueryService)parameter).QueryService<IMessage>().First().ReportingElement as ISystemModelContent;

            // A message reported by something that is not system model content is ignored without
            // error.
            if (systemModelContent != null)
            {
                var errorMessageProvider = new StoreItemInstallErrorMessageProvider()
                {
                    UnableToInstallSoftwareMessage = LocalizedStrings.PackageManager_InstallStoreItem_Failed
                };

                // The install runs fire-and-forget, and errors are shown through the provider's
                // message rather than raised to the command.
                AsyncHelpers.IgnoreAwait(systemModelContent.InstallRequiredSoftwareAsync(errorMessageProvider));
            }
        }
    }
}   
