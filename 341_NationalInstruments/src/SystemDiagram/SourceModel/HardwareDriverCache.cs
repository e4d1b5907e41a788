using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides access to clear cached information about hardware driver packages, both installed
    /// and available for download. This information includes all of the latest installable versions
    /// and their compliance status for the current system.
    /// </summary>
    public static class HardwareDriverCache
    {
        /// <summary>
        /// Clears the cached information about installed and available hardware driver store packages.
        /// </summary>
        /// <param name="content">Any content in a system containing <see cref="HardwareDetails"/>.</param>
        public static void ClearDriverInformation(ISystemModelContent content)
        {
            // Unrooted content has no system model facade to reset, so the call does nothing.
            if (!content.IsRooted())
                return;

            var systemModelFacade = content.FindSystemModelFacade();

            // The reset is done in a transaction marked as internal state change, so clearing the
            // cache is not treated as a user edit.
            using (var transaction = systemModelFacade.TransactionManager.BeginTransaction("Clearing the cached driver information", TransactionPurpose.InternalStateChange))
            {
                // Resetting to the catalog value drops the cached driver details; a later query
                // has to rebuild them.
                systemModelFacade.ResetToCatalogValue(content, SystemDiagramSymbols.HardwareDriverDetails);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets information on installed driver store package details for <paramref name="content"/>.
        /// </summary>
        /// <param name="content">Any content in a system containing <see cref="HardwareDetails"/>.</param>
        public static Task<IEnumerable<HardwareDriverPackageInfo>> FindInstalledDriverStorePackageDetailsAsync(ISystemModelContent content)
        {
            return FindInstalledDriverDetailsAsync(content, d => d.InstalledStorePackageDetails);
        }

        /// <summary>
        /// Gets information on installed driver runtime redistributable information visible for deployment for
        /// <paramref name="content"/>.
        /// </summary>
        /// <param name="content">Any content in a system containing <see cref="HardwareDetails"/>.</param>
        public static Task<IEnumerable<HardwareDriverPackageInfo>> FindInstalledDriverRuntimeVisibleForDeploymentDetailsAsync(ISystemModelContent content)
        {
            return FindInstalledDriverDetailsAsync(content, d => d.InstalledVisibleForRuntimeDeploymentPackageDetails);
        }

        private static async Task<IEnumerable<HardwareDriverPackageInfo>> FindInstalledDriverDetailsAsync(ISystemModelContent content, Func<HardwareDriverDetails, IEnumerable<HardwareDriverPackageInfo>> selector)
        {
            var details = await FindHardwareDriverDetailsAsync(content);
            // A missing provider or missing details results in an empty sequence rather than null,
            // so callers can enumerate without checking.
            return details == null
                       ? Enumerable.Empty<HardwareDriverPackageInfo>()
                       : selector(details);
        }

        /// <summary>
        /// Gets information on driver store package details, installed and available, for <paramref name="content"/>. This
        /// is included in metadata for content with hardware information (<see cref="SystemDiagramSymbols.HardwareIdentifier"/>).
        /// </summary>
        /// <param name="content">Any content.</param>
        internal static Task<HardwareDriverDetails> FindHardwareDriverDetailsAsync(ISystemModelContent content)
        {
            var driverInformationProvider = FindDriverDetailsProvider(content);
            // Unrooted content or content with no system diagram envoy has no provider; a
            // completed null task is returned instead of throwing.
            if (driverInformationProvider == null)
                return Task.FromResult<HardwareDriverDetails>(null);
            return driverInformationProvider.FindLocalDriverDetailsAsync(content);
        }

        internal static IHardwareDriverDetailsProvider FindDriverDetailsProvider(ISystemModelContent content)
        {
            if (!content.IsRooted())
                return null;

            var envoy = content.FindSystemDiagramEnvoy();

            if (envoy == null)
                return null;

            // First throws if the envoy registers no provider; only a missing envoy or unrooted
            // content produces null.
            return envoy.QueryService<IHardwareDriverDetailsProvider>().First();
        }
    }
}
