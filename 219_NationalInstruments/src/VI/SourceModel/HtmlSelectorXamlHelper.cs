/*
 * Generates selector XAML through the base helper, then overrides the interaction-mode attribute
 * with the enum's default value.
 */
using NationalInstruments.Controls;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// HtmlSelector XamlHelper Class
    /// </summary>
    public class HtmlSelectorXamlHelper : LVSelectorModel.LVSelectorXamlHelper
    {
        /// <summary>
        /// Override this to return 0 for interactionMode.
        /// </summary>
        public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            base.GenerateAdditionalData(model, uiElement, context);
            // This runs after the base call so it overwrites any interaction mode the base wrote;
            // the default of the enum is its zero value.
            uiElement.AttributePropertyValues[DefaultAttributeName(LVSelectorModel.InteractionModeSymbol)] = default(SelectorInteractionModes);
        }
    }
}
