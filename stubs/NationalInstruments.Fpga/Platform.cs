// Stand-in for the FPGA module's platform services that the multirate diagram's IP core tools ask: where the module is
// installed and works, and the Xilinx tool chain the module finds. The module and the tool chain are absent: the
// directories are this program's own and a temporary folder, and the tool chain is never installed, so an IP core's
// Tcl session stops with the tool chain's error.
using System;
using System.IO;

namespace NationalInstruments.Fpga.Platform
{
    /// <summary>
    /// The FPGA module's directories.
    /// </summary>
    public sealed class EnvironmentServices
    {
        /// <summary>The services.</summary>
        public static EnvironmentServices Instance { get; } = new EnvironmentServices();

        /// <summary>The directory the program is installed in.</summary>
        public string InstallationDir => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>The directory the FPGA tools work in.</summary>
        public string LabVIEWFpgaWorkingDirectory => Path.Combine(Path.GetTempPath(), "LabVIEW FPGA");
    }

    /// <summary>
    /// The Xilinx tool chain the FPGA module finds.
    /// </summary>
    public sealed class VivadoToolchainService
    {
        /// <summary>Gets whether the tool chain is installed: never here.</summary>
        public bool IsXilinxToolChainInstalled => false;

        /// <summary>Gets the tool chain's Tcl shell, which is absent.</summary>
        public string TclShellExePath => string.Empty;
    }

    /// <summary>
    /// Gives the Xilinx tool chain service.
    /// </summary>
    public static class VivadoToolchainServiceProvider
    {
        /// <summary>The service.</summary>
        public static VivadoToolchainService Service { get; } = new VivadoToolchainService();
    }
}
