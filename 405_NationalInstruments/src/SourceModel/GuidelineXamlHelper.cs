using System;
using System.Windows.Controls;

// Written new (declared in no part of this generation; 381's older copy nests it in GuidelinePanelModel): the XAML helper
// of a guideline panel, the base of 351's front panel XAML helper (NativeFrontPanelXamlHelper).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Generates the XAML of a guideline panel: an element laying its controls out at their own positions, as a canvas
    /// does, with the panel's guidelines left out (they only guide placing controls in the editor and have no runtime
    /// counterpart). Panels with a runtime element of their own narrow <see cref="XamlGenerationHelper.ControlType"/>.
    /// </summary>
    public class GuidelineXamlHelper : XamlGenerationHelper
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GuidelineXamlHelper"/> class.
        /// </summary>
        /// <param name="guidelinePanel">The panel generated.</param>
        public GuidelineXamlHelper(GuidelinePanelModel guidelinePanel)
        {
            GuidelinePanel = guidelinePanel;
        }

        /// <summary>Gets the panel generated.</summary>
        protected GuidelinePanelModel GuidelinePanel { get; }

        /// <inheritdoc />
        public override Type ControlType => typeof(Canvas);

        /// <inheritdoc />
        public override bool ShouldGenerateModel(UIModel model)
        {
            return !(model is GuidelineModel) && base.ShouldGenerateModel(model);
        }
    }
}
