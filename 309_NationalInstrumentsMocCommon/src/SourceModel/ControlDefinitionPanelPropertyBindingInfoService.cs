/*
 * Supplies the binding-info service for control definition panels, whose ToBindable wraps each UI
 * model in a type-definition data-item bindable.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Dynamic property info service used by typedef panels.
    /// </summary>
    public class ControlDefinitionPanelPropertyBindingInfoService : PanelPropertyBindingInfoService
    {
        /// <inheritdoc />
        public override IPanelBindable ToBindable(UIModel model)
        {
            // A new wrapper is created on every call.
            return new TypeDefinitionDataItemPanelBindable(model);
        }
    }
}
