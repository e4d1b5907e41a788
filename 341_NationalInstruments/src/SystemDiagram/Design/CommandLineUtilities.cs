using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Utilities that perform actions based on arguments added via the command line when Measurement & Automation Explorer
    /// launches System Design.
    /// </summary>
    public static class CommandLineUtilities
    {
        // Map of argument keys and values to perform navigation in System Design to the specified hardware resource
        private const string NavigateCommandKey = "navigate";

        // Map of argument keys and values to set the system filter on a system design document
        private const string FilterSystemCommandKey = "system";

        // Map of argument keys and values to log whether or not System Design was launched from MAX
        private const string ClientArgumentKey = "client";
        /// <summary>
        /// Usage key under which the launching client's value is logged.
        /// </summary>
        internal const string ClientCeipKey = "SD_LAUNCHED_FROM";
        private const string ClientCeipIdentifier = "bKVP\\XROOSM\\^T";

        /// <summary>
        /// Attempts to get the identifier passed over the command line for hardware to navigate to in System Design.
        /// </summary>
        /// <param name="arguments">Command-line arguments from the command line.</param>
        /// <param name="identifier">The Instrument Driver Name of the hardware to be navigated to.</param>
        /// <returns>True if the identifier is found among the command-line arguments, false otherwise.</returns>
        public static bool TryGetNavigateHardwareArgument(CommandLineArguments arguments, out string identifier)
        {
            return TryGetArgument(arguments, NavigateCommandKey, out identifier);
        }

        /// <summary>
        /// Attempts to get the system address passed over the command line to filter in System Design.
        /// </summary>
        /// <param name="arguments">Command-line arguments from the command line.</param>
        /// <param name="address">The identifier of System to be filtered.</param>
        /// <returns>
        /// True if the system address is found among the command-line arguments and the filter is not the default system, otherwise
        /// false.  Setting the filter is unnecessary for the default system since the default filter selection is always the default
        /// system when first opening System Design.
        /// </returns>
        public static bool TryGetSystemAddressArgument(CommandLineArguments arguments, out string address)
        {
            // "localhost" counts as not found because the default filter already selects the local
            // system.
            return TryGetArgument(arguments, FilterSystemCommandKey, out address) &&
                address != "localhost";
        }

        private static bool TryGetArgument(CommandLineArguments arguments, string key, out string value)
        {
            // Keys match case-insensitively and the first match wins. With no match, the default
            // pair gives a null value and the method returns false.
            var argument = arguments.FirstOrDefault(x => x.Key.Equals(key, StringComparison.OrdinalIgnoreCase));
            value = argument.Value;
            return !String.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Processes arguments passed over the command line relevant to selection, such as a system or a
        /// hardware resource, and selects their associated items in System Design.
        /// </summary>
        /// <param name="arguments">The command-line arguments.</param>
        /// <param name="activeDocument">The currently active System Design document.</param>
        /// <param name="flashSelection">
        /// If set to true, flashes the hardware in System Design until the user takes an action like moving the mouse or clicking with it.
        /// </param>
        /// <returns>
        /// True if a system address argument was processed regardless of whether or not it updated the filter in System Design,
        /// otherwise false.
        /// </returns>
        public static bool ProcessCommandLineSelectionArguments(CommandLineArguments arguments,
            DefinitionDocument activeDocument, bool flashSelection)
        {
            var systemAddressArgumentProcessed = TryGetSystemAddressArgument(arguments, out var systemAddress);
            var hardwareIdentifierArgumentProcessed = TryGetNavigateHardwareArgument(arguments, out var hardwareIdentifier);
            // Selection runs in the background without being awaited, so true means the work was
            // started, not that it completed.
            if (systemAddressArgumentProcessed || hardwareIdentifierArgumentProcessed)
            {
                AsyncHelpers.IgnoreAwait(ProcessSelectionArgumentsAsync(systemAddress,
                       hardwareIdentifier,
                       activeDocument,
                       flashSelection), "ProcessCommandLineSelectionArguments");
                return true;
            }

            return false;
        }

        private static async Task ProcessSelectionArgumentsAsync(string systemAddress,
            string hardwareIdentifier,
            DefinitionDocument activeDocument,
            bool flashSelection)
        {
            // The host is cast directly and throws if it is not an ICompositionHost.
            var host = (ICompositionHost)activeDocument.Host;

            // Hardware resolves against the local system unless a registered remote system is
            // matched below.
            var systemId = "localhost";
            if (!String.IsNullOrEmpty(systemAddress))
            {
                var remoteSystemsManager = host.GetSharedExportedValue<IRemoteSystemsManager>();
                if (remoteSystemsManager != null)
                {
                    // The remote systems list may not be populated yet, so it is initialized
                    // before it is searched.
                    await remoteSystemsManager.InitializeIfNeededAsync();

                    // The address may be either a hostname or any of the system's IP addresses in
                    // string form.
                    var remoteSystem = remoteSystemsManager.RemoteSystems.FirstOrDefault(s =>
                        s.Hostname == systemAddress || s.IPAddresses.Any(a => a.ToString() == systemAddress));
                    if (remoteSystem != null && remoteSystem.RegistrationState == RegistrationState.RegisteredToCurrentSystem)
                    {
                        systemId = remoteSystem.PersistentSystemId;
                        var systemFilterManager = activeDocument.Definition.QueryService<ISystemFilterManager>().FirstOrDefault();
                        // First throws if no filter has the system's id; this assumes every
                        // registered remote system has a filter.
                        var selectedSystemFilter = systemFilterManager.AvailableSystemFilters.First(f => f.Id == systemId);
                        await systemFilterManager.SetSelectedSystemFilterAsync(selectedSystemFilter);
                    }
                    else
                    {
                        // An unknown or unregistered system opens the add-hardware dialog, and
                        // hardware navigation is skipped entirely.
                        SystemDiagramViewModelUtilities.LaunchAddHardwareDialogWithoutSimulation((ICompositionHost)activeDocument.Host);
                        return;
                    }
                }
            }

            if (!String.IsNullOrEmpty(hardwareIdentifier))
            {
                var content = host.GetSharedExportedValue<IDiscoveryManager>()
                    .ResolveUniqueIdentifierToContent(systemId, hardwareIdentifier);
                // Only content attached to the model is selected; an identifier that cannot be
                // resolved is ignored.
                if (content.IsRooted())
                {
                    await SystemDiagramViewModelUtilities.SelectHardwareInCurrentSystemAsync(content,
                        activeDocument,
                        flashSelection,
                        "ProcessSelectionArgumentsAsync");
                }
            }
        }

        /// <summary>
        /// Logs whether or not System Design was launched from MAX based on the value in the command-line arguments.
        /// </summary>
        /// <param name="arguments">Command-line arguments from the command line.</param>
        ///  <returns>True if the client argument is found among the command-line arguments, false otherwise.</returns>
        public static bool TryLogClientArgument(CommandLineArguments arguments)
        {
            var argument = arguments.FirstOrDefault(x => x.Key.Equals(ClientArgumentKey, StringComparison.OrdinalIgnoreCase));
            // Both key and value must be present; a client key with an empty value logs nothing.
            if (String.IsNullOrEmpty(argument.Key) || String.IsNullOrEmpty(argument.Value))
            {
                return false;
            }
            CoreEventSource.Log.LogUsage(ClientCeipKey, argument.Value, ClientCeipIdentifier);
            return true;
        }
    }
}
