/*
 * Ethernet modules first go through the standard module build. They then add InterfaceCount
 * upstream network interfaces under the module root, each marked as not configurable. They always
 * report Basic self-test support, whatever module connector the catalog metadata names.
 */
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines a base PXI remote control catalog item.
  /// </summary>
  public abstract class PxiEthernetModuleCatalogItemExport : PxiModuleCatalogItemExport<PxiEthernetModuleKind>
  {
    /// <summary>
    /// Gets the interface count.
    /// </summary>
    protected abstract int InterfaceCount { get; }

    /// <inheritdoc cref="PxiPlatformCatalogItemExport{TKind}.LocalizedHardwareName"/>
    protected override string LocalizedHardwareName => LocalizedStrings.PxiEnetAliasName;

    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.Build"/>
    protected override void Build(ICatalogItemBuilder builder, IModuleHighLevelHelper helper, IProcess root)
    {
      var networkHelper = builder.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>();

      // A zero or negative InterfaceCount adds no interfaces, leaving only the module connector
      // and common symbols.
      for (var i = 0; i < InterfaceCount; i++)
      {
        var networkInterface = networkHelper.AddNetworkInterface(root, NetworkInterfaceCatalogItem.DisplayName, ConnectorDirection.Upstream);
        // Every interface on these modules is marked as not configurable, regardless of operating
        // system.
        builder.SetValue(networkInterface, NetworkConfigurationSymbols.SupportsConfiguration, false);
      }
    }

    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.GetSupportedSelfTestModes"/>
    protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder)
    {
      // Basic is returned without reading the catalog metadata.
      return (int)SelfTestModes.Basic;
    }
  }
}
