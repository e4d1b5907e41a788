using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SystemApi.Hardware;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// An <see cref="IDiscoveryBackEnd"/> that is specific to the SystemApi that allows access to SystemApi-specific information.
    /// </summary>
    public interface ISystemApiBackEnd
    {
        /// <summary>
        /// Gets the root system resource.
        /// </summary>
        IDiscoveryResource SystemResource { get; }

        /// <summary>The persistent id of the system this back end discovers (the discovery back end's own).</summary>
        string PersistentSystemId { get; }

        /// <summary>
        /// Gets the list of failed experts.
        /// </summary>
        IReadOnlyCollection<ExpertDetails> FailedExperts { get; }

        /// <summary>
        /// Gets the result of a query for locally installed software packages and the set of installed software packages.
        /// </summary>
        InstalledSoftwareQueryStatus GetInstalledSoftwareQueryResult(
            out IReadOnlyDictionary<string, Package> installedSoftwarePackages);

        /// <summary>
        /// Gets the bag for the specified resource.
        /// </summary>
        /// <param name="resource">The resource to query.</param>
        /// <returns>The bag for the specified resource.</returns>
        IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource);

        /// <summary>
        /// Gets the link parent for the specified resource.
        /// </summary>
        /// <param name="resource">The resource to query.</param>
        /// <returns>The link parent for the specified resource.</returns>
        IDiscoveryResource GetLinkParentForResource(IDiscoveryResource resource);


        /// <summary>
        /// Gets the link children for the specified resource.
        /// </summary>
        /// <param name="resource">The resource to query.</param>
        /// <returns>The link children for the specified resource.</returns>
        IEnumerable<IDiscoveryResource> GetLinkChildrenForResource(IDiscoveryResource resource);


        /// <summary>
        /// Gets the set of resources matching the specified predicate.
        /// </summary>
        /// <param name="predicate">The predicate criteria to match a resource against.</param>
        /// <returns>The set of resources matching the specified predicate criteria.</returns>
        IEnumerable<IDiscoveryResource> GetResourcesWhere(Func<IReadOnlyPropertyBag, bool> predicate);


        /// <summary>
        /// Gets the bag for a specified resource.  Prefer <see cref="GetBagForResource"/> whenever possible.
        /// </summary>
        /// <param name="resource">The resource to query.</param>
        /// <returns>The bag for the specified resource.</returns>
        PropertyBag GetWritableBagForResource(IDiscoveryResource resource);


        /// <summary>
        /// Sets the icon for an item export.
        /// </summary>
        /// <param name="resource">The resource to associate the image with.</param>
        /// <param name="iconName">The name of the file, which will be used as the icon identifier to insert back into the property bag.</param>
        /// <param name="iconData">The icon data to save.</param>
        void SetIconForItemExport(IDiscoveryResource resource, string iconName, NineGridDictionary iconData);


        /// <summary>
        /// Issues a device reset operation.
        /// </summary>
        /// <param name="resource">The resource to reset.</param>
        /// <param name="mode">The mode to use when resetting the resource.</param>
        Task<DeploymentResult> ExecuteDeviceResetAsync(IDiscoveryResource resource, ResetMode mode);

        /// <summary>
        /// Issues a device self test operation.
        /// </summary>
        /// <param name="resource">The resource to self test.</param>
        /// <param name="mode">The mode to use when performing the self test.</param>
        Task<DeploymentResult> ExecuteSelfTestAsync(IDiscoveryResource resource, SelfTestMode mode);

        /// <summary>
        /// Issues a device self calibration operation.
        /// </summary>
        /// <param name="resource">The resource to self calibrate.</param>
        Task<DeploymentResult> ExecuteSelfCalibrationAsync(IDiscoveryResource resource);

        /// <summary>
        /// Issues a device query for the requested tags.
        /// </summary>
        /// <param name="resource">The resource to query.</param>
        /// <param name="tagsToPopulate">The tags to query.</param>
        Task<IReadOnlyPropertyBag> ExecutePopulateRefreshAsync(IDiscoveryResource resource, IEnumerable<AttributeTag> tagsToPopulate);

        /// <summary>
        /// Initiates a restart if the resource is a device with firmware and supports restart.
        /// A restart will cause that device to boot back up.
        /// </summary>
        Task<DeploymentResult> ExecuteRestartAsync(IDiscoveryResource resource);

        /// <summary>
        /// Initiates a firmware update for a device with firmware.  The firmware file must be a valid firmware
        /// image that the device recognizes, which can be checked by calling <see cref="ExecuteUpdateFirmwareStatusAsync"/>
        /// </summary>
        /// <param name="resource">The resource to attempt to update.</param>
        /// <param name="filePath">The file path to the firmware image.</param>
        /// <param name="alwaysOverwrite">If true, write the image regardless of any platform-specific checks (i.e. overwriting a newer device image with an older one.)</param>
        /// <param name="progress">An optional progress object to report back progress updates.</param>
        Task<FirmwareDeploymentResult> ExecuteFirmwareFileUpgradeAsync(IDiscoveryResource resource, string filePath, bool alwaysOverwrite, IProgress<FirmwareDeploymentResult> progress);

        /// <summary>
        /// Initiates a firmware update for a device with firmware.  The firmware file must be a valid firmware
        /// version that the device recognizes, which can be checked by calling <see cref="ExecuteUpdateFirmwareStatusAsync"/>
        /// </summary>
        /// <param name="resource">The resource to attempt to update.</param>
        /// <param name="version">The firmware image version string</param>
        /// <param name="alwaysOverwrite">If true, write the image regardless of any platform-specific checks (i.e. overwriting a newer device image with an older one.)</param>
        /// <param name="progress">An optional progress object to report back progress updates.</param>
        Task<FirmwareDeploymentResult> ExecuteFirmwareVersionUpgradeAsync(IDiscoveryResource resource, string version, bool alwaysOverwrite, IProgress<FirmwareDeploymentResult> progress);

        /// <summary>
        /// Initiates an erase of a firmware image for a device with firmware.
        /// Not all devices may support image erase.
        /// </summary>
        /// <param name="resource">The resource to attempt to erase.</param>
        /// <param name="progress">An optional progress object to report back progress updates.</param>
        Task<FirmwareDeploymentResult> ExecuteFirmwareEraseAsync(IDiscoveryResource resource, IProgress<FirmwareDeploymentResult> progress);

        /// <summary>
        /// Updates the firmware status of a device.  Updates occur automatically, but command line developers may
        /// need to explicitly call this method between operations in order to retrieve the latest status.
        /// </summary>
        /// <param name="resource">The resource to query.</param>
        Task<FirmwareDeploymentResult> ExecuteUpdateFirmwareStatusAsync(IDiscoveryResource resource);

        /// <summary>
        /// Registers a runtime query for a specified discovery resource.
        /// </summary>
        /// <param name="resource">The target resource.</param>
        /// <param name="query">The query.</param>
        void RegisterDriverRuntimeQuery(
            IDiscoveryResource resource,
            Func<System.Threading.CancellationToken, Task<IEnumerable<DriverRuntimePackageInfo>>> query);

        /// <summary>
        /// Gets the current firmware status result associated with the specified resource.
        /// </summary>
        /// <param name="resource">The resource.</param>
        FirmwareDeploymentResult GetFirmwareStatusResultForResource(IDiscoveryResource resource);
    }
}
