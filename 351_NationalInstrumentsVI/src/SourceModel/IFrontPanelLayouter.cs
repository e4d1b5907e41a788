using NationalInstruments.AutoLayout;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface for performing front panel auto-layout.
    /// </summary>
    public interface IFrontPanelLayouter
    {
        /// <summary>
        /// Gets the auto layout options for the front panel auto-layouter.
        /// </summary>
        IFrontPanelLayouterOptions LayouterOptions { get; }

        /// <summary>
        /// Performs auto-layout on the front panel.
        /// </summary>
        /// <returns> Result of the layout. </returns>
        LayoutAlgorithmResult DoLayout();
    }
}
