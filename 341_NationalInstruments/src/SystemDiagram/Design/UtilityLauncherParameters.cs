using Microsoft.Win32;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the parameters to provide an <see cref="UtilityLauncher"/>.
    /// </summary>
    public sealed class UtilityLauncherParameters
    {
        /// <summary>
        /// Gets or sets the registry value name.
        /// </summary>
        public string RegistryValueName { get; set; } = "Path";

        /// <summary>
        /// Gets or sets the registry path.
        /// </summary>
        public string RegistryPath { get; set; }

        /// <summary>
        /// Gets or sets the registry 'hive' and 'view' to use when reading registry keys. By default <see cref="RegistryView.Registry64"/> is used. This
        /// reads the 32-bit registry values on 32-bit systems, and the 64-bit registry values on 64-bit systems.
        /// </summary>
        public RegistryView RegistryView { get; set; } = RegistryView.Registry64;

        /// <summary>
        /// Gets or sets the registry hive to look in. The hive is commonly RegistryHive.LocalMachine.
        /// </summary>
        public RegistryHive RegistryHive { get; set; } = RegistryHive.LocalMachine;

        /// <summary>
        /// Gets or sets the file name of the executeable.
        /// </summary>
        public string WindowsExecutableName { get; set; } = string.Empty;

        /// <summary>
        /// Gets or sets the file path of executable.
        /// </summary>
        public string LinuxExecutablePath { get; set; }

        /// <summary>
        /// Gets or sets the shell verb which overrides the default behavior of starting processes when using the default 'Open' verb. Note that setting this
        /// value causes processes to be started using the 'UseShellExecute' <see cref="System.Diagnostics.ProcessStartInfo"/>. This value is not part of the
        /// localization file and should not be modified after a public release.
        /// </summary>
        public string ShellVerb { get; set; } = string.Empty;
    }
}
