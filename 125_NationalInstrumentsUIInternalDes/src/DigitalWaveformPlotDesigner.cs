using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Designer for a digital waveform plot that treats the plot's signal plots as associated
    /// components.
    /// </summary>
    internal class DigitalWaveformPlotDesigner : ControlEntityDesigner 
    {
		/// <summary>
		/// Gets a collection of objects associated with the component designed by the
		/// designer.
		/// </summary>
		public override ICollection AssociatedComponents
		{
			get
			{
				DigitalWaveformPlot dwp = Component as DigitalWaveformPlot;
				ArrayList associatedPlots = new ArrayList();
				// A component that is not a DigitalWaveformPlot yields an empty collection, never
				// null.
				if (dwp != null)
				{
					foreach (DigitalSignalPlot dsp in dwp.SignalPlots)
					{
						associatedPlots.Add(dsp);
					}
				}
				return associatedPlots;
			}
		}        
    }
}
