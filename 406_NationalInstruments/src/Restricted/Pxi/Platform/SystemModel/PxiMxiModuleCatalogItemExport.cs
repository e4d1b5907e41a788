using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemModel;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines a generic PXI-MXI catalog item.
  /// </summary>
  public abstract class PxiMxiModuleCatalogItemExport<TKind> : PxiModuleCatalogItemExport<TKind>
    where TKind : ModuleKind
  {
    /// <summary>
    /// Gets the MXI port configurations.
    /// </summary>
    /// <returns>IEnumerable&lt;MxiConnectorConfigData&gt;.</returns>
    protected abstract IEnumerable<MxiConnectorConfigData> GetMxiPortConfigurations();

    /// <inheritdoc cref="PxiPlatformCatalogItemExport{TKind}.LocalizedHardwareName"/>
    protected override string LocalizedHardwareName => LocalizedStrings.PxiMxiAliasName;

    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.Build"/>
    protected override void Build(ICatalogItemBuilder builder, IModuleHighLevelHelper helper, IProcess root)
    {
      // Each configured MXI port becomes a connector on the module root, in the order the
      // configurations are yielded.
      var mxiHelper = builder.GetHighLevelHelper<IMxiConnectorHighLevelHelper>();
      var processes = mxiHelper.CreateMxiPorts(this.GetMxiPortConfigurations());
      foreach (var process in processes)
      {
        helper.AddConnector(root, process);
      }
    }
  }

  /// <summary>
  /// Defines a generic reconfigurable PXI-MXI catalog item.
  /// </summary>
  public abstract class PxiReconfigurableMxiModuleCatalogItemExport<TKind> : PxiMxiModuleCatalogItemExport<TKind>
    where TKind : ModuleKind
  {
    /// <summary>
    /// Gets the number of banks for the module.
    /// </summary>
    private protected abstract int BankCount { get; }

    /// <summary>
    /// Gets a value indicating whether or not this module supports upstream directions. Default is false.
    /// </summary>
    private protected virtual bool SupportsUpstream => false;

    /// <inheritdoc cref="PxiMxiModuleCatalogItemExport{TKind}.GetMxiPortConfigurations"/>
    protected override IEnumerable<MxiConnectorConfigData> GetMxiPortConfigurations()
    {
      // Only bank 0 may be upstream, and only when the subclass enables SupportsUpstream.
      yield return new ReconfigurableMxiBankConfigurationData(bankNumber: 0, SupportsUpstream);

      // With a BankCount of 3 this yields banks 1 and 2 as downstream only. A BankCount of 1 or
      // less yields bank 0 alone.
      for (var i = 1; i < BankCount; i++)
      {
        //MXI modules do not support upstream connections in bank 1+ because only 1 port can be on the per module bus.
        yield return new ReconfigurableMxiBankConfigurationData(i, false);
      }
    }

    /// <inheritdoc cref="PxiModuleCatalogItemExport{TKind}.GetSupportedSelfTestModes"/>
    protected override int GetSupportedSelfTestModes(ICatalogItemBuilder builder)
    {
      return (int)SelfTestModes.Basic;
    }
  }
}
