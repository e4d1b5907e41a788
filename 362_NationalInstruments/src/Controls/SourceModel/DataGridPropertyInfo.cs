using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary>
  /// Information about the LVDataGrid model, for interactive use in the application.
  /// </summary>
  [ExportModelPropertyInfo(typeof(LVDataGridModel))]
  public class DataGridPropertyInfo : IModelPropertyInfo
  {
    /// <inheritdoc/>
    public PropertySymbol DefaultBindableProperty
    {
      // Value is the default bindable property, and no property is excluded from binding.
      get { return LVDataGridModel.ValueSymbol; }
    }

    /// <inheritdoc/>
    public IEnumerable<PropertySymbol> NonBindableProperties
    {
      get { return Enumerable.Empty<PropertySymbol>(); }
    }
  }
}
