using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// <see cref="IPropertyBindingInfoService"/> that provides <see cref="TypeDefinitionDataItemPanelBindable"/> for <see cref="GTypeControlDefinitionPanelModel"/>.
    /// </summary>
    public class GTypeControlDefinitionPanelPropertyBindingInfoService : PanelPropertyBindingInfoService
    {
        /// <inheritdoc/>
        public override IPanelBindable ToBindable(UIModel model)
        {
            // Every model is wrapped as a type definition bindable so data items resolve through
            // the type definition.
            return new TypeDefinitionDataItemPanelBindable(model);
        }
    }
}
