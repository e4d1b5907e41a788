using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Base class to launch the hardware reset configuration utility
    /// </summary>
    public abstract class ResetConfigurationLauncher
    {
        /// <summary>
        /// Launch the hardware reset configuration utility
        /// </summary>
        public abstract void LaunchResetConfiguration();

        /// <summary>
        /// Checks if the executable exists on the local machine
        /// </summary>
        /// <param name="executablePath">Path to the executable</param>
        /// <returns>true if exists, false otherwise</returns>
        public virtual bool ExecutableExists(string executablePath)
        {
            // Virtual, along with StartProcess, so derived or test launchers can replace file
            // system and process access.
            return LongPathFile.Exists(executablePath);
        }

        /// <summary>
        /// Start a process with the specified startinfo
        /// </summary>
        /// <param name="startInfo">process starting information</param>
        public virtual void StartProcess(ProcessStartInfo startInfo)
        {
            // The Process object is not disposed or awaited; the utility runs on its own and is
            // not watched.
            var process = new Process() { StartInfo = startInfo };
            process.Start();
        }

        /// <summary>
        /// Factory to create a ResetConfigurationLauncher for the current platform
        /// </summary>
        /// <param name="host">Composition host</param>
        /// <returns><see cref="ResetConfigurationLauncher"/>for the current platform</returns>
        public static ResetConfigurationLauncher ForCurrentPlatform(ICompositionHost host)
        {
            // Only Linux gets its own launcher; every other OS type, including unknown ones, falls
            // back to the Windows launcher.
            switch (OSInformation.OSType)
            {
                case OSType.Linux:
                    return new LinuxResetConfigurationLauncher(host);

                default:
                    return new WindowsResetConfigurationLauncher(host);
            }
        }
    }
}
