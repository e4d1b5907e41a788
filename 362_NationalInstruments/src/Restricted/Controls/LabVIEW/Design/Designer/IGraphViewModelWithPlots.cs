using System.Collections.Generic;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// An interface graph view-models that contain plots.
    /// </summary>
    public interface IGraphViewModelWithPlots
    {
        /// <summary>
        /// Gets the plot view-models within this instance.
        /// </summary>
        /// <value>The plot view-models.</value>
        IEnumerable<PlotBaseViewModel> Plots
        {
            // Getter only: callers can enumerate the plot view-models but cannot add or remove
            // them here.
            get;
        }
    }
}
