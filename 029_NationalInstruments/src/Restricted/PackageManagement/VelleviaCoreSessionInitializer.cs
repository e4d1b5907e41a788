/*
 * Creates a PackageManager and initializes its session with the wrapper assembly's name and
 * version and the configuration file path. It then uses the API wrapper to enable the file agent
 * and, when the relative file package toggle is on, the relative file agent. The caller receives
 * the initialized manager and owns it from then on. On any failure the manager is disposed before
 * the exception leaves, and an NIPkgException is wrapped in a PackageManagerExecutionException.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.Core;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.Restricted.PackageManagement
{
    /// <summary>
    /// Initializes the Vellevia core session.
    /// </summary>
    [System.ComponentModel.Composition.Export(typeof(IVelleviaCoreSessionInitializer))]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", Identifier)]
    internal sealed class VelleviaCoreSessionInitializer : IVelleviaCoreSessionInitializer
    {
        public const string Identifier = "{4EECFCDF-E47B-4EEC-B9B4-0C8400884703}";

        public async Task<PackageManager> InitializeSessionAsync(PackageManagerCoreApiWrapper apiWrapper)
        {
            // Create and initialize the session for PackageManager.
            PackageManager packageManager = new PackageManager();
            try
            {
                AssemblyName assemblyName = typeof(PackageManagerCoreApiWrapper).Assembly.GetName();
                // ConfigurationFilePath must be set before this call, because it is read here and
                // passed on as it stands.
                packageManager.InitializeSession(assemblyName.Name, assemblyName.Version.ToString(), ConfigurationFilePath);

                await apiWrapper.SetConfigurationAsync(packageManager, "nipkg.disablefileagent", "false");

                // The toggle is read on each call, so sessions created before and after it changes
                // can differ in this setting.
                if (PackageManagementFeatureToggles.IsRelativeFilePackageEnabled)
                {
                    await apiWrapper.SetConfigurationAsync(packageManager, "nipkg.disablerelativefileagent", "false");
                }

                return packageManager;
            }
            catch (NIPkgException e)
            {
                // The wrapping exception is created before Dispose and carries both the original
                // error and the manager instance.
                PackageManagerExecutionException ex = new PackageManagerExecutionException("VELLEVIA failed to initialize.", e, packageManager);
                packageManager.Dispose();
                throw ex;
            }
            catch
            {
                packageManager.Dispose();
                throw;
            }
        }

        public string ConfigurationFilePath { get; set; }
    }
}
