using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// XAML Generation Helper for HTML content.
    /// </summary>
    public class HtmlXamlGenerationHelper : PanelControlXamlGenerationHelper
    {
        /// <summary>
        /// Gets the Type of control to generate.
        /// </summary>
        public override Type ControlType
        {
            get { return typeof(NationalInstruments.PanelCommon.Design.HtmlProxy); }
        }

        /// <summary>
        /// Gets a value indicating whether true if this generator is for HTML.
        /// </summary>
        public override bool IsForHtml => true;

        /// <summary>
        /// Evaluates whether the given UI Model should be generated to XAML.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="context">Current XAML Generation context.</param>
        /// <returns>True if the model should be generated to XAML.</returns>
        public override bool ShouldGenerateModel(UIModel model, XamlGenerationContext context)
        {
            // Only visual models are emitted; other UI models are skipped.
            return model is VisualModel;
        }
    }
}
