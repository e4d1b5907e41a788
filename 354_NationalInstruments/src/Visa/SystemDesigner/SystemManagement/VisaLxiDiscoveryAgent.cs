/*
 * Supplies two platform-specific LXI network discovery agents that share
 * VisaLxiDiscoveryAgentBase. They differ only in where the native discovery library is found and
 * in how a driver package is checked. Each is exported as a shared INetworkHardwareDiscovery part
 * with SupportedOS metadata naming its platform. Each constructor gets the library path from a
 * static helper, because the call sits in the base-constructor initializer, where instance members
 * are not available. The Linux agent looks in the application directory and accepts every
 * resource. The Windows agent reads a shared directory from the registry and rejects resources
 * when the enet package is not installed.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Discovery;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Visa.SystemDesigner.SystemManagement
{
    /// <summary>
    /// Visa implementation of <see cref="INetworkHardwareDiscovery"/> that discovers LXI devices on Linux.
    /// </summary>
    [Export(typeof(INetworkHardwareDiscovery))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("SupportedOS", OSType.Linux)]
    public class VisaLxiDiscoveryAgentLinux : VisaLxiDiscoveryAgentBase
    {
        /// <summary>
        /// The dependencies come from composition; the library path is the only constructor
        /// argument computed here.
        /// </summary>
        [ImportingConstructor]
        internal VisaLxiDiscoveryAgentLinux(ICompositionHost host, IDeploymentManager deploymentManager, IDiscoveryCatalog discoveryCatalog, ICatalog catalog)
            : base(host, deploymentManager, discoveryCatalog, catalog, CalculateLibraryPath())
        {
        }

        private static string CalculateLibraryPath()
        {
            // On Linux the library is expected directly in the application directory.
            return Path.Combine(AssemblyExtensions.ApplicationDirectory, "nivisaHardwareDiscovery.dll");
        }

        protected override Task VerifyDriverPackageInstalledAsync(AvailableHardwareInfo resource)
        {
            // There is no package check on Linux, so every discovered resource passes
            // verification.
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Visa implementation of <see cref="INetworkHardwareDiscovery"/> that discovers LXI devices on Windows,
    /// where the enet driver package must be installed to use the discovered resources.
    /// </summary>
    [Export(typeof(INetworkHardwareDiscovery))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("SupportedOS", OSType.Windows)]
    public class VisaLxiDiscoveryAgentWindows : VisaLxiDiscoveryAgentBase
    {
        [ImportingConstructor]
        internal VisaLxiDiscoveryAgentWindows(ICompositionHost host, IDeploymentManager deploymentManager, IDiscoveryCatalog discoveryCatalog, ICatalog catalog)
            : base(host, deploymentManager, discoveryCatalog, catalog, CalculateLibraryPath())
        {
        }

        private static string CalculateLibraryPath()
        {
            // The 64-bit shared directory is read from a machine-wide registry value, and the
            // library is expected in a subfolder of it.
            string sharedDir64 = (string)Registry.GetValue(
                @"HKEY_LOCAL_MACHINE\SOFTWARE\National Instruments\Common\Installer", "NISHAREDDIR64", string.Empty);

            return Path.Combine(sharedDir64, "NI-VISA", "nivisaHardwareDiscovery.dll");
        }

        protected override async Task VerifyDriverPackageInstalledAsync(AvailableHardwareInfo resource)
        {
            // Each verification awaits a fresh package query through the host; nothing is cached
            // here.
            bool isDriverPackageInstalled = await PackageManagementUtilities.IsDriverPackageInstalledAsync(Host, EnetPackage);

            if (!isDriverPackageInstalled)
            {
                // The exception carries both the missing package and the rejected resource.
                throw new AvailableHardwareNotSupportedException(EnetPackage, resource);
            }
        }

        /// <summary>
        /// Contains the name and minimum version of the enet package that contains VISA.
        /// </summary>
        internal static readonly HardwareDriverPackageInfo EnetPackage =
            HardwareDriverPackageInfo.CreateBuilder("ni-visa-passport-enet", LocalizedStrings.VisaEnetPassportPackageText)
                                     .AsRequired(true)
                                     .WithMinimumRequiredVersion("17.5.0")
                                     .Build();
    }
}
