/*
 * Remote-control modules expose exactly one downstream MXI port, built from the catalog item
 * static name of TConnector. Self-test support depends on the module connector named in the
 * catalog metadata: the three connectors in the exclusion list report None, and any other
 * connector reports Basic.
 */
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines a common catalog item for a remote-controller.
  /// </summary>
  public abstract class PxiRemoteControlModuleCatalogItemExport<TConnector> : PxiMxiModuleCatalogItemExport<PxiMxiModuleKind>
    where TConnector : ICatalogItemExport<MxiConnectorKind>
  {
    /// <inheritdoc cref="PxiMxiModuleCatalogItemExport{TKind}.GetMxiPortConfigurations"/>
    protected override IEnumerable<MxiConnectorConfigData> GetMxiPortConfigurations()
    {
      // The port's connector name is resolved from the TConnector type itself, not from the
      // catalog metadata.
      var connectorName = PxiSystemModelUtilities.GetCatalogItemStaticName<TConnector>();
      //Each Craft connector will have only one downstream bank, hence using index zero.
      yield return new DownstreamMxiConnectorConfigData(connectorName, downstreamPortIndex: 0);
    }

    /// <summary>
    /// A static array shared by all instances. Contains performs a linear, equality-based search
    /// over its three names.
    /// </summary>
    private static readonly XName[] _connectorsWithoutBasicSelfTestSupport
          = { Pxi1ControllerConnectorCatalogItem.Name, PxiHybridConnectorCatalogItem.Name, PxiPeripheralConnectorCatalogItem.Name };

    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.GetSupportedSelfTestModes"/>
    protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder)
    {
      var connectorName = GetModuleConnectorNameFromMetadata(builder);

      // Any connector name not in the array, including names added to the catalog later, reports
      // Basic.
      if (!_connectorsWithoutBasicSelfTestSupport.Contains(connectorName))
        return (int)SelfTestModes.Basic;
      else
        return (int)SelfTestModes.None;
    }
  }
}
