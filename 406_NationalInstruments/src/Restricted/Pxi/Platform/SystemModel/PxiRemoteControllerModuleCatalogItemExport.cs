using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines the PXI remote-controller catalog item.
  /// </summary>
  public class PxiRemoteControllerModuleCatalogItemExport<TConnector> : PxiMxiModuleCatalogItemExport<PxiRemoteControllerKind>
    where TConnector : ICatalogItemExport<MxiConnectorKind>
  {
    /// <summary>
    /// Gets a value indicating whether or not this controller provides a downstream interface.
    /// </summary>
    /// <returns><c>true</c> if the downstream MXI interface is provided, <c>false</c> if not.</returns>
    private protected virtual bool ProvidesDownstreamPort => false;

    /// <inheritdoc cref="PxiMxiModuleCatalogItemExport{TKind}.GetMxiPortConfigurations"/>
    protected override IEnumerable<MxiConnectorConfigData> GetMxiPortConfigurations()
    {
      var connectorName = PxiSystemModelUtilities.GetCatalogItemStaticName<TConnector>();

      // With a downstream port there are two named ports, upstream port 1 and downstream port 2 on
      // bank 0. Without one there is a single upstream port with the default name.
      if (ProvidesDownstreamPort)
      {
        yield return new UpstreamMxiConnectorConfigData(connectorName, "Port 1 (Upstream)");
        yield return new DownstreamMxiConnectorConfigData(connectorName, "Port 2 (Downstream)", 0);
      }
      else
      {
        yield return new UpstreamMxiConnectorConfigData(connectorName);
      }
    }


    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.GetSupportedSelfTestModes"/>
    protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder)
    {
      if (GetModuleConnectorNameFromMetadata(builder) == Pxi1ControllerConnectorCatalogItem.Name)
        return (int)SelfTestModes.None;
      else
        return (int)SelfTestModes.Basic;
    }
  }
}
