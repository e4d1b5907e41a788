using System;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
  /// <summary>
  /// Definition of the top-level object an OpaqueRefnum Component has.
  /// </summary>
  public class OpaqueRefnumViewModel : PanelControlViewModel
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="OpaqueRefnumViewModel" /> class.
    /// </summary>
    public OpaqueRefnumViewModel(Element model)
      : base(model)
    {
    }

    /// <summary>Gets whether the entity will allow itself to be resized.</summary>
    public override bool Resizable
    {
      get
      {
        return false;
      }
    }

    /// <summary>Resource-relative uri of the foreground (glyph) image.</summary>
    protected override ResourceUri ForegroundUri
    {
      get
      {
        // ForegroundUri throws if the view element is not an OpaqueRefnumModel.
        if (!(this.ViewElement is OpaqueRefnumModel viewElement))
          throw new InvalidOperationException("The ViewElement should be an OpaqueRefnumModel");
        ValriTor refnumType = viewElement.RefnumType;
        // A type-specific palette icon is used only when the type's asset provider is an
        // OpaqueRefnumTypeAssetProvider that has a palette path. Any other case falls back to the
        // default palette.
        if (this.Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets((IViewModel) this, refnumType) is OpaqueRefnumTypeAssetProvider assetProvider && assetProvider.PalettePath != null)
          return new ResourceUri(assetProvider.PaletteAssembly, string.Format((IFormatProvider) CultureInfo.InvariantCulture, assetProvider.PalettePath, Array.Empty<object>()));
        return new ResourceUri(typeof (OpaqueRefnumViewModel), "Resources/FrontPanel/OpaqueRefnumPalette_Default");
      }
    }

    /// <summary>
    /// Create the View associated with this Model class.
    /// </summary>
    /// <returns>OpaqueRefnum</returns>
    public override object CreateView()
    {
      return (object) new OpaqueRefnum();
    }

    /// <summary>
    /// Allows subclasses to handle setting property values directly.
    /// </summary>
    protected override void SetProperty(PropertySymbol identifier, object value)
    {
      // When the refnum type changes, the icon is refreshed at the editor's current zoom. Later
      // zoom changes are not applied here.
      if (identifier.Name == "RefnumType")
      {
        OpaqueRefnum proxiedElement = (OpaqueRefnum) this.ProxiedElement;
        ValriTor type = (ValriTor) value;
        proxiedElement.RefnumIcon = this.Host.GetSharedExportedValue<StockDiagramUIResources>().GetDataTypeGlyph((IViewModel) this, type, this.EditControl.WindowZoom, ImageResolutions.Automatic);
      }
      base.SetProperty(identifier, value);
    }
  }
}
