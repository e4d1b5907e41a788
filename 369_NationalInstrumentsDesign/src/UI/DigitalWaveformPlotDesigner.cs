using System.Collections;
using System.ComponentModel.Design;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Provides a custom designer for the <see cref="DigitalWaveformPlot"/> component.
    /// </summary>
    internal class DigitalWaveformPlotDesigner : ControlEntityDesigner
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DigitalWaveformPlotDesigner"/> class.
        /// </summary>
        public DigitalWaveformPlotDesigner() : base()
        {
        }

        /// <summary>
        /// Gets an <see cref="ICollection"/> containing the components 
        /// associated with this component.  
        /// </summary>
        public override ICollection AssociatedComponents
        {
            get
            {
                // This getter is safe for any component. A non-plot component yields an empty list
                // rather than null.
                DigitalWaveformPlot plot = Component as DigitalWaveformPlot;

                ArrayList associatedComponents = new ArrayList();

                if (plot != null)
                {
                    // Every signal plot is listed, so designer operations on the plot, such as
                    // copy or delete, also carry its signal plots.
                    foreach (DigitalSignalPlot signalPlot in plot.SignalPlots)
                    {
                        associatedComponents.Add(signalPlot);
                    }
                }
                return associatedComponents;
            }
        }
    }
}
