using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// class of PlotRendererModel wrapper
    /// </summary>
    public class PlotRendererModelWrapper : UIModelWrapper
    {
        #region Public Functions
        /// <summary>
        /// Initializes a new instance of the PlotRendererModelWrapper class.
        /// </summary>
        /// <param name="uiModel">tree item</param>
        /// <param name="owner">owner</param>
        public PlotRendererModelWrapper(PlotRendererModel uiModel, ContentWrapper owner)
            : base(uiModel, owner)
        {
        }

        /// <summary>
        /// Gets a value indicating whether [participate z order comparison].
        /// </summary>
        public override bool ParticipateZOrderComparison
        {
            // Renderers are left out of z-order comparison.
            get { return false; }
        }
        #endregion
    }
}
