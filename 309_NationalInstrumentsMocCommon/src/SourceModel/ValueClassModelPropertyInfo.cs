using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Determines the bindable properties of a value class display class model and returns the valid list of categories
    /// that the model can bind with.
    /// </summary>
    [ExportModelPropertyInfo(typeof(ValueClassModel))]
    public class ValueClassModelPropertyInfo : IModelPropertyInfo
    {
        /// <inheritdoc />
        public PropertySymbol DefaultBindableProperty
        {
            // Binding targets Value by default, and no property is excluded from binding.
            get { return ValueClassModel.ValueSymbol; }
        }

        /// <inheritdoc />
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get { return Enumerable.Empty<PropertySymbol>(); }
        }
    }
}
