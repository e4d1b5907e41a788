namespace NationalInstruments.SystemDiagram.Design
{
    using System.Diagnostics;
    using NationalInstruments.Core.IO;

    /// <summary>
    /// A <see cref="ResetConfigurationLauncherBase"/> for Linux plaforms.
    /// </summary>
    internal class LinuxResetConfigurationLauncher : ResetConfigurationLauncherBase
    {
        private const string ConsoleTerminalPath = @"/usr/bin/konsole";
        private const string GnomeTerminalPath = @"/usr/bin/gnome-terminal";
        private const string ResetExecutablePath = @"/usr/sbin/resetniconfig";

        private static readonly UtilityLauncherParameters _parameters = new UtilityLauncherParameters()
                                                                        {
                                                                            LinuxExecutablePath = ResetExecutablePath
    };

        /// <summary>
        /// Initializes a new instance of the <see cref="LinuxResetConfigurationLauncher"/> class.
        /// </summary>
        public LinuxResetConfigurationLauncher()
            : base(_parameters)
        {
        }

        /// <inheritdoc />
        protected override ProcessStartInfo CreateProcessStartInfo(string executablePath, string arguments)
        {
            string terminalPath;
            // GNOME is tried first; if both terminals exist, konsole is never used.
            if (GnomeTerminalExists)
            {
                terminalPath = GnomeTerminalPath;
                // The given executable path and arguments are ignored; the command always runs the
                // reset tool through sudo inside the terminal.
                arguments = "-- sudo /usr/sbin/resetniconfig --no-prompt --delay";
            }
            else if (KdeTerminalExists)
            {
                terminalPath = ConsoleTerminalPath;
                // konsole takes the command after -e where gnome-terminal uses --.
                arguments = "-e sudo /usr/sbin/resetniconfig --no-prompt --delay";
            }
            else
            {
                // With neither terminal installed there is no start info, and the base class has
                // to handle null.
                return null;
            }

            return new ProcessStartInfo()
            {
                Arguments = arguments,
                FileName = terminalPath,
                WindowStyle = ProcessWindowStyle.Hidden
            };
        }

        /// <summary>
        /// Gets a value indicating whether a GNOME terminal environment exits on the system.
        /// </summary>
        protected virtual bool GnomeTerminalExists
        {
            get { return LongPathFile.Exists(GnomeTerminalPath); }
        }

        /// <summary>
        /// Gets a value indicating whether a KDE terminal environment exits on the system.
        /// </summary>
        protected virtual bool KdeTerminalExists
        {
            get { return LongPathFile.Exists(ConsoleTerminalPath); }
        }
    }
}
