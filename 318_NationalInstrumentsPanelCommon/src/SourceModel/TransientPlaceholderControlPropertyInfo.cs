/*
 * Exports binding info for the transient placeholder control: the Value symbol inherited from the
 * placeholder base is its default bindable property, and no property is marked non-bindable.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.PanelCommon.SourceModel
{
    [ExportModelPropertyInfo(typeof(TransientPlaceholderControlModel))]
    public class TransientPlaceholderControlPropertyInfo : IModelPropertyInfo
    {
        public PropertySymbol DefaultBindableProperty => DragDropPlaceholderVisualModel.ValueSymbol;

        public IEnumerable<PropertySymbol> NonBindableProperties => Enumerable.Empty<PropertySymbol>();
    }
}
