using System.Collections.Generic;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// An interface graph view-models that contain axes.
    /// </summary>
    public interface IGraphViewModelWithAxes
    {
        /// <summary>
        /// Gets the axis view-models within this instance.
        /// </summary>
        /// <value>The axis view-models.</value>
        IEnumerable<ScaleBaseViewModel> Axes
        {
            // Getter only: callers can enumerate the axis view-models but cannot add or remove
            // them here.
            get;
        }
    }
}
