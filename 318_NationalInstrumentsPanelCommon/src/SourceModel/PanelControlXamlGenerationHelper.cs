using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The XAML generation helper of a panel's controls.
    /// </summary>
    public class PanelControlXamlGenerationHelper : XamlGenerationHelper
    {
        /// <summary>
        /// Gets whether the helper generates the XAML of an HTML panel's control.
        /// </summary>
        public virtual bool IsForHtml => false;

        /// <summary>
        /// Gets whether a model is generated to XAML.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="context">The XAML generation context.</param>
        /// <returns>Whether it is; every model by default.</returns>
        public virtual bool ShouldGenerateModel(UIModel model, XamlGenerationContext context)
        {
            return true;
        }
    }
}
