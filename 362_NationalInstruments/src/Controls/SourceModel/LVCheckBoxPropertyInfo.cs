using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Exported through MEF so the property info is found for LVCheckBoxModel.
    /// </summary>
    [ExportModelPropertyInfo(typeof(LVCheckBoxModel))]
    /// <summary>
    /// Subclass of <see cref="IModelPropertyInfo"/> containing additional information about LV Checkbox.
    /// </summary>
    public class LVCheckBoxPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// The default bindable property.
        /// </summary>
        public PropertySymbol DefaultBindableProperty
        {
            // Value is the property bound by default.
            get { return LVCheckBoxModel.ValueSymbol; }
        }

        /// <summary>
        /// The non bindable properties.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                // Empty result: every property of the check box can be bound.
                return Enumerable.Empty<PropertySymbol>();
            }
        }
    }
}
