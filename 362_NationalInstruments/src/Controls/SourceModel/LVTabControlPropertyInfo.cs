using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Describes additional information about <see cref="LVTabControlModel"/>.
    /// </summary>
    [ExportModelPropertyInfo(typeof(LVTabControlModel))]
    public class LVTabControlPropertyInfo : IModelPropertyInfo
    {
        /// <summary>
        /// Gets the property identifier of the default bindable property, if any (null otherwise).
        /// This property will be used when the user chooses an item from the data operation menu,
        /// for instance.
        /// </summary>
        public PropertySymbol DefaultBindableProperty
        {
            get
            {
                // SelectedIndex is the property bound by default, for example when an item is
                // picked from the data operation menu.
                return LVTabControlModel.SelectedIndexSymbol;
            }
        }

        /// <summary>
        /// Gets a collection of those properties that are not bindable on a particular model.
        /// </summary>
        public IEnumerable<PropertySymbol> NonBindableProperties
        {
            get
            {
                // Every property on the tab control may be bound, so no property is excluded.
                return Enumerable.Empty<PropertySymbol>();
            }
        }
    }
}
