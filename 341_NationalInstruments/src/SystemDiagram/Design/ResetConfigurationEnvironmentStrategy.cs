/*
 * Puts terminal detection, executable checks and process launching behind virtual methods so each
 * can be overridden separately; all existence checks go through LongPathFile.Exists, and the
 * terminal checks use fixed /usr/bin paths.
 */
using System.Diagnostics;

using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.SystemDiagram.Design
{
    internal class ResetConfigurationEnvironmentStrategy
    {
        public virtual bool GnomeTerminalExists()
        {
            return LongPathFile.Exists("/usr/bin/gnome-terminal");
        }

        public virtual bool ExecutableExists(string executablePath)
        {
            return LongPathFile.Exists(executablePath);
        }

        public virtual bool KdeTerminalExists()
        {
            return LongPathFile.Exists("/usr/bin/konsole");
        }

        public virtual void StartProcess(ProcessStartInfo startInfo)
        {
            var process = new Process { StartInfo = startInfo };
            // Start returns once the process is launched, without waiting for it to exit.
            process.Start();
        }
    }
}
