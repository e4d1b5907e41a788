using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Starts the outside device configuration program (written new: the tree calls it but holds neither it nor the
    /// program). The program is looked for where the <see cref="ApplicationPathVariable"/> environment setting points;
    /// with no setting, or no file there, it is not installed: the callers' commands stay disabled and a launch fails
    /// with <see cref="FileNotFoundException"/>.
    /// </summary>
    public static class NiMaxLauncherUtilities
    {
        /// <summary>
        /// The environment setting that holds the full path of the configuration program.
        /// </summary>
        public const string ApplicationPathVariable = "NI_MAX_LAUNCHER_PATH";

        private static Task _lastLaunch = Task.FromResult(true);

        /// <summary>
        /// Gets whether the configuration program is where the setting says.
        /// </summary>
        public static bool IsInstalled
        {
            get
            {
                var path = ApplicationPath;
                return path != null && File.Exists(path);
            }
        }

        /// <summary>
        /// Gets the most recent launch; callers start no second launch before it completes.
        /// </summary>
        public static Task LastLaunch => _lastLaunch;

        private static string ApplicationPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(ApplicationPathVariable);
                return string.IsNullOrEmpty(path) ? null : path;
            }
        }

        /// <summary>
        /// Starts the configuration program with <paramref name="argument"/> (the item it opens) and waits up to
        /// <paramref name="millisecondsTimeout"/> for it to be ready for input (0: no wait).
        /// </summary>
        public static Task LaunchApplicationAsync(string argument, int millisecondsTimeout = 0)
        {
            var launch = LaunchAsync(argument, millisecondsTimeout);
            _lastLaunch = launch;
            return launch;
        }

        /// <summary>
        /// Starts the configuration program on the command that <paramref name="commandMoniker"/> names; the moniker
        /// is the program's start argument, as an item id is for <see cref="LaunchApplicationAsync"/>.
        /// </summary>
        public static Task LaunchApplicationAndInvokeCommandAsync(string commandMoniker, int millisecondsTimeout)
        {
            return LaunchApplicationAsync(commandMoniker, millisecondsTimeout);
        }

        /// <summary>
        /// Gets the argument that opens the configuration program on the given content's device, through the
        /// product deployment operations; null when no operation gives one.
        /// </summary>
        public static async Task<string> FormatMaxArgumentAsync(ICompositionHost host, ISystemModelContent content)
        {
            var deploymentManager = host.GetSharedExportedValueOrDefault<IDeploymentManager>();
            var operations = host.GetSharedExportedValueOrDefault<IProductDeploymentOperations>();
            if (deploymentManager == null || operations?.FormatMaxItemFocusArgument == null || content == null)
            {
                return null;
            }
            return await deploymentManager.ExecuteAsync(operations.FormatMaxItemFocusArgument, content);
        }

        /// <summary>
        /// Gets the argument that opens the configuration program on the given hardware (not yet in a system);
        /// null when no operation gives one.
        /// </summary>
        public static async Task<string> FormatMaxArgumentAsync(ICompositionHost host, AvailableHardwareInfo hardware)
        {
            var deploymentManager = host.GetSharedExportedValueOrDefault<IDeploymentManager>();
            var operations = host.GetSharedExportedValueOrDefault<IProductDeploymentOperations>();
            if (deploymentManager == null || operations?.FormatMaxItemFocusArgument == null || hardware == null)
            {
                return null;
            }
            return await deploymentManager.ExecuteAsync(operations.FormatMaxItemFocusArgument, hardware);
        }

        private static async Task LaunchAsync(string argument, int millisecondsTimeout)
        {
            var path = ApplicationPath;
            if (path == null || !File.Exists(path))
            {
                throw new FileNotFoundException("The device configuration program is not installed.", path);
            }
            await Task.Run(() =>
            {
                using (var process = System.Diagnostics.Process.Start(new ProcessStartInfo(path, argument ?? string.Empty) { UseShellExecute = false }))
                {
                    if (process != null && millisecondsTimeout > 0)
                    {
                        process.WaitForInputIdle(millisecondsTimeout);
                    }
                }
            });
        }
    }
}
