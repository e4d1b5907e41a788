using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// HtmlRingSelector XamlHelper Class
    /// </summary>
    public class HtmlRingSelectorXamlHelper : RingSelectorModel.RingXamlHelper
    {
        /// <summary>
        /// Constructor for Html Ring Selector XamlHelper
        /// </summary>
        public HtmlRingSelectorXamlHelper(HtmlRingSelectorModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Override this to return 0 for interactionMode.
        /// </summary>
        public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
        {
            base.GenerateAdditionalData(model, uiElement, context);
            // This runs after the base call, so it replaces any interaction mode the base wrote
            // with the enum default of 0.
            uiElement.AttributePropertyValues[DefaultAttributeName(LVSelectorModel.InteractionModeSymbol)] = default(SelectorInteractionModes);
        }
    }
}
