using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.UsageDataLogging;
using System;
using System.Diagnostics;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using Process = System.Diagnostics.Process;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Launches a utility on background thread.
    /// </summary>
    public class UtilityLauncher
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityLauncher"/> class.
        /// </summary>
        /// <param name="launcherParameters">The parameters used by the utility launcher.</param>
        public UtilityLauncher(UtilityLauncherParameters launcherParameters)
            : this(launcherParameters, _ => string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityLauncher"/> class.
        /// </summary>
        /// <param name="launcherParameters">The parameters used by the utility launcher.</param>
        /// <param name="argumentSelector">A delegate that returns the arguments to pass to the utility.</param>
        public UtilityLauncher(UtilityLauncherParameters launcherParameters, Func<ISystemModelContent, string> argumentSelector)
        {
            Parameters = launcherParameters;
            ArgumentSelector = argumentSelector;
        }

        /// <summary>
        /// Copies the parameters; a null override keeps the original argument selector.
        /// </summary>
        internal UtilityLauncher(UtilityLauncher originalLauncher, Func<ISystemModelContent, string> argumentSelectorOverride)
        {
            Parameters = originalLauncher.Parameters;
            ArgumentSelector = argumentSelectorOverride ?? originalLauncher.ArgumentSelector;
        }

        /// <summary>
        /// Gets the parameters used by the utility launcher.
        /// </summary>
        protected UtilityLauncherParameters Parameters { get; }

        /// <summary>
        /// Gets the argument selector.
        /// </summary>
        protected Func<ISystemModelContent, string> ArgumentSelector { get; }

        /// <summary>
        /// Launches the utility with the specified arguments.
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> used to retrieved shared services.</param>
        /// <param name="arguments">The arguments to pass into the utility.</param>
        /// <returns>
        /// The <see cref="Process"/> or <see langword="null"/> if the utility could not be found.
        /// </returns>
        public Process Launch(ICompositionHost host, string arguments)
        {
            string utilityPath;

            // Only paths already cached, normally by ExecutableExists, can launch; an unresolved
            // utility returns null without searching.
            if (!host.GetSharedExportedValue<UtilityLauncherState>()
                     .TryGetPath(CalculateUniqueId(), out utilityPath))
            {
                return null;
            }

            var startInfo = CreateProcessStartInfo(utilityPath, arguments);
            if (OSInformation.OSType == OSType.Linux)
            {
                // On Linux the utility runs through /bin/sh so the open-file limit can be set to
                // 1024 first; path and arguments are passed as positional parameters to the script.
                startInfo.Arguments = $@"-c ""ulimit -n 1024; \""$0\"" \""$@\"""" ""{startInfo.FileName}"" {startInfo.Arguments}";
                startInfo.FileName = @"/bin/sh";
            }
            return StartProcess(host, startInfo);
        }

        /// <summary>
        /// Creates the <see cref="ProcessStartInfo"/> based.
        /// </summary>
        /// <param name="executablePath">The executable path.</param>
        /// <param name="arguments">The arguments.</param>
        protected virtual ProcessStartInfo CreateProcessStartInfo(string executablePath, string arguments) =>
            new ProcessStartInfo
            {
                Arguments = arguments,
                FileName = executablePath,
                UseShellExecute = !string.IsNullOrEmpty(Parameters.ShellVerb),
                Verb = Parameters.ShellVerb
            };

        /// <summary>
        /// Starts the <see cref="Process"/> using the specified start information.
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> used to retrieved shared services.</param>
        /// <param name="startInfo">The start information.</param>
        /// <returns>
        /// The <see cref="Process"/> representing the started process or <see langword="null" /> after failing to start.
        /// </returns>
        protected virtual Process StartProcess(ICompositionHost host, ProcessStartInfo startInfo) =>
            host.GetSharedExportedValue<UtilityLauncherState>().StartProcess(startInfo);

        /// <summary>
        /// Determine if the launcher can find an executable given the current environment.
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> used to retrieved shared services.</param>
        public bool ExecutableExists(ICompositionHost host)
        {
            var state = host.GetSharedExportedValue<UtilityLauncherState>();
            var uniqueId = CalculateUniqueId();
            // A cached path counts as present without checking the disk again.
            if (state.ContainsPath(uniqueId))
            {
                return true;
            }

            var executablePath = ResolveExecutablePath(host);
            if (!string.IsNullOrEmpty(executablePath))
            {
                // Only successful lookups are cached, so a missing utility is searched for again
                // on each call.
                state.AddPath(uniqueId, executablePath);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Resolves the utility executable path.
        /// </summary>
        /// <param name="host">The <see cref="ICompositionHost"/> used to retrieved shared services.</param>
        /// <returns>The path to the utility, or <see langword="null"/> if the exectuable could not be found.</returns>
        protected virtual string ResolveExecutablePath(ICompositionHost host)
        {
            string absolutePath;
            if (OSInformation.OSType == OSType.Windows)
            {
                var registry = host.GetSharedExportedValue<IRegistry>();
                // A missing registry value becomes an empty string rather than null.
                var registryPath = (string)registry.ReadValue(Parameters.RegistryHive, Parameters.RegistryView, Parameters.RegistryPath, Parameters.RegistryValueName) ?? string.Empty;
                // If none of the registry path or WindowsExecutableName is specified assume that Windows built in program will be used
                absolutePath = registryPath.IsNullOrEmpty() || Parameters.WindowsExecutableName.IsNullOrEmpty() ? registryPath : LongPath.Combine(registryPath, Parameters.WindowsExecutableName);
            }
            else
            {
                // On non-Windows systems the registry is not read; the fixed Linux path is used.
                absolutePath = Parameters.LinuxExecutablePath;
            }

            if (!host.GetSharedExportedValue<UtilityLauncherState>().ExecutableExists(absolutePath))
            {
                return null;
            }
            return absolutePath;
        }

        /// <summary>
        /// Cache key built from the three location parameters, for example "Key-tool.exe-" when no
        /// Linux path is set; launchers with equal locations share one cache entry.
        /// </summary>
        private string CalculateUniqueId() => $"{Parameters.RegistryPath}-{Parameters.WindowsExecutableName}-{Parameters.LinuxExecutablePath}";

        /// <summary>
        /// Sets the <see cref="UtilityLauncher"/> in the command.
        /// </summary>
        public static ICommandEx SetLauncher(ICommandEx originalCommand, UtilityLauncher launcher)
            => originalCommand.SetParameter(launcher);

        /// <summary>
        /// Gets the <see cref="UtilityLauncher"/> from the <see cref="ICommandParameter"/>.
        /// </summary>
        public static UtilityLauncher GetLauncher(ICommandParameter parameter)
            => parameter.QueryService<UtilityLauncher>().FirstOrDefault();

        /// <summary>
        /// Executes the command in <paramref name="selection"/> using the the <see cref="UtilityLauncher"/> found in <paramref name="parameter"/>.
        /// </summary>
        public static void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Only the first selected discovery content is used; it may be null.
            var content = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            ExecuteAndLogCeipData(host, parameter, content);
        }

        private static void ExecuteAndLogCeipData(ICompositionHost host, ICommandParameter parameter, ISystemModelContent content)
        {
            var launcher = GetLauncher(parameter);
            if (launcher != null)
            {
                var arguments = launcher.ArgumentSelector(content);
                launcher.Launch(host, arguments);

                if (content != null)
                {
                    // Usage is logged only when content is selected, and only after the launch
                    // call returns.
                    LogCeipData(((ICommandEx)parameter.AssociatedVisual.Command).UniqueId, content);
                }
            }
        }

        internal static void LogCeipData(string uniqueId, ISystemModelContent content)
        {
            var userAction = UserActionMetadataHelper.Create(uniqueId + ":Execute", CommandSourceType.Ribbon, "ConfigurationPane");
            var modelName = content.GetModelName();
            userAction.AddCustomMetadata("Model", modelName);
            // Records whether the selected device is simulated next to its model name.
            userAction.AddCustomMetadata("IsSimulated", content.CheckValueIsTrue(DiscoverySymbols.IsSimulated));
            UserActionUsageEvent.LogUserAction(userAction);
        }
    }
}
