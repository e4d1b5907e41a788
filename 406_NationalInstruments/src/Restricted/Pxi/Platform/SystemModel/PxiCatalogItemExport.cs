using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemModel
{
  /// <summary>
  /// Defines a common abstract PXI catalog item.
  /// </summary>
  public abstract class PxiCatalogItemExport<TKind> : ICatalogItemExport<TKind>
    where TKind : Kind
  {
    /// <summary>
    /// Both names are worked out lazily and cached per instance on first use.
    /// </summary>
    private string _catalogItemName;
    private string _modelName;

    /// <inheritdoc cref="ICatalogItemExport.Build"/>
    public abstract void Build(ICatalogItemBuilder builder);

    /// <summary>
    /// Gets the catalog item name.
    /// </summary>
    protected string CatalogItemName => _catalogItemName ?? (_catalogItemName = GetLocalName());

    /// <summary>
    /// Gets the localized hardware name.
    /// </summary>
    protected virtual string LocalizedHardwareName => null;

    /// <summary>
    /// Gets the localized model name.
    /// </summary>
    protected virtual string ModelName => _modelName ?? (_modelName = GetLocalizedModelName());

    /// <summary>
    /// Creates a PXIPlatform name.
    /// </summary>
    /// <param name="localName">Name of the local.</param>
    /// <returns>Xname</returns>
    protected static XName CreatePxiPlatformName(string localName)
    {
      return XName.Get(localName, "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel");
    }

    /// <summary>
    /// Creates and manages the root process.
    /// </summary>
    /// <param name="builder">The builder.</param>
    /// <param name="helper">The helper.</param>
    /// <returns>IProcess.</returns>
    protected IProcess BuildRootProcess(ICatalogItemBuilder builder, IHardwareHighLevelHelper helper)
    {
      var process = helper.CreateRoot(KindUtilities.GetName<TKind>(), LocalizedHardwareName, CatalogItemName);

      // If no resource exists for "NI" plus the catalog item name, ModelName is null and the
      // symbol is not set. For an item named "X" the resource key is "NIX".
      if (ModelName != null)
      {
        builder.SetValue(process, Symbols.ModelName, ModelName);
      }

      return process;
    }

    private string GetLocalizedModelName()
    {
      // A null result is not cached, so the resource is looked up again on each access until one
      // is found.
      return LocalizedStrings.ResourceManager.GetString("NI" + CatalogItemName, LocalizedStrings.Culture);
    }

    private string GetLocalName()
    {
      return PxiSystemModelUtilities.GetCatalogItemStaticName(GetType()).LocalName;
    }
  }
}
