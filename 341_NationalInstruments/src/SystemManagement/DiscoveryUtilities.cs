using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides utility methods for dealing with discovery items and their symbols.
    /// </summary>
    [StableApi]
    public static class DiscoveryUtilities
    {
        /// <summary>
        /// Returns a Boolean that indicates whether a device supports reset.
        /// </summary>
        /// <param name="content">The device's content.</param>
        public static bool DeviceSupportsReset(this ISystemModelContent content)
        {
            // Any nonzero bit in the reset mask counts as support. Because the symbol defaults to
            // 0, content that was never filled in by discovery reports no reset support.
            return content.CheckValue(DiscoverySymbols.SupportedResetModes, v => v != 0);
        }

        /// <summary>
        /// Returns a Boolean that indicates whether a device supports self test.
        /// </summary>
        /// <param name="content">The device's content.</param>
        public static bool DeviceSupportsSelfTest(this ISystemModelContent content)
        {
            // As with reset, any nonzero self-test mode bit means self-test is supported, and the
            // default of 0 means it is not.
            return content.CheckValue(DiscoverySymbols.SupportedSelfTestModes, v => v != 0);
        }

        /// <summary>
        /// Returns a Boolean that indicates whether a device supports self calibrate.
        /// </summary>
        /// <param name="content">The device's content.</param>
        public static bool DeviceSupportsSelfCalibration(ISystemModelContent content)
        {
            // Missing and false both come back as false here, so the caller cannot tell "not
            // reported" apart from "not supported".
            return content.CheckValueIsTrue(DiscoverySymbols.SupportsSelfCalibration);
        }

        /// <summary>
        /// Returns a Boolean that indicates whether a device supports external calibration.
        /// </summary>
        /// <param name="content">The device's content.</param>
        public static bool DeviceSupportsExternalCalibration(ISystemModelContent content)
        {
            // A missing value counts as unsupported, the same as for self calibration.
            return content.CheckValueIsTrue(DiscoverySymbols.SupportsExternalCalibration);
        }

        /// <summary>
        /// Gets the persistent system ID of the discovery item this content belongs to.
        /// </summary>
        /// <param name="content">The content to get the system ID for.</param>
        /// <returns>
        /// The persistent system ID of the discovery item, or <code>null</code> if the discovery item information is not available.
        /// </returns>
        public static string? GetPersistentSystemIdForContent(this ISystemModelContent content)
        {
            // Content that is not rooted has no owning system, so it yields null rather than
            // reading a discovery address that may be stale.
            if (!content.IsRooted())
                return null;
            // Only this content's own address is read here; its ancestors are not searched.
            // Sub-items that have no address of their own return null even when they sit inside a
            // system.
            return GetDiscoveryAddress(content)?.PersistentSystemId;
        }

        /// <summary>
        /// Gets the persistent system ID of the discovery item this content or an ancestor of this belongs to.
        /// </summary>
        /// <remarks>
        /// Not all project items are installed on the system they go on, such as on the host. This provides a convenience for those cases so the owning system of the item can be found.<para/>
        /// The code traverses up the ancestors of this item until it finds one with a persistent ID.<para/>
        /// This is to determine if a VI or control is on a remote device or if it is running locally.
        /// </remarks>
        /// <returns>
        /// The persistent Id of the system this content should be deployed to, or <code>null</code> if it can't be determined.
        /// </returns>
        /// <param name="content">The content to get the system ID for.</param>
        public static string? GetPersistentSystemIdForContentOrAncestor(this ISystemModelContent content)
        {
            // Non-rooted content returns null here for the same reason as in
            // GetPersistentSystemIdForContent.
            if (!content.IsRooted())
                return null;
            // The nearest address wins. For an embedded sub-device that has its own address, its
            // ID is returned rather than the ID of the enclosing system. The result is null when
            // no content in the chain has an address.
            return content.SelfAndAncestorContent
                          .Select(GetDiscoveryAddress)
                          .FirstOrDefault(x => x != null)?.PersistentSystemId;
        }

        /// <summary>
        /// Generates a persistent id for a subsystem of a system from its content.
        /// </summary>
        public static string GeneratePersistentSubsystemId(ISystemModelContent subsystemContent)
        {
            // GetValue is used here, so this expects the subsystem to carry a DiscoveryAddress. It
            // is not null-guarded the way GetDiscoveryAddress is.
            var subsystemDiscovery = subsystemContent.GetValue(DiscoverySymbols.DiscoveryAddress);

            // Handle removing the ':' from the end of SCTIDs, which in name mode will be 'Name:' (#795215)
            var itemUniqueName = subsystemDiscovery.ItemUniqueName.Replace(":", string.Empty);
            return $"{subsystemDiscovery.PersistentSystemId}-{itemUniqueName}";
        }

        /// <summary>
        /// Gets the discovery address that is held at the supplied content. This is particularly useful for models that implement IDiscoverySubsystemModel, which corresponds to a discovery sub-item.
        /// </summary>
        /// <returns>
        /// The discovery address of this content, or <code>null</code> if the discovery information is not available.
        /// </returns>
        internal static DiscoveryAddress? GetDiscoveryAddress(this ISystemModelContent content)
        {
            // The return value of TryGetValue is ignored. When no address is set, the out variable
            // keeps its default, which is null for this reference type.
            content.TryGetValue(DiscoverySymbols.DiscoveryAddress, out var address);
            // A null result here is the "not discovered" signal that callers such as
            // GetPersistentSystemIdForContentOrAncestor skip past.
            return address;
        }

        /// <summary>
        /// Determines whether this content is associated with the specified persistent system ID.
        /// </summary>
        /// <param name="content">The content to evaluate.</param>
        /// <param name="persistentSystemId">The persistent system ID to evaluate the content against, such as <code>localhost</code>,
        /// <code>10.10.10.10</code>, or MAC ADDRESS+":"+SERIAL NUMBER for a serial connect system.</param>
        /// <returns>
        /// <code>true</code> if the supplied persistent system ID matches the content's persistent system ID, otherwise <code>false</code>.
        ///
        /// <para>
        /// For remote systems, persistent system IDs are in the form of "&lt;discovery provider ID&gt;:&lt;connection hostname&gt;"; for example "MANUALLY-ADDED:10.10.10.10"
        /// or "INDIRECT:Device Name".
        /// </para>
        /// <para>
        /// For local systems, persistent system ID is "localhost".
        /// </para>
        /// </returns>
        public static bool IsContentInSystem(ISystemModelContent content,
                                             string persistentSystemId)
        {
            // Ordinal, case-sensitive string equality. Non-rooted content or content with no
            // address gives null, which never matches a non-null ID.
            return GetPersistentSystemIdForContent(content) == persistentSystemId;
        }

        /// <summary>
        /// Determines whether this content belongs to a remote system. Content can exist outside the system model, such as on the host or in a library, so it might not belong to any system at all.
        /// </summary>
        public static bool IsContentInRemoteSystem(this ISystemModelContent content)
        {
            // Note: a remote device might be the root system, or an embedded sub-device
            var ancestor = content.SelfAndAncestorContent
                .FirstOrDefault(c => c.IsValueSet(DiscoverySymbols.DiscoveryAddress));
            // The first content carrying an address decides the result. Content with no addressed
            // ancestor, such as library or host items, is never treated as remote.
            return ancestor != null && !IsContentInSystem(ancestor, "localhost");
        }

        /// <summary>
        /// Gets whether the specified content is a system controller.
        /// </summary>
        public static bool IsSystemController(this ISystemModelContent content)
        {
            // Non-rooted content is never reported as a controller, even if the flag is set on it.
            if (!content.IsRooted())
                return false;
            return content.CheckValueIsTrue(DiscoverySymbols.IsSystemController);
        }

        /// <summary>
        /// Determines whether the specified content is a local system controller, meaning the content is rooted on a local system.
        /// </summary>
        public static bool IsLocalSystemController(this ISystemModelContent content)
        {
            // This uses only the content's own address, so a controller must carry the "localhost"
            // address itself to count as local.
            return IsSystemController(content) && IsContentInSystem(content, "localhost");
        }

        /// <summary>
        /// Determines whether the specified content is a remote system controller.
        /// </summary>
        public static bool IsRemoteSystemController(this ISystemModelContent discoveryContent)
        {
            // Unlike the local check, this walks up the ancestors, so a controller nested inside a
            // remote system counts as remote.
            return IsSystemController(discoveryContent) && IsContentInRemoteSystem(discoveryContent);
        }

        /// <summary>
        /// Finds the system controller on the local host, from the discovery catalog.
        /// </summary>
        /// <param name="host">The composition host to find the discovery catalog and system controller.</param>
        public static ISystemModelContent? GetLocalSystemControllerFromDiscoveryCatalog(ICompositionHost host)
        {
            // This returns the first match from the catalog's ordering, or null when no local
            // controller has been discovered yet.
            return host.GetSharedExportedValue<IDiscoveryCatalog>().Hardware
                       .Where(IsLocalSystemController)
                       .FirstOrDefault();
        }

        /// <summary>
        /// Gets the string representation of all valid IP addresses in the collection.
        /// </summary>
        /// <param name="ipAddresses">The collection of <seealso cref="IPAddress"/> to parse for valid IP addresses.</param>
        public static IEnumerable<string> GetValidIpAddressStrings(IEnumerable<IPAddress> ipAddresses)
        {
            return ipAddresses
                    .Where(ip => !Equals(ip, IPAddress.Any))
                    .Select(ipaddress => ipaddress.ToString());
        }

        /// <summary>
        /// Returns the hardware detection mechanism based on the system model content.
        /// </summary>
        public static HardwareDetection GetHardwareDetectionOrDefaultForKind(this ISystemModelContent content) => GetHardwareDetectionOrDefaultForKind(content.GetMetadata());

        /// <summary>
        /// Explicit HardwareDetectionMetadata takes precedence over the kind's deployment options.
        /// </summary>
        private static HardwareDetection GetHardwareDetectionOrDefaultForKind(CatalogMetadata? metadata)
        {
            // The property pattern matches only a non-null result, so a missing entry falls
            // through to the kind-based lookup.
            if (HardwareDetectionMetadata.GetFrom(metadata) is { } md)
                return md.HardwareDetection;
            // When there is no metadata and no deployment options, the result is default, which is
            // the enum's zero value.
            return metadata?.Kind.QueryService<DeploymentOptions>().FirstOrDefault()?.HardwareDetection ?? default;
        }

        /// <summary>
        /// Returns the default hardware detection for a model based on the Catalog specifications.
        /// </summary>
        /// <param name="catalogItemName">The catalog item name.</param>
        /// <param name="catalog">The catalog.</param>
        public static HardwareDetection GetHardwareDetectionOrDefaultForKind(this XName catalogItemName, ICatalog catalog) => GetHardwareDetectionOrDefaultForKind(catalog.GetMetadata(catalogItemName));

        /// <summary>
        /// Returns the hardware alias readonly state for the supplied content, if the system model content does not speficy its own, will look to the deployment options.
        /// </summary>
        public static bool IsHardwareAliasReadOnly(this ISystemModelContent content)
        {
            // A value set directly on the content, whether true or false, overrides the deployment
            // options.
            if (content.TryGetValue(DiscoverySymbols.IsHardwareAliasReadOnly, out bool hardwareAliasReadOnly))
                return hardwareAliasReadOnly;

            // With neither an explicit value nor deployment options, the alias is treated as
            // editable.
            return content.QueryService<DeploymentOptions>().FirstOrDefault()?.IsHardwareAliasReadOnly ?? false;
        }

        /// <summary>
        /// Gets the collection of IP4 addresses from the specified discovery model content.
        /// </summary>
        /// <param name="discoveryContent">The discovery content to get the IP addresses from.</param>
        public static IEnumerable<IPAddress> GetNetworkInterfaceAddresses(this ISystemModelContent discoveryContent)
        {
            // Interfaces anywhere below the content are included, so a system with several
            // interfaces yields several addresses. Interfaces with no IPv4 value are dropped.
            return discoveryContent.SelfAndDescendantContent.OfKind<NetworkInterfaceKind>()
                                                            .Select(GetIpAddress)
                                                            .Where(IsValidIpAddress);

            // Missing values come back as null through the out variable's default and are filtered
            // out by IsValidIpAddress.
            static IPAddress? GetIpAddress(ISystemModelContent discoveryContent)
            {
                discoveryContent.TryGetValue(NetworkConfigurationSymbols.IPv4Address, out IPAddress ipAddress);
                return ipAddress;
            }

            // Null covers interfaces whose address has not been configured or discovered yet.
            static bool IsValidIpAddress(IPAddress? ipAddress)
            {
                // Device's IP address should also not be IPAddress.Any since it doesn't
                // tell us anything about the device.
                return ipAddress is not null && !ipAddress.Equals(IPAddress.Any);
            }
        }

        /// <summary>
        /// Gets a readonly dictionary all packages installed on the system.
        /// </summary>
        /// <param name="discoveryContent">The content to get the packages installed on the system from.</param>
        public static IReadOnlyDictionary<string, Package> GetPackagesInstalledOnSystem(ISystemModelContent discoveryContent)
        {
            // this can be non-rooted if the user has opened a download library and modified deployment options
            if (!discoveryContent.IsRooted())
                return _noPackages;

            // The host is read only after the rooted check, because non-rooted content has no
            // curator chain to read it from.
            var host = discoveryContent.Curator.Host;
            // The ancestor search is used so that items below the controller still resolve to
            // their system.
            var persistentSystemId = GetPersistentSystemIdForContentOrAncestor(discoveryContent);
            // This can be null when no ancestor has an address; the overload then looks up a null
            // ID in the catalog.
            return GetPackagesInstalledOnSystem(host, persistentSystemId);
        }

        /// <summary>
        /// Gets a readonly dictionary of packages installed on the system.
        /// </summary>
        /// <param name="host">The host that contains the discovery catalog that contains the system.</param>
        /// <param name="persistentSystemId">The persistent system ID to find packages for.</param>
        public static IReadOnlyDictionary<string, Package> GetPackagesInstalledOnSystem(ICompositionHost host, string persistentSystemId)
        {
            // No matching controller means the system is unknown or not yet discovered, which is
            // reported as an empty set rather than an error.
            var systemController = host.GetSharedExportedValue<IDiscoveryCatalog>().GetControllerOfSystem(persistentSystemId);
            if (systemController is null)
                return _noPackages;

            // The package list lives on the root of the controller's catalog item, not on the
            // controller content itself. First throws if no such root exists in the chain.
            if (systemController.SelfAndAncestorContent.First(CatalogItemUtilities.IsContentRootOfCatalogItem).TryGetValue(SystemControllerSymbols.InstalledSoftwarePackages, out var packages))
                return packages;

            // A known system whose software query has not stored a result yet also yields no
            // packages.
            return _noPackages;
        }

        /// <summary>
        /// Gets the installed software status of the system.
        /// </summary>
        /// <param name="host">The host to get the environment.</param>
        /// <param name="persistentSystemId">The persistent system ID to get the status for.</param>
        public static InstalledSoftwareQueryStatus GetInstalledSoftwareStatus(this ICompositionHost host, string persistentSystemId)
        {
            // An unknown system is reported as not started rather than failing.
            var systemController = host.GetSharedExportedValue<IDiscoveryCatalog>().GetControllerOfSystem(persistentSystemId);
            if (systemController == null)
                return InstalledSoftwareQueryStatus.NotStarted;
            // Like the package lookup, this reads from the catalog item root and falls back to the
            // symbol's provided default when the value is unset.
            return systemController.SelfAndAncestorContent.First(CatalogItemUtilities.IsContentRootOfCatalogItem).GetValueOrProvidedSymbolDefault(SystemControllerSymbols.InstalledSoftwareQueryStatus);
        }

        /// <summary>
        /// Gets the platform type of the system.
        /// </summary>
        /// <param name="host">The host to get the environment.</param>
        /// <param name="persistentSystemId">The persistent system ID to get the status for.</param>
        public static PlatformSupportType GetPlatformType(this ICompositionHost host, string persistentSystemId)
        {
            // An unknown system maps to PlatformSupportType.None.
            var systemController = host.GetSharedExportedValue<IDiscoveryCatalog>().GetControllerOfSystem(persistentSystemId);
            if (systemController == null)
                return PlatformSupportType.None;
            // The value is read from the catalog item root, with the symbol's provided default
            // used when it is unset.
            return systemController.SelfAndAncestorContent.First(CatalogItemUtilities.IsContentRootOfCatalogItem).GetValueOrProvidedSymbolDefault(SystemControllerSymbols.PlatformType);
        }

        #region Driver Installation API

        /// <summary>
        /// Returns <see langword="True"/> if the device driver required for the target is installed.
        /// </summary>
        /// <param name="host">The host that contains the discovery catalog that contains the system to check.</param>
        /// <param name="packageInfo">The package info of the driver to check.</param>
        /// <param name="persistentId">The persistent ID (persistent system ID) to query.</param>
        public static bool IsDriverPackageInstalled(ICompositionHost host, HardwareDriverPackageInfo packageInfo, string persistentId)
        {
            // The minimum version comes from the package info, so this overload checks the version
            // as well as presence.
            return IsDriverPackageInstalled(host, packageInfo.PackageName, persistentId, packageInfo.MinimumRequiredVersion);
        }

        /// <summary>
        /// Returns <see langword="True"/> if the device driver required for the target is installed.
        /// </summary>
        /// <param name="host">The host that contains the discovery catalog that contains the system to check.</param>
        /// <param name="packageName">The package name of the driver to look for.</param>
        /// <param name="persistentId">The persistent ID (persistent system ID) to query.</param>
        /// <param name="minimumVersion">The minimum package version to look for. If the package is found, it must be at least this version, otherwise <see langword="false"/> is returned.</param>
        public static bool IsDriverPackageInstalled(ICompositionHost host, string packageName, string persistentId, PackageVersion minimumVersion)
        {
            // Arguments are checked before the lookup, so an empty ID throws here instead of
            // quietly returning false.
            Verifier.VerifyArgumentIsNotNull(host, nameof(host));
            Verifier.VerifyArgumentIsNotNullOrEmpty(packageName, nameof(packageName));
            Verifier.VerifyArgumentIsNotNullOrEmpty(persistentId, nameof(persistentId));

            // Unknown systems come back as an empty dictionary, which makes the result false.
            var installedPackages = GetPackagesInstalledOnSystem(host, persistentId);
            // Matching uses the dictionary's own key comparer, which is whatever the stored
            // package map was built with.
            if (!installedPackages.TryGetValue(packageName, out var package))
                return false;

            // An installed version equal to the minimum counts as installed.
            return package.PackageVersion >= minimumVersion;
        }

        /// <summary>
        /// This one shared empty instance is returned for every miss and is exposed only as
        /// IReadOnlyDictionary. Callers must not cast it back and add entries, or every caller
        /// would see them.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, Package> _noPackages = new Dictionary<string, Package>();

        #endregion
    }
}
