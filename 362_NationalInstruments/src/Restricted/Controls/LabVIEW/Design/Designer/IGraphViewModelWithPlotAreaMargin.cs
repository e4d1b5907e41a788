using System.Windows;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// An interface for a graph view-model which have access to the plotArea margin and its desired version.
    /// </summary>
    public interface IGraphViewModelWithPlotAreaMargin
    {
        /// <summary>
        /// Gets the desired plot area margin.
        /// </summary>
        /// <value>The thickness of desired plot area margin.</value>
        Thickness DesiredPlotAreaMargin
        {
            // The desired and actual margins are separate values and may differ; both are
            // read-only through this interface.
            get;
        }

        /// <summary>
        /// Gets the actual plot area margin.
        /// </summary>
        /// <value>The thickness of actual plot area margin.</value>
        Thickness PlotAreaMargin
        {
            get;
        }
    }
}
