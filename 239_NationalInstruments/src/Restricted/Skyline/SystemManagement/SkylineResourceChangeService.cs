using NationalInstruments.SourceModel;
using NationalInstruments.Skyline.SystemManagement;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Restricted.Skyline.SystemManagement
{
    /// <summary>
    /// Extends detection with legacy/non-NXG discovery.
    /// </summary>
    public class SkylineResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Matched as a key in InstalledPackages, so an exact key match is needed.
        /// </summary>
        private const string NxgRealTimePackageName = "lvrt";
        /// <summary>
        /// Compared as a prefix of the installed version string, not as a parsed version.
        /// </summary>
        private const string NxgRealTimePackageVersion = "15.0";

        #region Base Class Overrides
        /// <inheritdoc />
        /// <remarks>
        /// Not implemented as there is no deployment for legacy operating systems
        /// </remarks>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd,
             ResourceChangeDescriptor changeDescriptor,
             PropertyBag bag,
            IResourceChangeContext helper)
        {
        }

        /// <inheritdoc/>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // No deployment for RIO 1.0 (SSC) disable it
            return false;
        }

        /// <summary>
        /// Writes PelsaLorIsIncompatible for remote system controllers only. The flag becomes
        /// true when the lvrt version does not start with "15.0", or when lvrt is absent but other
        /// packages are present. It becomes false when lvrt starts with "15.0" or nothing is
        /// installed. Without source data the flag keeps its previous value.
        /// </summary>
        protected override void UpdateContentFromBag(
            ISystemApiBackEnd backEnd,
            ISystemModelContent content,
            IReadOnlyPropertyBag bag,
            IDiscoveryModificationContext helper)
        {
            // Determine the target compatibility of remote targets that we currently support.
            // This is used after deploy/undeploy to check if the target is compatible.
            // Only remote systems currently support deployment, so only perform this
            // check on remote systems.

            var discoveryBackEnd = backEnd as IDiscoveryBackEnd;
            // If the discoveryBackEnd or the model content isn't why this resourceChangeService got sent, we don't do anything
            if (discoveryBackEnd == null ||
                !DiscoveryUtilities.IsRemoteSystemController(content))
            {
                return ;
            }
            // Resolved from the system resource, which may not carry this data, hence the null
            // check below.
            var sourceData = discoveryBackEnd.ResolveResourceToData<IRemoteSystemSoftware>(backEnd.SystemResource);
            // If we can't check for the data then we continue on without doing anything
            // Skyline may or may not set this data field on the backEnd.SystemResource.
            if (sourceData != null)
            {
                bool isInstallCompatible;
                string realTimePackageVersion;
                if(sourceData.InstalledPackages.TryGetValue(NxgRealTimePackageName, out realTimePackageVersion))
                {
                    // For example, "15.0.1" gives false and "16.0" gives true. A version such as
                    // "15.01" also starts with "15.0" and gives false.
                    isInstallCompatible = !realTimePackageVersion.StartsWith(NxgRealTimePackageVersion);
                }
                else
                {
                    // If the real-time package couldn't be found but some package is installed, we will treat that as an incompatible target
                    // because it may be legacy
                    isInstallCompatible = sourceData.InstalledPackages.Any();
                }
                helper.SetValue(content, RemoteTargetSymbols.PelsaLorIsIncompatible, isInstallCompatible);
            }
        }
        #endregion
    }
}
