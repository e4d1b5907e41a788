/*
 * Registers property metadata for the multi-column list box: Value is the default bindable
 * property, and the empty sequence marks no property as non-bindable.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
    [ExportModelPropertyInfo(typeof(MultiColumnListBoxModel))]
    public class MultiColumnListBoxPropertyInfo : IModelPropertyInfo
    {
        public PropertySymbol DefaultBindableProperty => MultiColumnListBoxModel.ValueSymbol;
        public IEnumerable<PropertySymbol> NonBindableProperties => Enumerable.Empty<PropertySymbol>();
    }
}
