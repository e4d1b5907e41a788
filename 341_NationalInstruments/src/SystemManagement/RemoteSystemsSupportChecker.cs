/*
 * Decides whether a remote system is supported by testing it against every imported
 * IRemoteSystemFilter. A filter applies when its metadata's device class and architectures match
 * the system and, if the metadata asks for it, the system maps to an unrestricted catalog item
 * usable on Linux real-time; the filter's own SupportsSystem then decides. IsSupported is true as
 * soon as one filter passes, and false when there are no filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
namespace NationalInstruments.SystemManagement
{
[Export]
[PartCreationPolicy(CreationPolicy.Shared)]
public class RemoteSystemsSupportChecker
{
private readonly IEnumerable<Lazy<IRemoteSystemFilter, IRemoteSystemFilterMetadata>> _pluginFilters;
private readonly HardwareIdentifierToCatalogItemMap _hardwareIdentifierMap;
private readonly ICatalog _catalog;

[ImportingConstructor]
public RemoteSystemsSupportChecker([ImportMany] IEnumerable<Lazy<IRemoteSystemFilter, IRemoteSystemFilterMetadata>> pluginFilters, HardwareIdentifierToCatalogItemMap hardwareIdentifierMap, ICatalog catalog)
{
_pluginFilters = pluginFilters;
_hardwareIdentifierMap = hardwareIdentifierMap;
_catalog = catalog;
}

/// <summary>
/// Metadata is checked first, so a filter's Value is created only for plugins whose metadata
/// matches, and Any stops at the first filter that passes.
/// </summary>
public bool IsSupported(IRemoteSystem system) => _pluginFilters.Any(f => SupportsSystem(f.Metadata, system) && f.Value.SupportsSystem(system));

private bool SupportsSystem(IRemoteSystemFilterMetadata metadata, IRemoteSystem system)
{
var hasDeviceClass = !string.IsNullOrEmpty(metadata.DeviceClass);
var hasArchitecture = metadata.Architectures.Any();
// Metadata with neither constraint matches every system and skips the catalog check, even when
// CheckCatalogItem is set.
if(!hasDeviceClass && !hasArchitecture)
{
return true;
}

// An empty criterion matches anything: metadata with a device class and no architectures matches
// any architecture of that class.
var deviceClassMatch = !hasDeviceClass || metadata.DeviceClass == system.DeviceClass;
var architectureMatch = !hasArchitecture || metadata.Architectures.Contains(system.OperatingSystemArchitecture);
if(!deviceClassMatch || !architectureMatch)
{
return false;
}

if (metadata.CheckCatalogItem)
{
// The lookup key is built from the system's vendor name, product name and product id.
var hardwareIdentifier = new HardwareIdentifier(system.VendorName, system.ProductName, 0, 0, system.ProductId);
if (!_hardwareIdentifierMap.TryGetCatalogItemName(hardwareIdentifier, out var catalogItemXName))
{
return false;
}

var metadataFromCatalog = _catalog.GetMetadata(catalogItemXName);
// A missing or restricted catalog item makes the system unsupported.
return metadataFromCatalog != null &&
metadataFromCatalog.AccessModifier != CatalogAccessModifier.Restricted &&
IsCatalogItemSupportedOnPlatform(metadataFromCatalog);
}

return true;
}

private bool IsCatalogItemSupportedOnPlatform(CatalogMetadata metadata)
{
var platformSupport = PlatformSupportMetadata.GetFrom(metadata);
// Items without platform support metadata count as supported.
if (platformSupport == null)
{
return true;
}

                // Passes whenever LinuxRealTime is among the supported flags, even if other flags
                // are set too.
                return platformSupport.SupportedPlatforms.HasFlag(PlatformSupportType.LinuxRealTime);
        }
}
}
