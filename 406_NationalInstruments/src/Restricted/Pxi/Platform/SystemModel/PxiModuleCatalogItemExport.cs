/*
 * This is the template for module catalog items. Build asks the module high-level helper to create
 * the root. It then attaches a module connector whose name comes from the catalog metadata, writes
 * the read-only alias and self-test symbols, and finally calls the protected Build hook. Because
 * the hook runs last, subclasses can overwrite the common symbols, as embedded controllers do for
 * the alias flag.
 */
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines a generic PXI catalog item.
  /// </summary>
  public abstract class PxiModuleCatalogItemExport<TKind> : PxiCatalogItemExport<TKind>
    where TKind : Kind
  {
    /// <summary>
    /// Gets the supported self test modes.
    /// </summary>
    /// <returns>SelfTestMode.</returns>
    protected abstract int GetSupportedSelfTestModes(ICatalogItemBuilder builder);

    /// <inheritdoc cref="PxiCatalogItemExport{TKind}.Build"/>
    public override void Build(ICatalogItemBuilder builder)
    {
      var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
      var root = BuildRootProcess(builder, helper);

      // The module connector must exist before subclass connectors are added, and its name is read
      // from catalog metadata keyed by CatalogItemName.
      BuildModuleConnector(builder, helper, root);
      SetCommonSymbols(builder, root);
      // This calls the protected overload. It does nothing unless a subclass overrides it.
      Build(builder, helper, root);
    }

    /// <inheritdoc cref="PxiCatalogItemExport{TKind}.Build"/>
    protected virtual void Build(ICatalogItemBuilder builder, IModuleHighLevelHelper helper, IProcess root)
    {
    }

    /// <summary>
    /// Sets the common symbols.
    /// </summary>
    protected void SetCommonSymbols(ICatalogItemBuilder builder, IProcess root)
    {
      builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);
      // The value comes from each subclass, which may inspect the module connector name in the
      // catalog metadata.
      builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, GetSupportedSelfTestModes(builder));
    }

    /// <summary>
    /// Gets the module connector name.
    /// </summary>
    /// <returns>XName.</returns>
    protected XName GetModuleConnectorNameFromMetadata(ICatalogItemBuilder builder)
    {
      // The catalog metadata is read again on each call, not cached, so each caller triggers its
      // own lookup.
      var itemMetadata = builder.GetCatalogMetadata(CatalogItemName);
      var metadata = ModuleMetadata.GetFrom(itemMetadata);
      return metadata.ModuleConnectorName;
    }

    private void BuildModuleConnector(ICatalogItemBuilder builder, IModuleHighLevelHelper helper, IProcess root)
    {
      var moduleConnectorName = this.GetModuleConnectorNameFromMetadata(builder);

      // The process name is fixed, and only the connector catalog name varies from module to
      // module.
      var slotConnectorInfo = new SlotConnectorInfo("ModuleConnector.Process", moduleConnectorName);
      helper.AddModuleConnector(root, slotConnectorInfo);
    }
  }
}
