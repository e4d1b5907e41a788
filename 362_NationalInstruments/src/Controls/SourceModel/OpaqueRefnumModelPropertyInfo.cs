using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// Information about <see cref="OpaqueRefnumModel"/> and its properties exposed
  /// to the application.
  /// </summary>
  [ExportModelPropertyInfo(typeof(OpaqueRefnumModel))]
  public class OpaqueRefnumModelPropertyInfo : IModelPropertyInfo
  {
    /// <inheritdoc />
    public PropertySymbol DefaultBindableProperty
    {
      get
      {
        // Value is the default binding target, and no property is marked non-bindable.
        return OpaqueRefnumModel.ValueSymbol;
      }
    }

    /// <inheritdoc />
    public IEnumerable<PropertySymbol> NonBindableProperties
    {
      get
      {
        return Enumerable.Empty<PropertySymbol>();
      }
    }
  }
}
