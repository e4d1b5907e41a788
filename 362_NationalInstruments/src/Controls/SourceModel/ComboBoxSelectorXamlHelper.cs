/*
 * Generates XAML for the combo box selector model, mapping it to the runtime ComboBoxSelector
 * control type.
 */
using NationalInstruments.Controls.Runtime;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Getting Xaml from <see cref="ComboBoxSelectorModel"/>
    /// </summary>
    public class ComboBoxSelectorXamlHelper : LVSelectorModel.LVSelectorXamlHelper
    {
        public override Type ControlType
        {
            get
            {
                return typeof(ComboBoxSelector);
            }
        }
        public override void GenerateAdditionalData(NationalInstruments.SourceModel.UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            base.GenerateAdditionalData(model, uiElement, context);

            // Runs after the base data is generated, then adds proxy type descriptors for the
            // ItemsAndValues attached property of RuntimeAttachedProperties, resolved through
            // ComboBoxSelectorProxyTypeResolver.
            ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<ComboBoxSelectorProxyTypeResolver>(uiElement, context, "ComboBoxSelectorProxy_ItemsAndValues",
                typeof(RuntimeAttachedProperties), "ItemsAndValues", "ItemsAndValuesProxyTypeDescriptor");
        }
    }
}
