/*
 * Registers property metadata for the status indicator, making Value the default bindable property
 * and marking no property as non-bindable.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportModelPropertyInfo(typeof(StatusIndicatorModel))]
    public class StatusIndicatorPropertyInfo : IModelPropertyInfo
    {
        public PropertySymbol DefaultBindableProperty => StatusIndicatorModel.ValueSymbol;
        public IEnumerable<PropertySymbol> NonBindableProperties => Enumerable.Empty<PropertySymbol>();
    }
}
