using System.Collections.Generic;
using NationalInstruments.SystemConfiguration;

namespace NationalInstruments.RemoteConfiguration.Software
{
    /// <summary>
    /// The preview of an install and uninstall: whether it can run, what it would install and remove, and the
    /// dependencies it would break.
    /// </summary>
    public class SoftwareOperationResult
    {
        public SoftwareOperationResult(
            bool canInstallUninstall,
            IReadOnlyCollection<SoftwareComponent> componentsToInstall,
            IReadOnlyCollection<SoftwareComponent> componentsToUninstall,
            IReadOnlyCollection<Dependency> brokenDependencies)
        {
            CanInstallUninstall = canInstallUninstall;
            ComponentsToInstall = componentsToInstall;
            ComponentsToUninstall = componentsToUninstall;
            BrokenDependencies = brokenDependencies;
        }

        public bool CanInstallUninstall { get; }

        public IReadOnlyCollection<SoftwareComponent> ComponentsToInstall { get; }

        public IReadOnlyCollection<SoftwareComponent> ComponentsToUninstall { get; }

        public IReadOnlyCollection<Dependency> BrokenDependencies { get; }
    }
}
