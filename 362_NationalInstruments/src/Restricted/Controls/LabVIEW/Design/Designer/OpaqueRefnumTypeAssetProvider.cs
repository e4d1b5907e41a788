using System;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Windows.Media;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  /// <summary>
  /// Provider that is used if you want to override the look of a source model type in picker UI.
  /// </summary>
  public class OpaqueRefnumTypeAssetProvider : TypeAssetProvider
  {
    private readonly string _resourceNameOverride;
    private readonly Type _assemblyOverride;
    private readonly bool _useOverride;
    private readonly string _paletteResourceName;

    /// <summary>
    /// Initializes a new instance of the <see cref="OpaqueRefnumTypeAssetProvider" /> class.
    /// </summary>
    /// <param name="assemblyOverride">Assembly for overridden visual image.</param>
    /// <param name="resourcePathOverride">Path to overridden resource.</param>
    public OpaqueRefnumTypeAssetProvider(
      PlatformColor color,
      Type assemblyOverride,
      string resourcePathOverride,
      string name,
      string paletteResourceName)
      : base(typeof (StockDiagramUIResources), "Resources/Reference", color, name)
    {
      // Every constructor ends here, so the override is always marked as in use, even when the
      // resource path is empty.
      this._resourceNameOverride = resourcePathOverride;
      this._assemblyOverride = assemblyOverride;
      this._useOverride = true;
      this._paletteResourceName = paletteResourceName;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OpaqueRefnumTypeAssetProvider" /> class.
    /// </summary>
    /// <param name="assembly">Assembly that this assets should belong to.</param>
    /// <param name="resourcePathOverride">Path to override resource.</param>
    public OpaqueRefnumTypeAssetProvider(System.Type assembly, string resourcePathOverride, string name)
      : this(StockTypeAssets.ReferenceAndPathTypeColor, assembly, resourcePathOverride, name, string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="OpaqueRefnumTypeAssetProvider" /> class.
    /// </summary>
    /// <param name="assembly">Assembly that this assets should belong to.</param>
    /// <param name="resourcePathOverride">Path to override resource.</param>
    public OpaqueRefnumTypeAssetProvider(
      System.Type assembly,
      string resourcePathOverride,
      string name,
      string paletteResourceName)
      : this(StockTypeAssets.ReferenceAndPathTypeColor, assembly, resourcePathOverride, name, paletteResourceName)
    {
    }

    /// <summary>
    /// Returns the visual representation.
    /// </summary>
    /// <param name="dimensionality">
    /// The dimensionality of the type.
    /// </param>
    /// <param name="imageSize">
    /// The size of image that is needed.
    /// </param>
    /// <returns>
    /// The image.
    /// </returns>
    public override PlatformImage GetImage(int dimensionality, TypeImageSize imageSize)
    {
      // The override icon is preferred. If it cannot be loaded, the default reference image from
      // the base is used.
      if (this._useOverride)
      {
        PlatformImage iconImage = (PlatformImage) IONameResourceHelper.GetIconImage(this._assemblyOverride, this._resourceNameOverride);
        if (iconImage != (PlatformImage) (ImageSource) null)
          return iconImage;
      }
      return base.GetImage(dimensionality, imageSize);
    }

    /// <summary>Returns the diagram glyph for the type.</summary>
    /// <param name="dimensionality">The dimensionality of the type.</param>
    /// <param name="zoomLevel">The level of zoom the diagram object is showing. Types with a Level of Detail can use this to determine the best graphic to return</param>
    public override NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel)
    {
      // The diagram glyph comes from the override resource whenever a pack URI can be built from
      // it. Otherwise the base glyph is used.
      Uri packUri = this.PackUri;
      if (packUri != (Uri) null)
      {
        NineGridData nineGridData = new NineGridData();
        nineGridData.LoadImage(packUri);
        return nineGridData;
      }
      return base.GetDiagramGlyph(dimensionality, zoomLevel);
    }

    /// <summary>
    /// The assembly where the palette resource is defined.
    /// </summary>
    public System.Type PaletteAssembly
    {
      get
      {
        // With no override type, the provider's own type is used to locate palette resources.
        if (this._assemblyOverride == (System.Type) null)
          return ((object) this).GetType();
        return this._assemblyOverride;
      }
    }

    /// <summary>Gets the resource path of the palette image to use.</summary>
    public string PalettePath
    {
      get
      {
        // An empty palette name becomes null. OpaqueRefnumViewModel treats that as a request for
        // its default palette image.
        if (string.IsNullOrEmpty(this._paletteResourceName))
          return (string) null;
        return this._paletteResourceName;
      }
    }

    /// <summary>Gets the pack uri for the image to use.</summary>
    public Uri PackUri
    {
      get
      {
        return ResourceHelpers.MakeResourceUri((object) this._assemblyOverride, this._resourceNameOverride);
      }
    }
  }
}
