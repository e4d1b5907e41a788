using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Provides Bindable information related to panel control models.
    /// </summary>
    public interface IPropertyBindingInfoService
    {
        /// <summary>
        /// The default bindable property for the model
        /// </summary>
        PropertySymbol DefaultBindableProperty(UIModel model);

        /// <summary>
        /// Enumerate the bindable properties for the model
        /// </summary>
        IEnumerable<PropertySymbol> BindableProperties(UIModel model);

        /// <summary>
        /// Returns if the provided UIModel is an IPanelBindable
        /// </summary>
        IPanelBindable ToBindable(UIModel model);
    }
}
